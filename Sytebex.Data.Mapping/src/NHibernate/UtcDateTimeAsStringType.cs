/*
 * Stores DateTime values as UTC text with a Z suffix. It writes milliseconds and reads back zero
 * to six fraction digits, so rows filled by the SecurityAudit default also parse.
 */
using System;
using System.Globalization;

namespace Sytebex.Data.NHibernate
{
    public class UtcDateTimeAsStringType : DateTimeAsStringType
    {
        private const string WriteFormat = "yyyy-MM-dd'T'HH:mm:ss.fff'Z'";

        private static readonly string[] ParseFormats = new[]
        {
            "yyyy-MM-dd'T'HH:mm:ss'Z'",
            "yyyy-MM-dd'T'HH:mm:ss.f'Z'",
            "yyyy-MM-dd'T'HH:mm:ss.ff'Z'",
            "yyyy-MM-dd'T'HH:mm:ss.fff'Z'",
            "yyyy-MM-dd'T'HH:mm:ss.ffff'Z'",
            "yyyy-MM-dd'T'HH:mm:ss.fffff'Z'",
            "yyyy-MM-dd'T'HH:mm:ss.ffffff'Z'"
        };

        /// <summary>
        /// Create string representation of date-time value
        /// </summary>
        protected override string Serialize(DateTime value)
        {
            // ToUniversalTime treats Local and Unspecified values as local time before converting
            // them.
            var utcValue = value.Kind == DateTimeKind.Utc ? value : value.ToUniversalTime();
            return utcValue.ToString(WriteFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Create DateTime instance from string
        /// </summary>
        protected override DateTime Deserialize(string value)
        {
            DateTime result;
            var dateTimeStyles = DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal;
            // Seven exact formats cover zero to six fraction digits. For example, a value ending
            // in :30.5Z matches the one-digit form and yields 500 ms.
            if (DateTime.TryParseExact(value, ParseFormats, CultureInfo.InvariantCulture, dateTimeStyles, out result))
            {
                return DateTime.SpecifyKind(result, DateTimeKind.Utc);
            }
            
            // Any other text goes to DateTime.Parse, which throws FormatException if the text is
            // not a date.
            return DateTime.SpecifyKind(DateTime.Parse(value, CultureInfo.InvariantCulture, dateTimeStyles), DateTimeKind.Utc);
        }
    }
}
