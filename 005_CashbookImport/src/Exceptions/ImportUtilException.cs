/*
 * Exception types for the import. The message is given plainly or built with string.Format, and
 * UserAbortException derives from the base so a catch of ImportUtilException also catches aborts.
 */
namespace CashbookImport.Exceptions
{
    using System;
    using System.Runtime.InteropServices;

    public class ImportUtilException : Exception
    {
        public ImportUtilException(string message) : base(message)
        {
        }

        public ImportUtilException(string format, params object[] args) : base(string.Format(format, args))
        {
        }
    }

    public class UserAbortException : ImportUtilException
    {
        public UserAbortException(
        [Optional]
        string message) : base(message)
        {

        }
    }
}
