using System;
using System.Collections;
using System.Linq;
using SelmeVia.Kernal.DataLayer.NotifierFunc;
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

                
        static readonly LocalTable<SMSMessage> Messages = new LocalTable<SMSMessage>("tblSMS", "MessageID");

        /// <summary>
        /// Queues the message that the row holds (SerialNo, CellNo, Message; a MessageID is made
        /// when it has none).
        /// </summary>
        public void AddSMS(OrderedTable tblData)
        {
            SMSMessage msg = DataUtility.CopyValuesFrom<SMSMessage>(tblData);
            if (string.IsNullOrEmpty(msg.MessageID)) msg.MessageID = Guid.NewGuid().ToString();
            msg.Status = "Queued";
            msg.DateCreated = DateTime.Now;
            Messages.Save(msg);
        }

        /// <summary>
        /// Hands the serial number's unsent messages to the SMS service and keeps the status it
        /// gives each.
        /// </summary>
        public void SendAllSMSs(string SerialNo)
        {
            List<SMSMessage> queued = Messages.Select("[SerialNo] = @p0 AND [DateSent] IS NULL", SerialNo);
            if (queued.Count > 0) ProcessRows("tblSMS", Comms.System.Services.Call<List<Hashtable>>("SMS/Send", new { SerialNo, Messages = queued }));
        }

        public void DeleteAllSMSs(string SerialNo)
        {
            Messages.Delete("[SerialNo] = @p0", SerialNo);
        }

        /// <summary>
        /// The serial number's messages, a row each, with the status the SMS service has for them now.
        /// </summary>
        public OrderedTable[] GetStatus(string SerialNo)
        {
            ProcessRows("tblSMS", Comms.System.Services.Call<List<Hashtable>>("SMS/Status?SerialNo=" + Uri.EscapeDataString(SerialNo ?? ""), null));
            return Messages.Select("[SerialNo] = @p0", SerialNo).Select(m => { OrderedTable row = DataUtility.CopyValuesFrom(m); row.TableName = "tblSMS"; return row; }).ToArray();
        }


        /// <summary>
        /// Keeps the service's status (MessageID, Status, DateSent) of each stored message.
        /// </summary>
        private void ProcessRows(string tableName, List<Hashtable> rows)
        {
            foreach (Hashtable row in rows)
            {
                SMSMessage msg = Messages.Select("[MessageID] = @p0", row["MessageID"] + "").FirstOrDefault();
                if (msg == null) continue;
                msg.Status = row["Status"] + "";
                if (row["DateSent"] != null) msg.DateSent = Convert.ToDateTime(row["DateSent"], System.Globalization.CultureInfo.InvariantCulture);
                Messages.Save(msg);
            }
        }


        private static void NormalizeDates(OrderedTable oTable)
        {
        }
    }
}
