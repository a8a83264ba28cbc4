/*
 * Builds a fixed dialog laid out from top to bottom: an icon beside the wrapped message, an
 * optional read-only details box, an optional footer, and a row of buttons on the right. A running
 * top coordinate carries each block's bottom edge on to the next block, and the client height is
 * set from it last. Every static Show overload passes into the nine-argument one, which creates
 * the box, shows it modally, disposes it and returns the button that closed it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CashbookImport
{
    /// <summary>
    /// A message box that can show details under its message (for example the lines an import
    /// refused, or an error's stack trace).
    /// </summary>
    public class CustomMessageBox : Controls.BaseForm
    {
        private CustomMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, int detailLines, bool showDetails, string details, string footer)
        {
            Text = caption;
            Icon = ImportUtil.AppIcon;
            ShowIcon = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Width = 480;

            var picture = new PictureBox { Location = new Point(12, 12), Size = new Size(32, 32), Image = IconOf(icon)?.ToBitmap() };
            var message = new Label { Location = new Point(56, 12), MaximumSize = new Size(400, 0), AutoSize = true, Text = text };
            Controls.Add(picture);
            Controls.Add(message);
            // The message wraps at 400 pixels, so the next block starts 24 pixels below it, and
            // never higher than 56 so the 32-pixel icon stays clear.
            int top = System.Math.Max(56, message.PreferredHeight + 24);

            if (showDetails && !string.IsNullOrEmpty(details))
            {
                // The details box is 15 pixels a line, and 6 lines when detailLines is 0 or less:
                // 10 lines make it 150 high. With wrapping off and both scroll bars on, long lines
                // such as a stack trace stay whole.
                var box = new TextBox
                {
                    Name = "txtDetails",
                    Multiline = true,
                    ReadOnly = true,
                    ScrollBars = ScrollBars.Both,
                    WordWrap = false,
                    Text = details,
                    Location = new Point(12, top),
                    Size = new Size(450, (detailLines > 0 ? detailLines : 6) * 15),
                };
                Controls.Add(box);
                top = box.Bottom + 8;
            }
            if (!string.IsNullOrEmpty(footer))
            {
                var label = new Label { Location = new Point(12, top), AutoSize = true, Text = footer };
                Controls.Add(label);
                top = label.Bottom + 8;
            }

            int left = 470;
            DialogResult[] results = ResultsOf(buttons);
            // Buttons are placed from right to left, starting at x 470, each 8 pixels to the left
            // of the one before. The first result of ResultsOf therefore ends up leftmost: with
            // OKCancel, Cancel is placed first at the right.
            for (int i = results.Length - 1; i >= 0; i--)
            {
                var button = new Button { Text = results[i].ToString(), DialogResult = results[i] };
                left -= button.Width + 8;
                button.Location = new Point(left, top);
                Controls.Add(button);
                // Enter goes to the first button; Escape goes to a Cancel button, or to the only
                // button when there is one.
                if (i == 0) AcceptButton = button;
                if (results[i] == DialogResult.Cancel || results.Length == 1) CancelButton = button;
            }
            // The client height leaves 35 pixels below the top of the button row.
            ClientSize = new Size(474, top + 35);
        }

        private static DialogResult[] ResultsOf(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                // Every other value, MessageBoxButtons.OK included, gets a single OK.
                default: return new[] { DialogResult.OK };
            }
        }

        private static Icon IconOf(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error;
                case MessageBoxIcon.Warning: return SystemIcons.Warning;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                case MessageBoxIcon.Information: return SystemIcons.Information;
                // Hand, Stop, Exclamation and Asterisk share values with the cases above, so only
                // None, or a value outside the enum, gets here and leaves the picture empty.
                default: return null;
            }
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(text, caption, buttons, icon, null, 0, false, null, null);
        }

        /// <summary>The message with the details shown under it.</summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string details)
        {
            return Show(text, caption, buttons, icon, null, 0, true, details, null);
        }

        /// <summary>
        /// The message over its owner; with showDetails, the details in a box detailLines high, and
        /// the footer under them.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, IWin32Window owner, int detailLines, bool showDetails, string details, string footer)
        {
            // The using block disposes the form once its modal run ends; with no owner given,
            // ShowDialog takes the active window as owner.
            using (var box = new CustomMessageBox(text, caption, buttons, icon, detailLines, showDetails, details, footer))
                return owner == null ? box.ShowDialog() : box.ShowDialog(owner);
        }
    }
}
