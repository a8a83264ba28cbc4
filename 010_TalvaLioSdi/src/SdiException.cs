using System;
using Sage.Sdi.Client;

namespace TalvaLio.Sdi
{
    /// <summary>
    /// A failure while handling an SDI file, with a code and the file it concerns.
    /// </summary>
    public class SdiException : Exception
    {
        public SdiException(string message, string code, File file, Exception innerException)
            : base(message, innerException)
        {
            Code = code;
            File = file;
        }

        public string Code { get; }

        public File File { get; }
    }
}
