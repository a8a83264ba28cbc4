using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TalvaLio.Common;

namespace TalvaLio.Common
{
    public enum LogSeverity
    {
        Error
    }
}

namespace TalvaLio.Engine
{
    /// <summary>One entry of the engine's log.</summary>
    public class LogEntry
    {
        public DateTime Time { get; set; }
        public string Level { get; set; }
        public string Source { get; set; }
        public string Message { get; set; }
        public string ConnectivityAdapter { get; set; }
        public string EngineType { get; set; }
        public string Operation { get; set; }
        public LogSeverity? Severity { get; set; }
        public string Dataset { get; set; }
        public string StackTrace { get; set; }
        public TimeSpan Duration { get; set; }
    }

    /// <summary>Somewhere log entries are written.</summary>
    public interface ILogWriter
    {
        void Write(LogEntry entry);
    }

    /// <summary>Writes log entries into the storage's log table.</summary>
    public class DbLogWriter : ILogWriter
    {
        private readonly string _source;
        private readonly SQLiteStorage _storage;

        /// <param name="source">Written with each entry that names no source of its own; null for none.</param>
        public DbLogWriter(string source, SQLiteStorage storage)
        {
            _source = source;
            _storage = storage;
        }

        public void Write(LogEntry entry)
        {
            // An adapter's entry names its severity and adapter, and may leave the time unset.
            if (entry.Time == default(DateTime))
                entry.Time = DateTime.Now;
            entry.Level = entry.Level ?? entry.Severity?.ToString();
            entry.Source = entry.Source ?? entry.ConnectivityAdapter ?? _source;
            _storage.WriteLog(entry);
        }
    }

    /// <summary>A trace listener that hands what is traced on to a log writer as entries.</summary>
    public class LogTraceListener : TraceListener
    {
        private readonly ILogWriter _writer;
        private string _pending = "";

        public LogTraceListener(ILogWriter writer)
        {
            _writer = writer;
        }

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {
            Emit(eventType.ToString(), source, message);
        }

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string format, params object[] args)
        {
            Emit(eventType.ToString(), source, args == null || args.Length == 0 ? format : string.Format(format, args));
        }

        public override void Write(string message)
        {
            _pending += message;
        }

        public override void WriteLine(string message)
        {
            string text = _pending + message;
            _pending = "";
            Emit(TraceEventType.Information.ToString(), null, text);
        }

        private void Emit(string level, string source, string message)
        {
            try
            {
                _writer.Write(new LogEntry { Time = DateTime.Now, Level = level, Source = source, Message = message });
            }
            catch (Exception)
            {
                // A log that cannot be written must not stop the job being logged.
            }
        }
    }

    /// <summary>Sets up where the engine's trace goes.</summary>
    public static class LogManager
    {
        /// <summary>
        /// The log types named on the command line: "console" traces to the error stream (the
        /// output stream is kept for the commands' answers). "nodb" is read by the caller.
        /// </summary>
        public static void SetupLogging(IEnumerable<string> logTypes)
        {
            if (logTypes.Any(t => string.Equals(t, "console", StringComparison.InvariantCultureIgnoreCase)))
                SetupLogging(new ConsoleTraceListener(true));
        }

        public static void SetupLogging(TraceListener listener)
        {
            Trace.Listeners.Add(listener);
            Trace.AutoFlush = true;
        }
    }
}
