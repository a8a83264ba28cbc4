/*
 * Builds the about window and, through two static methods, a borderless loading screen with the
 * same labels. ShowLoadingScreen keeps that one screen in a static field, shows it without waiting
 * and paints it at once. HideScreen closes it, disposes it and clears the field, so the pair can
 * run again later. The about window itself moves over its owner's centre once shown, and closes on
 * OK, Enter or Escape.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace CashbookImport
{
    /// <summary>
    /// The about window (product, version, settings folder); as a loading screen it shows the same
    /// without its OK button while the workspace loads.
    /// </summary>
    public class AboutDialog : Controls.BaseForm
    {
        /// <summary>
        /// The one loading screen showing, or null; ShowLoadingScreen sets it and HideScreen clears
        /// it.
        /// </summary>
        private static AboutDialog loadingScreen;

        internal Label lblSettingsPath;

        public AboutDialog(Form owner, bool loading)
        {
            Owner = owner;
            Text = "About";
            Icon = ImportUtil.AppIcon;
            ShowIcon = false;
            ShowInTaskbar = false;
            // The loading screen has no title bar and no close box, so HideScreen is what closes
            // it.
            FormBorderStyle = loading ? FormBorderStyle.None : FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(400, 150);
            BackColor = Color.White;

            var title = new Label { Location = new Point(16, 16), AutoSize = true, Font = new Font(Font.FontFamily, 12F, FontStyle.Bold), Text = "Cashbook Import" };
            var version = new Label { Location = new Point(16, 46), AutoSize = true, Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version };
            // The same label carries "Loading..." on the loading screen and stays empty on the
            // about window until the settings folder is written into it.
            lblSettingsPath = new Label { Location = new Point(16, 70), Size = new Size(368, 30), Text = loading ? "Loading..." : string.Empty };
            Controls.AddRange(new Control[] { title, version, lblSettingsPath });
            if (!loading)
            {
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(309, 112) };
                ok.Click += (s, e) => Close();
                Controls.Add(ok);
                // One button serves both Enter and Escape, and each closes the window with OK.
                AcceptButton = CancelButton = ok;
                // The window first opens at the screen's centre and then moves over its owner: a
                // 400-wide window over an owner at left 100 and 800 wide lands at 100 + (800 -
                // 400) / 2 = 300.
                Shown += (s, e) => { if (Owner != null) Location = new Point(Owner.Left + (Owner.Width - Width) / 2, Owner.Top + (Owner.Height - Height) / 2); };
            }
        }

        /// <summary>Shows the loading screen until HideScreen; a second call while it shows does nothing.</summary>
        public static void ShowLoadingScreen()
        {
            if (loadingScreen != null) return;
            loadingScreen = new AboutDialog(null, true);
            loadingScreen.Show();
            // Show alone only queues the first paint; Refresh draws the screen now, before the
            // caller goes on with its work.
            loadingScreen.Refresh();
        }

        /// <summary>Closes the loading screen, if it shows.</summary>
        public static void HideScreen()
        {
            if (loadingScreen == null) return;
            loadingScreen.Close();
            // After Close the form is disposed and the field is cleared, so the next
            // ShowLoadingScreen builds a new screen rather than returning early.
            loadingScreen.Dispose();
            loadingScreen = null;
        }
    }
}
