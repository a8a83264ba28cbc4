/*
 * An in-memory, COM-visible record set. fields holds the column names, each record is a Hashtable
 * keyed by those names, and cursorPos selects the current record, starting at -1 for none.
 * NewRecord appends a row with every field null and moves the cursor to it, and the Get and Set
 * methods act on that current row. To read every row, call ResetCursor and then call Next in a
 * loop, since Next from -1 lands on row 0.
 */
using CashbookImport.Exceptions;
using CashbookImport.Models.DTO.ComStructures;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CashbookImport.Helpers
{
    [Guid("EE4069AE-5E00-43DC-9D60-979729E06BBA")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CashbookImport.Helpers.SimpleRecordSet")]
    public class SimpleRecordSet : ISimpleRecordSet
    {
        internal List<string> fields = new List<string>();
        private List<Hashtable> table = new List<Hashtable>();
        private int cursorPos = -1;

        private Hashtable CurrentRecord
        {
            get
            {
                // Throws when the cursor is -1 or there are no rows. First on an empty set leaves
                // cursorPos at 0, and the row-count check still catches that case.
                if (cursorPos == -1 || table.Count == 0)
                    throw new ImportUtilException("No record is currently active.");

                return table[cursorPos];
            }
        }

        public int FieldCount
        {
            get => fields.Count;
        }

        public void ResetCursor()
        {
            cursorPos = -1;
        }

        public string FieldName(int idx)
        {
            return fields[idx];
        }

        public string GetString(string fieldName, [Optional] string defaultVal)
        {
            var val = GetValue(fieldName);
            // A null stored value falls back to defaultVal; if that is null too, null is returned.
            return (val ?? defaultVal)?.ToString();
        }

        /// <summary>
        /// Works through the string form. A stored 42 or "42" gives 42; a stored null with default
        /// 7 becomes "7" and so 7; a string that is not an integer makes int.Parse throw.
        /// </summary>
        public int GetInt(string fieldName, int defaultVal = 0)
        {
            return int.Parse(GetString(fieldName, defaultVal.ToString()));
        }

        public object GetValue(string fieldName)
        {
            // An unknown name throws here, before the cursor is checked.
            if (!fields.Contains(fieldName))
                throw new ImportUtilException("Field '{0}' is not contained in recordset.", fieldName);

            return CurrentRecord[fieldName];
        }

        /// <summary>
        /// Unlike GetValue, this does not check the name against fields. A new name is added only
        /// to the current row's Hashtable, and GetValue still rejects it.
        /// </summary>
        public void SetValue(string fieldName, object value)
        {
            if (CurrentRecord == null)
                throw new ImportUtilException("No record is currently active.");

            CurrentRecord[fieldName] = value;
        }

        public object GetValue(int fieldIdx)
        {
            var field = FieldName(fieldIdx);
            return GetValue(field);
        }

        public void SetValue(int fieldIdx, object value)
        {
            SetValue(FieldName(fieldIdx), value);
        }

        public void NewRecord()
        {
            var newRecord = new Hashtable();
            // Field definitions must exist first, because each new row gets exactly one null entry
            // per field.
            if (fields.Count == 0)
                throw new ImportUtilException("Recordset does not contain any field definitions.");

            foreach (var f in fields)
                newRecord[f] = null;
            table.Add(newRecord);
            Last();
        }

        public void First()
        {
            cursorPos = 0;
        }

        public void Last()
        {
            cursorPos = table.Count - 1;
        }

        /// <summary>
        /// Advances only while a next row exists; at the last row it returns false and leaves the
        /// cursor where it was.
        /// </summary>
        public bool Next()
        {
            if (cursorPos + 1 < table.Count)
            {
                cursorPos++;
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
