using System;
using System.Runtime.InteropServices;

namespace Integrator
{
    /// <summary>
    /// The fixed Guid and AutoDual interface expose this to COM clients; changing the Guid or
    /// member layout breaks callers bound to the old interface.
    /// </summary>
    [Guid("0AB4777E-71DB-4E48-97EB-EE4B98A94A11")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class ProgressArgs : EventArgs
    {
        public string ProgressReport { get; set; }
    }
}
