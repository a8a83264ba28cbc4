// Stand-in for VistaDB's data reader (VistaDB.Provider) over an SQLite reader. SQLite gives 64-bit
// integers, and plain text for MAX/MIN of a date or Guid column; VistaDB gives the column's own
// type, so values are turned into the types that VistaDB would give.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;

namespace VistaDB.Provider
{
    public class VistaDBDataReader : DbDataReader
    {
        readonly SQLiteDataReader inner;
        readonly Dictionary<int, string> computedTypes;

        internal VistaDBDataReader(SQLiteDataReader inner, Dictionary<int, string> computedTypes)
        {
            this.inner = inner;
            this.computedTypes = computedTypes;
        }

        public override object GetValue(int ordinal)
        {
            object value;
            try
            {
                value = inner.GetValue(ordinal);
            }
            catch (FormatException)
            {
                // Text written into a date column reads as T-SQL reads it: any date form, and the
                // empty string as 1 January 1900.
                string text = inner.GetString(ordinal).Trim();
                return text == "" ? new DateTime(1900, 1, 1) : DateTime.Parse(text, CultureInfo.InvariantCulture);
            }
            if (value == null || value is DBNull) return value;
            string declared;
            if (!computedTypes.TryGetValue(ordinal, out declared)) declared = inner.GetDataTypeName(ordinal);
            return VistaDBValue(value, (declared ?? string.Empty).ToLowerInvariant());
        }

        /// <summary>
        /// VistaDB's integers are 32-bit unless the column is a bigint.
        /// </summary>
        static object VistaDBValue(object value, string declared)
        {
            if (declared.StartsWith("bit")) return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
            if (declared.Contains("date") && value is string) return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
            if ((declared.StartsWith("uniqueidentifier") || declared.StartsWith("guid")) && !(value is Guid))
                return value is byte[] ? new Guid((byte[])value) : new Guid(value.ToString());
            if (value is long && declared != "bigint" && (long)value >= int.MinValue && (long)value <= int.MaxValue) return (int)(long)value;
            return value;
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++) values[i] = GetValue(i);
            return count;
        }

        public override Type GetFieldType(int ordinal)
        {
            string declared;
            if (!computedTypes.TryGetValue(ordinal, out declared)) declared = inner.GetDataTypeName(ordinal);
            declared = (declared ?? string.Empty).ToLowerInvariant();
            if (declared.StartsWith("bit")) return typeof(bool);
            if (declared.Contains("date")) return typeof(DateTime);
            if (declared.StartsWith("uniqueidentifier") || declared.StartsWith("guid")) return typeof(Guid);
            Type type = inner.GetFieldType(ordinal);
            return type == typeof(long) && declared != "bigint" ? typeof(int) : type;
        }

        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override int Depth { get { return inner.Depth; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal)); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { object v = GetValue(ordinal); return v is Guid ? (Guid)v : new Guid(v.ToString()); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetName(int ordinal) { return inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
        public override bool NextResult() { return inner.NextResult(); }
        public override bool Read() { return inner.Read(); }
        public override void Close() { inner.Close(); }
        public override System.Data.DataTable GetSchemaTable() { return inner.GetSchemaTable(); }
    }
}
