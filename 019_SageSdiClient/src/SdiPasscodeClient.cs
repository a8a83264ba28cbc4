/*
 * Runs the passcode consent steps through the HTTP helpers inherited from SdiClient, building each
 * URL from the passcode value with UrlFactory. SubmitPasscode fetches the passcode's details and
 * wraps them with the passcode in a ConsentRequest. ApproveConsent posts an empty
 * ApprovePasscodeRequest and returns the parsed reply. RevokeConsent posts to the revoke URL and
 * returns no data.
 */
using System.Threading.Tasks;

namespace Sage.Sdi.Client
{
    public class SdiPasscodeClient : SdiClient, IPasscodeClient
    {
        #region Constructors

        public SdiPasscodeClient(ApiKey apiKey, IHttpClient httpClient = null) : base(apiKey, httpClient)
        {
        }
        #endregion
        
        /// <summary>
        /// A null passcode throws NullReferenceException before any request is sent.
        /// </summary>
        public async Task<ConsentRequest> SubmitPasscode(Passcode passcode)
        {
            // get passcode info
            var url = UrlFactory.GetPasscode(passcode.Value);
            var response = await Get<GetPasscodeResponse>(url);
            var request = GetConsentRequest(passcode, response);

            return request;
        }

        public async Task<ApprovePasscodeResponse> ApproveConsent(Passcode passcode)
        {
            var url = UrlFactory.ApprovePasscode(passcode.Value);
            var body = new ApprovePasscodeRequest();
            var response = await Post<ApprovePasscodeRequest, ApprovePasscodeResponse>(url, body);

            return response;
        }

        public async Task RevokeConsent(Passcode passcode)
        {
            var url = UrlFactory.RevokePasscode(passcode.Value);
            await Post(url);
        }      

        #region Private methods

        /// <summary>
        /// The dictionaries are copied by reference, so the ConsentRequest shares them with the
        /// response; a null response throws NullReferenceException.
        /// </summary>
        private static ConsentRequest GetConsentRequest(Passcode passcode, GetPasscodeResponse response)
        {
            return new ConsentRequest
            {
                Passcode = passcode,
                Developer = response.Developer,
                Application = response.Application
            };
        }
        #endregion
    }
}
