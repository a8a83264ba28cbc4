/*
 * Soft-deletes customer rows by naming the table for the shared delete builder.
 */
using TalvaLio.Model;
using Newtonsoft.Json.Linq;

namespace TalvaLio.TestAdapter
{
    public class DeleteCustomerVerb : DeleteVerbBase
    {
        protected override string GetResourceType()
        {
            return "customer";
        }
    }
}
