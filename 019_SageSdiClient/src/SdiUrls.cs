/*
 * Maps an SdiEnvironment value to the base API URL for that environment. The URLs are public
 * static fields rather than constants.
 */
namespace Sage.Sdi.Client
{
    internal static class SdiUrls
    {
        public static string Production = "https://prod.service.example/api";
        public static string PreProduction = "https://preprod.service.example/api";
        public static string QA = "https://qa.service.example/api";
        public static string Staging = "https://staging.service.example/api";

        public static string GetUrl(SdiEnvironment environment) {
            switch (environment)
            {
                case SdiEnvironment.Staging:
                    return Staging;
                case SdiEnvironment.QA:
                    return QA;
                case SdiEnvironment.PreProduction:
                    return PreProduction;
                // Any value other than Staging, QA or PreProduction, including an undefined enum
                // number, falls back to the production URL.
                default:
                    return Production;
            }
        }
    }
}
