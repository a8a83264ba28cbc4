// Stand-in for the maker's update server that DownloadComms talks to (not to be had).
// Serves one data folder over HTTP on the given prefix (http://127.0.0.1:<port>/):
//   POST users                      register an update user (Users XML); kept in users.xml, a new
//                                   user with the rights it asks for, a known one keeps its
//                                   DTCreated and the rights users.xml gives it; returns the stored user
//   POST update?product=&customer=&code=&access=&destination=
//                                   records the installed instance in instances.xml and lists the
//                                   product's update files (updates/<product>/*) as <update><file>
//   GET  download?product=&file=    one update file
//   GET  application?product=&customer=
//                                   the newest file of applications/<product>/ as a package
//                                   <package><outputpath>name</outputpath><text>content</text></package>,
//                                   an empty <package /> when there is none; the fetch goes to downloads.log
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace UpdateService
{
    public class UpdateServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string dataFolder;
        readonly object fileLock = new object();

        public UpdateServer(string prefix, string dataFolder)
        {
            this.dataFolder = dataFolder;
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        void Handle(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                NameValueCollection query = context.Request.QueryString;
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                string path = context.Request.Url.AbsolutePath.Trim('/');
                string method = context.Request.HttpMethod;
                if (method == "POST" && path == "users") Reply(response, RegisterUser(body));
                else if (method == "POST" && path == "update") Reply(response, Update(query));
                else if (method == "GET" && path == "download") Download(response, query);
                else if (method == "GET" && path == "application") Reply(response, Application(query));
                else response.StatusCode = 404;
            }
            catch (Exception ex)
            {
                response.StatusCode = 400;
                Console.Error.WriteLine(ex.Message);
            }
            response.Close();
        }

        static void Reply(HttpListenerResponse response, XNode document)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(document.ToString());
            response.ContentType = "text/xml; charset=utf-8";
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        XElement RegisterUser(string body)
        {
            XElement user = XElement.Parse(body);
            string file = Path.Combine(dataFolder, "users.xml");
            lock (fileLock)
            {
                XDocument users = File.Exists(file) ? XDocument.Load(file) : new XDocument(new XElement("users"));
                XElement known = users.Root.Elements().FirstOrDefault(u =>
                    (string)u.Element("UserName") == (string)user.Element("UserName") &&
                    (string)u.Element("ComputerName") == (string)user.Element("ComputerName"));
                if (known != null)
                {
                    foreach (string kept in new[] { "DTCreated", "CanDownload", "CanViewDownloadMsg", "CanViewMsg" })
                        user.SetElementValue(kept, (string)known.Element(kept));
                    known.Remove();
                }
                users.Root.Add(user);
                users.Save(file);
            }
            return user;
        }

        XElement Update(NameValueCollection query)
        {
            string product = Product(query);
            lock (fileLock)
            {
                string file = Path.Combine(dataFolder, "instances.xml");
                XDocument instances = File.Exists(file) ? XDocument.Load(file) : new XDocument(new XElement("instances"));
                instances.Root.Add(new XElement("instance", new XAttribute("product", product),
                    new XAttribute("customer", query["customer"] ?? ""), new XAttribute("code", query["code"] ?? ""),
                    new XAttribute("access", query["access"] ?? ""), new XAttribute("destination", query["destination"] ?? ""),
                    new XAttribute("time", DateTime.Now.ToString("s"))));
                instances.Save(file);
            }
            string folder = Path.Combine(dataFolder, "updates", product);
            return new XElement("update", Directory.Exists(folder)
                ? Directory.GetFiles(folder).OrderBy(f => f).Select(f => new XElement("file", Path.GetFileName(f)))
                : Enumerable.Empty<XElement>());
        }

        void Download(HttpListenerResponse response, NameValueCollection query)
        {
            string file = Path.Combine(dataFolder, "updates", Product(query), Path.GetFileName(query["file"] ?? ""));
            if (!File.Exists(file)) { response.StatusCode = 404; return; }
            byte[] bytes = File.ReadAllBytes(file);
            response.ContentType = "application/octet-stream";
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        XElement Application(NameValueCollection query)
        {
            string product = Product(query);
            string folder = Path.Combine(dataFolder, "applications", product);
            FileInfo newest = Directory.Exists(folder) ? new DirectoryInfo(folder).GetFiles().OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault() : null;
            if (newest == null) return new XElement("package");
            lock (fileLock)
            {
                File.AppendAllText(Path.Combine(dataFolder, "downloads.log"), string.Format("{0:s}\t{1}\t{2}\t{3}\n", DateTime.Now, product, query["customer"], newest.Name));
            }
            return new XElement("package", new XElement("outputpath", newest.Name), new XElement("text", File.ReadAllText(newest.FullName)));
        }

        static string Product(NameValueCollection query)
        {
            int product;
            if (!int.TryParse(query["product"], out product)) throw new ArgumentException("product must be a number");
            return product.ToString();
        }
    }
}
