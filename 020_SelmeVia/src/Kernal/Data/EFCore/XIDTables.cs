using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using SelmeVia.Kernal.DataLayer.XID;

namespace SelmeVia.Kernal.Data.EFCore.SQLite
{
    /// <summary>
    /// A row of the XID store's customers table, kept until it is sent.
    /// </summary>
    [ComVisible(false)]
    public class tblXIDCustomers
    {
        [Key]
        public int PkCustomerID { get; set; }

        /// <summary>
        /// The COM record of this row.
        /// </summary>
        public object ToSafe(ValidationResult result)
        {
            return new Customer { PkCustomerID = PkCustomerID };
        }
    }

    /// <summary>
    /// A row of the XID store's payslips table, kept until it is sent.
    /// </summary>
    [ComVisible(false)]
    public class tblXIDPayslips
    {
        [Key]
        public int PkPayslipID { get; set; }

        /// <summary>
        /// The COM record of this row.
        /// </summary>
        public object ToSafe(ValidationResult result)
        {
            return new Payslip { PkPayslipID = PkPayslipID };
        }
    }

    /// <summary>
    /// A row of the XID store's clientaccesses table, kept until it is sent.
    /// </summary>
    [ComVisible(false)]
    public class tblClientAccess
    {
        [Key]
        public int PkClientAccessID { get; set; }

        /// <summary>
        /// The COM record of this row.
        /// </summary>
        public object ToSafe(ValidationResult result)
        {
            return new ClientAccess { PkClientAccessID = PkClientAccessID };
        }
    }
}
