/*
 * Keeps customer records in the local tblXIDCustomers table and forwards them upstream. Instance
 * methods serve COM callers for single-record add, update, list and delete. The static path reads
 * all rows, hands them as JSON to SetCustomers, and then requests confirmation with the same list.
 * Rows are deleted only after that confirmation returns true. A fresh dbCSSDK is created on
 * Globals.LocalDBpath inside every method.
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
    public class Customers : ICustomers
    {
        public void AddUpdateCustomer(Customer cust)
        {
            // Prints the namespace and method name from the top stack frame as a debug trace.
            Debug.Print(new StackTrace().GetFrame(0).GetMethod().ReflectedType.Namespace + ":" + new StackTrace().GetFrame(0).GetMethod().Name);

            dbCSSDK _db = new dbCSSDK(Globals.LocalDBpath);
            // PkCustomerID 0 means the customer has not been stored yet and is inserted; any other
            // key updates. The flag is true only while Validation.ValidationResult has no
            // messages.
            if (cust.PkCustomerID == 0)
                _db.tblXIDCustomers.AddData(cust.ToUnSafe(null), (Validation.ValidationResult.messages.Count == 0));
            else
                _db.tblXIDCustomers.UpdateData(cust.ToUnSafe(null), (Validation.ValidationResult.messages.Count == 0));
        }

        public Customer[] GetAllCustomers()
        {
            dbCSSDK _db = new dbCSSDK(Globals.LocalDBpath);
            IList<tblXIDCustomers> lstCustomers = _db.tblXIDCustomers.ToList();
            return lstCustomers.Select(y => (Customer)y.ToSafe(null)).ToArray();
        }

        public void SendCustomers(string ServiceKey)
        {
            Debug.Print(new StackTrace().GetFrame(0).GetMethod().ReflectedType.Namespace + ":" + new StackTrace().GetFrame(0).GetMethod().Name);
            SendCustomersToServer(ServiceKey);
        }
        /// <summary>
        /// Accepts the key as object for COM callers and passes false as DeleteData's second
        /// argument, unlike the bulk DeleteCustomers, which passes true.
        /// </summary>
        public void DeleteCustomer(object pkCustomerID)
        {
            Debug.Print(new StackTrace().GetFrame(0).GetMethod().ReflectedType.Namespace + ":" + new StackTrace().GetFrame(0).GetMethod().Name);
            dbCSSDK _db = new dbCSSDK(Globals.LocalDBpath);
            _db.tblXIDCustomers.DeleteData(pkCustomerID, false, null);
        }
        public static List<Customer> GetAllDBCustomers()
        {
            dbCSSDK _db = new dbCSSDK(Globals.LocalDBpath);
            IList<tblXIDCustomers> lstCustomers = _db.tblXIDCustomers.ToList();
            // Each table row goes through ToSafe and is cast to Customer, the type also returned
            // by GetAllCustomers.
            return lstCustomers.Select(y => (Customer)y.ToSafe(null)).ToList();
        }

        public static void DeleteCustomers(List<Customer> lstToDelete)
        {
            dbCSSDK _db = new dbCSSDK(Globals.LocalDBpath);
            foreach (Customer obj in lstToDelete)
            {
                _db.tblXIDCustomers.DeleteData(obj.PkCustomerID, true, null);
            }
        }

        public static void SendCustomersToServer(string ServiceKey)
        {
            // This one snapshot is reused for both the upload and the confirmation, so only the
            // customers read here can be deleted afterwards.
            List<Customer> lstOfCustomers = GetAllDBCustomers();
            string serializedResult = JsonConvert.SerializeObject(lstOfCustomers);
            // The returned count is not checked before confirmation is requested.
            int ret = stored_proceduresUtility.CustomerUtility.SetCustomers(serializedResult);
            SendCustomersConfrimation(ServiceKey, lstOfCustomers);
        }

        private static void SendCustomersConfrimation(string ServiceKey, List<Customer> lstOfCustomers)
        {
            string serializedResult = JsonConvert.SerializeObject(lstOfCustomers);
            bool ret = stored_proceduresUtility.CustomerUtility.SendCustomersConfrimation(ServiceKey, serializedResult);
            // If confirmation returns false, the rows remain and are resent next time.
            if (ret)
                DeleteCustomers(lstOfCustomers);
        }
    }
}
