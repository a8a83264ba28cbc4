/*
 * An exception type that adds nothing to Exception beyond its two message constructors, so callers
 * can catch these errors by type.
 */
using System;

namespace Sage.Providers.AutoBankFeeds.Models.DTO.Errors
{
    public class ControlException : Exception
    {
        public ControlException(string message) : base(message)
        {

        }

        public ControlException(string message, Exception innerException) : base(message, innerException)
        {

        }
    }
}
