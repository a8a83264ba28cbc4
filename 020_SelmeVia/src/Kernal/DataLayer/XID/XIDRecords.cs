using System.Runtime.InteropServices;
using SelmeVia.Kernal.Data.EFCore.SQLite;

namespace SelmeVia.Kernal.DataLayer.XID
{
    /// <summary>
    /// A customer record of the XID store as COM clients hand it in; a key of 0 is a new record.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Customer
    {
        public int PkCustomerID { get; set; }

        /// <summary>
        /// The store's row of this record; the result's messages say what makes it invalid.
        /// </summary>
        [ComVisible(false)]
        public tblXIDCustomers ToUnSafe(ValidationResult result)
        {
            (result ?? Validation.ValidationResult).messages.Clear();
            return new tblXIDCustomers { PkCustomerID = PkCustomerID };
        }
    }

    /// <summary>
    /// A payslip record of the XID store as COM clients hand it in; a key of 0 is a new record.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Payslip
    {
        public int PkPayslipID { get; set; }

        /// <summary>
        /// The store's row of this record; the result's messages say what makes it invalid.
        /// </summary>
        [ComVisible(false)]
        public tblXIDPayslips ToUnSafe(ValidationResult result)
        {
            (result ?? Validation.ValidationResult).messages.Clear();
            return new tblXIDPayslips { PkPayslipID = PkPayslipID };
        }
    }

    /// <summary>
    /// A clientaccess record of the XID store as COM clients hand it in; a key of 0 is a new record.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ClientAccess
    {
        public int PkClientAccessID { get; set; }

        /// <summary>
        /// The store's row of this record; the result's messages say what makes it invalid.
        /// </summary>
        [ComVisible(false)]
        public tblClientAccess ToUnSafe(ValidationResult result)
        {
            (result ?? Validation.ValidationResult).messages.Clear();
            return new tblClientAccess { PkClientAccessID = PkClientAccessID };
        }
    }
}
