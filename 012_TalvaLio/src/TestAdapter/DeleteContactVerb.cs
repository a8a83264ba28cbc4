/*
 * Soft-deletes contact rows by naming the table for the shared delete builder.
 */
using TalvaLio.Model;
using Newtonsoft.Json.Linq;

namespace TalvaLio.TestAdapter
{
    public class DeleteContactVerb : DeleteVerbBase
    {
        protected override string GetResourceType()
        {
            return "contact";
        }
    }
}
