/*
 * An internal exception that can carry an HTTP ResponseDetail; ErrorHelper builds it, and
 * AutoBankFeedsParser checks its status code.
 */
using System;

namespace Sage.Providers.AutoBankFeeds.Models.DTO.Errors
{
    internal class DetailedException : Exception
    {
        public DetailedException() { }

        public DetailedException(string message) : base(message) { }

        public DetailedException(string message, ResponseDetail rDt)
               : base(message)
        {
            this.ResponseDetails = rDt;
        }

        /// <summary>
        /// Null unless the constructor that takes a ResponseDetail was used.
        /// </summary>
        public ResponseDetail ResponseDetails { get; private set; }
    }
}
