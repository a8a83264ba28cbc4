/*
 * Fetches credential access codes through GetCodeInfo and GetCodeInfoByWhere while the network is
 * up. Offline, it returns a fresh table named tblCredAccessCodes instead, so callers get a table
 * either way. GetAllAuthCodesByWhere wraps the single result in a one-element array. AuthCodeInfo
 * holds the fields of one code record.
 */
using System;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Windows.Forms;
using SelmeVia.Kernal.Data;
using System.Runtime.InteropServices;
using SelmeVia.Kernal.DataLayer;

namespace SelmeVia.Kernal.NotifierFunc
{    
    [ClassInterface(ClassInterfaceType.None),ComVisible(true)]
    public partial class SerialRegistration:ISerialRegistration
    {
        /// <summary>
        /// The base url
        /// </summary>
        static string BaseUrl = Globals.ServerUrlABSPath + "";

        /// <summary>
        /// Gets the codes
        /// </summary>
        public OrderedTable GetAuthCodes(int ProductID, string SerialNo, string AccessCode)
        {
            // Built before the network check but returned only when offline.
            OrderedTable oTable= new OrderedTable();
            oTable.TableName = "tblCredAccessCodes";
            if (NetworkUtil.CurrentNetworkState())
            {
                // The key name is passed as text, and appending empty text turns the ProductID
                // into its string, so 7 becomes "7".
                return GetCodeInfo("ProductID", ProductID + "", SerialNo, AccessCode);
            }
            else
            {
                return oTable;
            }

            
        }

        public OrderedTable GetAuthCodesByWhere(string WhereKeys, string WhereValues)
        {
            OrderedTable oTable = new OrderedTable();
            oTable.TableName = "tblCredAccessCodes";
            if (NetworkUtil.CurrentNetworkState())
            {

                // The keys and values are passed through unchanged.
                return GetCodeInfoByWhere(WhereKeys, WhereValues);
            }
            else
            {
                return oTable;
            }
        }

        public OrderedTable[] GetAllAuthCodesByWhere(string WhereKeys, string WhereValues)
        {
            // The codes of GetAuthCodesByWhere, which the auth code service answers.
            OrderedTable[] oTables = new OrderedTable[]{ GetAuthCodesByWhere(WhereKeys, WhereValues) };
            // Always exactly one element, which is the empty fallback table when offline.
            return oTables;
        }

        class AuthCodeInfo
        {
            public string SerialNo { get; set; }
            public string AuthCode { get; set; }
            public string CompanyName { get; set; }
            public DateTime DateModified { get; set; }
            public DateTime DateCreated { get; set; }
            public string AccessCode { get; set; }
            public string AccountNo { get; set; }
            public int ID { get; set; }
            public int ProductID { get; set; }
            public string Comment { get; set; }

        }
    }
}
