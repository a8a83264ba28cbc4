/*
 * SdiPasscodeClient.ApproveConsent posts a new instance of this fieldless type as its body.
 */
using System.Runtime.Serialization;

namespace Sage.Sdi.Client
{
    [DataContract]
    public class ApprovePasscodeRequest
    {
    }
}
