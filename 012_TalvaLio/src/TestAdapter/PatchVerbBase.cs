/*
 * Builds an UPDATE that sets only the scalar fields present in the verb data and known to the
 * schema, plus a fresh lastModified, for the row with the given id. Each value becomes a
 * positional parameter, added in the same order as its placeholder appears in the SQL.
 */
using TalvaLio.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace TalvaLio.TestAdapter
{
    public abstract class PatchVerbBase : VerbBase
    {
        protected override IDbCommand BuildCommand(VerbDataContext context, IDbConnection connection, ObjectSchema schema, JObject data)
        {
            IDbCommand command = connection.CreateCommand();

            // Get the ID - it has to be provided.
            string id = data["id"].Value<string>();

            if (string.IsNullOrEmpty(id))
            {
                throw new Exception("id is null");
            }

            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("UPDATE {0} SET ", GetResourceType());
            bool isFirst = true;

            foreach (KeyValuePair<string, JToken> change in data)
            {
                string rawKey = change.Key;
                string key = rawKey.Replace('.', '_');     // NOTE: For SalespeopleNames, which is not yet implemented in the mock adapter.
                // Bookkeeping fields are checked after the dot-to-underscore rename and are never
                // taken from the caller; lastModified is set below.
                if (IsSpecialField(key))
                {
                    continue;
                }

                // A key is kept if the schema lists it under either its raw or its renamed form;
                // unknown keys are dropped without an error.
                if (schema.Properties.FirstOrDefault(p => p.RawName == rawKey) == null && schema.Properties.FirstOrDefault(p => p.RawName == key) == null)
                {
                    continue;
                }

                JValue dataValue = change.Value as JValue;

                // Nested objects and arrays are not JValue and are skipped.
                if (dataValue == null)
                {
                    continue;
                }

                isFirst = AddComma(sql, isFirst);
                AddSetParameter(command, sql, key, dataValue.Value);
            }

            // lastModified is always appended, so the SET list is never empty; e.g. {id:"7",
            // name:"A"} with name in the schema yields UPDATE contact SET name = ?, lastModified =
            // ? WHERE id = ? with parameters A, the timestamp and 7.
            isFirst = AddComma(sql, isFirst);
            AddSetParameter(command, sql, "lastModified", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ"));

            // CreateParameter runs before the format is applied, so the id parameter is added
            // last, matching the final placeholder.
            sql.AppendFormat(" WHERE id = {0}", CreateParameter(command, id));

            command.CommandText = sql.ToString();

            return command;
        }
    }
}
