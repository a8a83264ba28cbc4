/*
 * Declares the COM-visible shape of the notifier settings: service URLs, feature switches, poll
 * intervals, the program serial, proxy details, the last feed poll time, saved window layouts as
 * bytes, a row filter, an error count, the theme and the version. Clone returns object.
 */
using System.Runtime.InteropServices;
using System;

namespace SelmeVia.Kernal.DataLayer.NotifierFunc
{
    /// <summary>
    /// The interface through which COM clients reach SettingsDefinition.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface ISettingsDefinition
    {
        string CSIDURL { get; set; }
        string CSURL { get; set; }
        bool EnableApplications { get; set; }
        bool EnableApplicationsComm { get; set; }
        bool EnableFeedsUpdate { get; set; }
        bool EnableReminders { get; set; }
        bool EnableRss { get; set; }
        int PollFeedsInterval { get; set; }
        int PollRemindersInterval { get; set; }
        string ProgramSerial { get; set; }
        string ProxyPassword { get; set; }
        int ProxyPort { get; set; }
        string ProxyServer { get; set; }
        string ProxyUser { get; set; }
        bool ProxyUseDefaultCredentials { get; set; }
        bool ProxyUseSystemProxy { get; set; }
        DateTime LastFeedPoll { get; set; }
        /// <summary>
        /// RemindersLayout and RssLayout are opaque byte arrays to this interface.
        /// </summary>
        byte[] RemindersLayout { get; set; }
        byte[] RssLayout { get; set; }
        string RssRowFilter { get; set; }
        int SendErrCount { get; set; }
        string Theme { get; set; }
        string Version { get; set; }
        object Clone();
    }
}
