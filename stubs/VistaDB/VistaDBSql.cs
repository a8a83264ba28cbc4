// Stand-in part: the constructs of VistaDB's T-SQL-like dialect that the callers' SQL uses and
// SQLite refuses, each rewritten into SQLite's form. The callers' SQL itself stays as written.
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text.RegularExpressions;

namespace VistaDB.Provider
{
    internal static class VistaDBSql
    {
        const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        static readonly KeyValuePair<Regex, string>[] Rules =
        {
            // The schema view: typeid 1 is a table.
            Rule(@"\[database schema\]", "(select name, case type when 'table' then 1 else 0 end as typeid from sqlite_master where name not like 'sqlite%')"),
            // SQLite takes an expression as a column's default only in brackets.
            Rule(@"\bdefault\s+getdate\s*\(\s*\)", "DEFAULT (getdate())"),
            Rule(@"\bgetdate\s*\(\s*\)", "datetime('now','localtime')"),
            Rule(@"\bisnull\s*\(", "ifnull("),
            // An identity key is SQLite's auto-incremented row id.
            Rule(@"\bint\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)\s*(not\s+null\s+)?primary\s+key", "INTEGER PRIMARY KEY AUTOINCREMENT"),
            // Column types are not enforced by SQLite, so a change of a column's type has nothing to do.
            Rule(@"^\s*alter\s+table\s+\S+\s+alter\s+column\s+.*$", "select 0 where 0"),
            // TOP n of the first select becomes LIMIT n at the end.
            Rule(@"^(\s*select\s+)top\s+(\d+)\s+(.*?)\s*;?\s*$", "$1$3 LIMIT $2"),
        };

        static KeyValuePair<Regex, string> Rule(string pattern, string replacement)
        {
            return new KeyValuePair<Regex, string>(new Regex(pattern, Options), replacement);
        }

        public static string Translate(string sql)
        {
            if (string.IsNullOrEmpty(sql)) return sql;
            foreach (var rule in Rules) sql = rule.Key.Replace(sql, rule.Value);
            return sql;
        }

        static readonly Regex SelectFrom = new Regex(@"^\s*select\s+(.*?)\s+from\s+\[?(\w+)\]?", Options);
        static readonly Regex MaxMin = new Regex(@"^\s*(max|min)\s*\(\s*\[?(\w+)\]?\s*\)", Options);

        /// <summary>
        /// For each MAX or MIN of a column in the select list: its ordinal and the column's declared type.
        /// </summary>
        public static Dictionary<int, string> ComputedColumnTypes(string sql, SQLiteConnection connection)
        {
            var types = new Dictionary<int, string>();
            Match select = SelectFrom.Match(sql ?? string.Empty);
            if (!select.Success) return types;
            Dictionary<string, string> declared = null;
            int ordinal = 0, depth = 0, start = 0;
            string list = select.Groups[1].Value + ",";
            for (int i = 0; i < list.Length; i++)
            {
                if (list[i] == '(') depth++;
                else if (list[i] == ')') depth--;
                else if (list[i] == ',' && depth == 0)
                {
                    Match aggregate = MaxMin.Match(list.Substring(start, i - start));
                    if (aggregate.Success)
                    {
                        if (declared == null) declared = ColumnTypes(select.Groups[2].Value, connection);
                        string type;
                        if (declared.TryGetValue(aggregate.Groups[2].Value.ToLowerInvariant(), out type)) types[ordinal] = type;
                    }
                    ordinal++;
                    start = i + 1;
                }
            }
            return types;
        }

        static Dictionary<string, string> ColumnTypes(string table, SQLiteConnection connection)
        {
            var types = new Dictionary<string, string>();
            using (var command = new SQLiteCommand("PRAGMA table_info(\"" + table.Replace("\"", "\"\"") + "\")", connection))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read()) types[reader["name"].ToString().ToLowerInvariant()] = reader["type"].ToString();
            }
            return types;
        }
    }
}
