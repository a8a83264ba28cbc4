// Stand-in for the SDI web service (the service itself can't be had): an HttpListener on 127.0.0.1
// answering the routes Sage.Sdi.Client uses - installations, API keys, passcodes and files - and
// keeping files and results in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SdiService
{
    public class SdiServer : IDisposable
    {
        public class Installation
        {
            public string Application, Provider, Context, Email, Secret, InitialKey, CurrentKey;
        }

        public class StoredFile
        {
            public int Id;
            public string Domain, Scope, IntegrationId;
            public byte[] Content = new byte[0];
            public bool Completed;
            public DateTime Created = DateTime.UtcNow;
            /// <summary>State reported through the tracking address, and the result file sent.</summary>
            public string ResultStatus;
            public byte[] Result;
            public bool ResultCompleted;
        }

        private class Passcode
        {
            public string Developer, Application, IntegrationId;
            public bool Revoked;
        }

        private readonly object _lock = new object();
        private readonly List<Installation> _installations = new List<Installation>();
        private readonly List<StoredFile> _files = new List<StoredFile>();
        private readonly Dictionary<string, Passcode> _passcodes = new Dictionary<string, Passcode>();
        private HttpListener _listener;
        private int _nextId = 1;

        public string ServiceRoot { get; private set; }

        public IReadOnlyList<Installation> Installations { get { lock (_lock) return _installations.ToList(); } }

        public IReadOnlyList<StoredFile> Files { get { lock (_lock) return _files.ToList(); } }

        /// <summary>Listens on 127.0.0.1:port (a free port when 0).</summary>
        public void Start(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            ServiceRoot = "http://127.0.0.1:" + port;
            _listener = new HttpListener();
            _listener.Prefixes.Add(ServiceRoot + "/");
            _listener.Start();
            Task.Run(Listen);
        }

        /// <summary>A file sent to the installations by an integration, ready to download.</summary>
        public StoredFile AddFile(string domain, string scope, string integrationId, byte[] content)
        {
            lock (_lock)
            {
                var file = new StoredFile { Id = _nextId++, Domain = domain, Scope = scope, IntegrationId = integrationId, Content = content, Completed = true };
                _files.Add(file);
                return file;
            }
        }

        public void AddPasscode(string value, string developer, string application)
        {
            lock (_lock) _passcodes[value] = new Passcode { Developer = developer, Application = application };
        }

        /// <summary>Makes every current API key invalid, as when keys time out.</summary>
        public void ExpireKeys()
        {
            lock (_lock) foreach (var installation in _installations) installation.CurrentKey = null;
        }

        private async Task Listen()
        {
            while (_listener != null && _listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await _listener.GetContextAsync(); }
                catch (Exception) { return; }
                var ignored = Task.Run(() => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                byte[] body;
                using (var ms = new MemoryStream())
                {
                    request.InputStream.CopyTo(ms);
                    body = ms.ToArray();
                }
                object result;
                int status;
                lock (_lock)
                {
                    status = Route(request, body, out result);
                }
                response.StatusCode = status;
                byte[] output = result is byte[] bytes ? bytes
                    : result == null ? new byte[0] : Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result));
                if (!(result is byte[]))
                {
                    response.ContentType = status < 400 ? "application/json" : "application/problem+json";
                }
                response.ContentLength64 = output.Length;
                response.OutputStream.Write(output, 0, output.Length);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                response.StatusCode = 500;
            }
            finally
            {
                response.Close();
            }
        }

        private int Route(HttpListenerRequest request, byte[] body, out object result)
        {
            var method = request.HttpMethod.ToUpperInvariant();
            var parts = request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            var json = body.Length > 0 && (method == "POST" || method == "PATCH") && parts[0] != "upload" && parts[0] != "results"
                ? JObject.Parse(Encoding.UTF8.GetString(body)) : new JObject();
            result = null;

            switch (parts[0])
            {
                case "installations" when method == "POST":
                    return Register(request, json, out result);
                case "installations" when method == "PATCH":
                    return NewKey(json, (string)json["newSecret"], out result);
                case "apikeys" when method == "PATCH":
                    return NewKey(json, null, out result);
            }

            var installation = _installations.FirstOrDefault(i => i.CurrentKey != null && i.CurrentKey == request.Headers["x-apikey"]);
            if (installation == null)
            {
                return Problem(401, "The API key is missing or not valid.", request, out result);
            }
            int id = parts.Length > 1 && int.TryParse(parts[1], out int n) ? n : 0;
            StoredFile file = _files.FirstOrDefault(f => f.Id == id);

            switch (parts[0])
            {
                case "passcodes":
                    return PasscodeRoute(method, parts, request, out result);
                case "files" when method == "GET" && parts.Length == 1:
                    result = new { files = Listed().Select(f => new { domain = f.Domain, scope = f.Scope, integrationId = f.IntegrationId }) };
                    return 200;
                case "files" when method == "GET" && parts.Length == 3:
                    var integrationId = request.QueryString["integrationId"];
                    file = Listed().FirstOrDefault(f => f.Domain == parts[1] && f.Scope == parts[2] && (integrationId == null || f.IntegrationId == integrationId));
                    if (file == null)
                        return Problem(404, "No such file.", request, out result);
                    result = new
                    {
                        domain = file.Domain, scope = file.Scope, integrationId = file.IntegrationId,
                        size = file.Content.LongLength, creationDate = file.Created,
                        downloadUrl = $"{ServiceRoot}/content/{file.Id}",
                        trackingUrl = $"{ServiceRoot}/tracking/{file.Id}"
                    };
                    return 200;
                case "files" when method == "POST" && parts.Length == 3:
                    file = new StoredFile { Id = _nextId++, Domain = parts[1], Scope = parts[2], IntegrationId = request.QueryString["integrationId"] ?? (string)json["integrationId"] };
                    _files.Add(file);
                    result = new
                    {
                        uploadUrl = $"{ServiceRoot}/upload/{file.Id}", uploadHttpVerb = "PUT",
                        uploadHttpHeaders = new Dictionary<string, string> { { "Content-Type", "application/json" } },
                        completeUrl = $"{ServiceRoot}/upload/{file.Id}/complete",
                        cancelUrl = $"{ServiceRoot}/upload/{file.Id}/cancel"
                    };
                    return 200;
            }
            if (file == null)
            {
                return Problem(404, "No such file.", request, out result);
            }
            var action = parts.Length > 2 ? parts[2] : "";
            switch (parts[0] + " " + method + " " + action)
            {
                case "upload PUT ":
                    file.Content = body;
                    return 204;
                case "upload POST complete":
                    file.Completed = true;
                    return 204;
                case "upload POST cancel":
                    _files.Remove(file);
                    return 204;
                case "content GET ":
                    result = file.Content;
                    return 200;
                case "tracking PUT ":
                    file.ResultStatus = (string)JObject.Parse(Encoding.UTF8.GetString(body))["status"];
                    result = new
                    {
                        uploadResultUrl = $"{ServiceRoot}/results/{file.Id}", uploadResultHttpVerb = "PUT",
                        completeResultUrl = $"{ServiceRoot}/results/{file.Id}/complete"
                    };
                    return 200;
                case "results PUT ":
                    file.Result = body;
                    return 204;
                case "results POST complete":
                    file.ResultCompleted = true;
                    return 204;
            }
            return Problem(404, "No such route.", request, out result);
        }

        /// <summary>Files ready to download: complete and without a finished result.</summary>
        private IEnumerable<StoredFile> Listed()
        {
            return _files.Where(f => f.Completed && !f.ResultCompleted);
        }

        private int Register(HttpListenerRequest request, JObject json, out object result)
        {
            result = null;
            var application = request.Headers["x-application"];
            var provider = request.Headers["x-provider"];
            var secret = (string)json["secret"];
            if (string.IsNullOrEmpty(application) || string.IsNullOrEmpty(provider) || string.IsNullOrEmpty(secret))
            {
                return Problem(400, "x-application, x-provider and secret are required.", request, out result);
            }
            var key = Guid.NewGuid().ToString("N");
            _installations.Add(new Installation
            {
                Application = application, Provider = provider, Secret = secret,
                Context = (string)json["context"], Email = (string)json["email"],
                InitialKey = key, CurrentKey = key
            });
            result = new { apikey = key };
            return 201;
        }

        /// <summary>Refresh (and with a new secret, change the secret): a new key for the installation.</summary>
        private int NewKey(JObject json, string newSecret, out object result)
        {
            var installation = _installations.FirstOrDefault(i => i.InitialKey == (string)json["initialApiKey"] && i.Secret == (string)json["secret"]);
            if (installation == null)
            {
                result = new { status = 401, detail = "Unknown installation or wrong secret." };
                return 401;
            }
            if (newSecret != null)
            {
                installation.Secret = newSecret;
            }
            installation.CurrentKey = Guid.NewGuid().ToString("N");
            result = new { apikey = installation.CurrentKey };
            return 200;
        }

        private int PasscodeRoute(string method, string[] parts, HttpListenerRequest request, out object result)
        {
            result = null;
            if (parts.Length < 2 || !_passcodes.TryGetValue(parts[1], out Passcode passcode) || passcode.Revoked)
            {
                return Problem(404, "Unknown passcode.", request, out result);
            }
            var action = parts.Length > 2 ? parts[2] : "";
            if (method == "GET" && action == "")
            {
                result = new { developer = new { name = passcode.Developer }, application = new { name = passcode.Application } };
                return 200;
            }
            if (method == "POST" && action == "consent")
            {
                passcode.IntegrationId = passcode.IntegrationId ?? Guid.NewGuid().ToString();
                result = new { integrationId = passcode.IntegrationId };
                return 200;
            }
            if (method == "POST" && action == "revoke")
            {
                passcode.Revoked = true;
                return 204;
            }
            return Problem(404, "No such route.", request, out result);
        }

        private static int Problem(int status, string detail, HttpListenerRequest request, out object result)
        {
            result = new { status, detail, instance = request.Url.AbsolutePath };
            return status;
        }

        public void Dispose()
        {
            var listener = _listener;
            _listener = null;
            listener?.Close();
        }
    }
}
