using System.Runtime.InteropServices;
using System;

namespace SelmeVia.Kernal.DataLayer.NotifierFunc
{
    /// <summary>
    /// The interface through which COM clients reach Snooze.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface ISnooze
    {
        string SnoozeID { get; set; }
        int Min { get; set; }
        string Description { get; set; }
    }
}
