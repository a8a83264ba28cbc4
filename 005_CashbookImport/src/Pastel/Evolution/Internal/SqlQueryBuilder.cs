/*
 * Builds T-SQL SELECT text from parts that callers add to the public collections, then joins them
 * in ToString in the fixed order select, TOP or COUNT, fields, into, from and joins, where, group
 * by, having, order by. Every part is a plain string, so the nested Condition and Utils helpers
 * make quoted and escaped fragments to feed into Criteria, Having and join conditions. The first
 * entry in Tables is the FROM table and later entries become joins. ToString also removes blank
 * entries from Criteria, so calling it changes that list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Pastel.Evolution.Internal
{
    /// <summary>
    /// Simple class for dynamically generated SQL queries and useful static methods.
    /// </summary>
    internal class SqlQueryBuilder : IDisposable
    {
        /// <summary>
        /// Select-list entries; when empty, ToString selects every column of the first table with
        /// "table.*".
        /// </summary>
        private FieldCollection fields = new FieldCollection();
        /// <summary>
        /// Index 0 is the FROM table; each later entry is written as a join onto it.
        /// </summary>
        private JoinCollection joins = new JoinCollection();
        /// <summary>
        /// Written joined with AND; null or empty entries are dropped when the text is built.
        /// </summary>
        private List<string> criteria = new List<string>();
        private List<string> groups = new List<string>();
        private List<string> having = new List<string>();
        private SortOrderCollection order = new SortOrderCollection();
        /// <summary>
        /// Never assigned in this class, so it keeps its default, Select, and the "select " prefix
        /// is always written.
        /// </summary>
        private QueryTypes queryType;

        public bool Distinct { get; set; }

        /// <summary>
        /// Written as TOP only when Top is zero or negative; Top wins when both are set.
        /// </summary>
        public int Limit { get; set; }

        public int Top { get; set; }

        /// <summary>
        /// When true the field list is left out; "COUNT (*)" is written only if Top is not
        /// positive.
        /// </summary>
        public bool Count { get; set; }

        public string IntoTable { get; set; }

        public static SqlQueryBuilder Query(string tableName)
        {
            return new SqlQueryBuilder(tableName);
        }

        public SqlQueryBuilder()
        {
        }

        /// <summary>
        /// The table becomes the first join entry, which ToString writes straight after "from".
        /// </summary>
        public SqlQueryBuilder(string tableName)
            : this()
        {
            Tables.Add(tableName);
        }

        public FieldCollection Fields
        {
            get
            {
                return this.fields;
            }
        }

        public JoinCollection Tables
        {
            get
            {
                return this.joins;
            }
        }

        public List<string> Criteria
        {
            get
            {
                return this.criteria;
            }
        }

        public List<string> Groups
        {
            get
            {
                return this.groups;
            }
        }

        public List<string> Having
        {
            get
            {
                return this.having;
            }
        }

        /// <summary>
        /// Exposed as List&lt;string&gt;, so the Add overload that takes a SortOrder is reachable
        /// only through the concrete SortOrderCollection type.
        /// </summary>
        public List<string> Order
        {
            get
            {
                return this.order;
            }
        }

        // UTILITY
        public string ToString(string terminator)
        {
            // For example ToString(";") gives the query followed by a semicolon.
            return this.ToString() + terminator;
        }

        public string ToStringExists()
        {
            // The resulting batch returns a single row holding 1 if the query finds any row,
            // otherwise 0.
            return string.Format("if exists ({0}) select 1 else select 0", this.ToString());
        }

        /// <summary>
        /// Removes in place; the index moves on only when an item is kept, so a run of blanks is
        /// all removed.
        /// </summary>
        private void stripBlanks(IList<string> list)
        {
            int index = 0;

            while (index < list.Count)
            {
                if (string.IsNullOrEmpty(list[index]))
                {
                    list.RemoveAt(index);
                }
                else
                {
                    ++index;
                }
            }
        }

        public override string ToString()
        {
            // With neither fields nor tables there is nothing to select, so empty text is
            // returned; this check also ensures Tables[0] exists below.
            if (fields.Count == 0 && joins.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder result = new StringBuilder();

            if (this.queryType == QueryTypes.Select)
            {
                result.Append("select ");

                if (this.Top > 0)
                {
                    result.AppendFormat("TOP {0} ", this.Top);
                }
                else if (Count == true)
                {
                    result.Append("COUNT (*) ");
                }
            }

            // Example: Query("Accounts") with Criteria "a = 1" and Limit 5 gives "select TOP 5
            // Accounts.*  from", a line break, "Accounts", another line break, then " where a =
            // 1".
            if (Count == false)
            {
                if (fields.Count == 0)
                {
                    result.Append(Tables[0].TableName);
                    result.Append(".* ");
                }
                else
                {
                    result.Append(string.Join(", ", fields.ToArray()));
                }
            }

            if (!string.IsNullOrEmpty(IntoTable))
            {
                result.AppendFormat(" into {0} ", IntoTable);
            }

            result.Append(" from ");

            for (int i = 0; i < joins.Count; ++i)
            {
                result.AppendLine();

                if (i > 0)
                {
                    // An inner join is written as plain "join"; other types add their lower-case
                    // name, such as " left join".
                    if (joins[i].JoinType != JoinType.Inner)
                    {
                        result.Append(" " + joins[i].JoinType.ToString().ToLower());
                    }

                    result.Append(" join ");
                }

                result.Append(joins[i].TableName);

                // Cross joins get no on clause; the conditions of any other join are combined with
                // AND.
                if (i > 0 && joins[i].JoinType != JoinType.Cross)
                {
                    result.AppendLine();
                    result.Append(" on ");
                    result.Append(string.Join(" AND ", joins[i].Conditions.ToArray()));
                }
            }

            // Runs on the caller's list, so blank criteria stay removed after this call.
            this.stripBlanks(criteria);

            if (criteria.Count > 0)
            {
                result.AppendLine();
                result.Append(" where ");
                result.Append(string.Join(" AND ", criteria.ToArray()));
            }

            if (groups.Count > 0)
            {
                result.AppendLine();
                result.Append(" group by ");
                result.Append(string.Join(", ", groups.ToArray()));
            }

            if (having.Count > 0)
            {
                result.AppendLine();
                result.Append(" having ");
                result.Append(string.Join(" AND ", having.ToArray()));
            }

            if (order.Count > 0)
            {
                result.AppendLine();
                result.Append(" order by ");
                result.Append(string.Join(", ", order.ToArray()));
            }

            // Insert goes at index 7, right after "select ", which the code above always writes
            // because queryType is Select.
            if (Limit > 0 && this.Top <= 0)
            {
                // Limit is written as TOP directly after "select" when Top has not set one.
                result.Insert("select ".Length, string.Format("TOP {0} ", this.Limit));
            }

            return result.ToString();
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region Enums

        public enum JoinType
        {
            Inner,
            Left,
            Right,
            Cross,
        }

        public enum QueryTypes
        {
            Select,
        }

        public enum SortOrder
        {
            Ascending,
            Descending
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns SQL fragments as strings for Criteria, Having or join conditions; values are
        /// quoted and have single quotes doubled, but field names pass through as given.
        /// </summary>
        public static class Condition
        {
            public static string Or(string condition1, string condition2)
            {
                return string.Format("({0} OR {1})", condition1, condition2);
            }

            public static string And(string condition1, string condition2)
            {
                return string.Format("({0} AND {1})", condition1, condition2);
            }

            public static string And(string condition1, string condition2, string condition3)
            {
                return string.Format("({0} AND {1} AND {2})", condition1, condition2, condition3);
            }

            /// <summary>
            /// For a, b, c, d this gives "((a AND b) AND (c AND d))".
            /// </summary>
            public static string And(string condition1, string condition2, string condition3, string condition4)
            {
                return And(And(condition1, condition2), And(condition3, condition4));
            }

            public static string And(string condition1, string condition2, string condition3, string condition4, string condition5)
            {
                return And(And(condition1, condition2), And(condition3, condition4, condition5));
            }

            public static string In(string fieldName, string valueList)
            {
                return string.Format("{0} IN ({1})", fieldName, valueList);
            }

            public static string NotIn(string fieldName, string valueList)
            {
                return string.Format("{0} NOT IN ({1})", fieldName, valueList);
            }

            /// <summary>
            /// Values are joined with commas as they are, with no quoting; StrEscape can quote them
            /// first.
            /// </summary>
            public static string In(string fieldName, params string[] values)
            {
                return In(fieldName, string.Join(",", values));
            }

            /// <summary>
            /// Returns the quoted strings in the collection's enumeration order, each passed
            /// through the single-string StrEscape.
            /// </summary>
            public static IEnumerable[] StrEscape(ICollection<string> input)
            {
                var enumerableArray = new string[input.Count];

                var enumerableArrayIdx = 0;
                foreach (var i in input)
                {
                    enumerableArray[enumerableArrayIdx] = StrEscape(i);
                    enumerableArrayIdx++;
                }

                return enumerableArray;
            }

            /// <summary>
            /// Example: O'Brien becomes 'O''Brien'.
            /// </summary>
            public static string StrEscape(string input)
            {
                return "'" + input.Replace("'", "''") + "'";
            }

            public static string NotIn(string fieldName, params string[] values)
            {
                return NotIn(fieldName, string.Join(",", values));
            }

            public static string In(string fieldName, SqlQueryBuilder subQuery)
            {
                return In(fieldName, subQuery.ToString());
            }

            public static string NotIn(string fieldName, SqlQueryBuilder subQuery)
            {
                return NotIn(fieldName, subQuery.ToString());
            }

            public static string IsTrue(string fieldName)
            {
                // Gives "field = '1'", because Equals quotes every value.
                return Condition.Equals(fieldName, 1);
            }

            public static string IsFalse(string fieldName)
            {
                // Wrapping in isNull makes a NULL field count as false: "isNull(field, 0) = '0'".
                return Condition.Equals(SqlQueryBuilder.Utils.IsNull(fieldName, 0), 0);
            }

            /// <summary>
            /// A null value becomes "IS NULL", since "= NULL" is never true in SQL; any other value
            /// is quoted, so Equals("Qty", 5) gives "Qty = '5'".
            /// </summary>
            public static string Equals(string fieldName, object value)
            {
                if (value == null)
                    return string.Format("{0} IS NULL", fieldName);
                return string.Format("{0} = '{1}'", fieldName, escapeValue(value));
            }

            public static string NotEqual(string fieldName, object value)
            {
                if (value == null)
                    return string.Format("{0} IS NOT NULL", fieldName);
                return string.Format("{0} != '{1}'", fieldName, escapeValue(value));
            }

            public static string LessThan(string fieldName, object value)
            {
                return string.Format("{0} < '{1}'", fieldName, escapeValue(value));
            }

            public static string GreaterThan(string fieldName, object value)
            {
                return string.Format("{0} > '{1}'", fieldName, escapeValue(value));
            }

            public static string StartsWith(string fieldName, object value)
            {
                // Example: StartsWith("Code", "AB") gives "Code like 'AB%'".
                return string.Format("{0} like '{1}%'", fieldName, escapeValue(value));
            }

            public static string Contains(string fieldName, object value)
            {
                return string.Format("{0} like '%{1}%'", fieldName, escapeValue(value));
            }

            public static string EndsWith(string fieldName, object value)
            {
                return string.Format("{0} like '%{1}'", fieldName, escapeValue(value));
            }

            /// <summary>
            /// Doubles single quotes only; the caller writes the enclosing quotes.
            /// </summary>
            private static string escapeValue(object value)
            {
                return value == null ? null : value.ToString().Replace("'", "''");
            }
        }

        public static class Utils
        {
            /// <summary>
            /// Arguments are formatted with their ToString, unquoted, e.g. functionCall("isNull",
            /// "x", 0) gives "isNull(x, 0)".
            /// </summary>
            internal static string functionCall(string fnName, object arg0)
            {
                return string.Format("{0}({1})", fnName, arg0);
            }

            internal static string functionCall(string fnName, object arg0, object arg1)
            {
                return string.Format("{0}({1}, {2})", fnName, arg0, arg1);
            }

            internal static string functionCall(string fnName, object arg0, object arg1, object arg2)
            {
                return string.Format("{0}({1}, {2}, {3})", fnName, arg0, arg1, arg2);
            }

            /// <summary>
            /// Examples: it's becomes 'it''s'; 'it''s' is returned unchanged; 'a'b' has a lone
            /// inner quote, so it is escaped again to '''a''b'''. Empty input gives ''.
            /// </summary>
            internal static string quoteEscape(string input)
            {
                // Input that already is one quoted literal (a quote at each end and every quote
                // between them doubled) is returned unchanged, so quoteEscape can be applied twice
                // without double escaping.
                if (input.Length > 1 && input.StartsWith("'") && input.EndsWith("'") && !input.Substring(1, input.Length - 2).Replace("''", "").Contains("'"))
                {
                    return input;
                }
                return "'" + input.Replace("'", "''") + "'";
            }

            /// <summary>
            /// Example: IsNull("Amount", 0) gives "isNull(Amount, 0)".
            /// </summary>
            public static string IsNull(string fieldName, object defaultValue)
            {
                return Utils.functionCall("isNull", fieldName, defaultValue);
            }
        }

        /// <summary>
        /// One table in the FROM list; its conditions are joined with AND into the on clause,
        /// except for the first table and cross joins.
        /// </summary>
        public class Join
        {
            public JoinType JoinType { get; set; }

            public Join(string table, params string[] conditions)
                : this(table, JoinType.Inner, conditions)
            {
            }

            public Join(string table, JoinType joinType, params string[] conditions)
            {
                TableName = table;
                this.JoinType = joinType;

                foreach (string item in conditions)
                {
                    this.conditions.Add(item);
                }
            }

            public string TableName { get; set; }

            private readonly List<string> conditions = new List<string>();

            public List<string> Conditions
            {
                get
                {
                    return this.conditions;
                }
            }
        }

        /// <summary>
        /// Each shortcut adds an inner join; build a Join directly for the other types.
        /// </summary>
        public class JoinCollection : List<Join>
        {
            public void Add(string tableName)
            {
                Add(new Join(tableName));
            }

            public void Add(string tableName, string condition)
            {
                Add(new Join(tableName, condition));
            }

            public void Add(string tableName, string condition1, string condition2)
            {
                Add(new Join(tableName, condition1, condition2));
            }
        }

        public class SortOrderCollection : List<string>
        {
            /// <summary>
            /// Example: Add("Date", SortOrder.Descending) stores "Date DESC".
            /// </summary>
            public void Add(string field, SortOrder direction)
            {
                this.Add(string.Format("{0} {1}", field, direction == SortOrder.Ascending ? "ASC" : "DESC"));
            }
        }

        public class FieldCollection : List<string>
        {
            /// <summary>
            /// Example: Add("acc.Name", "AccountName") stores "acc.Name AS AccountName".
            /// </summary>
            public void Add(string field, string value)
            {
                this.Add(string.Format("{0} AS {1}", field, value));
            }
        }

        #endregion
    }
}
