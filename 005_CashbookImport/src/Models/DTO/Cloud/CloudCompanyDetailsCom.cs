/*
 * A COM-visible wrapper over CloudCompanyDetails with no generated class interface. COM clients
 * reach CompanyName and VatNumber only through the explicit interface members, which read and
 * write the base-class properties directly.
 */
using System;
using System.Runtime.InteropServices;
using Sage.Providers.AutoBankFeeds.Models.DTO.Cloud;

namespace CashbookImport.Models.DTO.Cloud
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("31BBC4FA-CCFB-4EA5-9BE2-DB170515AE71")]
    [ComVisible(true)]
    [ProgId("CashbookImport.CompanyDetailsCom")]
    public class CloudCompanyDetailsCom : CloudCompanyDetails, ICloudCompanyDetailsCom
    {
        string ICloudCompanyDetailsCom.CompanyName { get { return base.CompanyName; } set { base.CompanyName = value; } }

        string ICloudCompanyDetailsCom.VatNumber { get { return base.VatNumber; } set { base.VatNumber = value; } }
    }
}
