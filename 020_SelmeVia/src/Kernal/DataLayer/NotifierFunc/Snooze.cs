/*
 * Holds one snooze choice: an identifier, a minute count and a description. These are plain
 * properties with no checks, so Min can be zero or negative.
 */
using System;
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.DataLayer.NotifierFunc
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class Snooze : ISnooze
    {
        string snoozeID;
        int min;
        string description;

        public string SnoozeID { get { return snoozeID; } set { snoozeID = value; } }
        public int Min { get { return min; } set { min = value; } }
        public string Description { get { return description; } set { description = value; } }
    }
}
