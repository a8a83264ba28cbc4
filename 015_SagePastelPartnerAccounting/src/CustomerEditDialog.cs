/*
 * Shows a customer DataSet as two grids: the master table docked at the top and the delivery
 * addresses filling the rest. The title is the first master row's code and description, each
 * trimmed. When the master table has no rows, the title is left unset.
 */
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Sage.Pastel.Partner.Accounting
{
    /// <summary>
    /// A customer's record (table CustomerMaster) above its delivery addresses (DeliveryAddresses),
    /// as Customers.ShowEditCustomer fills them.
    /// </summary>
    public class CustomerEditDialog : XtraForm
    {
        public CustomerEditDialog(DataSet customer)
        {
            ClientSize = new System.Drawing.Size(760, 420);
            StartPosition = FormStartPosition.CenterScreen;
            DataTable master = customer.Tables["CustomerMaster"];
            if (master.Rows.Count > 0) Text = master.Rows[0]["CustomerCode"].ToString().Trim() + " " + master.Rows[0]["CustomerDesc"].ToString().Trim();
            Controls.Add(NewGrid(customer.Tables["DeliveryAddresses"], DockStyle.Fill));
            // WinForms docks the control added last first. So the master grid takes the top strip,
            // and the fill grid gets what is left.
            Controls.Add(NewGrid(master, DockStyle.Top));
        }

        private static GridControl NewGrid(DataTable table, DockStyle dock)
        {
            // Height 80 matters only for the grid docked at the top; the fill grid's height
            // follows the form.
            var grid = new GridControl { Dock = dock, Height = 80 };
            var view = new GridView();
            grid.MainView = view;
            view.OptionsView.ShowGroupPanel = false;
            grid.DataSource = table;
            return grid;
        }
    }
}
