// Stand-in for the accounting program's company database engine: the dialect shim in front of
// MariaDB. Usage: PastelCompanyDb.exe <listen port> <MariaDB host> <MariaDB port>
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace PastelCompanyDb
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: PastelCompanyDb.exe <listen port> <MariaDB host> <MariaDB port>");
                return 1;
            }
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("Dialect shim on 127.0.0.1:" + args[0] + " for MariaDB at " + args[1] + ":" + args[2]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                try
                {
                    var server = new TcpClient(args[1], int.Parse(args[2]));
                    NetworkStream fromClient = client.GetStream(), fromServer = server.GetStream();
                    new Thread(() => Shim.Forward(fromClient, fromServer, true)) { IsBackground = true }.Start();
                    new Thread(() => Shim.Forward(fromServer, fromClient, false)) { IsBackground = true }.Start();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    client.Close();
                }
            }
        }
    }
}
