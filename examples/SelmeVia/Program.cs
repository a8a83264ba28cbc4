using System;

namespace SelmeVia.Example
{
    static class Program
    {
        /// <summary>
        /// SelmeVia.Example.exe JOB [arguments]: runs the job's host part.
        /// </summary>
        static int Main(string[] args)
        {
            switch (args.Length == 0 ? "" : args[0])
            {
                case "netcash": return ServiceJobs.Netcash(args);
                case "payments": return ServiceJobs.Payments(args);
                case "bankfeeds": return ServiceBankFeeds.Run(args);
                case "sms": return ServiceJobs.Sms(args);
                case "surveys": return ServiceJobs.Surveys(args);
                case "commands": return ServiceJobs.Commands(args);
                case "livereminders": return ServiceJobs.LiveReminders(args);
                case "xid": return ServiceJobs.Xid(args);
                case "refused": return ServiceJobs.Refused(args);
                default:
                    Console.Error.WriteLine("Jobs: netcash, payments, bankfeeds, sms, surveys, commands, livereminders, xid, refused");
                    return 1;
            }
        }
    }
}
