using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using SelmeVia.Kernal;
using System.Management;
using SelmeVia.Kernal.NotifierFunc;
using System.Net.NetworkInformation;
using SelmeVia.Kernal.CSClient;
using static SelmeVia.Kernal.NotifierFunc.Reminders;
using SelmeVia.Kernal.DataLayer.NotifierFunc;

namespace SelmeVia.Kernal.CSClient
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated. COM clients reach members only
    /// through IControl2, so a new member must be declared there too.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public class Control2 : IControl2
    {
        RemoteCom com;

        public bool SyncMobility()
        {
            return true;
        }

    }

    /// <summary>
    /// COM clients reach these members only through IControl. A public method not declared on that
    /// interface is invisible to COM.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public class Control : IControl
    {
        RemoteCom com;

        public bool RefreshSettings()
        {
            return true;
        }

        public bool SyncFlex()
        {
            return true;
        }

        public bool ShowOptionsWindow()
        {
            return true;
        }

        public bool ShowProxyWindow()
        {
            return true;
        }

        public bool ShowAccountLogWindow()
        {
            return true;
        }

        /// <summary>
        /// COM has no overloading, so the type library exporter gives the overloads of this name
        /// decorated names such as a "_2" suffix. Reordering the overloads can change which name
        /// COM clients bind to.
        /// </summary>
        public bool ShowAccountLogWindow(int ProductID)
        {
            return true;
        }

        public bool ShowCreditCheckLogWindow()
        {
            return true;
        }

        public bool ShowCreditCheckLogWindow(int ProductID)
        {
            return true;
        }

        public bool ShowIDVerificationLogWindow()
        {
            return true;
        }

        public bool ShowIDVerificationLogWindow(int ProductID)
        {
            return true;
        }

        public bool ShowFeedsWindow()
        {
            return true;
        }

        public bool ShowRemindersWindow()
        {
            return true;
        }

        public bool ShowStaticCategoriesWindow()
        {
            return true;
        }

        public bool ShowYodleeSignup(string AccountID, string ProductID, int Port)
        {
            return true;
        }

        public bool ShowYodleeManageBank(string AccountID, string UserID, int Port)
        {
            return true;
        }
    }

    /// <summary>
    /// Excluded from COM so the type library does not expose it; it is only used from managed code.
    /// </summary>
    [ComVisibleAttribute(false)]
    public class RemoteCom
    {
        /// <summary>
        /// Readonly, so it can only be assigned in the constructor.
        /// </summary>
        public readonly int LocalHttpPort;
        public readonly string LocalHttpServer;

        public RemoteCom()
        {
        }

        public String GetData(String Segments, System.Collections.Specialized.NameValueCollection col)
        {
            return "";
        }

        public String GetData(string NameAndQuery)
        {
            return "";
        }

        public String PostData(String Segments, System.Collections.Specialized.NameValueCollection col, string data)
        {
            return "";
        }

        public String PostData(string NameAndQuery, string data)
        {
            return "";
        }
    }
}
