/*
 * Form deriving from EditDialogBase; its constructor only builds the designer layout.
 */
namespace Sage.Pastel.Partner.Shared
{
    public partial class InventoryEditDialog : EditDialogBase
    {
        public InventoryEditDialog()
        {
            InitializeComponent();
        }
    }
}
