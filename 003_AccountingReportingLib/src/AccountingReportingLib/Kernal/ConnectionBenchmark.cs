/*
 * Times a download for COM clients. StratDownloadBechmark starts an asynchronous WebClient
 * download and returns at once. WebClient's progress reports are passed on through the
 * DownloadProgress event. When the download completes, the elapsed time and the byte count become
 * the rate raised by BenchmarkComplete. ComSourceInterfaces exposes both events to COM by matching
 * their names to the methods of IConnectionBenchmarkCOMEvents, so the delegate signatures mirror
 * those methods.
 */
namespace AccountingReportingLib.Kernal
{
    using System;
    using System.Diagnostics;
    using System.Net;
    using System.Runtime.InteropServices;

    [Guid("6D496E44-67C2-4930-9DFF-429EF11A3B0A")]
    public interface IConnectionBenchmark
    {
        void StratDownloadBechmark(string url);
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IConnectionBenchmarkCOMEvents
    {
        /// <summary>
        /// COM clients bind these events by their DispIds, so changing the numbers breaks existing
        /// event sinks.
        /// </summary>
        [DispId(1)]
        void DownloadProgress(double BytesReceived, double TotalBytesToReceive, int ProgressPercentage);

        [DispId(2)]
        void BenchmarkComplete(double Kbs, double TotalSeconds);
    }

    public delegate void DownloadProgressEventHandler(double BytesReceived, double TotalBytesToReceive, int ProgressPercentage);

    public delegate void BenchmarkCompleteEventHandler(double Kbs, double TotalSeconds);

    /// <summary>
    /// Times a download from the given address. Its progress and its result reach COM clients as
    /// the events of IConnectionBenchmarkCOMEvents; Kbs is kilobits per second.
    /// </summary>
    [ComVisible(true)]
    [Guid("478B3528-FD07-486A-8D7A-52CD84579947")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IConnectionBenchmarkCOMEvents))]
    public class ConnectionBenchmark : IConnectionBenchmark
    {
        public event DownloadProgressEventHandler DownloadProgress;

        public event BenchmarkCompleteEventHandler BenchmarkComplete;

        /// <summary>
        /// Starts the download and returns; the events follow on another thread. A download that
        /// fails completes with 0 Kbs.
        /// </summary>
        public void StratDownloadBechmark(string url)
        {
            var client = new WebClient();
            Stopwatch watch = Stopwatch.StartNew();
            client.DownloadProgressChanged += (sender, e) =>
            {
                // The event is copied to a local so that a handler removed on another thread
                // cannot leave it null between the check and the call.
                DownloadProgressEventHandler handler = DownloadProgress;
                if (handler != null)
                    handler(e.BytesReceived, e.TotalBytesToReceive, e.ProgressPercentage);
            };
            client.DownloadDataCompleted += (sender, e) =>
            {
                watch.Stop();
                double seconds = watch.Elapsed.TotalSeconds;
                // Reading Result after an error or a cancellation throws, so those cases count as
                // 0 bytes and report a 0 rate.
                long bytes = e.Error == null && !e.Cancelled ? e.Result.Length : 0;
                client.Dispose();
                BenchmarkCompleteEventHandler handler = BenchmarkComplete;
                // Example: 1,250,000 bytes in 2 s is 10,000,000 bits, or 10,000 kilobits, which
                // gives 5,000 Kbs.
                if (handler != null)
                    handler(bytes * 8 / 1000.0 / seconds, seconds);
            };
            // A malformed or null url throws here, back to the caller, before any event is raised.
            client.DownloadDataAsync(new Uri(url));
        }
    }
}
