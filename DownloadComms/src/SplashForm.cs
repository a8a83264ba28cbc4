using System;
using System.Drawing;
using System.Windows.Forms;

namespace DownloadComms
{
    /// <summary>The splash window: names the update server and closes itself after a few seconds.</summary>
    class SplashForm : Form
    {
        readonly Timer closeTimer = new Timer { Interval = 3000 };

        public SplashForm(DownloadCommunication comms)
        {
            Text = "Download Communication";
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 120);
            BackColor = Color.White;
            Label title = new Label { Text = "Download Communication", Font = new Font(Font.FontFamily, 14f, FontStyle.Bold), Location = new Point(20, 25), AutoSize = true };
            Label server = new Label { Text = "Update server: " + comms.ServerUrl, Location = new Point(22, 70), Size = new Size(320, 15), AutoEllipsis = true };
            Controls.Add(title);
            Controls.Add(server);
            closeTimer.Tick += (s, e) => Close();
            Shown += (s, e) => closeTimer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) closeTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
