/*
 * Empty user control whose only setup is the designer's container and font autoscaling.
 */
using System.Windows.Forms;

namespace CashbookImport.Controls
{
    public partial class SearchLookupEdit : UserControl
    {
        public SearchLookupEdit()
        {
            InitializeComponent();
        }
    }
}
