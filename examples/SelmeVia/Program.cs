using System;

namespace SelmeVia.Example
{
    static class Program
    {
        /// <summary>
        /// Runs the job named by the first argument; the rest are its own.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            switch (args.Length > 0 ? args[0] : "")
            {
                case "reminders": LocalJobs.Reminders(args); break;
                case "settings": LocalJobs.Settings(args); break;
                case "notifier": LocalJobs.Notifier(args); break;
                case "http": LocalJobs.Http(args); break;
                case "feeds": LocalJobs.Feeds(args); break;
                case "xid": LocalJobs.Xid(args); break;
                case "otp": LocalJobs.Otp(args); break;
                case "products": LocalJobs.Products(args); break;
                default:
                    Console.WriteLine("usage: SelmeVia.Example.exe reminders|settings|notifier|http|feeds|xid|otp|products [data folder]");
                    return 1;
            }
            return 0;
        }
    }
}
