// Stand-in for the BTCALL_VerX COM library: the licence registration. The stand-in has no licence: it
// always answers unregistered, and nothing (setting, file or date) changes that.
using System;
using System.Collections.Generic;

namespace BTCALL_VerX
{
    public class RegInfoClass
    {
        public void FetchRegInfo(short highVersion, short lowVersion) { }
        public string BaseSerialNumber { get { return ""; } }
        public IReadOnlyList<bool> ModuleRegistered { get { return new bool[256]; } }
        public IReadOnlyList<bool> AddOnModuleRegistered { get { return new bool[256]; } }
        public IReadOnlyList<string> AddOnModuleName { get { return new string[256]; } }
        public string CountryCode { get { return ""; } }
        public string AppPath { get { return ""; } }
        public bool Expired { get { return true; } }
        public DateTime ExpiryDate { get { return DateTime.MinValue; } }
        public string RegisteredName { get { return ""; } }
        public string ServerName { get { return ""; } }
        public short NumberUsers { get { return 0; } }
    }
}
