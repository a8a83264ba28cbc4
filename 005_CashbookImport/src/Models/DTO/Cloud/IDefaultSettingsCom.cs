/*
 * Declares the dispatch-only COM shape of the default settings passed to SetCloudDetails. It holds
 * the allowed bank feeds as a BankFeedsType value, plus the product name, app icon, an integer app
 * window value, the supported region, the support number and a learn-more URL.
 */
using CashbookImport.Enumerations;
using System.Runtime.InteropServices;

namespace CashbookImport.Models.DTO.Cloud
{
    /// <summary>
    /// IDefaultSettingsCom
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("A8FFFBD8-03AD-4A56-9F93-017C2CBEEA80")]
    public interface IDefaultSettingsCom
    {
        [DispId(0)]
        BankFeedsType AllowedBankFeeds { get; set; }
        [DispId(1)]
        string AppIcon { get; set; }
        [DispId(2)]
        int AppWindow { get; set; }
        [DispId(3)]
        string LearnMoreURL { get; set; }
        [DispId(4)]
        string ProductName { get; set; }
        [DispId(5)]
        string SupportedRegion { get; set; }
        [DispId(6)]
        string SupportNumber { get; set; }

    }
}
