/*
 * Wraps an SdiErrorResponse and takes its Message as the exception message; a null response throws
 * NullReferenceException.
 */
using System;

namespace Sage.Sdi.Client
{
    public class SdiApiException : Exception
    {        
        public SdiApiException(SdiErrorResponse apiResponse) : base(apiResponse.Message)
        {
            ApiResponse = apiResponse;
        }

        public SdiErrorResponse ApiResponse { get; set; }
    }
}
