using System;

namespace Sage.Sdi.Client
{
    /// <summary>
    /// Disposing a client disposes its HTTP resources.
    /// </summary>
    public interface ISdiClient : IDisposable
    {
        /// <summary>
        /// The API key to use for all requests.
        /// </summary>
        ApiKey ApiKey { get; set; }
    }
}
