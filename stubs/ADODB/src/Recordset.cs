// Stand-in for ADODB (Microsoft ActiveX Data Objects): an in-memory Recordset, opened with no
// connection. Its fields are appended before Open; AddNew adds a row and makes it current; the
// host reads the rows from the first on with MoveFirst, EOF and MoveNext.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ADODB
{
    public enum DataTypeEnum { adChar = 129 }
    public enum FieldAttributeEnum { adFldUnspecified = -1 }
    public enum CursorTypeEnum { adOpenUnspecified = -1 }
    public enum LockTypeEnum { adLockUnspecified = -1 }

    public class Field
    {
        private readonly Recordset _owner;
        internal Field(Recordset owner, string name, DataTypeEnum type, int definedSize) { _owner = owner; Name = name; Type = type; DefinedSize = definedSize; }
        public string Name { get; }
        public DataTypeEnum Type { get; }
        public int DefinedSize { get; }

        /// <summary>The value in the current row; a text of fixed length is cut to DefinedSize.</summary>
        public object Value
        {
            get { return _owner.Current[_owner.Fields.IndexOf(this)]; }
            set
            {
                object v = value;
                if (v is string s && Type == DataTypeEnum.adChar && DefinedSize > 0 && s.Length > DefinedSize) v = s.Substring(0, DefinedSize);
                _owner.Current[_owner.Fields.IndexOf(this)] = v;
            }
        }
    }

    public class Fields : List<Field>
    {
        private readonly Recordset _owner;
        internal Fields(Recordset owner) { _owner = owner; }

        public void Append(string name, DataTypeEnum type, int definedSize, FieldAttributeEnum attrib, object fieldValue)
        {
            if (_owner.IsOpen) throw new InvalidOperationException("Fields can be appended only before Open.");
            Add(new Field(_owner, name, type, definedSize));
        }

        public Field this[string name]
        {
            get { return this.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)) ?? throw new IndexOutOfRangeException(name); }
        }
    }

    public class Recordset
    {
        private readonly List<object[]> _rows = new List<object[]>();
        private int _position = -1;

        public Recordset() { Fields = new Fields(this); }

        public Fields Fields { get; }
        internal bool IsOpen { get; private set; }
        public int RecordCount { get { return IsOpen ? _rows.Count : -1; } }
        public bool EOF { get { return _position >= _rows.Count || _rows.Count == 0; } }

        internal object[] Current
        {
            get
            {
                if (_position < 0 || _position >= _rows.Count) throw new InvalidOperationException("Either BOF or EOF is True, or the current record has been deleted.");
                return _rows[_position];
            }
        }

        /// <summary>
        /// This stub ignores every argument and only marks the recordset open, whereas ADO's Open
        /// runs the source against the connection to fetch rows.
        /// </summary>
        public void Open(object source, object activeConnection, CursorTypeEnum cursorType, LockTypeEnum lockType, int options)
        {
            IsOpen = true;
            _position = _rows.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// This stub ignores fieldList and values, so the new row's fields stay null, whereas ADO's
        /// AddNew assigns the given values to the given fields.
        /// </summary>
        public void AddNew(object fieldList, object values)
        {
            if (!IsOpen) throw new InvalidOperationException("The record set is not open.");
            _rows.Add(new object[Fields.Count]);
            _position = _rows.Count - 1;
        }

        public void MoveFirst() { _position = 0; }
        public void MoveNext() { if (_position < _rows.Count) _position++; }
    }
}
