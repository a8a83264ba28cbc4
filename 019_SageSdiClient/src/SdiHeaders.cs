/*
 * Names of custom request headers; SdiSageAppClient sends x-application and x-provider on
 * installation requests.
 */
namespace Sage.Sdi.Client
{
    public static class SdiHeaders
    {
        public const string XApplication = "x-application";
        public const string XProvider = "x-provider";
        public const string XApiKey = "x-apikey";
    }
}
