/*
 * Supplies the client's fallbacks. DefaultKeyStorage holds the signing key in a field, and
 * DefaultLogger sends each message to the System.Diagnostics trace listeners.
 */
using System.Diagnostics;
using Sage.BankingCloud.Client.Interfaces;

namespace Sage.BankingCloud.Client.Defaults
{
    /// <summary>
    /// Keeps the signing key in memory.
    /// </summary>
    public class DefaultKeyStorage : IKeyStorage
    {
        private readonly ILogger logger;
        private string key;

        public DefaultKeyStorage(ILogger logger)
        {
            this.logger = logger;
        }

        public string ReadKey()
        {
            // This is null until WriteKey is first called.
            return key;
        }

        public void WriteKey(string key)
        {
            this.key = key;
            // Only the fact of the write is logged; the key itself is never written to the log.
            logger.Debug("Signing key written.");
        }
    }

    /// <summary>
    /// Writes to the trace listeners.
    /// </summary>
    public class DefaultLogger : ILogger
    {
        public void Debug(string msg)
        {
            // The category "Debug" is written in front of the message.
            Trace.WriteLine(msg, "Debug");
        }

        public void Info(string msg)
        {
            Trace.TraceInformation(msg);
        }

        public void Warning(string msg)
        {
            Trace.TraceWarning(msg);
        }

        public void Error(string msg)
        {
            Trace.TraceError(msg);
        }
    }
}
