// Stand-in for the web services of SelmeVia (020), on 127.0.0.1: the payment service (checks and
// payment batches, WCF basicHttpBinding at Services/NIWS_NIF.svc), the bank feeds service (WCF
// wsHttpBinding at Services/, whatever file name follows) and the REST actions under api/. It keeps
// what it is sent in memory and answers from it and from the data it was seeded with.
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading;
using Newtonsoft.Json;
using SelmeVia.BRAVIRAYodleeServices;

namespace SelmeViaServices
{
    static class Program
    {
        /// <summary>
        /// SelmeViaServices.exe [port] [--seed file.json]: serves until killed.
        /// </summary>
        static int Main(string[] args)
        {
            int port = 8772;
            Seed seed = new Seed();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--seed") seed = JsonConvert.DeserializeObject<Seed>(File.ReadAllText(args[++i]));
                else port = int.Parse(args[i]);
            }
            string root = "http://127.0.0.1:" + port + "/";

            ServiceHost payments = new ServiceHost(new PaymentService(seed), new Uri(root + "Services/NIWS_NIF.svc"));
            payments.AddServiceEndpoint(typeof(INorsaToNifContract), new BasicHttpBinding(), "");
            payments.Open();

            // The library adds "/BRAVIRAYodleeServices.svc" to an address that ends with "/", so the
            // endpoint takes every address under Services/.
            ServiceHost feeds = new ServiceHost(new BankFeedsService(seed), new Uri(root + "Services/"));
            feeds.AddServiceEndpoint(typeof(IYodleeServices), new WSHttpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue }, "").Behaviors.Add(new AnyAddress());
            feeds.Open();

            // Mono's service hosts take the port on every address, so the REST actions share their listener.
            RestService rest = new RestService(seed, "http://*:" + port + "/api/");
            rest.Start();
            Console.WriteLine(root);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>
        /// Lets the endpoint take a message whatever address under its own it was sent to.
        /// </summary>
        class AnyAddress : IEndpointBehavior
        {
            public void AddBindingParameters(ServiceEndpoint endpoint, System.ServiceModel.Channels.BindingParameterCollection parameters) { }
            public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime runtime) { }
            public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher dispatcher) { dispatcher.AddressFilter = new MatchAllMessageFilter(); }
            public void Validate(ServiceEndpoint endpoint) { }
        }
    }
}
