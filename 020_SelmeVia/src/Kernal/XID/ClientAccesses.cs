/*
 * Stores ClientAccess records in a local database opened from Globals.LocalDBpath and pushes them
 * to a server. The COM-visible instance methods add, update, list and delete single records, while
 * the static methods do the bulk send. SendClientAccesssToServer reads every row, passes the JSON
 * to SetClientAccesss, then sends the same list for confirmation and deletes those rows only if
 * confirmation returns true. Each method opens its own dbCSSDK, so no state is shared between
 * calls.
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
    public class ClientAccesses : IClientAccesses
    {
        public void AddUpdateClientAccess(ClientAccess clientAcc)
        {
            // Writes the namespace and method name, read from the current stack frame, to debug
            // output as a call trace.
            Debug.Print(new StackTrace().GetFrame(0).GetMethod().ReflectedType.Namespace + ":" + new StackTrace().GetFrame(0).GetMethod().Name);

            dbCSSDK _db = new dbCSSDK(Globals.LocalDBpath);
            // A key of 0 marks a new record to insert; any other value updates the existing row.
            // The flag passed along is true only when the shared Validation.ValidationResult holds
            // no messages.
            if (clientAcc.PkClientAccessID == 0)
                _db.tblClientAccess.AddData(clientAcc.ToUnSafe(null), (Validation.ValidationResult.messages.Count == 0));
            else
                _db.tblClientAccess.UpdateData(clientAcc.ToUnSafe(null), (Validation.ValidationResult.messages.Count == 0));
        }

        public ClientAccess[] GetAllClientAccesss()
        {
            dbCSSDK _db = new dbCSSDK(Globals.LocalDBpath);
            IList<tblClientAccess> lstClientAccess = _db.tblClientAccess.ToList();
            return lstClientAccess.Select(y => (ClientAccess)y.ToSafe(null)).ToArray();
        }

        public void SendClientAccesss(string ServiceKey)
        {
            Debug.Print(new StackTrace().GetFrame(0).GetMethod().ReflectedType.Namespace + ":" + new StackTrace().GetFrame(0).GetMethod().Name);
            SendClientAccesssToServer(ServiceKey);
        }
        /// <summary>
        /// The key is taken as object so COM callers can pass any variant. This single delete
        /// passes false as DeleteData's second argument, whereas the batch delete passes true.
        /// </summary>
        public void DeleteClientAccess(object pkClientAccessID)
        {
            Debug.Print(new StackTrace().GetFrame(0).GetMethod().ReflectedType.Namespace + ":" + new StackTrace().GetFrame(0).GetMethod().Name);
            dbCSSDK _db = new dbCSSDK(Globals.LocalDBpath);
            _db.tblClientAccess.DeleteData(pkClientAccessID, false, null);
        }
        public static List<ClientAccess> GetAllDBClientAccesss()
        {
            dbCSSDK _db = new dbCSSDK(Globals.LocalDBpath);
            IList<tblClientAccess> lstClientAccess = _db.tblClientAccess.ToList();
            // Rows are converted through ToSafe and cast back to ClientAccess, so the list holds
            // the same shape that COM callers receive.
            return lstClientAccess.Select(y => (ClientAccess)y.ToSafe(null)).ToList();
        }

        public static void DeleteClientAccesss(List<ClientAccess> lstToDelete)
        {
            dbCSSDK _db = new dbCSSDK(Globals.LocalDBpath);
            foreach (ClientAccess obj in lstToDelete)
            {
                _db.tblClientAccess.DeleteData(obj.PkClientAccessID, true, null);
            }
        }

        public static void SendClientAccesssToServer(string ServiceKey)
        {
            // The list read here is the exact set later confirmed and deleted, so rows written
            // after this read stay in the table for the next send.
            List<ClientAccess> lstOfClientAccesss = GetAllDBClientAccesss();
            string serializedResult = JsonConvert.SerializeObject(lstOfClientAccesss);
            // The int result is not examined; the confirmation step runs regardless of its value.
            int ret = stored_proceduresUtility.ClientAccessUtility.SetClientAccesss(serializedResult);
            SendClientAccesssConfrimation(ServiceKey, lstOfClientAccesss);
        }

        private static void SendClientAccesssConfrimation(string ServiceKey, List<ClientAccess> lstOfClientAccesss)
        {
            string serializedResult = JsonConvert.SerializeObject(lstOfClientAccesss);
            bool ret = stored_proceduresUtility.ClientAccessUtility.SendClientAccesssConfrimation(ServiceKey, serializedResult);
            // When confirmation returns false, nothing is deleted and the same rows go out again
            // on the next send.
            if (ret)
                DeleteClientAccesss(lstOfClientAccesss);
        }
    }
}
