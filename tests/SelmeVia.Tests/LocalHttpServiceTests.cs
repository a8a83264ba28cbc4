/*
 * Tests the local HTTP service and its clients. Each test runs with the data folder of its own
 * that LocalDataFolder sets up. The first test starts the service on a free port, drives it
 * through the client classes, checks the messages it raises and its cross-origin answer, then
 * stops it and checks that the clients fail; the second calls the router directly.
 */
using System.Collections.Generic;
using System.Net;
using SelmeVia.Kernal.CSClient;
using SelmeVia.Kernal.Http;
using SelmeVia.Kernal.NotifierFunc;
using Xunit;

namespace SelmeVia.Tests
{
    public class LocalHttpServiceTests : LocalDataFolder
    {
        [Fact]
        public void ClientReachesTheServiceOnItsFreePortUntilItStops()
        {
            HttpServiceCOM service = new HttpServiceCOM();
            List<string> messages = new List<string>();
            // The message list is locked both here and where it is read, below.
            service.MessageReceived += message => { lock (messages) messages.Add(message); };
            service.StartHttpService(service.FreePort);
            try
            {
                Assert.True(service.IsListnerRunning);
                Assert.True(new Control().RefreshSettings());
                Assert.True(new Notifier().IsRunningInstance());
                // The licence sync is refused, and the client hears of it.
                Assert.False(new Control().SyncFlex());
                // An unknown path is answered with status 500, which the client raises as a
                // WebException.
                var error = Assert.Throws<WebException>(() => new RemoteCom().GetData("NoSuchPath"));
                Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)error.Response).StatusCode);
                new Notifier().SendMsgToExit();
                // Only these three messages are recorded: the refused sync and the unknown path
                // raise none.
                lock (messages) Assert.Equal(new[] { "RefreshSettings", "IsRunningInstance", "Exit" }, messages);
                // A page of another site that calls the service may not read its answer.
                using (WebClient page = new WebClient { Proxy = null })
                {
                    page.Headers.Add("Origin", "http://example.com");
                    Assert.Equal("true", page.DownloadString("http://localhost:" + new RemoteCom().LocalHttpPort + "/IsRunningInstance"));
                    // The answer still arrives, but without an Access-Control-Allow-Origin header,
                    // so a browser keeps it from the other site's page.
                    Assert.Null(page.ResponseHeaders["Access-Control-Allow-Origin"]);
                }
            }
            finally
            {
                // Stopping in finally frees the port and listener even when an assertion above
                // fails.
                service.StopHttpService();
            }
            Assert.False(service.IsListnerRunning);
            Assert.False(new Control().RefreshSettings());
            Assert.False(new Notifier().IsRunningInstance());
        }

        [Fact]
        public void RouterAnswersTheClientsPathsOnly()
        {
            // The router is called with no request context; known paths answer "true" and any
            // other path gives null.
            Assert.Equal("true", HttpService.Instance.ProcessPathRequest(null, "/RefreshSettings"));
            Assert.Equal("true", HttpService.Instance.ProcessPathRequest(null, "/Exit"));
            Assert.Null(HttpService.Instance.ProcessPathRequest(null, "/ShowSomethingElse"));
        }
    }
}
