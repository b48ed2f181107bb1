using System;
using ALRINOR.Renvirio.GeoDatabase;
using Xunit;

namespace RenvirioConnect.Tests
{
    public class GeoDatabaseComVariantTests
    {
        [Theory]
        [InlineData(42)]
        [InlineData(2.5)]
        [InlineData("Tür 7")]
        [InlineData(true)]
        [InlineData((short)-3)]
        [InlineData(7L)]
        public void ValueSurvivesTheVariant(object value)
        {
            ComVariant v = new ComVariant();
            try { Assert.Equal(value, v.FromObject(value).ToObject()); }
            finally { v.Release(); }
        }

        [Fact]
        public void DateNullAndEmpty()
        {
            ComVariant v = new ComVariant();
            try
            {
                DateTime dt = new DateTime(2024, 3, 1, 12, 0, 0);
                Assert.Equal(dt, v.FromObject(dt).ToObject());
                Assert.Equal(DBNull.Value, v.FromObject(DBNull.Value).ToObject());
                Assert.Null(v.FromObject(null).ToObject());
                Assert.Null(new ComVariant().ToObject());
            }
            finally { v.Release(); }
        }
    }
}
