using System.Drawing;
using System.Windows.Forms;

namespace CashbookImport
{
    /// <summary>
    /// Tells the user that the Netcash feed brought transaction types with no mapping yet, and that
    /// a mapping was added for each: the rules window opens next to complete them.
    /// </summary>
    public class NorsaToMappingMessageForm : Controls.BaseForm
    {
        public NorsaToMappingMessageForm()
        {
            Text = "Netcash Mappings";
            Icon = ImportUtil.AppIcon;
            ShowIcon = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 130);
            var message = new Label
            {
                Location = new Point(12, 12),
                Size = new Size(396, 70),
                Text = "New Netcash transaction groupings were found and a mapping was added for each of them.\r\n\r\n" +
                       "Please complete their accounts in the mappings window that opens next.",
            };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(333, 95) };
            Controls.AddRange(new Control[] { message, ok });
            AcceptButton = ok;
        }
    }
}
