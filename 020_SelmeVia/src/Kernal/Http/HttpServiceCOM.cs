/*
 * Runs a small HTTP service, reachable only through localhost, for COM clients. StartHttpService
 * opens the listener and records the user, machine and port. It also captures the caller's
 * synchronization context and starts a background thread that serves requests one at a time. Each
 * request path goes to HttpService.Instance, and its answer is written back as JSON, while a null
 * answer or an exception after a request arrives ends that request with status 500. The listener
 * field is static, so all instances share it, and StopHttpService closes it and aborts the thread.
 */
using Newtonsoft.Json;
using SelmeVia.Models;
using System;
using System.Runtime.InteropServices;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.Net;

namespace SelmeVia.Kernal.Http
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach members only through IHttpServiceCOM, and
    /// the events come through IHttpServiceCOMEvents.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IHttpServiceCOMEvents))]
    public class HttpServiceCOM : IHttpServiceCOM
    {
        private event HttpService.ProcessPathRequestDel RequestProccessingHandler;
        /// <summary>
        /// Being static, a StartHttpService call on any instance replaces the listener that every
        /// instance sees.
        /// </summary>
        private static System.Net.HttpListener _httpListener;
        private Thread _listnerThread;

        public event MessageReceivedHandler MessageReceived;
        public delegate void MessageReceivedHandler(string param);

        public HttpServiceCOM()
        {
        }

        private string ProcessPathRequest(HttpListenerContext objContext, string MessagePath)
        {
            // A null result counts as unanswered: no event fires, and the listener loop answers
            // 500.
            string result = HttpService.Instance.ProcessPathRequest(objContext, MessagePath);
            // The host hears of each message that the service answered, "Exit" among them.
            if (result != null && MessageReceived != null) MessageReceived(MessagePath.Trim('/'));
            return result;
        }

        private void httpListnerTask()
        {
            // After StopHttpService, the blocked GetContext throws and the exception is caught.
            // IsListening is then false, so the loop ends.
            while (_httpListener.IsListening)
            {
                HttpListenerContext objContext = null;
                try
                {
                    // GetContext blocks until a request arrives, so each request is fully handled
                    // before the next is accepted.
                    objContext = _httpListener.GetContext();
                    var objRequest = objContext.Request;

                    var messagePath = objRequest.Url.AbsolutePath;

                    //make a request to our ProcessPathRequest which would then try to match the Path and Query string
                    var objResultToBrowser = ProcessPathRequest(objContext, messagePath);

                    Debug.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    Debug.WriteLine("HTTP Request: [" + objRequest.HttpMethod + "] [" + objRequest.Url.Query + "] [" + objRequest.Url.AbsolutePath + "]");

                    // Status and framing must be set before the first body write, because that
                    // write sends the headers. Chunked sending means no Content-Length is needed.
                    objContext.Response.StatusCode = 200;
                    objContext.Response.SendChunked = true;
                    objContext.Response.KeepAlive = false;

                    if (objResultToBrowser != null)
                    {
                        // Response Content Type
                        objContext.Response.Headers.Add("Content-Type: application/json");
                        objContext.Response.ContentType = "application/json";
                        objContext.Response.OutputStream.Write(Encoding.UTF8.GetBytes(objResultToBrowser), 0, Encoding.UTF8.GetBytes(objResultToBrowser).Length);
                    }
                    else
                    {
                        // The throw routes a missing answer into the catch below, which replies
                        // 500.
                        throw new HttpListenerException(0, nameof(objResultToBrowser) + " : " + objResultToBrowser);
                    }

                    objContext.Response.OutputStream.Close();
                }
                catch (Exception ex)
                {
                    Debug.Print(ex.Message);
                    // The client gets the error rather than waiting for an answer.
                    if (objContext != null)
                    {
                        try
                        {
                            // If the headers were already sent, for example when the write failed
                            // midway, setting the status throws. The empty catch swallows that so
                            // the loop keeps serving.
                            objContext.Response.StatusCode = 500;
                            objContext.Response.Close();
                        }
                        catch (Exception) { }
                    }
                }
            }
        }

        public void StartHttpService(int LocalHttpPort)
        {



            // Any host type other than "COM", including an unknown one, starts the web listener,
            // while "COM" starts nothing.
            switch (HttpService.objConfigHandler.SoftwareHostType)
            {
                case "WEB":
                default:

                    HttpService.currentListenerPort = LocalHttpPort;

                    // Initialize the _HttpListner
                    _httpListener = new System.Net.HttpListener();


                    // Build Prefix
                    _httpListener.Prefixes.Add(String.Format("http://localhost:" + LocalHttpPort + "/"));

                    // Start the Http Service
                    _httpListener.Start();

                    // Clients of this user on this machine find the service by this binding.
                    SelmeVia.Kernal.Data.HttpPorts.AddSaveHttpPort(new SelmeVia.Kernal.DataLayer.HttpPort { LogonUser = Environment.UserName, MachineName = Environment.MachineName, Port = LocalHttpPort });
                    // This is the context of the thread that called StartHttpService. It is null
                    // when that thread has none.
                    HttpService.uiContext = SynchronizationContext.Current;

                    // so the UI is not frozen
                    _listnerThread = new Thread(new ThreadStart(httpListnerTask));
                    _listnerThread.Start();

                    RequestProccessingHandler = new HttpService.ProcessPathRequestDel(this.ProcessPathRequest);

                    break;


                case "COM":



                    break;
            }

        }

        public void StopHttpService()
        {
            if (_httpListener != null)
            {
                // Stop makes IsListening false and unblocks the listener thread's pending
                // GetContext.
                _httpListener.Stop();
                _httpListener.Close();
            }

            if (_listnerThread != null)
            {
                _listnerThread.Abort();
            }
        }

        public bool IsListnerRunning
        {
            get
            {
                return _httpListener != null && _httpListener.IsListening;
            }
        }

        /// <summary>
        /// A port of this machine that nothing listens on now.
        /// </summary>
        public int FreePort
        {
            get
            {
                // Port 0 asks the operating system to pick an unused port, which is read back from
                // the bound endpoint before the probe stops.
                System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                return port;
            }
        }
    }
}
