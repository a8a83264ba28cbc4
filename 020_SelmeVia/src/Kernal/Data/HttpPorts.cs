/*
 * Stores and finds the HTTP port bound to each pair of logon user and machine name in the root
 * database. A pair's first port is added, and a stored port is changed only when a different one
 * arrives.
 */
using System.Linq;
using System.Runtime.InteropServices;
using SelmeVia.Kernal.DataLayer;

namespace SelmeVia.Kernal.Data
{
    [ComVisible(false)]
    public class HttpPorts
    {
        public static void AddSaveHttpPort(HttpPort hPort)
        {
            Root_DB RootDB = GDB.RootDB;
            // SingleOrDefault throws if two rows share the pair, so each pair must stay unique.
            HttpPort rPort = RootDB.HttpPorts.SingleOrDefault(c => c.LogonUser == hPort.LogonUser && c.MachineName == hPort.MachineName);

            // An existing binding takes the new port.
            if (rPort == null)
            {
                RootDB.HttpPorts.Add(hPort);
                RootDB.SaveChanges();
            }
            else if (rPort.Port != hPort.Port)
            {
                rPort.Port = hPort.Port;
                RootDB.SaveChanges();
            }
        }

        public static HttpPort GetHttpPort(string LogonUser, string MachineName)
        {
            HttpPort hPort = null;
            Root_DB RootDB = GDB.RootDB;
            // Null when the pair has no row.
            hPort = RootDB.HttpPorts.SingleOrDefault(c => c.LogonUser == LogonUser && c.MachineName == MachineName);
            return hPort;
        }
    }
}
