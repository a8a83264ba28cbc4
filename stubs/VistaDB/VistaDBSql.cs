// Stand-in part: the constructs of VistaDB's T-SQL-like dialect that the callers' SQL uses and
// SQLite refuses, each rewritten into SQLite's form. The callers' SQL itself stays as written.
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Text.RegularExpressions;

namespace VistaDB.Provider
{
    internal static class VistaDBSql
    {
        const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        static readonly KeyValuePair<Regex, string>[] Rules =
        {
            // The schema view: typeid 1 is a table, 3 a column.
            Rule(@"\[database schema\]", "(select name, case type when 'table' then 1 else 0 end as typeid from sqlite_master where name not like 'sqlite%' union all select c.name, 3 from sqlite_master t, pragma_table_info(t.name) c where t.type = 'table' and t.name not like 'sqlite%')"),
            // DateDiff in minutes: whole minutes from the first date to the second.
            Rule(@"\bdatediff\s*\(\s*mi\s*,\s*([\w.\[\]]+(?:\s*\(\s*\))?)\s*,\s*([\w.\[\]]+(?:\s*\(\s*\))?)\s*\)", "CAST((julianday($2) - julianday($1)) * 1440 AS INTEGER)"),
            // SQLite takes an expression as a column's default only in brackets.
            Rule(@"\bdefault\s+getdate\s*\(\s*\)", "DEFAULT (getdate())"),
            Rule(@"\bgetdate\s*\(\s*\)", "datetime('now','localtime')"),
            Rule(@"\bisnull\s*\(", "ifnull("),
            // An identity key is SQLite's auto-incremented row id.
            Rule(@"\bint\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)\s*(not\s+null\s+)?primary\s+key", "INTEGER PRIMARY KEY AUTOINCREMENT"),
            // The identity made last on this connection.
            Rule(@"@@identity\b", "last_insert_rowid()"),
            // SQLite has no clustered keys and no dbo schema.
            Rule(@"\bclustered\b", ""),
            Rule(@"\[dbo\]\.", ""),
            // An identity column whose key is a table constraint: the column becomes the key.
            Rule(@"\[int\]\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)", "INTEGER PRIMARY KEY AUTOINCREMENT"),
            Rule(@"(?<=AUTOINCREMENT.*),\s*constraint\s+\S+\s+primary\s+key\s*\([^)]*\)", ""),
            // A bracketed type name after a column's name, as [TaxAmount] [decimal](18, 6): SQLite
            // would keep "decimal](18, 6" as the type; as decimal(18, 6) it reads back as decimal.
            Rule(@"(?<=[(,]\s*\[?\w+\]?\s+)\[(\w+)\]", "$1"),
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
            return AddColumns.Replace(sql, m => string.Concat(Split(m.Groups[2].Value).Select(c => "ALTER TABLE " + m.Groups[1].Value + " ADD " + c.Trim() + ";")));
        }

        // ALTER TABLE t ADD a ..., b ...: SQLite adds one column a statement.
        static readonly Regex AddColumns = new Regex(@"\balter\s+table\s+(\S+)\s+add\s+([^;]*?,[^;]*?)\s*(;|$)", Options);

        /// <summary>
        /// The parts of a list at its commas outside parentheses.
        /// </summary>
        static List<string> Split(string list)
        {
            var parts = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i < list.Length; i++)
            {
                if (list[i] == '(') depth++;
                else if (list[i] == ')') depth--;
                else if (list[i] == ',' && depth == 0) { parts.Add(list.Substring(start, i - start)); start = i + 1; }
            }
            parts.Add(list.Substring(start));
            return parts;
        }

        // T-SQL blocks, which SQLite doesn't have: the command runs their parts itself.
        public static readonly Regex IfExists = new Regex(@"^\s*if\s+(?<not>not\s+)?exists\s*\((?<query>.*?)\)\s*begin\b(?<body>.*)\bend\s*;?\s*$", Options);
        public static readonly Regex TryCatch = new Regex(@"^\s*begin\s+try\b(?<try>.*?)\bend\s+try\s*begin\s+catch\b(?<catch>.*?)\bend\s+catch\s*;?\s*$", Options);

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
