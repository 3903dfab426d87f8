/*
 * Builds by hand a dictionary shaped like MiniJSON's output (longs, object lists, strings) and
 * reads it through the BaseJsonDeserializer helpers: one value by out parameter, a typed value, an
 * array and enums.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Xunit;

namespace Game.Tests
{
    public class BaseJsonDeserializerTests
    {
        [Fact]
        public void ParsesValuesArraysAndEnumsFromAParsedJsonObject()
        {
            IDictionary dict = new Dictionary<string, object>
            {
                { "a", 7L }, { "s", "text" }, { "l", new List<object> { 1L, 2L } }, { "e", "Tuesday" }, { "u", "NoSuchDay" }
            };
            long a;
            Assert.True(BaseJsonDeserializer.ParseJsonObject(dict, "a", out a));
            Assert.Equal(7L, a);
            Assert.Equal("text", BaseJsonDeserializer.ParseValue<string>(dict, "s"));
            Assert.Equal(new long[] { 1, 2 }, BaseJsonDeserializer.ParseArray<long>(dict, "l"));
            Assert.Equal(System.DayOfWeek.Tuesday, BaseJsonDeserializer.ParseEnum<System.DayOfWeek>(dict, "e"));
            // A name with no matching member gives Sunday, DayOfWeek's zero value, rather than an
            // exception.
            Assert.Equal(System.DayOfWeek.Sunday, BaseJsonDeserializer.ParseEnum<System.DayOfWeek>(dict, "u"));
        }
    }
}
