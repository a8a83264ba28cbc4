using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using SelmeVia.Kernal.Data;
using System.Runtime.InteropServices;
using SelmeVia.Kernal.DataLayer;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Net.NetworkInformation;
using Newtonsoft.Json;

namespace SelmeVia.Kernal.NotifierFunc
{
    [ComVisible(true),ClassInterface(ClassInterfaceType.None)]
    public class SMS:ISMS
    {
        /// <summary>
        /// Never assigned in this class, so it stays null.
        /// </summary>
        private WebClient webClient;
        
        public SMS()
        {
        }

                
        /// <summary>
        /// Does nothing as written; the rows are not stored.
        /// </summary>
        public void AddSMS(OrderedTable tblData)
        {
        }

        public void SendAllSMSs(string SerialNo)
        {
        }

        public void DeleteAllSMSs(string SerialNo)
        {
        }

        /// <summary>
        /// Always an empty array, never null.
        /// </summary>
        public OrderedTable[] GetStatus(string SerialNo)
        {
            OrderedTable[] oTables = new OrderedTable[]{};
            return oTables;
        }


        /// <summary>
        /// Empty body; neither the table name nor the rows are used.
        /// </summary>
        private void ProcessRows(string tableName, List<Hashtable> rows)
        {
        }


        private static void NormalizeDates(OrderedTable oTable)
        {
        }
    }
}
