/*
 * Summarises an HTTP response's status code, description and protocol version; the setters are
 * internal, so only this assembly fills it in.
 */
using System;
using System.Net;

namespace Sage.Providers.AutoBankFeeds.Models.DTO.Errors
{
    internal class ResponseDetail
    {
        public HttpStatusCode StatusCode { get; internal set; }

        public Version ProtocolVersion { get; internal set; }

        public virtual string StatusDescription { get; internal set; }
    }
}
