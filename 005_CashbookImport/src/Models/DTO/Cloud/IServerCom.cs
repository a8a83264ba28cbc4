/*
 * Declares a dispatch-only COM interface holding two service addresses, the banking cloud URL and
 * the token service URL, passed as the ServerCom argument of SetCloudDetails.
 */
using System.Runtime.InteropServices;

namespace CashbookImport.Models.DTO.Cloud
{
    /// <summary>
    /// IServerCom
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("63038AE8-E919-451D-B972-D34B6377F287")]
    public interface IServerCom
    {
        [DispId(0)]
        string BankingCloudUrl { get; set; }

        [DispId(1)]
        string TokenServiceUrl { get; set; }
    }
}
