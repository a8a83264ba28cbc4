// Stand-in for the banking cloud service (the service itself can't be had): console start of
// BankingCloudServer.
using System;
using System.IO;
using System.Threading;

namespace BankingCloudService
{
    public static class Program
    {
        /// <summary>
        /// BankingCloudService.exe [port] [--seed file.json]...  (port 8771 by default). Serves until
        /// killed; the banking cloud and token service addresses are printed.
        /// </summary>
        public static int Main(string[] args)
        {
            var server = new BankingCloudServer();
            int port = 8771;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--seed" && i + 1 < args.Length)
                    server.Seed(File.ReadAllText(args[++i]));
                else if (!int.TryParse(args[i], out port))
                {
                    Console.Error.WriteLine("usage: BankingCloudService.exe [port] [--seed file.json]...");
                    return 2;
                }
            }
            server.Start(port);
            Console.WriteLine("Banking cloud stand-in listening; banking cloud {0}/, token service {0}/token/", server.ServiceRoot);
            new ManualResetEvent(false).WaitOne();
            return 0;
        }
    }
}
