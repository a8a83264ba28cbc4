/*
 * Meets the client's ILogger interface with methods that discard every message, so nothing logged
 * through it is recorded anywhere.
 */
using Sage.BankingCloud.Client.Interfaces;

namespace Sage.Providers.AutoBankFeeds.DataAccess.Cloud
{
    public class CustomDefaultLogger : ILogger
    {
        public CustomDefaultLogger()
        {
        }

        public void Debug(string msg)
        {

        }

        public void Error(string msg)
        {

        }

        public void Info(string msg)
        {

        }

        public void Warning(string msg)
        {

        }
    }
}
