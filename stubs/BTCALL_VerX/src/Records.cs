// Stand-in for the BTCALL_VerX COM library: the record classes. Each keeps its rows in the record file
// named by FileName (see BtRecord and Schema); only the members callers use beyond BtRecord are here.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace BTCALL_VerX
{
    public class AccountT : BtRecord { public AccountT() : base("AccountT") { } }
    public class BatchTrnT : BtRecord { public BatchTrnT() : base("BatchTrnT") { } }
    public class CCodeFileT : BtRecord { public CCodeFileT() : base("CCodeFileT") { } }
    public class CreditorT : BtRecord { public CreditorT() : base("CreditorT") { } }
    public class DCodeFileT : BtRecord { public DCodeFileT() : base("DCodeFileT") { } }
    public class DeliveryT : BtRecord { public DeliveryT() : base("DeliveryT") { } }
    public class FinCodeFileT : BtRecord { public FinCodeFileT() : base("FinCodeFileT") { } }
    public class GParmT : BtRecord { public GParmT() : base("GParmT") { } }
    public class GdprT : BtRecord { public GdprT() : base("GdprT") { } }
    public class HisDetailT : BtRecord { public HisDetailT() : base("HisDetailT") { } }
    public class HisHeaderT : BtRecord { public HisHeaderT() : base("HisHeaderT") { } }
    public class JobCodeT : BtRecord { public JobCodeT() : base("JobCodeT") { } }
    public class SageCaptureT : BtRecord { public SageCaptureT() : base("SageCaptureT") { } }
    public class STParmT : BtRecord { public STParmT() : base("STParmT") { } }
    public class StkCatT : BtRecord { public StkCatT() : base("StkCatT") { } }
    public class StkGroupT : BtRecord { public StkGroupT() : base("StkGroupT") { } }
    public class StkStoreT : BtRecord { public StkStoreT() : base("StkStoreT") { } }
    public class StkT : BtRecord { public StkT() : base("StkT") { } }
    public class StoreT : BtRecord { public StoreT() : base("StoreT") { } }
    public class TParmT : BtRecord { public TParmT() : base("TParmT") { } }
    public class TParmTaxBoxDescT : BtRecord { public TParmTaxBoxDescT() : base("TParmTaxBoxDescT") { } }
    public class TrnT : BtRecord { public TrnT() : base("TrnT") { } }
    public class YodleeLinkT : BtRecord { public YodleeLinkT() : base("YodleeLinkT") { } }

    public class DebtorT : BtRecord
    {
        public DebtorT() : base("DebtorT") { }
        // Fields DRLastCrDate (66), DRUpdatedOn (124) and DRBlocked (68) of the field buffer.
        public DateTime LastCrDate { get { return Get_FieldByIndex(66); } }
        public DateTime UpdatedOn { get { return Get_FieldByIndex(124); } }
        public bool Blocked { get { return Get_FieldByIndex(68); } }
    }

    public class GenParmT : BtRecord
    {
        public GenParmT() : base("GenParmT") { }

        /// <summary>
        /// The backup password is the CharColumn (field 14) of the record with parm code BACKUPPWD; it is
        /// handed out only to a caller that gives its SHA-256 hash (hex), otherwise the answer is empty.
        /// </summary>
        public string BackupPassword(ref string hash)
        {
            Set_KeyNumberIndex(0);
            if (GET_NEAREST("BACKUPPWD") != 0) return "";
            FROMFILE();
            string pwd = Get_FieldByIndex(14);
            if (Get_FieldByIndex(1) != "BACKUPPWD" || hash == null) return "";
            using (SHA256 sha = SHA256.Create())
            {
                string h = string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(pwd)).Select(b => b.ToString("x2")));
                return h.Equals(hash.Trim(), StringComparison.OrdinalIgnoreCase) ? pwd : "";
            }
        }
    }
}
