/*
 * Condenses an exception into a DetailedException. Its message lists the distinct messages found,
 * each prefixed with an arrow, and when a web failure is found it also carries an HTTP response
 * summary. A type-load failure reports its loader exceptions, an exception with inner exceptions
 * reports that chain, and anything else keeps its own message.
 */
using System;
using System.Net;
using Sage.Providers.AutoBankFeeds.Models.DTO.Errors;
using System.Reflection;
using System.Text;

namespace Sage.Providers.AutoBankFeeds.DataAccess.Errors
{
    class ErrorHelper
    {
        public static DetailedException ProcessException(Exception ex)
        {
            // "{0}" passes the built text through string.Format unchanged.
            string controlerrorFormat = "{0}";            
            StringBuilder message = new StringBuilder();
            Exception innerEx = null;
            string lastException = string.Empty;

            if (ex is ReflectionTypeLoadException)
            {
                foreach (Exception err in ((ReflectionTypeLoadException)ex).LoaderExceptions)
                {
                    // Only a repeat of the immediately preceding message is skipped: loader
                    // messages A, A, B, A yield ->A, ->B, ->A.
                    if (lastException != err.Message)
                        message.AppendLine("->" + err.Message);

                    lastException = err.Message;
                }
                return new DetailedException(string.Format(controlerrorFormat, message.ToString()));
            }

            // When inner exceptions exist, the outer exception's own message is left out and only
            // the chain below it is reported.
            if (ex.InnerException != null)
            {
                innerEx = ex.InnerException;
                ResponseDetail responseDetail = null;

                while (innerEx != null)
                {
                    if (!string.IsNullOrEmpty(innerEx.Message))
                    {
                        // Leading newline characters are trimmed before appending, but the
                        // duplicate check compares the untrimmed message.
                        if (lastException != innerEx.Message)
                            message.AppendLine("->" + innerEx.Message.TrimStart(Environment.NewLine.ToCharArray()));
                        lastException = innerEx.Message;
                    }

                    // responseDetail is overwritten by each WebException found, so the deepest one
                    // in the chain decides the result.
                    if (innerEx is WebException)
                    {
                        WebException webException = innerEx as WebException;

                        if (webException.Response != null)
                        {
                            HttpWebResponse httpWebResponse = (HttpWebResponse)webException.Response;
                            responseDetail = new ResponseDetail()
                            {
                                StatusCode = httpWebResponse.StatusCode,
                                StatusDescription = httpWebResponse.StatusDescription,
                                ProtocolVersion = httpWebResponse.ProtocolVersion
                            };
                        }
                        else
                        {
                            // With no response received, SeeOther marks a connectivity failure,
                            // and AutoBankFeedsParser turns that status into a plain exception
                            // carrying this description.
                            responseDetail = new ResponseDetail()
                            {
                                StatusCode = HttpStatusCode.SeeOther,
                                StatusDescription = "An error has occurred while fetching bank feeds. Please check your internet connection."
                            };
                        }
                    }
                    innerEx = innerEx.InnerException;
                }
                return new DetailedException(string.Format(controlerrorFormat, message.ToString()), responseDetail);
            }            
            return new DetailedException(string.Format(controlerrorFormat, ex.Message));
        }
    }
}
