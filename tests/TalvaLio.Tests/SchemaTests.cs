using System;
using TalvaLio.Model;
using Xunit;

namespace TalvaLio.Tests
{
    public class SchemaTests
    {
        [Theory]
        [InlineData("VATNumber", NameNormalization.None, "VATNumber")]
        [InlineData("VATNumber", NameNormalization.Decapitalize, "vATNumber")]
        [InlineData("VATNumber", NameNormalization.CamelCase, "vatNumber")]
        [InlineData("ID", NameNormalization.CamelCase, "id")]
        [InlineData("account_status_id", NameNormalization.LowerCamel, "accountStatusId")]
        [InlineData("Account Name", NameNormalization.LowerCamel, "accountName")]
        [InlineData("VAT_number", NameNormalization.ToCamelCase, "vatNumber")]
        [InlineData("Status.Credit_Position", NameNormalization.LowerCamel, "status.creditPosition")]
        [InlineData("address.postCode", NameNormalization.CamelCase, "address.postCode")]
        public void NamesAreNormalisedPartByPart(string raw, NameNormalization normalization, string expected)
        {
            var property = new PropertySchema(raw, typeof(string), normalization);
            Assert.Equal(expected, property.Name);
            Assert.Equal(raw, property.RawName);
        }

        [Fact]
        public void DeltaKeyIsTheKeyMatchedOnRawName()
        {
            var schema = new ObjectSchema
            {
                Key = new PropertySchema("Code", typeof(string)),
                Properties = new[] { new PropertySchema("Id", typeof(string), NameNormalization.CamelCase), new PropertySchema("Code", typeof(string), NameNormalization.CamelCase) }
            };
            Assert.Equal(1, schema.GetDeltaKeyIndex());
            schema.Key = new PropertySchema("Missing", typeof(string));
            Assert.Equal(-1, schema.GetDeltaKeyIndex());
        }
    }
}
