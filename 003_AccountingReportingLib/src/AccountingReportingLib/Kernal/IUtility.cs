/*
 * Declares one COM-identified method, CreateNewGuid, which returns a string.
 */
namespace AccountingReportingLib.Kernal
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("A0DDAA9A-E924-4C95-914B-8483FE2A2769")]
    public interface IUtility
    {
        string CreateNewGuid();
    }
}
