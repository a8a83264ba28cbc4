/*
 * Extension helpers for Sage-style string formatting and for building or reshaping ADO.NET
 * DataTables. The string methods fix lengths and test marker characters, and FormatAsGLCode builds
 * on Left and Right. The DataTable methods make schemas from a type's properties, fill rows from a
 * list, keep or merge selected columns, and add typed columns by type name. The ranged AddColumn
 * overload calls the single-column one once per number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Sage.PartnerAccounting.Modules
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Converts an Integer value to the character with that code
        /// </summary>
        public static string MKI(this int i)
        {
            // Convert.ToChar throws OverflowException outside 0 to 65535; for example, 65 gives
            // "A".
            return  Convert.ToChar(i).ToString();
        }
        /// <summary>
        /// Sage GLCodes, 7-places by default, can be formatted as NNNN/NNN for readability
        /// </summary>
        public static string FormatAsGLCode(this string sValue)
        {
            // Only a value of exactly seven characters is split, so "1234567" becomes "1234/567"
            // and other lengths come back unchanged; a null value throws here.
            if (sValue.Length == 7)
            {
                return Left(sValue, 4) + "/" + Right(sValue, 3);
            }
            return sValue;
        }
        /// <summary>
        /// Null or empty gives an empty string, and a value shorter than length is returned whole,
        /// so Left("abc", 5) is "abc".
        /// </summary>
        public static string Left(this string sValue, int length)
        {
            //Check if the value is valid
            if (String.IsNullOrEmpty(sValue))
            {
                //Set valid empty string as string could be null
                sValue = String.Empty;
            }
            else if (sValue.Length >= length)
            {
                //Make the string no longer the length that was passed since we have the value
                sValue = sValue.Substring(0, length);
            }
            return sValue;
        }
        /// <summary>
        /// Takes the last characters, so Right("1234567", 3) is "567"; a value no longer than
        /// length is returned whole.
        /// </summary>
        public static string Right(this string sValue, int length)
        {
            //Check if the value is valid
            if (String.IsNullOrEmpty(sValue))
            {
                //Set valid empty string as string could be null
                sValue = String.Empty;
            }
            else if (sValue.Length > length)
            {
                //Make the string no longer the length that was passed since we have the value
                sValue = sValue.Substring(sValue.Length - length, length);
            }
            return sValue;
        }

        public static bool ContainsNullStrings(this string s)
        {
            bool result = false;
            // A null string counts as having no NUL characters.
            if (s != null)
            {
                if (s.Contains("\0"))
                    result = true;
            }

            return result;
        }

        public static bool IsTrue(this string value)
        {
            bool result = false;
            string trueMarker = "";
            trueMarker += "\u0001";
            // Only a string made of the single character with code 1 counts as true; null and
            // every other value give false.
            if (value == trueMarker) result = true;

            return result;
        }



        public static DataTable FromClass<T>(this DataTable thisTable)
        {
            // T needs a public parameterless constructor, or Activator throws; the instance serves
            // only to get its runtime type.
            T entity = Activator.CreateInstance<T>();
            Type modelType = entity.GetType();


            // create datatable columns from Class
            DataTable tbl = new DataTable();
            foreach (PropertyInfo property in modelType.GetProperties())
            {
                tbl.Columns.Add(new DataColumn(property.Name, property.PropertyType));
            }
            return tbl;
        }

        public static DataTable FromList<T>(this DataTable thisTable, IList<T> list)
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(T));
            DataTable table = new DataTable();

            for (int i = 0; i < props.Count; i++)
            {
                PropertyDescriptor prop = props[i];
                // DataColumn does not accept Nullable types, so a property such as int? becomes an
                // int column.
                table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
            }

            // One buffer is reused for every row, because Rows.Add copies its values into the new
            // row.
            object[] values = new object[props.Count];
            foreach (T item in list)
            {
                for (int i = 0; i < values.Length; i++)
                    values[i] = props[i].GetValue(item) ?? DBNull.Value;

                table.Rows.Add(values);
            }

            // Marks every added row as Unchanged, so GetChanges finds nothing new.
            table.AcceptChanges();
            return table;
        }

        public static DataTable Copy(this DataTable sourceTable, List<string> includeColumns)
        {
            DataTable retData = new DataTable(sourceTable.TableName);
            // The whole table is copied, and then each column whose name is not in the list is
            // dropped; names are matched case-sensitively.
            retData = sourceTable.Copy();

            foreach (DataColumn dc in sourceTable.Columns)
            {
                if (!includeColumns.Contains(dc.ColumnName))
                {
                    retData.Columns.Remove(dc.ColumnName);
                }
            }
            return retData;
        }
        public static void AddColumn(this DataTable dt, string colName, string typeName, int maxLen = 0)
        {
            // A bare name such as "Int32" becomes "System.Int32" so that Type.GetType can resolve
            // it.
            if (!typeName.Contains("System")) typeName = "System." + typeName;

            DataColumn c = new DataColumn
            {
                ColumnName = colName,
                DataType = Type.GetType(typeName)
            };
            // Zero or less keeps the default, which is no length limit.
            if (maxLen > 0) c.MaxLength = maxLen;

            dt.Columns.Add(c);
        }

        public static void AppendColumnsFromTable(this DataTable targetTable, DataTable sourceTable, List<string> columnList)
        {
            DataView view = new DataView(sourceTable);
            try
            {
                // Projects only the listed columns; Merge then adds any of them that the target
                // lacks and matches rows by primary key if one exists.
                DataTable sourcetable2 = view.ToTable(false, columnList.ToArray());
                targetTable.Merge(sourcetable2);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static void AddColumn(this DataTable dt, string baseColName, int start, int end, string typeName, int maxLength = 0)
        {
            // The end is inclusive, so ("Period", 1, 3) adds Period01, Period02 and Period03.
            for (int i = start; i < end + 1; i++)
            {
                AddColumn(dt, baseColName + i.ToString("00"), typeName, maxLength);
            }
        }
    }
}
