/*
 * Picks a job by the first command-line argument and runs it, passing the whole argument array on.
 * Each job reads any further arguments itself. Local jobs end with exit code 0 unless they throw.
 * Service jobs return their own exit code. A missing or unknown job name prints usage and returns
 * 1. Main carries STAThread, which the Windows Forms windows the jobs open need on the main
 * thread.
 */
using System;

namespace SelmeVia.Example
{
    static class Program
    {
        /// <summary>
        /// Runs the job named by the first argument; the rest are its own. The jobs that reach web
        /// services (netcash ... refused) need the stand-in services running.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // With no arguments the empty string is matched, which falls to the usage text.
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
                // These jobs return their own code, so a job can signal failure through the
                // process exit code.
                case "netcash": return ServiceJobs.Netcash(args);
                case "payments": return ServiceJobs.Payments(args);
                case "bankfeeds": return ServiceBankFeeds.Run(args);
                case "sms": return ServiceJobs.Sms(args);
                case "surveys": return ServiceJobs.Surveys(args);
                case "commands": return ServiceJobs.Commands(args);
                case "livereminders": return ServiceJobs.LiveReminders(args);
                case "xidsend": return ServiceJobs.Xid(args);
                case "refused": return ServiceJobs.Refused(args);
                default:
                    Console.WriteLine("usage: SelmeVia.Example.exe reminders|settings|notifier|http|feeds|xid|otp|products [data folder]");
                    Console.WriteLine("   or: SelmeVia.Example.exe netcash|payments|bankfeeds|sms|surveys|commands|livereminders|xidsend|refused (stand-in services running)");
                    return 1;
            }
            // Reached only by the local jobs that break out of the switch.
            return 0;
        }
    }
}
