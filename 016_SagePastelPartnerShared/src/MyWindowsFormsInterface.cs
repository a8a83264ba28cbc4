/*
 * Declares tray notification icon create, show and destroy calls, plus an untyped grid control
 * factory.
 */
namespace Sage.Pastel.Partner.Shared
{
   public interface MyWindowsFormsInterface
   {
      void CreateNotifyIcon(string appName);
      void DestroyNotifyIcon();
      void ShowNotifyIcon(string title, string message, int duration);
      object NewXtraGridControl();
   }
}
