/*
 * Builds an INSERT for a new row, always writing id, created and lastModified first and then every
 * scalar field of the verb data that the schema lists. Column names and placeholders are collected
 * in two builders kept in step, and the id used is stored on the context.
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
    public abstract class PostVerbBase : VerbBase
    {
        protected override IDbCommand BuildCommand(VerbDataContext context, IDbConnection connection, ObjectSchema schema, JObject data)
        {
            IDbCommand command = connection.CreateCommand();

            string id = (string)data["id"];

            // A missing or empty id is replaced by a new GUID, which is also written back into the
            // verb data.
            if (string.IsNullOrEmpty(id))
            {
                id = Guid.NewGuid().ToString();
                data["id"] = new JValue(id);
            }

            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("INSERT INTO {0} (", GetResourceType());
            StringBuilder valueList = new StringBuilder();
            bool isFirst = true;

            AddInsertParameter(command, sql, valueList, ref isFirst, "id", id);

            // created and lastModified share one timestamp, so a new row holds identical values
            // for both.
            string now = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
            AddInsertParameter(command, sql, valueList, ref isFirst, "created", now);
            AddInsertParameter(command, sql, valueList, ref isFirst, "lastModified", now);

            foreach (KeyValuePair<string, JToken> change in data)
            {
                if (IsSpecialField(change.Key))
                {
                    continue;
                }

                // Unlike the update builder, only an exact raw-name match is accepted; the column
                // name then has dots replaced by underscores.
                PropertySchema property = schema.Properties.FirstOrDefault(p => p.RawName == change.Key);

                if (property == null)
                {
                    continue;
                }

                JValue dataValue = change.Value as JValue;

                if (dataValue == null)
                {
                    continue;
                }

                AddInsertParameter(command, sql, valueList, ref isFirst, property.RawName.Replace('.', '_'), dataValue);
            }

            // For {name:"Bob"} with name in the schema and no id, this yields INSERT INTO contact
            // ('id', 'created', 'lastModified', 'name') VALUES (?, ?, ?, ?).
            sql.AppendFormat(") VALUES ({0})", valueList);
            command.CommandText = sql.ToString();

            // Stores the id, given or generated, on the shared context.
            context.LastCreatedId = id;

            return command;
        }

        /// <summary>
        /// Appends one column and its placeholder, adding separators to both lists except before
        /// the first pair; isFirst is passed by ref so the caller's flag turns false after the
        /// first call.
        /// </summary>
        private void AddInsertParameter(IDbCommand cmd, StringBuilder sql, StringBuilder valueList, ref bool isFirst, string propertyName, object value)
        {
            if (isFirst)
            {
                isFirst = false;
            }
            else
            {
                sql.Append(", ");
                valueList.Append(", ");
            }

            sql.AppendFormat("'{0}'", propertyName);
            valueList.Append(CreateParameter(cmd, value));
        }        
    }
}
