// Stand-in for the pay-now and NIF web services (they can't be had): a WCF service host on 127.0.0.1
// with the two contracts' operations that AccountingReportingLib calls (pay-now CreateInvoice; NIF
// BatchFileUpload and RequestPayNowInvoice). It keeps the invoices it is sent and answers each with
// its own links, references and retail barcode number, or refuses it (no service key, an amount that
// is not above zero). Beside it an HttpListener serves each kept invoice's link (/pay/<id>) and
// downloads of a given size (/download/<bytes>) for the connection benchmark.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Text;
using System.Threading;

namespace PayNowService
{
    [ServiceContract]
    public interface IPayNowContract
    {
        [OperationContract(Action = "http://tempuri.org/IPayNow/CreateInvoice", ReplyAction = "http://tempuri.org/IPayNow/CreateInvoiceResponse")]
        string CreateInvoice(string M1, string M2, decimal Amount, string P2, string P3, string M9, string M4, string M5, string M6, string M10);
    }

    [ServiceContract]
    public interface INorsaToNifContract
    {
        [OperationContract(Action = "http://tempuri.org/INIWS_NIF/BatchFileUpload", ReplyAction = "http://tempuri.org/INIWS_NIF/BatchFileUploadResponse")]
        string BatchFileUpload(string ServiceKey, string File);

