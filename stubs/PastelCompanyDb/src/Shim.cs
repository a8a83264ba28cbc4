// Stand-in for the accounting program's company database engine: passes the MariaDB client
// protocol through, rewriting the SQL text of the client's query and prepare commands.
using System;
using System.IO;
using System.Text;

namespace PastelCompanyDb
{
    public static class Shim
    {
        private const byte ComQuery = 0x03;
        private const byte ComStmtPrepare = 0x16;

        /// <summary>Copies packets from one side to the other until either closes. From the client,
        /// a command packet (sequence 0) that carries SQL text gets its text rewritten.</summary>
        public static void Forward(Stream from, Stream to, bool fromClient)
        {
            var header = new byte[4];
            try
            {
                while (ReadFull(from, header, 4))
                {
                    int length = header[0] | header[1] << 8 | header[2] << 16;
                    var payload = new byte[length];
                    if (!ReadFull(from, payload, length)) break;
                    if (fromClient && header[3] == 0 && length > 1 && length < 0xFFFFFF && (payload[0] == ComQuery || payload[0] == ComStmtPrepare))
                    {
                        string sql = Encoding.UTF8.GetString(payload, 1, length - 1);
                        string rewritten = Dialect.Rewrite(sql);
                        if (rewritten != sql)
                        {
                            byte[] text = Encoding.UTF8.GetBytes(rewritten);
                            var changed = new byte[text.Length + 1];
                            changed[0] = payload[0];
                            Buffer.BlockCopy(text, 0, changed, 1, text.Length);
                            payload = changed;
                            length = changed.Length;
                            header[0] = (byte)length; header[1] = (byte)(length >> 8); header[2] = (byte)(length >> 16);
                        }
                    }
                    to.Write(header, 0, 4);
                    to.Write(payload, 0, length);
                    to.Flush();
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                from.Close();
                to.Close();
            }
        }

        private static bool ReadFull(Stream s, byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = s.Read(buffer, read, count - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }
    }
}
