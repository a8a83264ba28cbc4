using System;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex
{
    /// <summary>
    /// A tile for one adapter: its logo, its name and a Configure button, which is enabled only
    /// when the adapter can be configured.
    /// </summary>
    public class AppIcon : UserControl
    {
        private readonly PictureBox picLogo;
        private readonly Label lblName;
        private readonly Button btnConfigure;

        public AppIcon(string name, Image logo, bool canConfigure)
        {
            Size = new Size(150, 130);
            Margin = new Padding(6);
            ForeColor = Color.White;

            picLogo = new PictureBox { Name = "picLogo", Image = logo, SizeMode = PictureBoxSizeMode.Zoom,
                Location = new Point(51, 8), Size = new Size(48, 48) };
            lblName = new Label { Name = "lblName", Text = name, TextAlign = ContentAlignment.MiddleCenter,
                Location = new Point(4, 60), Size = new Size(142, 34) };
            btnConfigure = new Button { Name = "btnConfigure", Text = "Configure", Enabled = canConfigure,
                BackColor = Color.White, ForeColor = Color.FromArgb(63, 64, 74),
                Location = new Point(30, 98), Size = new Size(90, 24) };
            btnConfigure.Click += (sender, e) => Configure?.Invoke(this, EventArgs.Empty);
            Controls.Add(picLogo);
            Controls.Add(lblName);
            Controls.Add(btnConfigure);
        }

        /// <summary>Raised when Configure is clicked.</summary>
        public event EventHandler Configure;
    }
}
