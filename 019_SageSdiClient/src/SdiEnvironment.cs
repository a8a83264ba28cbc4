/*
 * Enumerates four deployment environments: production, pre-production, QA and staging.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using Sage.Sdi.Client.Properties;
using Newtonsoft.Json;

namespace Sage.Sdi.Client
{
    public enum SdiEnvironment
    {
        Production,
        PreProduction,
        QA,
        Staging
    }
}
