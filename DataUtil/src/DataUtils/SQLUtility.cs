using DataUtil.DbProviders;

namespace DataUtil.DataUtils
{
    /// <summary>
    /// 020's SQLUtility (ExecuteCommand, ExecuteCommandScaler, GetDbParameters and the rest, which it
    /// inherits) with the database chosen by the host: the host adds a ProviderLocator, and
    /// DefaultProvider is the provider that it gives.
    /// </summary>
    public class SQLUtility : SelmeVia.Kernal.SQLUtility
    {
        public delegate IDbProvider ProviderLocatorDelegate();

        public static event ProviderLocatorDelegate ProviderLocator;

        /// <summary>
        /// A new instance, for the extension methods that hosts write on SQLUtility.
        /// </summary>
        public static SQLUtility NewInstance
        {
            get { return new SQLUtility(); }
        }

        public static bool HasProviderLocatorDelegate
        {
            get { return ProviderLocator != null; }
        }

        /// <summary>
        /// The provider of the last locator added; null while there is none.
        /// </summary>
        public static IDbProvider DefaultProvider
        {
            get { return ProviderLocator == null ? null : ProviderLocator(); }
        }
    }
}
