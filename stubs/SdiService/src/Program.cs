// Stand-in for the SDI web service (the service itself can't be had): console start of SdiServer.
using System;
using System.IO;
using System.Threading;

namespace SdiService
{
    public static class Program
    {
        /// <summary>
        /// SdiService.exe [--port N] [--file domain scope integrationId path]... [--passcode value developer application]...
        /// Serves until killed; the service root to set as SdiServiceRoot is printed.
        /// </summary>
        public static int Main(string[] args)
        {
            var server = new SdiServer();
            int port = 0;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port":
                        port = int.Parse(args[++i]);
                        break;
                    case "--file":
                        server.AddFile(args[i + 1], args[i + 2], args[i + 3], File.ReadAllBytes(args[i + 4]));
                        i += 4;
                        break;
                    case "--passcode":
                        server.AddPasscode(args[i + 1], args[i + 2], args[i + 3]);
                        i += 3;
                        break;
                    default:
                        Console.Error.WriteLine("usage: SdiService.exe [--port N] [--file domain scope integrationId path]... [--passcode value developer application]...");
                        return 2;
                }
            }
            server.Start(port);
            Console.WriteLine("SDI stand-in listening; service root " + server.ServiceRoot);
            new ManualResetEvent(false).WaitOne();
            return 0;
        }
    }
}
