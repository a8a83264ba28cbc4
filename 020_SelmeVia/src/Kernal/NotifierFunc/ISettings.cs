/*
 * Declares access to the current user's settings as a read-only SettingsDefinition. Updates take a
 * whole SettingsDefinition, and one variant also saves RSS row filters. A single RSS filter can be
 * added by product, and the interface also offers a refresh and four window-showing entry points.
 */
using SelmeVia.Kernal.DataLayer.NotifierFunc;

namespace SelmeVia.Kernal.NotifierFunc
{
    public interface ISettings
    {
        SettingsDefinition CurrentUserSettings { get; }

        void UpdateUserSettings(SettingsDefinition set);
        void UpdateUserSettingsAndRSSRowFilters(SettingsDefinition set);
        void AddUserRSSFilter(int ProductID, string ProductName, string VersionNumber, string SerialNumber);

        void RefreshSettings();

        void ShowOptionsWindow();
        void ShowAccountLogWindow();
        void ShowCreditCheckLogWindow();
        void ShowIDVerificationLogWindow();
    }
}
