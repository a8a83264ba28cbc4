using System.Windows.Forms;

namespace Sage.Pastel.Partner.Shared
{
    /// <summary>
    /// The tray notice that the capture window shows when it has finished a job, and a new grid.
    /// </summary>
    public class WindowsForms : MyWindowsFormsInterface
    {
        private NotifyIcon _notifyIcon;

        public void CreateNotifyIcon(string appName)
        {
            _notifyIcon = new NotifyIcon { Text = appName, Icon = System.Drawing.SystemIcons.Information, Visible = true };
        }

        public void DestroyNotifyIcon()
        {
            if (_notifyIcon == null) return;
            _notifyIcon.Visible = false;
            _notifyIcon.Dispose();
            _notifyIcon = null;
        }

        public void ShowNotifyIcon(string title, string message, int duration)
        {
            _notifyIcon?.ShowBalloonTip(duration, title, message, ToolTipIcon.Info);
        }

        public object NewXtraGridControl()
        {
            return new DevExpress.XtraGrid.GridControl();
        }
    }
}
