/*
 * Declares the members that COM clients call on Control. Each member returns a bool: one triggers
 * a settings refresh, one a sync, one each opens an options or log window, and two open the Yodlee
 * signup and bank management pages for a given port.
 */
using SelmeVia.Kernal.CSClient;
using SelmeVia.Kernal.DataLayer.NotifierFunc;
using SelmeVia.Kernal.NotifierFunc;
using SelmeVia.Kernal;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;
using static SelmeVia.Kernal.NotifierFunc.Reminders;

namespace SelmeVia.Kernal.CSClient
{
    /// <summary>
    /// The interface through which COM clients reach Control.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IControl
    {
        bool RefreshSettings();
        bool SyncFlex();
        bool ShowOptionsWindow();
        bool ShowProxyWindow();
        bool ShowAccountLogWindow();
        /// <summary>
        /// Type library export gives overloaded members distinct names, so COM clients see this
        /// second overload under a decorated name.
        /// </summary>
        bool ShowAccountLogWindow(int ProductID);
        bool ShowCreditCheckLogWindow();
        bool ShowCreditCheckLogWindow(int ProductID);
        bool ShowIDVerificationLogWindow();
        bool ShowIDVerificationLogWindow(int ProductID);
        bool ShowFeedsWindow();
        bool ShowRemindersWindow();
        bool ShowStaticCategoriesWindow();
        bool ShowYodleeSignup(string AccountID, string ProductID, int Port);
        bool ShowYodleeManageBank(string AccountID, string UserID, int Port);
    }
}
