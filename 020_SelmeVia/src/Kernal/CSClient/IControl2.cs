/*
 * Declares the single extra member that COM clients call on Control2: a mobility sync that reports
 * its outcome as a bool.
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
    /// The interface through which COM clients reach Control2.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IControl2
    {
        bool SyncMobility();
    }
}
