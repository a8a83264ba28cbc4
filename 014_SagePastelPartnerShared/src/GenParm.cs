/*
 * Stores and reads single typed values in the GenericParameters table, keyed by ParmCode and
 * optionally narrowed by link type and link account. Each row keeps its value in one of five typed
 * columns, and a one-letter ColumnType code names which one. SetParmValue picks that code from an
 * override, the encrypt flag or the value's runtime type, then writes that column and resets the
 * others. GetParmValue reads ColumnType back to choose the column to return. Both methods build
 * the query text with SqlQuote, load it through a PastelDataObject on the connection given to the
 * constructor, and act only on a single matching row.
 */
using System;
using System.Data;

namespace Sage.Pastel.Partner.Shared
{
    internal class GenParm
    {
        private PastelDatabaseConnection _dbConn = null;

        /// <summary>
        /// The query filter and the LinkType column use the enum name, such as "ltCustomer". ltNone
        /// is stored as an empty string and adds no filter.
        /// </summary>
        internal enum enmGenParmLinkType
        {
            ltNone,
            ltCustomer,
            ltSupplier,
            ltInventory,
            ltSalesman,
            ltGL,
            ltProject,
        }
        internal enum enmGenParmOverrideType
        {
            otNone,
            otDate,
            otInteger,
            otDouble,
            otBoolean,
            otChar,
        }

        /// <summary>
        /// Encrypt takes priority over any override and always gives "C", so (otInteger, true)
        /// gives "C" while (otInteger, false) gives "I". otNone gives an empty string, which tells
        /// SetParmValue to infer the code from the value instead.
        /// </summary>
        private string OverrideTypeCode(enmGenParmOverrideType OverrideType, bool encrypt)
        {
            string ret = null;
            if (encrypt == true)
                ret = "C";
            else if (OverrideType == enmGenParmOverrideType.otNone)
                ret = string.Empty;
            else if (OverrideType == enmGenParmOverrideType.otDate)
                ret = "A";
            else if (OverrideType == enmGenParmOverrideType.otInteger)
                ret = "I";
            else if (OverrideType == enmGenParmOverrideType.otDouble)
                ret = "D";
            else if (OverrideType == enmGenParmOverrideType.otBoolean)
                ret = "B";
            else if (OverrideType == enmGenParmOverrideType.otChar)
                ret = "C";
            else
                ret = "C";
            return ret;
        }

        /// <summary>
        /// Any type not listed, including string, long, decimal and null, maps to "C".
        /// </summary>
        private string GetDataTypeCode(object value)
        {
            string ret = string.Empty;
            if (value is System.DateTime)
                ret = "A";
            else if (value is bool)
                ret = "B";
            else if (value is int)
                ret = "I";
            else if (value is double)
                ret = "D";
            else
                ret = "C";
            return ret;
        }

        /// <summary>
        /// Doubling single quotes lets the text sit inside a quoted SQL literal, so O'Brien becomes
        /// O''Brien. A null input stays null.
        /// </summary>
        private static string SqlQuote(string text)
        {
            return text == null ? null : text.Replace("'", "''");
        }

        internal GenParm(PastelDatabaseConnection dbConn) { _dbConn = dbConn; }

        private System.Data.Common.DbCommand Command(string sql)
        {
            System.Data.Common.DbCommand cmd = _dbConn.DBConnection.CreateCommand();
            cmd.CommandText = sql;
            return cmd;
        }

