using System;
using System.Globalization;
using System.Xml.Linq;

namespace CALNERO.SharedUtilities
{
    /// <summary>
    /// Turns any value (a data cell, an XML element, a number, or null) into a plain value. Null
    /// and DBNull give the empty string, zero, false or DateTime.MinValue; an XElement stands for
    /// its text; strings are parsed with the current culture, and text that does not parse gives
    /// the same empty value.
    /// </summary>
    public class TypeConverter
    {
        public static string NullToStr(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return string.Empty;
            }
            XElement element = value as XElement;
            return element != null ? element.Value : value.ToString();
        }

        /// <summary>
        /// True for true, 1, "1" and "true" (any case); false for everything else.
        /// </summary>
        public static bool NullToBool(object value)
        {
            string text = NullToStr(value).Trim();
            return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        public static decimal NullToDec(object value)
        {
            decimal result;
            decimal.TryParse(NullToStr(value), NumberStyles.Any, CultureInfo.CurrentCulture, out result);
            return result;
        }

        public static DateTime NullToDateTime(object value)
        {
            DateTime result;
            DateTime.TryParse(NullToStr(value), CultureInfo.CurrentCulture, DateTimeStyles.None, out result);
            return result;
        }
    }
}
