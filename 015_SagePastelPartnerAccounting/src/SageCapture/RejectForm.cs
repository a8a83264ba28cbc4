using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Sage.Pastel.Partner.Accounting
{
    /// <summary>
    /// Asks why a captured document is rejected: one of the reasons kept in the settings' Reasons
    /// table, or a new one typed in, which is added to that table (the capture window saves it).
    /// RejectReasonCode is the reason's row in the table, -1 when the window is cancelled or no
    /// reason is given. Its captions are literals 63 to 66, which the capture window leaves to it.
    /// </summary>
    public class RejectForm : XtraForm
    {
        private readonly DataTable _reasons;
        private readonly ComboBox _reason = new ComboBox { Left = 12, Top = 32, Width = 320 };

        public RejectForm(string[] literals, DataSet settings)
        {
            _reasons = settings.Tables["Reasons"];
            Text = literals[63];
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(344, 104);
            foreach (DataRow row in _reasons.Rows) _reason.Items.Add(row["Reason"].ToString());
            var ok = new Button { Text = literals[65], Left = 176, Top = 68, DialogResult = DialogResult.OK };
            var cancel = new Button { Text = literals[66], Left = 258, Top = 68, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { new Label { Text = literals[64], Left = 12, Top = 10, AutoSize = true }, _reason, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            FormClosing += (s, e) => { if (DialogResult == DialogResult.OK) Choose(); };
        }

        public int RejectReasonCode { get; private set; } = -1;
        public string RejectReasonText { get; private set; } = string.Empty;

        private void Choose()
        {
            string text = _reason.Text.Trim();
            if (text == string.Empty) return;
            int index = _reason.Items.IndexOf(text);
            if (index < 0)
            {
                DataRow row = _reasons.NewRow();
                row["Reason"] = text;
                _reasons.Rows.Add(row);
                index = _reasons.Rows.Count - 1;
            }
            RejectReasonCode = index;
            RejectReasonText = text;
        }
    }
}
