/*
 * A COM-visible wrapper over DefaultSettings with explicit interface members. Each member reads
 * and writes the matching base-class property; only the bank-feeds type needs a conversion between
 * the two enum types.
 */
using System;
using System.Runtime.InteropServices;
using Sage.Providers.AutoBankFeeds.Models.DTO.Cloud;

namespace CashbookImport.Models.DTO.Cloud
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C12FC3F5-3490-47C7-A8F9-F8137627F5B4")]
    [ComVisible(true)]
    [ProgId("CashbookImport.DefaultSettingsCom")]
    public class DefaultSettingsCom : DefaultSettings, IDefaultSettingsCom
    {
        /// <summary>
        /// This is an enum-to-enum cast by numeric value, so a base member numbered 2 maps to the
        /// member numbered 2 here. Both enums must keep matching numbers, and undefined values pass
        /// through unchecked.
        /// </summary>
        CashbookImport.Enumerations.BankFeedsType IDefaultSettingsCom.AllowedBankFeeds { get { return (CashbookImport.Enumerations.BankFeedsType)base.AllowedBankFeeds; } set { base.AllowedBankFeeds = (DefaultSettings.BankFeedsTypes)value; } }

        string IDefaultSettingsCom.AppIcon { get { return base.AppIcon; } set { base.AppIcon = value; } }

        int IDefaultSettingsCom.AppWindow { get { return base.AppWindow; } set { base.AppWindow = value; } }

        string IDefaultSettingsCom.LearnMoreURL { get { return base.LearnMoreURL; } set { base.LearnMoreURL = value; } }

        string IDefaultSettingsCom.ProductName { get { return base.ProductName; } set { base.ProductName = value; } }

        string IDefaultSettingsCom.SupportedRegion { get { return base.SupportedRegion; } set { base.SupportedRegion = value; } }

        string IDefaultSettingsCom.SupportNumber { get { return base.SupportNumber; } set { base.SupportNumber = value; } }
    }
}
