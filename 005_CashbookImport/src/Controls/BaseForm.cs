using System.Threading;
using System.Windows.Forms;

namespace CashbookImport.Controls
{
    /// <summary>
    /// The base of the import's windows.
    /// </summary>
    public class BaseForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shows this window on a thread of its own, as a dialog when modal, and returns at once.
        /// </summary>
        public void RunInNewThread(bool modal)
        {
            var thread = new Thread(() =>
            {
                if (modal) ShowDialog();
                else Application.Run(this);
            })
            { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }
    }
}
