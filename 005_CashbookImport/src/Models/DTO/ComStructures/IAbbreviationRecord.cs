/*
 * Declares a dispatch-only COM interface pairing a ledger abbreviation with its description;
 * ToString is redeclared so dispatch clients can call it.
 */
using System.Runtime.InteropServices;

namespace CashbookImport.Models.DTO.ComStructures
{
    /// <summary>
    /// IAbbreviationRecord
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("114AB06E-BA43-44CA-A03C-830BE3DE3BCB")]
    public interface IAbbreviationRecord
    {
        string Abbreviation { get; set; }
        string Description { get; set; }
        string ToString();
    }
}
