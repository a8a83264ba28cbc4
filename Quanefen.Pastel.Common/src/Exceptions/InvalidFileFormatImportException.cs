using System;

namespace Quanefen.Pastel.Common.Exceptions
{
    /// <summary>
    /// A statement file that its provider cannot read; the cause is the inner exception.
    /// </summary>
    public class InvalidFileFormatImportException : Exception
    {
        public InvalidFileFormatImportException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
