/*
 * An exception with no data of its own; it keeps the base default message.
 */
using System;

namespace Sage.Sdi.Client
{
    public class SdiNoNetworkException : Exception
    {
        public SdiNoNetworkException() : base()
        {
        }
    }
}
