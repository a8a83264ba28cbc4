/*
 * Works out whether this machine can reach the web: directly, through a proxy that needs
 * authentication, or not at all. CanConnectToWeb installs a new WebProxy with the default
 * credentials as the process-wide default proxy. It then asks that proxy how a test address would
 * be routed and tries a direct read when no proxy applies. Otherwise it hands off to
 * CheckAuthRequired, which turns a WebException into a private result value. GetProxyServer reads
 * the same process-wide default, so its answer depends on whether CanConnectToWeb has already run.
 */
using System;
using System.Management;
using System.Net;
using System.Runtime.CompilerServices;

namespace AlleTix
{
    public class Connection
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectionResult CanConnectToWeb()
        {
            try
            {
                var proxy = new WebProxy();
                proxy.Credentials = CredentialCache.DefaultCredentials;
                // This replaces the default proxy for every later WebRequest and WebClient in the
                // process, and GetProxyServer reads it too.
                WebRequest.DefaultWebProxy = proxy;
                // GetProxy returns the destination itself when no proxy applies, so a result
                // containing the target address means the route is direct.
                if (WebRequest.DefaultWebProxy.GetProxy(new Uri("http://www.google.com")).ToString().Contains("http://www.google.com"))
                {
                    var wc = new WebClient();
                    try
                    {
                        wc.Credentials = proxy.Credentials;
                        // Only whether the call throws matters; the returned stream is never read.
                        wc.OpenRead("http://www.google.com");
                        return ConnectionResult.Yes;
                    }
                    catch (WebException ex)
                    {
                        // Enum names are compared as strings; the private NameResolutionFailure
                        // name matches WebExceptionStatus.NameResolutionFailure, so a DNS failure
                        // gives No, and any other status falls through to the final No.
                        if (ex.Status.ToString().Equals(WebClientResult.NameResolutionFailure.ToString()))
                        {
                            return ConnectionResult.No;
                        }
                    }
                }
                else
                {
                    WebClientResult x = CheckAuthRequired();
                    if (x == WebClientResult.NoProxyAuthenticationRequired)
                    {
                        return ConnectionResult.Yes;
                    }
                    else if (x == WebClientResult.ProxyNameResolutionFailure)
                    {
                        return ConnectionResult.No;
                    }
                    else if (x == WebClientResult.ProxyAuthenticationRequired)
                    {
                        return ConnectionResult.AuthRequired;
                    }
                    else
                    {
                        return ConnectionResult.No;
                    }
                }
                // Reached only after the direct read threw a WebException whose status was not
                // name resolution.
                return ConnectionResult.No;
            }
            catch (Exception)
            {
                return ConnectionResult.No;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private WebClientResult CheckAuthRequired()
        {
            var wc = new WebClient();
            try
            {
                // Test to ensure the PC has an active Internet connection.
                wc.OpenRead("http://www.google.com");
                return WebClientResult.NoProxyAuthenticationRequired;
            }
            catch (WebException ex)
            {
                // A null response means no HTTP reply came back at all, for example when a DNS
                // lookup or connection fails, so it is reported as an unreachable proxy.
                if (ex.Response == null)
                {
                    return WebClientResult.ProxyNameResolutionFailure;
                }
                else if (((HttpWebResponse)ex.Response).StatusCode.ToString().Equals("ProxyAuthenticationRequired"))
                {
                    // Proxy requires authentication.
                    // Overall connection result should be Auth required
                    return WebClientResult.ProxyAuthenticationRequired;
                }
                else if (ex.Status.ToString().Equals("NameResolutionFailure"))
                {
                    // Overall connection result should be none
                    return WebClientResult.ProxyNameResolutionFailure;
                }
                else
                {
                    // CanConnectToWeb's outer catch turns this rethrown exception into No.
                    throw ex;
                }
            }
        }

        public enum ConnectionResult
        {
            Yes, No, AuthRequired
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetProxyServer()
        {
            try
            {
                return string.Format("{0}:{1}", WebRequest.DefaultWebProxy.GetProxy(new Uri("http://www.google.com")).Host, WebRequest.DefaultWebProxy.GetProxy(new Uri("http://www.google.com")).Port);
            }
            catch (Exception)
            {
                // Any exception, such as an unset default proxy, is reported as the literal
                // DIRECT.
                return "DIRECT";
            }
        }

        private enum WebClientResult
        {
            NameResolutionFailure,
            NoProxyAuthenticationRequired,
            ProxyNameResolutionFailure,
            ProxyAuthenticationRequired
        }
    }
}
