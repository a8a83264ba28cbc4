/*
 * Checks that GetDeltaKeyIndex finds the key's position among the properties by its raw name,
 * whatever camel-case normalization the properties carry, and gives -1 when no property matches.
 */
using System;
using TalvaLio.Model;
using Xunit;

namespace TalvaLio.Tests
{
    public class SchemaTests
    {
        [Fact]
        public void DeltaKeyIsTheKeyMatchedOnRawName()
        {
            var schema = new ObjectSchema
            {
                Key = new PropertySchema("Code", typeof(string)),
                Properties = new[] { new PropertySchema("Id", typeof(string), NameNormalization.CamelCase), new PropertySchema("Code", typeof(string), NameNormalization.CamelCase) }
            };
            // Code is the second property, so its index is 1.
            Assert.Equal(1, schema.GetDeltaKeyIndex());
            schema.Key = new PropertySchema("Missing", typeof(string));
            Assert.Equal(-1, schema.GetDeltaKeyIndex());
        }
    }
}
