/*
 * Builds a soft-delete UPDATE that flags a row as deleted and stamps its modification time instead
 * of removing it; subclasses only supply the table name.
 */
using TalvaLio.Model;
using System;
using System.Data;
using System.Text;
using Newtonsoft.Json.Linq;

namespace TalvaLio.TestAdapter
{
    public abstract class DeleteVerbBase : VerbBase
    {
        protected override IDbCommand BuildCommand(VerbDataContext context, IDbConnection connection, ObjectSchema schema, JObject data)
        {
            IDbCommand command = connection.CreateCommand();

            // Get the ID - it has to be provided.
            string id = data["id"].Value<string>();

            // A null or empty id throws before any command text is set.
            if (string.IsNullOrEmpty(id))
            {
                throw new Exception("id is null");
            }

            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("UPDATE {0} SET ", GetResourceType());
            AddSetParameter(command, sql, "IS_DELETED", true);
            sql.Append(", ");
            AddSetParameter(command, sql, "lastModified", DateTime.UtcNow.ToString("u"));
            sql.Append(" WHERE id = ?");

            // Parameters are positional, so the id must be added after the two SET values to line
            // up with the third placeholder.
            CreateParameter(command, id);

            command.CommandText = sql.ToString();

            return command;
        }
    }
}
