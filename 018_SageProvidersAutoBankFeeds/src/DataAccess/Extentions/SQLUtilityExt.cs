/*
 * Adds connection helpers to SQLUtility that fall back to a VistaDBProvider when no provider
 * locator has been registered. CurrentConn hands out one cached connection, shared by all callers
 * through a static field. CreateNewConn returns a new connection on each call. Neither helper uses
 * the SQLUtility instance it extends.
 */
using System.Data.Common;
using DataUtil.DataUtils;
using Sage.Pastel.Persistence.DataAccess.DbProviders;

namespace Sage.Providers.AutoBankFeeds.DataAccess.Extentions
{
    public static class SQLUtilityExt
    {
        static DbConnection _Conn = null;
        public static DbConnection CurrentConn(this SQLUtility sqlU)
        {
            // The cache is filled once; later calls return the same object even if the registered
            // provider changes.
            if (_Conn == null)
            {
                if (!SQLUtility.HasProviderLocatorDelegate)
                {
                    // we set it to the Vista DB set up 
                    SQLUtility.ProviderLocator += delegate { return new VistaDBProvider(); };
                }
                _Conn = SQLUtility.DefaultProvider.CreateNewConn();
            }
            return _Conn;
        }

        public static DbConnection CreateNewConn(this SQLUtility sqlU)
        {
            // Registering only when no locator exists keeps any provider the host has already set
            // up.
            if (!SQLUtility.HasProviderLocatorDelegate)
            {
                // we set it to the Vista DB set up 
                SQLUtility.ProviderLocator += delegate { return new VistaDBProvider(); };
            }
            return SQLUtility.DefaultProvider.CreateNewConn();
        }
    }
}
