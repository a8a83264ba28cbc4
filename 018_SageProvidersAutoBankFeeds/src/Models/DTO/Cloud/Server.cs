/*
 * Holds the two service addresses, for the banking cloud and the token service, that a cloud
 * connection targets.
 */
namespace Sage.Providers.AutoBankFeeds.Models.DTO.Cloud
{
    public class Server
    {
        public string BankingCloudUrl { get; set; }
        public string TokenServiceUrl { get; set; }                
    }
}
