using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Sage.BankingCloud.Client.Models;

namespace Sage.BankingCloud.Client
{
    /// <summary>
    /// Sees, and may change, each request before it is sent.
    /// </summary>
    public delegate void ApiPreviewAction(ref ApiPreviewData data);

    /// <summary>
    /// The banking cloud's REST calls. Each request carries the product and provider headers and
    /// the admin user, and is signed with the signing key from the client's key storage: the
    /// Authorization header is "Signature " and the Base64 HMAC-SHA256, under that key, of the
    /// method, a space and the path with its query. A refused request throws an exception whose
    /// inner exception is the WebException, with the response when there was one.
    /// </summary>
    public class Api
    {
        private readonly Client client;
        private string bankingCloudAddress;
        private string tokenServiceAddress;
        private string productHeader;
        private string providerHeader;
        private ApiPreviewAction previewAction;

        internal Api(Client client)
        {
            this.client = client;
        }

        public void SetPreviewAction(ApiPreviewAction action)
        {
            previewAction = action;
        }

        public void SetBankingCloudAPIBaseAddress(string address)
        {
            bankingCloudAddress = address;
        }

        public void SetTokenServiceAPIBaseAddress(string address)
        {
            tokenServiceAddress = address;
        }

        public void SetProductHeader(string product)
        {
            productHeader = product;
        }

        public void SetProviderHeader(string provider)
        {
            providerHeader = provider;
        }

        /// <summary>
        /// The key is written to the client's key storage, which every request is signed from.
        /// </summary>
        public void SetAPISigningKey(string key)
        {
            client.KeyStorage.WriteKey(key);
        }

        public CloudOrganisation GetOrganisation(string adminUserId, string organisationId, string query)
        {
            return Send<CloudOrganisation>("GET", bankingCloudAddress, "organisations/" + organisationId + query, adminUserId);
        }

        public BankAccounts GetBankAccounts(string adminUserId, string organisationId, string companyId, string query)
        {
            return Send<BankAccounts>("GET", bankingCloudAddress, BankAccountsPath(organisationId, companyId) + query, adminUserId);
        }

        public BankAccount GetBankAccount(string adminUserId, string organisationId, string companyId, string bankAccountId, string query)
        {
            return Send<BankAccount>("GET", bankingCloudAddress, BankAccountsPath(organisationId, companyId) + "/" + bankAccountId + query, adminUserId);
        }

        public void DeleteBankAccount(string adminUserId, string organisationId, string companyId, string bankAccountId)
        {
            Send<object>("DELETE", bankingCloudAddress, BankAccountsPath(organisationId, companyId) + "/" + bankAccountId, adminUserId);
        }

        /// <summary>
        /// A page of the account's transactions; the query may give "startIndex" and "endIndex".
        /// </summary>
        public BankTransactions GetTransactions(string adminUserId, string organisationId, string companyId, string bankAccountId, string query)
        {
            return Send<BankTransactions>("GET", bankingCloudAddress, BankAccountsPath(organisationId, companyId) + "/" + bankAccountId + "/transactions" + query, adminUserId);
        }

        public Bank GetBank(string bankId, string query)
        {
            return Send<Bank>("GET", bankingCloudAddress, "banks/" + bankId + query, null);
        }

        /// <summary>
        /// Asks the token service for a new signing key in place of the given one, which may have
        /// expired; the request is signed with the old key.
        /// </summary>
        internal string RenewSigningKey(string adminUserId, string organisationId, string oldKey)
        {
            string body = JsonConvert.SerializeObject(new { organisationId, adminUserId });
            return Send<SigningKey>("POST", tokenServiceAddress, "renew", adminUserId, body, oldKey).key;
        }

        private static string BankAccountsPath(string organisationId, string companyId)
        {
            return "organisations/" + organisationId + "/companies/" + companyId + "/bankAccounts";
        }

        private T Send<T>(string method, string baseAddress, string path, string adminUserId, string body = null, string key = null)
        {
            var preview = new ApiPreviewData { Method = method, Url = baseAddress.TrimEnd('/') + "/" + path };
            if (previewAction != null)
                previewAction(ref preview);
            client.Logger.Debug(preview.Method + " " + preview.Url);

            var request = (HttpWebRequest)WebRequest.Create(preview.Url);
            request.Method = preview.Method;
            request.Accept = "application/json";
            request.Headers["X-Product"] = productHeader;
            request.Headers["X-Provider"] = providerHeader;
            if (adminUserId != null)
                request.Headers["X-Admin-User"] = adminUserId;
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key ?? client.KeyStorage.ReadKey() ?? "")))
                request.Headers[HttpRequestHeader.Authorization] = "Signature " + Convert.ToBase64String(
                    hmac.ComputeHash(Encoding.UTF8.GetBytes(request.Method + " " + request.RequestUri.PathAndQuery)));
            try
            {
                if (body != null)
                {
                    request.ContentType = "application/json";
                    using (var writer = new StreamWriter(request.GetRequestStream()))
                        writer.Write(body);
                }
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                    return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
            }
            catch (WebException e)
            {
                client.Logger.Error(preview.Method + " " + preview.Url + ": " + e.Message);
                throw new Exception("The banking cloud request failed.", e);
            }
        }

        private class SigningKey
        {
            public string key { get; set; }
        }
    }
}
