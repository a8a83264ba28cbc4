/*
 * Declares a dispatch-only COM interface for a lookup entry with an ID, a code and a description.
 * CodeDesc is read-only, and ToString has its own dispatch ID 4.
 */
using System.Runtime.InteropServices;

namespace CashbookImport.Models.DTO.ComStructures
{

    /// <summary>
    /// ILookupRecord
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("FC8D2634-7CE4-4BAE-A9AA-7ABEC24FEA81")]
    public interface ILookupRecord
    {
        [DispId(0)]
        string Code { get; set; }
        [DispId(1)]
        string CodeDesc { get; }
        [DispId(2)]
        string Description { get; set; }
        [DispId(3)]
        int ID { get; set; }
        [DispId(4)]
        string ToString();
    }
}
