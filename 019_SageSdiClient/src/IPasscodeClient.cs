/*
 * Passcode workflow: submitting a passcode yields a consent request, which can be approved or
 * revoked.
 */
using System.Threading.Tasks;

namespace Sage.Sdi.Client
{
    public interface IPasscodeClient : ISdiClient
    {
        Task<ConsentRequest> SubmitPasscode(Passcode passcode);

        Task<ApprovePasscodeResponse> ApproveConsent(Passcode passcode);

        Task RevokeConsent(Passcode passcode);
    }
}
