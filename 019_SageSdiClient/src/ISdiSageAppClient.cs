/*
 * Installation lifecycle calls: registering, refreshing the key and changing the secret each
 * return an ApiKeyResponse.
 */
using System.Threading.Tasks;

namespace Sage.Sdi.Client
{
    public interface ISdiSageAppClient : ISdiClient
    {
        Task<ApiKeyResponse> RegisterInstallation(PostInstallationRequest installationDetails);

        Task<ApiKeyResponse> RefreshApiKey(RefreshKeyRequest refreshDetails);

        Task<ApiKeyResponse> UpdateSecret(ChangeSecretRequest changeDetails);
    }
}
