using System.Collections.Generic;
using TalvaLio.Data;
using TalvaLio.Model;
using Newtonsoft.Json.Linq;

namespace TalvaLio.TestAdapter
{
    /// <summary>
    /// Represents the POST supplier verb implementation.
    /// </summary>
    public class PostSupplierVerb : PostVerbBase
    {
        /// <summary>
        /// Required overload that gets the appropriate resource type.
        /// </summary>
        /// <returns>Returns the appropriate resource type</returns>
        protected override string GetResourceType()
        {
            // The returned name selects which posted resource this verb handles, so it must match
            // the resource type used by the service.
            return "supplier";
        }

        /// <summary>
        /// Optional overload that gets activated during object validation.
        /// </summary>
        /// <param name="errorList">List of error messages, if necessary.</param>
        /// <param name="schema">Schema of the object for reference.</param>
        /// <param name="data">Data of the object under test.</param>
        protected override void OnValidateVerb(List<NotificationMessage> errorList, ObjectSchema schema, JObject data)
        {
            // Base validation runs first so its errors stay in the list; the specific-value check
            // only appends further messages.
            base.OnValidateVerb(errorList, schema, data);
            // Adds an error when the description field of the posted supplier holds the specific
            // test value.
            CreateErrorForSpecificValue(errorList, data, "description");
        }
    }

    /// <summary>
    /// Represents the POST transaction verb implementation.
    /// </summary>
    public class PostTransactionVerb : PostVerbBase
    {
        /// <summary>
        /// Required overload that gets the appropriate resource type.
        /// </summary>
        /// <returns>Returns the appropriate resource type</returns>
        protected override string GetResourceType()
        {
            // This name ties the verb to posted transactions, so changing it moves the check to a
            // different resource.
            return "transaction";
        }

        /// <summary>
        /// Optional overload that gets activated during object validation.
        /// </summary>
        /// <param name="errorList">List of error messages, if necessary.</param>
        /// <param name="schema">Schema of the object for reference.</param>
        /// <param name="data">Data of the object under test.</param>
        protected override void OnValidateVerb(List<NotificationMessage> errorList, ObjectSchema schema, JObject data)
        {
            base.OnValidateVerb(errorList, schema, data);
            // Same description check as for suppliers, so both resource types report the error in
            // the same way.
            CreateErrorForSpecificValue(errorList, data, "description");
        }
    }
}
