namespace AccountingReportingLib.Kernal
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("6D496E44-67C2-4930-9DFF-429EF11A3B0A")]
    public interface IConnectionBenchmark
    {
        /// <summary>
        /// Member name spelling is part of the COM contract, so renaming it breaks late-bound
        /// callers.
        /// </summary>
        void StratDownloadBechmark(string url);
    }

    /// <summary>
    /// Dispatch-only event interface, so script and VB clients can sink these events by DispId.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IConnectionBenchmarkCOMEvents
    {
        [DispId(1)]
        void DownloadProgress(double BytesReceived, double TotalBytesToReceive, int ProgressPercentage);

        /// <summary>
        /// Kbs and TotalSeconds describe the finished download as a whole.
        /// </summary>
        [DispId(2)]
        void BenchmarkComplete(double Kbs, double TotalSeconds);
    }
}
