/*
 * Tests TypeConverter's conversions that tolerate missing values. Null and DBNull give the empty
 * string, false, zero and DateTime.MinValue. An XElement is converted through its text. Strings
 * and numbers are parsed, and text the converter does not accept as true gives false.
 */
using System;
using System.Xml.Linq;
using Xunit;

namespace CALNERO.SharedUtilities.Tests
{
    public class TypeConverterTests
    {
        [Fact]
        public void NullAndDbNullGiveTheEmptyValues()
        {
            Assert.Equal(string.Empty, TypeConverter.NullToStr(null));
            Assert.Equal(string.Empty, TypeConverter.NullToStr(DBNull.Value));
            Assert.False(TypeConverter.NullToBool(null));
            Assert.Equal(0m, TypeConverter.NullToDec(null));
            Assert.Equal(DateTime.MinValue, TypeConverter.NullToDateTime(null));
        }

        [Fact]
        public void AnElementStandsForItsText()
        {
            // DateTime equality compares ticks and ignores Kind, so the parsed date matches
            // whatever kind the parser gives it.
            XElement record = XElement.Parse("<row><cDH>A001</cDH><iMoney>1.5</iMoney><dDate>2026-12-01T08:30:00</dDate></row>");
            Assert.Equal("A001", TypeConverter.NullToStr(record.Element("cDH")));
            Assert.Equal(1.5m, TypeConverter.NullToDec(record.Element("iMoney")));
            Assert.Equal(new DateTime(2026, 12, 1, 8, 30, 0), TypeConverter.NullToDateTime(record.Element("dDate")));
            // Element returns null for an absent child, so this goes down the null path and gives
            // the empty string.
            Assert.Equal(string.Empty, TypeConverter.NullToStr(record.Element("missing")));
        }

        [Fact]
        public void StringsAndNumbersAreParsed()
        {
            Assert.True(TypeConverter.NullToBool(true));
            Assert.True(TypeConverter.NullToBool("1"));
            Assert.True(TypeConverter.NullToBool(1));
            Assert.True(TypeConverter.NullToBool("True"));
            Assert.False(TypeConverter.NullToBool("0"));
            // Text that is neither "1" nor a boolean word gives false instead of throwing.
            Assert.False(TypeConverter.NullToBool("yes"));
            Assert.Equal(-3.25m, TypeConverter.NullToDec("-3.25"));
        }
    }
}
