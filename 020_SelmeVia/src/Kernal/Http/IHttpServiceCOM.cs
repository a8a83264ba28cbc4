/*
 * Declares the COM-visible calls that start an HTTP listener on a given local port, stop it, and
 * report whether it runs and which port is free.
 */
using Newtonsoft.Json;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Web;
using System;

namespace SelmeVia.Kernal.Http
{
    /// <summary>
    /// The interface through which COM clients reach HttpServiceCOM.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IHttpServiceCOM
    {
        void StartHttpService(int LocalHttpPort);
        void StopHttpService();
        bool IsListnerRunning { get; }
        int FreePort { get; }
    }
}
