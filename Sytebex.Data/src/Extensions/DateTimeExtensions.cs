/*
 * Formats a date as invariant-culture yyyy-MM-dd text for SQL, optionally passed through
 * AddSingleQuotes; any time of day is dropped.
 */
using System;
using System.Globalization;

namespace Sytebex.Data.Extensions
{
    public static class DateTimeExtensions
    {
        public static String ToSql(this DateTime date, Boolean addQuotes)
        {
            if (!addQuotes)
            {
                return (date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            }
            return (date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture).AddSingleQuotes());
        }
    }
}
