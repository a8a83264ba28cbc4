namespace SydeMex.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the strings and images of Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("SydeMex.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string ErrorRefreshingAdapters => ResourceManager.GetString("ErrorRefreshingAdapters", Culture);
        internal static string ErrorTitle => ResourceManager.GetString("ErrorTitle", Culture);
        internal static string ExitPending => ResourceManager.GetString("ExitPending", Culture);
        internal static string HelpLinkOverview => ResourceManager.GetString("HelpLinkOverview", Culture);
        internal static string OnlyTags => ResourceManager.GetString("OnlyTags", Culture);
        internal static string Ready => ResourceManager.GetString("Ready", Culture);
        internal static string SynchronizationFailed => ResourceManager.GetString("SynchronizationFailed", Culture);
        internal static string SynchronizationsPending => ResourceManager.GetString("SynchronizationsPending", Culture);
        internal static string SynchronizingAdapter => ResourceManager.GetString("SynchronizingAdapter", Culture);
        internal static string SynchronizingMultiple => ResourceManager.GetString("SynchronizingMultiple", Culture);
        internal static string UseDatasetDefault => ResourceManager.GetString("UseDatasetDefault", Culture);
        internal static Bitmap ico_help_24x24_blue => (Bitmap)ResourceManager.GetObject("ico_help_24x24_blue", Culture);
        internal static Bitmap ico_log_16x16_blue => (Bitmap)ResourceManager.GetObject("ico_log_16x16_blue", Culture);
        internal static Bitmap ico_settings_16x16_blue => (Bitmap)ResourceManager.GetObject("ico_settings_16x16_blue", Culture);
    }
}
