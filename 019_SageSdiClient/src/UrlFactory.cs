/*
 * Builds service URLs by appending fixed paths, and for some endpoints an identifier or passcode,
 * to SdiClient.ServiceRoot; each method reads that root on every call.
 */
namespace Sage.Sdi.Client
{
    public static class UrlFactory
    {
        public static string GetFiles()
        {
            return SdiClient.ServiceRoot + "/files";
        }

        public static string GetFile(IdentifierBase context)
        {
            // Domain then Scope become path segments: Domain "a" and Scope "b" give ServiceRoot +
            // "/files/a/b".
            return string.Format("{0}/files/{1}/{2}", SdiClient.ServiceRoot, context.Domain, context.Scope);
        }

        public static string PostFile(IdentifierBase context)
        {
            // Uploads go to the same URL as GetFile for that identifier.
            return GetFile(context);
        }

        public static string GetPasscode(string passcode)
        {
            return string.Format("{0}/passcodes/{1}", SdiClient.ServiceRoot, passcode);
        }

        public static string ApprovePasscode(string passcode)
        {
            // Consent and revoke URLs add one segment after the passcode path that GetPasscode
            // builds.
            return string.Format("{0}/passcodes/{1}/consent", SdiClient.ServiceRoot, passcode);
        }

        public static string RevokePasscode(string passcode)
        {
            return string.Format("{0}/passcodes/{1}/revoke", SdiClient.ServiceRoot, passcode);
        }

        public static string Installations()
        {
            return string.Format("{0}/installations", SdiClient.ServiceRoot);
        }

        public static string RefreshApiKey()
        {
            return string.Format("{0}/apikeys", SdiClient.ServiceRoot);
        }
    }
}
