/*
 * Soft-deletes supplier rows by naming the table for the shared delete builder.
 */
using TalvaLio.Model;
using Newtonsoft.Json.Linq;

namespace TalvaLio.TestAdapter
{
    public class DeleteSupplierVerb : DeleteVerbBase
    {
        protected override string GetResourceType()
        {
            return "supplier";
        }
    }
}
