/*
 * The caller sets the captions and, if wanted, an initial SelectedDate, shows the dialog, then
 * reads SelectedDate. The FormClosing handler writes it on every close. Closing by the window's
 * close box also cancels, so that too gives DateTime.MinValue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Sage.Pastel.Partner.Accounting
{
    /// <summary>
    /// Asks for one date, under a line of information. OK keeps the chosen date in SelectedDate;
    /// Cancel sets it to DateTime.MinValue.
    /// </summary>
    public class DateSelectionForm : XtraForm
    {
        private readonly Label _info = new Label { Left = 12, Top = 10, Width = 320, Height = 34 };
        private readonly Label _dateLabel = new Label { Left = 12, Top = 52, AutoSize = true };
        private readonly DateTimePicker _date = new DateTimePicker { Left = 140, Top = 48, Width = 190, Format = DateTimePickerFormat.Short };
        private readonly Button _ok = new Button { Left = 176, Top = 88, DialogResult = DialogResult.OK };
        private readonly Button _cancel = new Button { Left = 258, Top = 88, DialogResult = DialogResult.Cancel };

        public DateSelectionForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(344, 124);
            Controls.AddRange(new Control[] { _info, _dateLabel, _date, _ok, _cancel });
            AcceptButton = _ok;
            CancelButton = _cancel;
            // Only the date part of the picker is kept; the time of day is dropped.
            FormClosing += (s, e) => SelectedDate = DialogResult == DialogResult.OK ? _date.Value.Date : DateTime.MinValue;
        }

        /// <summary>
        /// These properties pass straight through to the form and its controls, so the caller
        /// chooses all the wording.
        /// </summary>
        public string FormCaption { get { return Text; } set { Text = value; } }
        public string InfoText { get { return _info.Text; } set { _info.Text = value; } }
        public string DateLabelCaption { get { return _dateLabel.Text; } set { _dateLabel.Text = value; } }
        public string OKButtonCaption { get { return _ok.Text; } set { _ok.Text = value; } }
        public string CancelButtonCaption { get { return _cancel.Text; } set { _cancel.Text = value; } }

        public DateTime SelectedDate
        {
            get { return _selected; }
            // Any value is stored, but the picker takes it only within its MinDate..MaxDate range,
            // since it rejects values outside that. DateTime.MinValue, for example, is kept
            // without moving the picker.
            set { _selected = value; if (value >= _date.MinDate && value <= _date.MaxDate) _date.Value = value; }
        }
        private DateTime _selected;
    }
}
