using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using TalvaLio.Model;
using Xunit;

namespace TalvaLio.Tests
{
    public class DeltaTests
    {
        /// <summary>A query over rows the test holds; it keeps delta state unless told not to.</summary>
        private class RowsQuery : DataQuery
        {
            public List<object[]> Rows = new List<object[]>();
            public bool Delta = true;

            protected override string OnGetName() => "item";
            protected override DataQueryCapabilities OnGetCapabilities() => Delta ? DataQueryCapabilities.SupportsDelta : DataQueryCapabilities.None;

            protected override IDataReader OnRun(DataContext context, QueryDeltaState stateBefore)
            {
                var schema = new ObjectSchema
                {
                    Name = "item",
                    Key = new PropertySchema("code", typeof(string)),
                    Properties = new[] { new PropertySchema("code", typeof(string)), new PropertySchema("Item_Name", typeof(string), NameNormalization.LowerCamel), new PropertySchema("price", typeof(decimal)) }
                };
                var state = Delta ? (QueryDeltaState)(stateBefore?.Clone() ?? new QueryDeltaState()) : null;
                return new Reader(schema, Rows.ToList(), state);
            }
        }

        private class Reader : IDataReader
        {
            private readonly ObjectSchema _schema; private readonly List<object[]> _rows; private readonly QueryDeltaState _state; private int _index = -1;
            public Reader(ObjectSchema schema, List<object[]> rows, QueryDeltaState state) { _schema = schema; _rows = rows; _state = state; }
            public ObjectSchema GetSchema() => _schema;
            public QueryDeltaState GetState() => _state;
            public bool Read() => ++_index < _rows.Count;
            public object[] GetValues() => _rows[_index];
            public void Dispose() { }
        }

        private static DataContext Context(IDataQuery query) => new DataContext(new ServiceProvider(null, new MemoryObjectStore()), null, query);

        [Fact]
        public void SecondRunFromTheStateGivesOnlyNewAndChangedRows()
        {
            var query = new RowsQuery();
            query.Rows.Add(new object[] { "A", "Apple", 1m });
            query.Rows.Add(new object[] { "B", "Bean", 2m });

            DataQueryResult first = DataQueryResult.Read(query, Context(query), null);
            JArray all = JArray.Parse(first.NewJsonArray);
            Assert.Equal(2, all.Count);
            Assert.Equal("Apple", (string)all[0]["itemName"]);
            Assert.Empty(JArray.Parse(first.ExistingJsonArray));

            query.Rows[1] = new object[] { "B", "Bean", 3m };
            query.Rows.Add(new object[] { "C", "Corn", DBNull.Value });
            DataQueryResult second = DataQueryResult.Read(query, Context(query), first.StateAfter);
            Assert.Equal(new[] { "C" }, JArray.Parse(second.NewJsonArray).Select(o => (string)o["code"]));
            Assert.Equal(JTokenType.Null, JArray.Parse(second.NewJsonArray)[0]["price"].Type);
            Assert.Equal(new[] { "B" }, JArray.Parse(second.ExistingJsonArray).Select(o => (string)o["code"]));

            DataQueryResult third = DataQueryResult.Read(query, Context(query), second.StateAfter);
            Assert.Equal(0, third.Count);
            // The state handed in is left as it was.
            Assert.Equal(2, first.StateAfter.Rows.Count);
        }

        [Fact]
        public void QueryWithoutDeltaGivesEveryRowEachRun()
        {
            var query = new RowsQuery { Delta = false };
            query.Rows.Add(new object[] { "A", "Apple", 1m });
            DataQueryResult first = DataQueryResult.Read(query, Context(query), null);
            DataQueryResult second = DataQueryResult.Read(query, Context(query), first.StateAfter);
            Assert.Null(second.StateAfter);
            Assert.Single(JArray.Parse(second.NewJsonArray));
        }
    }
}
