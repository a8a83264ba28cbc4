/*
 * A small modal picker: the caller fills the list, shows the form, and reads listBox1.SelectedItem
 * once it returns OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CashbookImport
{
    /// <summary>
    /// Asks which sheet of a workbook to import; the caller fills listBox1 with the sheet names.
    /// </summary>
    public class WorksheetSelectionDialog : Controls.BaseForm
    {
        public ListBox listBox1;

        public WorksheetSelectionDialog()
        {
            Text = "Select Worksheet";
            Icon = ImportUtil.AppIcon;
            ShowIcon = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 220);
            listBox1 = new ListBox { Location = new Point(10, 10), Size = new Size(240, 160) };
            // Assigning DialogResult closes a modal form, so double-clicking an item accepts it;
            // nothing happens while no item is selected.
            listBox1.DoubleClick += (s, e) => { if (listBox1.SelectedItem != null) DialogResult = DialogResult.OK; };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(94, 185) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(175, 185) };
            Controls.AddRange(new Control[] { listBox1, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            // OK, including Enter through AcceptButton, sets DialogResult OK; with no item
            // selected the close is cancelled and the dialog stays open.
            FormClosing += (s, e) => { if (DialogResult == DialogResult.OK && listBox1.SelectedItem == null) e.Cancel = true; };
        }
    }
}
