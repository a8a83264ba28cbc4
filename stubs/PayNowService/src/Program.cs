// Stand-in for the pay-now and NIF web services (they can't be had): console start of PayNowServer.
using System;
using System.Threading;

namespace PayNowService
{
    public static class Program
    {
        /// <summary>PayNowService.exe [port] (default 8770). Serves on 127.0.0.1 until killed.</summary>
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8770;
            using (var server = new PayNowServer(port))
            {
                Console.WriteLine("PayNow " + server.Root + "PayNow");
                Console.WriteLine("NIF " + server.Root + "Nif");
                Console.WriteLine("Downloads " + server.Root + "download/<bytes>");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
