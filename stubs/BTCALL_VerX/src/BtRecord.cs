// Stand-in for the BTCALL_VerX COM library (the accounting data engine's record files).
// BtRecord is the engine shared by every record class: a record file named by FileName holds the rows as
// JSON (one array of field values per row, field n at index n); the layout (field types and keys) is in
// Schema.cs. A positioning call (GET_*) fills the record buffer, FROMFILE copies it into the field buffer,
// Move* do both; INSERT/UPDATE write the field buffer. Status codes: 0 ok, 3 file not open, 4 not found,
// 5 duplicate key, 8 no current record, 9 end of file, 12 file not found, 84 record locked.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace BTCALL_VerX
{
    public abstract class BtRecord
    {
        private sealed class Table
        {
            public List<object[]> Rows = new List<object[]>();
            public DateTime Stamp;
            public readonly Dictionary<object[], BtRecord> Locks = new Dictionary<object[], BtRecord>(new Same());
        }

        private sealed class Same : IEqualityComparer<object[]>
        {
            public bool Equals(object[] a, object[] b) { return ReferenceEquals(a, b); }
            public int GetHashCode(object[] a) { return RuntimeHelpers.GetHashCode(a); }
        }

        private static readonly Dictionary<string, Table> Tables = new Dictionary<string, Table>(StringComparer.OrdinalIgnoreCase);

        private readonly string _types;
        private readonly int[][][] _keys;
        private Table _table;
        private object[] _record;
        private object[] _fields;
        private int _key;
        private int _status;

        protected BtRecord(string layout)
        {
            string[] l = Schema.Layouts[layout];
            FileName = l[0];
            _types = l[1];
            _keys = l[2].Split(';').Select(k => k.Split(',').Select(s => s.Split(':').Select(int.Parse).ToArray()).ToArray()).ToArray();
            _fields = new object[_types.Length + 1];
        }

        public string FileName { get; set; }
        public bool ConvertData { get; set; }
        public bool IsOpen { get { return _table != null; } }
        public dynamic STATUS_ { get { return _status; } }
        public dynamic Status_ { get { return _status; } }
        public int FieldCount { get { return _types.Length; } }
        public string Data { get { return string.Join("\t", (_record ?? _fields).Skip(1).Select(v => Convert.ToString(v, CultureInfo.InvariantCulture))); } }
        public object KeyNumber { set { _key = Convert.ToInt32(value); } }

        public int OPEN_()
        {
            if (!File.Exists(FileName)) return _status = 12;
            string path = Path.GetFullPath(FileName);
            Table t;
            lock (Tables)
            {
                if (!Tables.TryGetValue(path, out t) || t.Stamp != File.GetLastWriteTimeUtc(path))
                {
                    t = Tables[path] = new Table { Stamp = File.GetLastWriteTimeUtc(path) };
                    string json = File.ReadAllText(path);
                    foreach (object[] stored in JsonConvert.DeserializeObject<List<object[]>>(json) ?? new List<object[]>())
                    {
                        object[] row = new object[_types.Length + 1];
                        for (int i = 1; i < stored.Length && i <= _types.Length; i++) row[i] = Coerce(stored[i], _types[i - 1]);
                        t.Rows.Add(row);
                    }
                }
            }
            _table = t;
            _record = null;
            return _status = 0;
        }

        public short CLOSE_()
        {
            if (_table != null) Unlock();
            _table = null;
            _record = null;
            return 0;
        }

        public void FROMFILE()
        {
            if (_record != null) _fields = (object[])_record.Clone();
        }

        public void TOFILE()
        {
        }

        public dynamic get_Field(Enum field, int arrPos1 = 0, int arrPos2 = 0)
        {
            return Get_FieldByIndex(Resolve(field, arrPos1));
        }

        public void set_Field(Enum field, int arrPos1, int arrPos2, object value)
        {
            Set_FieldByIndex(Resolve(field, arrPos1), value);
        }

        public void set_Field(Enum field, object value)
        {
            Set_FieldByIndex(Resolve(field, 0), value);
        }

        public dynamic Get_FieldByIndex(int index)
        {
            if (index < 1 || index > _types.Length) return null;
            object v = _fields[index];
            return v ?? Default(_types[index - 1]);
        }

        public void Set_FieldByIndex(int index, object value)
        {
            if (index >= 1 && index <= _types.Length) _fields[index] = Coerce(value, _types[index - 1]);
        }

        public void Set_KeyNumberIndex(int keyNumber) { _key = keyNumber; }
        public void set_KeyNumber(Enum keyNumber) { _key = Convert.ToInt32(keyNumber); }
        public string RawKeyValue(int keyNumber) { return KeyOf(_fields, keyNumber); }

        public short GET_EQUAL(ref string key) { return GET_EQUAL(key); }
        public short GET_EQUAL(string key)
        {
            string k = Fit(key);
            return Position(Ordered().FirstOrDefault(r => KeyOf(r, _key) == k), 4);
        }

        public short GET_NEAREST(ref string key) { return GET_NEAREST(key); }
        public short GET_NEAREST(string key)
        {
            return Position(Ordered().FirstOrDefault(r => string.CompareOrdinal(KeyOf(r, _key), key) >= 0), 9);
        }

        public short GET_LOWEST() { return Position(Ordered().FirstOrDefault(), 9); }

        public short GET_NEXT()
        {
            if (_table == null) return (short)(_status = 3);
            if (_record == null) return (short)(_status = 8);
            List<object[]> rows = Ordered();
            int i = rows.FindIndex(r => ReferenceEquals(r, _record));
            return Position(i >= 0 && i + 1 < rows.Count ? rows[i + 1] : null, 9);
        }

        public void MoveFirst() { if (GET_LOWEST() == 0) FROMFILE(); }
        public void MoveNext() { if (GET_NEXT() == 0) FROMFILE(); }
        public void MoveLast() { if (Position(Ordered().LastOrDefault(), 9) == 0) FROMFILE(); }

        public short INSERT()
        {
            if (_table == null) return (short)(_status = 3);
            object[] row = (object[])_fields.Clone();
            int[][] key0 = _keys[0];
            if (key0.Length == 1 && "IHL".IndexOf(_types[key0[0][0] - 1]) >= 0 && Convert.ToInt64(row[key0[0][0]] ?? 0) == 0)
            {
                // An autoincrement key: a zero value takes the next number.
                long next = _table.Rows.Select(r => Convert.ToInt64(r[key0[0][0]] ?? 0)).DefaultIfEmpty(0).Max() + 1;
                row[key0[0][0]] = Coerce(next, _types[key0[0][0] - 1]);
                _fields[key0[0][0]] = row[key0[0][0]];
            }
            string k = KeyOf(row, 0);
            if (_table.Rows.Any(r => KeyOf(r, 0) == k)) return (short)(_status = 5);
            _table.Rows.Add(row);
            _record = row;
            Save();
            return (short)(_status = 0);
        }

        public short UPDATE()
        {
            if (_table == null) return (short)(_status = 3);
            if (_record == null || !_table.Rows.Contains(_record)) return (short)(_status = 8);
            if (LockedByOther(_record)) return (short)(_status = 84);
            string k = KeyOf(_fields, 0);
            if (_table.Rows.Any(r => !ReferenceEquals(r, _record) && KeyOf(r, 0) == k)) return (short)(_status = 5);
            Array.Copy(_fields, _record, _fields.Length);
            Unlock();
            Save();
            return (short)(_status = 0);
        }

        public short DELETE()
        {
            if (_table == null) return (short)(_status = 3);
            if (_record == null || !_table.Rows.Contains(_record)) return (short)(_status = 8);
            if (LockedByOther(_record)) return (short)(_status = 84);
            Unlock();
            _table.Rows.Remove(_record);
            _record = null;
            Save();
            return (short)(_status = 0);
        }

        public short Insert() { return INSERT(); }
        public short Update() { return UPDATE(); }
        public short Delete() { return DELETE(); }

        /// <summary>Reads with a single no-wait record lock; 84 when another handle holds the record.</summary>
        public int SNG_NO_WAIT_LOCK(object direction, object operation, string key)
        {
            object[] before = _record;
            int op = Convert.ToInt32(operation);
            short status = op == 9 ? GET_NEAREST(key) : op == 12 ? GET_LOWEST() : GET_EQUAL(key);
            if (status != 0) return status;
            if (LockedByOther(_record))
            {
                _record = before;
                return _status = 84;
            }
            Unlock();
            _table.Locks[_record] = this;
            return 0;
        }

        private List<object[]> Ordered()
        {
            return _table == null ? new List<object[]>() : _table.Rows.OrderBy(r => KeyOf(r, _key), StringComparer.Ordinal).ToList();
        }

        private short Position(object[] row, short notFound)
        {
            if (_table == null) return (short)(_status = 3);
            if (row == null) return (short)(_status = notFound);
            _record = row;
            return (short)(_status = 0);
        }

        private bool LockedByOther(object[] row)
        {
            BtRecord owner;
            return _table.Locks.TryGetValue(row, out owner) && owner != this;
        }

        private void Unlock()
        {
            foreach (object[] r in _table.Locks.Where(p => p.Value == this).Select(p => p.Key).ToList()) _table.Locks.Remove(r);
        }

        private void Save()
        {
            string path = Path.GetFullPath(FileName);
            File.WriteAllText(path, JsonConvert.SerializeObject(_table.Rows));
            _table.Stamp = File.GetLastWriteTimeUtc(path);
        }

        /// <summary>A search key is compared at the key's full length: shorter keys are padded with spaces.</summary>
        private string Fit(string key)
        {
            int len = _keys[_key < _keys.Length ? _key : 0].Sum(s => Math.Abs(s[1]));
            key = key ?? "";
            return key.Length >= len ? key.Substring(0, len) : key.PadRight(len);
        }

        private string KeyOf(object[] row, int keyNumber)
        {
            string key = "";
            foreach (int[] seg in _keys[keyNumber >= 0 && keyNumber < _keys.Length ? keyNumber : 0])
            {
                object v = row[seg[0]] ?? Default(_types[seg[0] - 1]);
                int w = Math.Abs(seg[1]);
                string part;
                if (v is bool || (v is IConvertible && !(v is string) && !(v is DateTime)))
                {
                    // Numbers are stored as characters (high word first), so their order is the number order.
                    long n = Convert.ToInt64(v, CultureInfo.InvariantCulture);
                    part = w == 1 ? ((char)(n & 0xFFFF)).ToString() : new string(new[] { (char)((n >> 16) & 0xFFFF), (char)(n & 0xFFFF) });
                }
                else
                {
                    string s = v is DateTime ? ((DateTime)v).ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) : v.ToString();
                    part = s.Length >= w ? s.Substring(0, w) : s.PadRight(w);
                }
                // A descending segment stores each character's complement.
                key += seg[1] < 0 ? new string(part.Select(ch => (char)(0xFFFF - ch)).ToArray()) : part;
            }
            return key;
        }

        /// <summary>An array member named X_0 with a position n reads X_nn; another member with a position reads the n-th field from it.</summary>
        private static int Resolve(Enum field, int arrPos)
        {
            int index = Convert.ToInt32(field);
            if (arrPos <= 0) return index;
            string name = field.ToString();
            if (name.EndsWith("_0"))
            {
                string stem = name.Substring(0, name.Length - 1);
                foreach (string n in new[] { stem + arrPos.ToString("00"), stem + arrPos })
                    if (Enum.IsDefined(field.GetType(), n)) return Convert.ToInt32(Enum.Parse(field.GetType(), n));
            }
            return index + arrPos - 1;
        }

        private static object Default(char type)
        {
            switch (type)
            {
                case 'I': return 0;
                case 'H': return (short)0;
                case 'L': return 0L;
                case 'D': return 0.0;
                case 'F': return 0f;
                case 'M': return 0m;
                case 'B': return false;
                case 'Y': return (byte)0;
                case 'T': return default(DateTime);
                default: return "";
            }
        }

        private static object Coerce(object value, char type)
        {
            if (value == null) return null;
            CultureInfo inv = CultureInfo.InvariantCulture;
            string s = value as string;
            try
            {
                switch (type)
                {
                    case 'S': return (value is DateTime ? ((DateTime)value).ToString("yyyyMMddHHmmss", inv) : Convert.ToString(value, inv)).TrimEnd(' ');
                    case 'B':
                        if (s != null) return s.Trim() == "1" || s.Trim().StartsWith("Y", StringComparison.OrdinalIgnoreCase) || s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase);
                        return Convert.ToBoolean(value, inv);
                    case 'T':
                    case 'N':
                        if (value is DateTime) return value;
                        DateTime d;
                        if (s != null && (DateTime.TryParseExact(s.Trim(), "yyyyMMddHHmmss", inv, DateTimeStyles.None, out d) || DateTime.TryParse(s, inv, DateTimeStyles.None, out d))) return d;
                        return value;
                }
                if (s != null && s.Trim() == "") return Default(type);
                Type t = type == 'I' ? typeof(int) : type == 'H' ? typeof(short) : type == 'L' ? typeof(long) : type == 'F' ? typeof(float)
                    : type == 'M' ? typeof(decimal) : type == 'Y' ? typeof(byte) : typeof(double);
                return Convert.ChangeType(value is bool ? ((bool)value ? 1 : 0) : value, t, inv);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                // Conversion off (ConvertData false) or a value of another form: the value is kept as given.
                return value;
            }
        }
    }
}
