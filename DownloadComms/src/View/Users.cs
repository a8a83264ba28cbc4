using System;

namespace DownloadComms.View
{
    /// <summary>
    /// An update user as the update server registers it. The server keeps DTCreated from the
    /// first registration and the rights it holds for the user.
    /// </summary>
    public class Users
    {
        public string UserName { get; set; }
        public string ComputerName { get; set; }
        public DateTime DTAction { get; set; }
        public DateTime DTCreated { get; set; }
        public bool CanDownload { get; set; }
        public bool CanViewDownloadMsg { get; set; }
        public bool CanViewMsg { get; set; }
    }
}
