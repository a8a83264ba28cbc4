/*
 * Hands a COM client a new random GUID as text; with no class interface, the client reaches it
 * through IUtility.
 */
namespace AccountingReportingLib.Kernal
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [Guid("CCE5A348-1408-44DF-888B-AFEACBE7CDD4")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Utility : IUtility
    {
        public string CreateNewGuid()
        {
            return Guid.NewGuid().ToString();
        }
    }
}