        [OperationContract(Action = "http://tempuri.org/INIWS_NIF/RequestPayNowInvoice", ReplyAction = "http://tempuri.org/INIWS_NIF/RequestPayNowInvoiceResponse")]
        string RequestPayNowInvoice(string serviceKey, string fileToken);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class PayNowServer : IPayNowContract, INorsaToNifContract, IDisposable
    {
        static readonly string[] answerColumns = { "UniqueReference", "InvoiceID", "ErrorCode", "Error", "EFTReference", "CreditCardReference", "CreditCardUrl", "QRReference", "QRUrl", "RetailBarcodeNumber", "RetailBarcodeString", "RetailBarcodeHexString" };

        readonly ServiceHost payNowHost, nifHost;
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, DataRow> invoices = new Dictionary<string, DataRow>();
        readonly Dictionary<string, string> batches = new Dictionary<string, string>();
        long retailNumber = 9000000000000;

        public PayNowServer(int port)
        {
            Root = "http://127.0.0.1:" + port + "/";
            // One host per contract: Mono's WCF answers only the first endpoint of a host.
            payNowHost = Open(typeof(IPayNowContract), "PayNow");
            nifHost = Open(typeof(INorsaToNifContract), "Nif");
            listener.Prefixes.Add(Root + "pay/");
            listener.Prefixes.Add(Root + "download/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Root { get; private set; }

        ServiceHost Open(Type contract, string address)
        {
            var host = new ServiceHost(this, new Uri(Root));
            host.AddServiceEndpoint(contract, new BasicHttpBinding { HostNameComparisonMode = HostNameComparisonMode.Exact }, address);
            // The help page would listen on every address of the port, which keeps the listener
            // below off 127.0.0.1.
            host.Description.Behaviors.Find<ServiceDebugBehavior>().HttpHelpPageEnabled = false;
            host.Open();
            return host;
        }

        public string CreateInvoice(string M1, string M2, decimal Amount, string P2, string P3, string M9, string M4, string M5, string M6, string M10)
        {
            var requests = new DataTable("Invoice");
            foreach (string column in new[] { "UniqueReference", "Amount", "Description", "Email", "ExtraField301", "ExtraField302", "ExtraField303", "AcceptDeclineText", "VendorID" })
                requests.Columns.Add(column);
            requests.Rows.Add(P2, Amount.ToString(CultureInfo.InvariantCulture), P3, M9, M4, M5, M6, M10, M2);
            return Answer(M1, requests);
        }

        /// <summary>The file is the batch as a DataSet's XML, its invoices in an Invoice table; the
        /// answer is kept under the token returned.</summary>
        public string BatchFileUpload(string ServiceKey, string File)
        {
            var upload = new DataSet();
            upload.ReadXml(new StringReader(File));
            if (!upload.Tables.Contains("Invoice"))
                throw new FaultException("The file holds no invoices.", new FaultCode("EmptyBatch"));
            string token = Guid.NewGuid().ToString("N");
            string answer = Answer(ServiceKey, upload.Tables["Invoice"]);
            lock (batches)
                batches[token] = answer;
            return token;
        }

        public string RequestPayNowInvoice(string serviceKey, string fileToken)
        {
            lock (batches)
                if (fileToken != null && batches.ContainsKey(fileToken))
                    return batches[fileToken];
            throw new FaultException("Unknown file token.", new FaultCode("UnknownFileToken"));
        }

        /// <summary>One answer row per request row, as a DataSet's XML.</summary>
        string Answer(string serviceKey, DataTable requests)
        {
            var answer = new DataSet("NewDataSet");
            DataTable table = answer.Tables.Add("Invoice");
            foreach (string column in answerColumns)
                table.Columns.Add(column);
            foreach (DataRow request in requests.Rows)
            {
                DataRow row = table.NewRow();
                row["UniqueReference"] = Field(request, "UniqueReference");
                decimal amount;
                decimal.TryParse(Convert.ToString(Field(request, "Amount")), NumberStyles.Number, CultureInfo.InvariantCulture, out amount);
                if (string.IsNullOrEmpty(serviceKey))
                {
                    row["ErrorCode"] = "InvalidServiceKey";
                    row["Error"] = "A service key is required.";
                }
                else if (amount <= 0)
                {
                    row["ErrorCode"] = "InvalidAmount";
                    row["Error"] = "The amount must be greater than zero.";
                }
                else
                {
                    string id = Guid.NewGuid().ToString("N");
                    string number = Interlocked.Increment(ref retailNumber).ToString(CultureInfo.InvariantCulture);
                    row["InvoiceID"] = id;
                    row["EFTReference"] = row["CreditCardReference"] = row["QRReference"] = row["UniqueReference"];
                    row["CreditCardUrl"] = Root + "pay/" + id + "/card";
                    row["QRUrl"] = Root + "pay/" + id + "/qr";
                    row["RetailBarcodeNumber"] = row["RetailBarcodeString"] = number;
                    row["RetailBarcodeHexString"] = BitConverter.ToString(Encoding.ASCII.GetBytes(number)).Replace("-", "");
                    lock (invoices)
                        invoices[id] = request;
                }
                table.Rows.Add(row);
            }
            var xml = new StringWriter();
            answer.WriteXml(xml);
            return xml.ToString();
        }

        /// <summary>A column that no invoice of an uploaded file has is missing from its table.</summary>
        static object Field(DataRow request, string column)
        {
            return request.Table.Columns.Contains(column) ? request[column] : DBNull.Value;
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Respond(context);
                }
                catch (Exception)
                {
                    // The client went away; serve the next one.
                }
            }
        }

        void Respond(HttpListenerContext context)
        {
            string[] path = context.Request.Url.AbsolutePath.Trim('/').Split('/');
            HttpListenerResponse response = context.Response;
            long size;
            DataRow invoice = null;
            if (path.Length >= 2 && path[0] == "pay")
                lock (invoices)
                    invoices.TryGetValue(path[1], out invoice);
            if (invoice != null)
            {
                byte[] page = Encoding.UTF8.GetBytes(string.Format(CultureInfo.InvariantCulture, "Invoice {0}\nReference: {1}\nDescription: {2}\nAmount: {3}\n", path[1], Field(invoice, "UniqueReference"), Field(invoice, "Description"), Field(invoice, "Amount")));
                response.ContentType = "text/plain; charset=utf-8";
                response.ContentLength64 = page.Length;
                response.OutputStream.Write(page, 0, page.Length);
            }
            else if (path.Length == 2 && path[0] == "download" && long.TryParse(path[1], out size) && size >= 0)
            {
                response.ContentType = "application/octet-stream";
                response.ContentLength64 = size;
                var chunk = new byte[65536];
                for (long sent = 0; sent < size; sent += chunk.Length)
                    response.OutputStream.Write(chunk, 0, (int)Math.Min(chunk.Length, size - sent));
            }
            else
                response.StatusCode = 404;
            response.Close();
        }

        public void Dispose()
        {
            listener.Close();
            payNowHost.Close();
            nifHost.Close();
        }
    }
}
