/*
 * Holds the application's settings as plain fields behind get/set properties: service URLs,
 * feature switches, poll intervals, proxy details, saved layouts and a few counters. No setter
 * validates or converts its value, so ranges and units are up to the callers. Clone gives a
 * shallow copy that callers can change apart from the original.
 */
using System.Runtime.InteropServices;
using System;

namespace SelmeVia.Kernal.DataLayer.NotifierFunc
{
    /// <summary>
    /// Serializable means all private fields below are written out by the runtime serializers,
    /// including the proxy password and both layout byte arrays. With ClassInterfaceType.None, COM
    /// clients reach the class only through ISettingsDefinition.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class SettingsDefinition : ISettingsDefinition
    {
        string csidUrl,
               csUrl;

        bool enableApplications,
             enableApplicationsComm,
             enableFeedsUpdate,
             enableReminders,
             enableRss;

        int pollFeedsInterval,
            pollRemindersInterval;

        string programSerial,
               proxyPassword;

        int proxyPort;

        string proxyServer,
               proxyUser;

        bool proxyUseDefaultCredentials,
             proxyUseSystemProxy;

        /// <summary>
        /// Starts as DateTime.MinValue until it is set, so code reading LastFeedPoll on a new
        /// instance gets that value rather than null.
        /// </summary>
        DateTime lastFeedPoll;
        /// <summary>
        /// Both layout blobs are kept by reference: the setters store the caller's array and the
        /// getters hand the same array back. Both start null.
        /// </summary>
        byte[] remindersLayout;
        byte[] rssLayout;
        string rssRowFilter;
        int sendErrCount;
        string theme;
        string version;

        public string CSIDURL { get { return csidUrl; } set { csidUrl = value; } }
        public string CSURL { get { return csUrl; } set { csUrl = value; } }
        public bool EnableApplications { get { return enableApplications; } set { enableApplications = value; } }
        public bool EnableApplicationsComm { get { return enableApplicationsComm; } set { enableApplicationsComm = value; } }
        public bool EnableFeedsUpdate { get { return enableFeedsUpdate; } set { enableFeedsUpdate = value; } }
        public bool EnableReminders { get { return enableReminders; } set { enableReminders = value; } }
        public bool EnableRss { get { return enableRss; } set { enableRss = value; } }
        public int PollFeedsInterval { get { return pollFeedsInterval; } set { pollFeedsInterval = value; } }
        public int PollRemindersInterval { get { return pollRemindersInterval; } set { pollRemindersInterval = value; } }
        public string ProgramSerial { get { return programSerial; } set { programSerial = value; } }
        public string ProxyPassword { get { return proxyPassword; } set { proxyPassword = value; } }
        public int ProxyPort { get { return proxyPort; } set { proxyPort = value; } }
        public string ProxyServer { get { return proxyServer; } set { proxyServer = value; } }
        public string ProxyUser { get { return proxyUser; } set { proxyUser = value; } }
        public bool ProxyUseDefaultCredentials { get { return proxyUseDefaultCredentials; } set { proxyUseDefaultCredentials = value; } }
        public bool ProxyUseSystemProxy { get { return proxyUseSystemProxy; } set { proxyUseSystemProxy = value; } }
        public DateTime LastFeedPoll { get { return lastFeedPoll; } set { lastFeedPoll = value; } }
        public byte[] RemindersLayout { get { return remindersLayout; } set { remindersLayout = value; } }
        public byte[] RssLayout { get { return rssLayout; } set { rssLayout = value; } }
        public string RssRowFilter { get { return rssRowFilter; } set { rssRowFilter = value; } }
        public int SendErrCount { get { return sendErrCount; } set { sendErrCount = value; } }
        public string Theme { get { return theme; } set { theme = value; } }
        public string Version { get { return version; } set { version = value; } }

        /// <summary>
        /// MemberwiseClone copies each field's value, so strings and numbers act independent. The
        /// two byte arrays are shared, though: writing into RemindersLayout[0] on the copy also
        /// changes the original, while assigning a new array to the copy does not.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
