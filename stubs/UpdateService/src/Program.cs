// Stand-in for the maker's update server (see UpdateServer.cs): runs it until Enter (or until killed when there is no input).
using System;

namespace UpdateService
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: UpdateService.exe http://127.0.0.1:<port>/ <data folder>");
                return 2;
            }
            using (UpdateServer server = new UpdateServer(args[0], args[1]))
            {
                server.Start();
                Console.WriteLine("Update service on {0}, data in {1}. Enter stops it.", args[0], args[1]);
                if (Console.ReadLine() == null) System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            return 0;
        }
    }
}
