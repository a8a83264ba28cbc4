/*
 * Adapts a System.Data reader to the engine's reader interface. Each Read advances the inner
 * reader and copies the current row into one reused buffer sized to the schema's property count;
 * GetValues returns that buffer and logs it to the console. For queries that support delta, it
 * prepares an after-state that is a clone of the incoming state, or a fresh state if none comes
 * in; otherwise GetState returns null. Dispose closes and releases the reader and then the
 * connection, each only if present.
 */
using System;
using System.Data;
using System.Linq;

using TalvaLio.Model;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    public class ZA50DataReader : TalvaLio.Model.IDataReader
    {
        public ZA50DataReader(IDbConnection connection, System.Data.IDataReader reader, DataContext context, QueryDeltaState stateBefore, ObjectSchema schema)
        {
            _connection = connection;
            _reader = reader;
            _context = context;
            // _query.Name is used a few lines below, so the context's query must be a DataQuery or
            // construction throws.
            _query = context.Query as DataQuery;
            _schema = schema;
            // The same array is overwritten on every Read, so callers must copy any values they
            // keep.
            _values = new object[_schema.Properties.Length];
            _deltaKeyIndex = _schema.GetDeltaKeyIndex();
            _lastDeltaValue = null;
            Console.WriteLine("Loading reader : " + _query.Name);
            if ((_query.Capabilities & DataQueryCapabilities.SupportsDelta) == DataQueryCapabilities.SupportsDelta)
            {
                if (stateBefore != null) _stateAfter = (QueryDeltaState)stateBefore.Clone();
                else _stateAfter = new QueryDeltaState();
            }
        }
        IDbConnection _connection;
        System.Data.IDataReader _reader;
        DataContext _context;
        DataQuery _query;
        ObjectSchema _schema;
        object[] _values;
        int _deltaKeyIndex;
        object _lastDeltaValue;
        QueryDeltaState _stateAfter;

        public ObjectSchema GetSchema()
        {
            return _schema;
        }
        public object[] GetValues()
        {
            Console.WriteLine("\t=> " + string.Join(",", _values));
            return _values;
        }
        public bool Read()
        {
            var result = _reader.Read();
            if (result == true)
            {
                _reader.GetValues(_values);
            }
            return result;
        }
        public QueryDeltaState GetState()
        {
            return _stateAfter;
        }
        public void Dispose()
        {
            if (_reader != null)
            {
                _reader.Close();
                _reader.Dispose();
                _reader = null;
            }
            if (_connection != null)
            {
                _connection.Close();
                _connection.Dispose();
                _connection = null;
            }
        }
    }
}
