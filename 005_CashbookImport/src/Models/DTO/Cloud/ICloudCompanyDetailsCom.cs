/*
 * Declares a dispatch-only COM interface exposing a company's name and VAT number as read-write
 * strings; ICloudSetupCom carries one through CompanyDetails.
 */
using System.Runtime.InteropServices;

namespace CashbookImport.Models.DTO.Cloud
{
    /// <summary>
    /// ICloudCompanyDetailsCom
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("50BCCB40-D253-4AC8-B3D1-907CCE92E8CC")]
    public interface ICloudCompanyDetailsCom
    {
        [DispId(0)]
        string CompanyName { get; set; }
        [DispId(1)]
        string VatNumber { get; set; }
    }
}
