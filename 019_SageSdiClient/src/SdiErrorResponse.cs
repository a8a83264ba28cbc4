/*
 * Error details: a message and a status code, both held as strings.
 */
using Newtonsoft.Json;
using System.Net.Http;

namespace Sage.Sdi.Client
{
    public class SdiErrorResponse
    {
        public string Message { get; set; }

        public string StatusCode { get; set; }
    }
}
