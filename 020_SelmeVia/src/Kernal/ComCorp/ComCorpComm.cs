/*
 * Queues plugin-setting objects as serialized rows in the tblComCorps table and later pushes them
 * to a server through a stored procedure. AddComCorpPS replaces any stored row for the same PSId
 * with a fresh serialized copy. SendComCorpPSs forwards each row still in the saved status, and
 * CreateNewComCorpPS rebuilds an object from a row's data. Each method opens its own Context, so
 * each one saves its changes separately.
 */
using SelmeVia.Models.SCExtEntity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using System.Data;
using System.Xml;
using System.Xml.Serialization;

namespace SelmeVia.Kernal.ComCorp
{
    [ComVisible(false)]
    public interface IComCorpComm
    {
        void AddComCorpPS(string key, ComCorpPS ps);
        void SendComCorpPSs(string ServerPath);
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class ComCorpComm : IComCorpComm
    {
        public void AddComCorpPS(string key, ComCorpPS ps)
        {
            List<tblComCorp> savedPS = this.GetComCorpPS();

            tblComCorp existPS = savedPS.FirstOrDefault(x => x.PSId == ps.PSId);

            // The old rows are deleted in the database and dropped from the list, so the lookup
            // below cannot find a row with this PSId and a new one is inserted.
            if (existPS != null)
            {
                this.DeleteComCorpPSs(savedPS.Where(x => x.PSId == ps.PSId).ToList());

                savedPS.Remove(existPS);
            }

            Context db = new Context();
            Guid[] IDs = savedPS.Select(x => x.PSId).ToArray();
            List<tblComCorp> lstTblComCorp = db.tblComCorps.Where(x => IDs.Contains(x.PSId)).ToList();

            tblComCorp tblCPS = lstTblComCorp.FirstOrDefault(x => x.PSId == ps.PSId);
            if (tblCPS == null)
            {
                tblCPS = new tblComCorp();
                tblCPS.PSId = ps.PSId;
                db.tblComCorps.Add(tblCPS);
            }
            tblCPS.Data = ps.Serialize();
            db.SaveChanges();
        }

        public void SendComCorpPSs(string ServerPath)
        {
            Context db = new Context();
            // Only rows still in the saved status are picked up, so rows already marked as sent
            // are not sent again.
            List<tblComCorp> sendItems = db.tblComCorps.Where(x => x.Status == (int)ComCorpPSStatus.Ps_Saved).ToList();

            foreach (tblComCorp tblCPS in sendItems)
            {
                // A failure on one item is swallowed, leaving that row in the saved status so a
                // later call retries it while the loop goes on.
                try
                {
                    SqlParameter[] pms = new System.Data.SqlClient.SqlParameter[3];
                    pms[0] = new SqlParameter("@PLServer", ServerPath); // Plugin server path
                    pms[1] = new SqlParameter("@PSId", tblCPS.PSId);
                    // The row's Data holds the output of Serialize and is passed to the procedure
                    // typed as XML.
                    pms[2] = new SqlParameter("@ObjectData", System.Data.SqlDbType.Xml);  // Setting Plug In
                    pms[2].Value = tblCPS.Data;

                    string Query = "[dbo].[ESP_tblComCorpSendingPS]"; // Register setting plug in 

                    TransferQuery(Query, pms);

                    // Only the corporate data-service URL keeps the row, marked as sent with a UTC
                    // time; any other target deletes the row once the transfer succeeds.
                    if (ServerPath == RouteTable.DataServicePluginConfigUrl)
                    {
                        tblCPS.Status = (int)ComCorpPSStatus.Ps_SentCorpServer;
                        tblCPS.UpdatedAt = DateTime.UtcNow;
                        db.SaveChanges();
                    }
                    else
                    {
                        DeleteComCorpPSs(new List<tblComCorp> { tblCPS });
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Returns every row, or null if the query throws.
        /// </summary>
        public List<tblComCorp> GetComCorpPS()
        {
            Context db = new Context();
            try
            {
                return db.tblComCorps.ToList();
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Looks up the given PSIds in a fresh context and removes all matches in one SaveChanges;
        /// PSIds with no row are ignored.
        /// </summary>
        public void DeleteComCorpPSs(List<tblComCorp> lstPs)
        {
            Context db = new Context();
            Guid[] IDs = lstPs.Select(x => x.PSId).ToArray();
            List<tblComCorp> lstTblComCorp = db.tblComCorps.Where(x => IDs.Contains(x.PSId)).ToList();

            foreach (tblComCorp tblCPS in lstTblComCorp)
            {
                if (tblCPS != null)
                {
                    db.tblComCorps.Remove(tblCPS);
                }
            }
            db.SaveChanges();
        }

        /// <summary>
        /// Returns a new instance copied from the deserialized fields, or null when Data fails to
        /// deserialize or is not a ComCorpPS.
        /// </summary>
        public ComCorpPS CreateNewComCorpPS(tblComCorp tblCPS)
        {
            try
            {
                var obj = tblCPS.Data.Deserialize(typeof(ComCorpPS));
                if (obj is ComCorpPS)
                {
                    ComCorpPS ps = (ComCorpPS)obj;
                    ComCorpPS newPs = new ComCorpPS(ps.PSId, ps.PSName, ps.TimeStamp, ps.key, ps.Context);
                    return newPs;
                }
            }
            catch
            {
            }

            return null;
        }

        internal static void HandleComCorpPS(ComCorpPS ps) { }
    }
}