        /// <summary>
        /// The value must not be null, because every branch below calls value.ToString().
        /// </summary>
        internal void SetParmValue(string parmCode, object value, enmGenParmLinkType LinkType = enmGenParmLinkType.ltNone, string LinkAccount = "", string Description = "", bool Encrypt = false, enmGenParmOverrideType OverrideDataType = enmGenParmOverrideType.otNone)
        {
            // The lookup uses ParmCode and any link given. Exactly one match is overwritten, and zero or
            // several matches build a new row.
            string sql = string.Format("Select * From GenericParameters WHERE ParmCode = '{0}'", SqlQuote(parmCode));
            if (LinkType != enmGenParmLinkType.ltNone)
                sql += string.Format(" AND LinkType = '{0}'", LinkType);
            if (LinkAccount != string.Empty)
                sql += string.Format(" AND LinkAccount = '{0}'", SqlQuote(LinkAccount.Trim()));
            // Worked example: value 5 with otNone and Encrypt false gives an empty code here, and
            // GetDataTypeCode(5) then gives "I".
            string colType = OverrideTypeCode(OverrideDataType, Encrypt);
            if (colType == string.Empty)
                colType = GetDataTypeCode(value);
            PastelDatabaseConnection.PastelDataObject pdo = new PastelDatabaseConnection.PastelDataObject(Command(sql));
            DataRow dr = null;

            pdo.Fill();
            // When Fill leaves no DataTable, nothing is written and no error is raised.
            if (pdo.DataTable != null)
            {
                if (pdo.DataTable.Rows.Count == 1)
                    dr = pdo.DataTable.Rows[0];
                else
                {
                    // Only a newly created row gets ParmCode, ColumnOption, CreateDate and
                    // PastelVersion. A matched row keeps its existing values for these.
                    dr = pdo.DataTable.NewRow();
                    dr["ParmCode"] = parmCode;
                    dr["ColumnOption"] = string.Empty;
                    dr["CreateDate"] = DateTime.Now;
                    dr["PastelVersion"] = string.Empty;
                }
                dr["LinkType"] = (LinkType == enmGenParmLinkType.ltNone) ? string.Empty : LinkType.ToString();
                dr["LinkAccount"] = LinkAccount;
                dr["Description"] = Description;
                dr["ColumnType"] = colType;
                dr["ModifyDate"] = DateTime.Now;
                // Every typed column is cleared first, so afterwards only the column named by
                // ColumnType holds the value.
                dr["DateColumn"] = DBNull.Value;
                dr["IntegerColumn"] = 0;
                dr["DoubleColumn"] = 0;
                dr["BooleanColumn"] = 0;
                dr["CharColumn"] = string.Empty;
                if (colType == "A")
                {
                    DateTime dt = DateTime.Now;
                    // When parsing fails, TryParse sets dt to DateTime.MinValue, and that is what
                    // gets stored.
                    DateTime.TryParse(value.ToString(), out dt);
                    dr["DateColumn"] = dt;
                }
                else if (colType == "I")
                {
                    int i = 0;
                    // A value that does not parse, such as "abc" with otInteger, is stored as 0.
                    int.TryParse(value.ToString(), out i);
                    dr["IntegerColumn"] = i;
                }
                else if (colType == "D")
                {
                    double d = 0;
                    double.TryParse(value.ToString(), out d);
                    dr["DoubleColumn"] = d;
                }
                else if (colType == "B")
                {
                    bool b = false;
                    // bool.TryParse accepts "True" or "False" in any case, which is the text
                    // true.ToString() produces.
                    bool.TryParse(value.ToString(), out b);
                    dr["BooleanColumn"] = b;
                }
                else
                    dr["CharColumn"] = value.ToString();
                // A matched row already belongs to the table and cannot be added a second time, so
                // only a new detached row is added.
                if (dr.RowState == DataRowState.Detached)
                    pdo.DataTable.Rows.Add(dr);
                pdo.Update();
            }
        }

        /// <summary>
        /// Returns an empty string unless exactly one row matches. Values saved with Encrypt come
        /// back from CharColumn.
        /// </summary>
        internal object GetParmValue(string parmCode, enmGenParmLinkType LinkType = enmGenParmLinkType.ltNone, string LinkAccount = "")
        {
            object ret = string.Empty;
            string sql = string.Format("Select * From GenericParameters WHERE ParmCode = '{0}'", SqlQuote(parmCode));
            if (LinkType != enmGenParmLinkType.ltNone)
                sql += string.Format(" AND LinkType = '{0}'", LinkType);
            if (LinkAccount != string.Empty)
                sql += string.Format(" AND LinkAccount = '{0}'", SqlQuote(LinkAccount.Trim()));
            PastelDatabaseConnection.PastelDataObject pdo = new PastelDatabaseConnection.PastelDataObject(Command(sql));
            DataRow dr = null;

            pdo.Fill();
            if (pdo.DataTable != null)
            {
                if (pdo.DataTable.Rows.Count == 1)
                {
                    dr = pdo.DataTable.Rows[0];
                    // Codes other than A, I, D and B, including "C", are all read from CharColumn.
                    if (dr["ColumnType"].ToString() == "A")
                        ret = dr["DateColumn"];
                    else if (dr["ColumnType"].ToString() == "I")
                        ret = dr["IntegerColumn"];
                    else if (dr["ColumnType"].ToString() == "D")
                        ret = dr["DoubleColumn"];
                    else if (dr["ColumnType"].ToString() == "B")
                        ret = dr["BooleanColumn"];
                    else
                        ret = dr["CharColumn"];
                }
            }
            return ret;
        }
    }
}
