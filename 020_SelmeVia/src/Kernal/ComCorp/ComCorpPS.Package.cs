using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace SelmeVia.Kernal.ComCorp
{
    /// <summary>
    /// A payslip as ComCorpComm keeps and sends it: a package with its id, name, time, key and context.
    /// </summary>
    public partial class ComCorpPS
    {
        public ComCorpPS(Guid PSId, string PSName, DateTime TimeStamp, string key, string Context)
        {
            this.PSId = PSId;
            this.PSName = PSName;
            this.TimeStamp = TimeStamp;
            this.key = key;
            this.Context = Context;
        }

        public Guid PSId { get; set; }
        public string PSName { get; set; }
        public DateTime TimeStamp { get; set; }
        public string key { get; set; }
        public string Context { get; set; }
    }

    /// <summary>
    /// Where a package stored by ComCorpComm stands.
    /// </summary>
    public enum ComCorpPSStatus
    {
        Ps_Saved = 0,
        Ps_SentCorpServer = 1
    }

    /// <summary>
    /// The server paths that packages are sent to.
    /// </summary>
    [ComVisible(false)]
    public static class RouteTable
    {
        public static string DataServicePluginConfigUrl = Globals.ServerUrl + "DataService/PluginConfig";
    }

    /// <summary>
    /// A package as the XML that its table's Data column and the server's procedure hold.
    /// </summary>
    [ComVisible(false)]
    public static class PackageXml
    {
        public static string Serialize(this object obj)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(obj.GetType()).Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public static object Deserialize(this string xml, Type type)
        {
            using (StringReader reader = new StringReader(xml)) return new XmlSerializer(type).Deserialize(reader);
        }
    }

    public partial class ComCorpComm
    {
        /// <summary>
        /// Runs the server's stored procedure with the parameters on the database that holds the
        /// packages' table (the connection of their context).
        /// </summary>
        static void TransferQuery(string Query, SqlParameter[] pms)
        {
            using (SelmeVia.Models.SCExtEntity.Context db = new SelmeVia.Models.SCExtEntity.Context())
            using (SqlCommand command = new SqlCommand(Query, (SqlConnection)db.Database.Connection) { CommandType = CommandType.StoredProcedure })
            {
                command.Parameters.AddRange(pms);
                command.Connection.Open();
                command.ExecuteNonQuery();
            }
        }
    }
}
