using System;
using System.Drawing;
using Sage.BankingCloud.Client.Interfaces;

namespace Sage.BankingCloud.Common.UI
{
    public enum BankFeedsTypes
    {
        both,
        indirect,
        direct
    }

    /// <summary>
    /// The product as the account setup shows it, and what it may call back.
    /// </summary>
    public class DefaultAppInfo
    {
        public string ProductName { get; set; }
        public string LearnMoreURL { get; set; }
        public string SupportNumber { get; set; }
        public string SupportedRegion { get; set; }
        public IntPtr AppWindow { get; set; }
        public Icon AppIcon { get; set; }
        public BankFeedsTypes AllowedBankFeeds { get; set; }
        public Action DoManualKeyRefresh { get; set; }
        public ILogger Logger { get; set; }
    }
}
