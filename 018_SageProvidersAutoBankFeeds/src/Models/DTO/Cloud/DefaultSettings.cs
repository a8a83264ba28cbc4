/*
 * Wraps a DefaultAppInfo object, created for each instance with a preset learn-more link, support
 * number and region, and exposes its fields as plain properties. Most setters write straight
 * through to that object, so it always holds the latest values. The icon is the exception: it is
 * kept as a path and loaded only when DefaultAppInfo is read.
 */
using System;
using System.Drawing;
using Sage.BankingCloud.Common.UI;

namespace Sage.Providers.AutoBankFeeds.Models.DTO.Cloud
{
    public class DefaultSettings
    {
        /// <summary>
        /// Cast to and from the library's BankFeedsTypes by numeric value, so the member order here
        /// must match that enum's values.
        /// </summary>
        public enum BankFeedsTypes
        {
            both,
            indirect,
            direct
        };

        DefaultAppInfo appinfo = new DefaultAppInfo()
        {
            LearnMoreURL = "http://www.vendor.example/your-product/product-specific-learn-more-url",
            SupportNumber = "+2700-000-0000",
            SupportedRegion = "ZAF"
        };

        public DefaultSettings()
        {
           
        }

        public int AppWindow
        {
            get
            {
                // IntPtr.ToInt32 throws OverflowException if the stored handle does not fit in an
                // int.
                return appinfo.AppWindow.ToInt32();
            }
            set
            {
                appinfo.AppWindow = new IntPtr(value);
            }
        }

        public string ProductName
        {
            get
            {
                return appinfo.ProductName;
            }
            set
            {
                appinfo.ProductName = value;
            }
        }

        public string LearnMoreURL
        {
            get
            {
                return appinfo.LearnMoreURL;
            }
            set
            {
                appinfo.LearnMoreURL = value;
            }
        }
        public string SupportNumber
        {
            get
            {
                return appinfo.SupportNumber;
            }
            set
            {
                appinfo.SupportNumber = value;
            }
        }
        public string SupportedRegion
        {
            get
            {
                return appinfo.SupportedRegion;
            }
            set
            {
                appinfo.SupportedRegion = value;
            }
        }     
        public string AppIcon { get; set; }
        public BankFeedsTypes AllowedBankFeeds 
        {
            get
            {
                // The cast keeps the numeric value, not the name, so a value without a matching
                // member here comes through unnamed.
                return (BankFeedsTypes)appinfo.AllowedBankFeeds;
            }
            set
            {
                appinfo.AllowedBankFeeds = (Sage.BankingCloud.Common.UI.BankFeedsTypes)value;
            }
        }

        internal DefaultAppInfo DefaultAppInfo
        {
            get
            {
                // Each read creates a new Icon from the file path, so a missing or invalid file
                // throws at this point; an empty path leaves the previous icon in place.
                if (!string.IsNullOrEmpty(AppIcon))
                {
                    appinfo.AppIcon = new Icon(AppIcon);
                }
                return appinfo;
            }         
        }
        
    }
}
