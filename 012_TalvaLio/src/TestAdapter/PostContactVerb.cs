/*
 * Builds inserts into the contact table, adding to the standard validation a test hook that
 * records an error or throws when the name field holds a trigger value.
 */
using TalvaLio.Model;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using TalvaLio.Engine;
using Newtonsoft.Json;

namespace TalvaLio.TestAdapter
{
    public class PostContactVerb : PostVerbBase
    {
        protected override string GetResourceType()
        {
            return "contact";
        }

        protected override void OnValidateVerb(List<NotificationMessage> errorList, ObjectSchema schema, JObject data)
        {
            base.OnValidateVerb(errorList, schema, data);

            CreateErrorForSpecificValue(errorList, data, "name");
        }
    }
}
