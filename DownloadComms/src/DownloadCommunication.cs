using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace DownloadComms
{
    /// <summary>
    /// Talks to the update server named in DC.xml. ConnectionString is "xmlfile=&lt;path of DC.xml&gt;";
    /// DC.xml holds the server address (ServerUrl) and the application IDs this machine updates:
    /// &lt;DC&gt;&lt;ServerUrl&gt;http://host:port/&lt;/ServerUrl&gt;&lt;Applications&gt;&lt;Application ID="15" /&gt;&lt;/Applications&gt;&lt;/DC&gt;
    /// </summary>
    public class DownloadCommunication
    {
        public string ConnectionString { get; set; }
        public string DownloadPath { get; set; }
        public string CustomerID { get; set; }
        public int ProductID { get; set; }
        /// <summary>The files the last UpdateApplication downloaded.</summary>
        public List<string> DataValues { get; set; }

        internal string ConfigFile
        {
            get
            {
                int split = ConnectionString.IndexOf('=');
                if (split < 0 || !ConnectionString.Substring(0, split).Trim().Equals("xmlfile", StringComparison.OrdinalIgnoreCase))
                    throw new ArgumentException("The connection string must be xmlfile=<path>.");
                return ConnectionString.Substring(split + 1).Trim();
            }
        }

        internal XDocument LoadConfig()
        {
            return XDocument.Load(ConfigFile);
        }

        internal string ServerUrl
        {
            get
            {
                XElement server = LoadConfig().Root.Element("ServerUrl");
                if (server == null || server.Value.Trim().Length == 0)
                    throw new InvalidOperationException("DC.xml names no update server (ServerUrl).");
                return server.Value.Trim();
            }
        }

        public List<int> GetApplicationIDs()
        {
            XElement applications = LoadConfig().Root.Element("Applications");
            if (applications == null) return new List<int>();
            return applications.Elements("Application").Select(a => (int)a.Attribute("ID")).ToList();
        }

        /// <summary>Registers the user with the server and returns the user as the server holds it.</summary>
        public View.Users RegisterUpdateUserWithResult(View.Users user)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(View.Users));
            StringWriter request = new StringWriter();
            serializer.Serialize(request, user);
            using (WebClient web = NewClient())
            {
                web.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                string response = web.UploadString(ServerUri("users", null), request.ToString());
                return (View.Users)serializer.Deserialize(new StringReader(response));
            }
        }

        /// <summary>
        /// Reports an installed instance to the server and downloads the update files the server
        /// lists for the product into backUpPath. Returns the local paths of the downloaded files.
        /// </summary>
        public List<string> UpdateApplication(int productId, string customerId, string customerCode, string accessCode, string defaultDestinationPath, string backUpPath, bool showMsg)
        {
            List<string> files = new List<string>();
            using (WebClient web = NewClient())
            {
                string query = Query("product", productId.ToString(), "customer", customerId, "code", customerCode, "access", accessCode, "destination", defaultDestinationPath);
                XDocument update = XDocument.Parse(web.UploadString(ServerUri("update", query), ""));
                foreach (XElement file in update.Root.Elements("file"))
                {
                    string name = Path.GetFileName(file.Value);
                    Directory.CreateDirectory(backUpPath);
                    string target = Path.Combine(backUpPath, name);
                    web.DownloadFile(ServerUri("download", Query("product", productId.ToString(), "file", name)), target);
                    files.Add(target);
                }
            }
            if (showMsg)
                MessageBox.Show(files.Count == 0 ? "No updates." : string.Join(Environment.NewLine, files), "Update");
            return files;
        }

        /// <summary>Returns the server's package document for the product and customer:
        /// &lt;package&gt;&lt;outputpath&gt;..&lt;/outputpath&gt;&lt;text&gt;..&lt;/text&gt;&lt;/package&gt;.</summary>
        public string GetApplication(int productId, string customerId)
        {
            using (WebClient web = NewClient())
            {
                return web.DownloadString(ServerUri("application", Query("product", productId.ToString(), "customer", customerId)));
            }
        }

        /// <summary>Fetches the package for CustomerID and ProductID and writes its text to its
        /// output path under DownloadPath. A package without an output path holds nothing.</summary>
        public void ProcessDC()
        {
            XElement package = XDocument.Parse(GetApplication(ProductID, CustomerID)).Root;
            string outputPath = (string)package.Element("outputpath");
            if (string.IsNullOrEmpty(outputPath)) return;
            string target = Path.Combine(DownloadPath, outputPath);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.WriteAllText(target, (string)package.Element("text") ?? "");
        }

        public void ShowSettings()
        {
            using (SettingsForm form = new SettingsForm(this))
            {
                form.ShowDialog();
            }
        }

        public void ShowSplash()
        {
            using (SplashForm form = new SplashForm(this))
            {
                form.ShowDialog();
            }
        }

        static WebClient NewClient()
        {
            return new WebClient { Encoding = Encoding.UTF8 };
        }

        Uri ServerUri(string path, string query)
        {
            UriBuilder uri = new UriBuilder(new Uri(new Uri(ServerUrl), path));
            if (query != null) uri.Query = query;
            return uri.Uri;
        }

        static string Query(params string[] pairs)
        {
            StringBuilder query = new StringBuilder();
            for (int i = 0; i < pairs.Length; i += 2)
            {
                if (query.Length > 0) query.Append('&');
                query.Append(pairs[i]).Append('=').Append(Uri.EscapeDataString(pairs[i + 1] ?? ""));
            }
            return query.ToString();
        }
    }
}
