/*
 * Builds the form from its designer layout and prepares the delivery-address vertical grid.
 * SetVGridProperties hides the grid's first row, sets captions on rows 1 to 16 and resizes the
 * grid to fit its content.
 */
namespace Sage.Pastel.Partner.Shared
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each row is addressed by position, so the grid must already hold at least 17 rows in
        /// exactly this order before this runs.
        /// </summary>
        private void SetVGridProperties()
        {
            vGrdDeliveryAddresses.Rows[0].Visible = false;

            vGrdDeliveryAddresses.Rows[1].Properties.Caption = "Address Code";
            vGrdDeliveryAddresses.Rows[2].Properties.Caption = "Sales Code";
            vGrdDeliveryAddresses.Rows[3].Properties.Caption = "Contact";
            vGrdDeliveryAddresses.Rows[4].Properties.Caption = "Telephone";
            vGrdDeliveryAddresses.Rows[5].Properties.Caption = "Mobile";
            vGrdDeliveryAddresses.Rows[6].Properties.Caption = "Fax";
            vGrdDeliveryAddresses.Rows[7].Properties.Caption = "Delivery Address";
            // The four rows after "Delivery Address" get empty captions, so they read as further
            // lines of that address.
            vGrdDeliveryAddresses.Rows[8].Properties.Caption = "";
            vGrdDeliveryAddresses.Rows[9].Properties.Caption = "";
            vGrdDeliveryAddresses.Rows[10].Properties.Caption = "";
            vGrdDeliveryAddresses.Rows[11].Properties.Caption = "";
            vGrdDeliveryAddresses.Rows[12].Properties.Caption = "Email";

            vGrdDeliveryAddresses.Rows[13].Properties.Caption = "Invoice Contact";
            vGrdDeliveryAddresses.Rows[14].Properties.Caption = "Invoice Email";
            vGrdDeliveryAddresses.Rows[15].Properties.Caption = "Statement Contact";
            vGrdDeliveryAddresses.Rows[16].Properties.Caption = "Statement Email";

            vGrdDeliveryAddresses.BestFit();
        }
    }
}
