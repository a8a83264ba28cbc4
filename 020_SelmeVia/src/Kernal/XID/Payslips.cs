/*
 * Mirrors the customer flow for payslips held in the local tblXIDPayslips table. COM callers add,
 * update, list and delete single payslips through the instance methods. SendPayslipToServer reads
 * the whole table, passes its JSON to SetPayslips, then sends the same list for confirmation. That
 * list is removed only if confirmation returns true. Each method opens its own dbCSSDK against
 * Globals.LocalDBpath.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using SelmeVia.Kernal.Data.EFCore.SQLite;
using SelmeVia.Kernal.Data.EFCore;
using Newtonsoft.Json;
using System.Reflection;
using SelmeVia.Kernal.DataLayer.XID;
using System.Diagnostics;

namespace SelmeVia.Kernal.XID
{
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Payslips : IPayslips
    {
        public void AddUpdatePayslip(Payslip pays)
        {
            // Debug trace of the calling namespace and method name taken from the stack.
            Debug.Print(new StackTrace().GetFrame(0).GetMethod().ReflectedType.Namespace + ":" + new StackTrace().GetFrame(0).GetMethod().Name);

            dbCSSDK _db = new dbCSSDK(Globals.LocalDBpath);
            // A zero PkPayslipID inserts a new payslip, and any other value updates the stored
            // one. The flag reflects whether Validation.ValidationResult currently holds no
            // messages.
            if (pays.PkPayslipID == 0)
                _db.tblXIDPayslips.AddData(pays.ToUnSafe(null), (Validation.ValidationResult.messages.Count == 0));
            else
                _db.tblXIDPayslips.UpdateData(pays.ToUnSafe(null), (Validation.ValidationResult.messages.Count == 0));
        }

        public Payslip[] GetAllPayslips()
        {
            dbCSSDK _db = new dbCSSDK(Globals.LocalDBpath);
            IList<tblXIDPayslips> lstPayslips = _db.tblXIDPayslips.ToList();
            return lstPayslips.Select(y => (Payslip)y.ToSafe(null)).ToArray();
        }

        public void SendPayslips(string ServiceKey)
        {
            Debug.Print(new StackTrace().GetFrame(0).GetMethod().ReflectedType.Namespace + ":" + new StackTrace().GetFrame(0).GetMethod().Name);
            SendPayslipToServer(ServiceKey);
        }
        /// <summary>
        /// The key comes in as object so COM callers can supply any variant. DeleteData receives
        /// false here but true in the list overload below.
        /// </summary>
        public void DeletePayslip(object pkPayslipID)
        {
            Debug.Print(new StackTrace().GetFrame(0).GetMethod().ReflectedType.Namespace + ":" + new StackTrace().GetFrame(0).GetMethod().Name);
            dbCSSDK _db = new dbCSSDK(Globals.LocalDBpath);
            _db.tblXIDPayslips.DeleteData(pkPayslipID, false, null);
        }
        public static List<Payslip> GetAllDBPayslips()
        {
            dbCSSDK _db = new dbCSSDK(Globals.LocalDBpath);
            IList<tblXIDPayslips> lstPayslips = _db.tblXIDPayslips.ToList();
            return lstPayslips.Select(y => (Payslip)y.ToSafe(null)).ToList();
        }

        /// <summary>
        /// Overloads the instance DeletePayslip by parameter type; this static form removes every
        /// payslip in the list, one DeleteData call per key.
        /// </summary>
        public static void DeletePayslip(List<Payslip> lstToDelete)
        {
            dbCSSDK _db = new dbCSSDK(Globals.LocalDBpath);
            foreach (Payslip obj in lstToDelete)
            {
                _db.tblXIDPayslips.DeleteData(obj.PkPayslipID, true, null);
            }
        }

        public static void SendPayslipToServer(string ServiceKey)
        {
            // The same list is serialised for upload and for confirmation, so payslips added after
            // this read are untouched by the delete.
            List<Payslip> lstOfPayslips = GetAllDBPayslips();
            string serializedResult = JsonConvert.SerializeObject(lstOfPayslips);
            // The int from SetPayslips is not used to decide whether to confirm.
            int ret = stored_proceduresUtility.PayslipUtility.SetPayslips(serializedResult);
            SendPayslipConfrimation(ServiceKey, lstOfPayslips);
        }

        private static void SendPayslipConfrimation(string ServiceKey, List<Payslip> lstOfPayslips)
        {
            string serializedResult = JsonConvert.SerializeObject(lstOfPayslips);
            bool ret = stored_proceduresUtility.PayslipUtility.SendPayslipConfrimation(ServiceKey, serializedResult);
            // A false confirmation leaves every payslip in place for the next send.
            if (ret)
                DeletePayslip(lstOfPayslips);
        }
    }
}
