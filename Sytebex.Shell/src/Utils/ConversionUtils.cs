/*
 * Turns user-entered or imported text into values of a target property type. ConvertStringToValue
 * calls GetConvertedValue and, when that throws, retries with null to get the type's fallback and
 * returns a ConversionError holding the text and the applied value. GetConvertedValue dispatches
 * on the type: numbers go through ExtractNumber, int also tries plain parsing and month names,
 * bool and DateTime use the helpers below, and nullable types give null for null text. Parsing
 * follows the current culture settings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Sytebex.Shell.Model;

namespace Sytebex.Shell.Utils
{

    public static class ConversionUtils
    {
        /// <summary>
        /// Used by IsNumericType, which also accepts the nullable form of each listed type.
        /// </summary>
        private static readonly HashSet<Type> NumericTypes = new HashSet<Type>
        {
            typeof(int), typeof(uint), typeof(short), typeof(long), typeof(double), typeof(decimal), typeof(float)
        };

        /// <summary>
        /// Returns null on success; value receives the converted result or, after a failure, the
        /// fallback for null text (0, false, 1 January 1900, or null for nullable and unlisted
        /// types).
        /// </summary>
        public static ConversionError ConvertStringToValue(Type propertyType, string strValue, ref object value)
        {
            ConversionError conversionError = null;
            // null: not set, 1: conversion applied, 2: conversion error
            int? conversionResult = null;

            try
            {
                if (propertyType == typeof(string))
                {
                    value = strValue;
                }
                else
                {
                    // strValue is passed by ref because GetConvertedValue may rewrite a lone "-"
                    // to "0" for numeric types.
                    value = GetConvertedValue(propertyType, ref strValue);
                }

                conversionResult = 1;
            }
            catch (Exception)
            {
                string nullStr = null;
                value = GetConvertedValue(propertyType, ref nullStr);
                conversionResult = 2;
            }

            if (!conversionResult.HasValue)
            {
                throw new DevelopmentException("UnexpectedError");
            }

            // A null propertyType yields a null value without throwing, so it is reported as an
            // error here as well.
            if ((conversionResult.Value == 2) || (propertyType == null))
            {
                conversionError = new ConversionError { OriginalValue = strValue, AppliedValue = value };
            }

            return conversionError;
        }

        /// <summary>
        /// Returns null for blank input or text with no parsable number; a trailing percent sign
        /// divides the result by 100 and surrounding parentheses make it negative. For example,
        /// with a culture whose decimal separator is ".", "Total: 1.234,56 EUR" picks " 1.234,56 ",
        /// finds both separators with the comma last, drops the dot and turns the comma into ".",
        /// giving 1234.56.
        /// </summary>
        public static double? ExtractNumber(string input)
        {
            if (string.IsNullOrWhiteSpace(input)) return null;

            var culture = CultureInfo.CurrentUICulture;
            string nativeDecimal = culture.NumberFormat.NumberDecimalSeparator;
            string nativeGroup = culture.NumberFormat.NumberGroupSeparator;

            // Pick the longest numeric-ish chunk
            var matches = Regex.Matches(input, @"-?\(?[\d\s.,']+\)?%?");
            // Ties keep the first match, since only a strictly longer match replaces best.
            Match best = null;
            foreach (Match m in matches)
                if (best == null || m.Value.Length > best.Value.Length) best = m;

            if (best == null || string.IsNullOrWhiteSpace(best.Value)) return null;
            string s = best.Value.Trim();

            // Detect trailing percent
            bool isPct = s.EndsWith("%");
            if (isPct) s = s.Substring(0, s.Length - 1).Trim();

            // Accounting negatives: ( ... ) -> -...
            bool negParens = s.StartsWith("(") && s.EndsWith(")");
            if (negParens) s = s.Substring(1, s.Length - 2).Trim();

            // Strip grouping separators of all kinds (space, NBSP, ’, ')
            s = s.Replace(" ", "").Replace("'", "").Replace("’", "").Replace("\u00A0", "").Replace("\u202F", "");

            // Count potential separators
            int commaCount = s.Split(',').Length - 1;
            int dotCount = s.Split('.').Length - 1;

            string decimalSep = nativeDecimal;
            string groupSep = null;

            if (commaCount > 0 && dotCount > 0)
            {
                // Both present → last one is decimal sep
                int lastComma = s.LastIndexOf(',');
                int lastDot = s.LastIndexOf('.');
                if (lastComma > lastDot)
                {   // comma decimal, dot group
                    decimalSep = ",";
                    groupSep = ".";
                }
                else
                {   // dot decimal, comma group
                    decimalSep = ".";
                    groupSep = ",";
                }
            }
            else if (commaCount + dotCount == 1)
            {
                // Single separator: rely on the culture's decimal and group separators
                decimalSep = nativeDecimal;
                // With exactly one separator the culture decides, so under en-US "1,5" loses its
                // comma and reads as 15, while "12.5%" reads as 12.5 and returns 0.125.
                groupSep = nativeGroup;
            }
            else if (commaCount > 0)
            {   // single comma only
                // Reached only when there are two or more commas and no dot, since a single
                // separator was handled above; "1,234,567" thus has its commas removed as
                // grouping.
                if (commaCount == 1 && s.IndexOf(',') >= s.Length - 3)
                {   // "1234,5" → decimal comma
                    decimalSep = ",";
                }
                else
                {   // "1,234,567" → group commas
                    groupSep = ",";
                }
            }
            else if (dotCount > 0)
            {   // single dot only
                // Likewise reached only with two or more dots and no comma, so "1.234.567" becomes
                // 1234567.
                if (dotCount == 1 && s.IndexOf('.') >= s.Length - 3)
                {   // "1234.5" → decimal dot
                    decimalSep = ".";
                }
                else
                {   // "1.234.567" → group dots
                    groupSep = ".";
                }
            }

            // Normalize: remove group sep, map decimal to the culture's separator
            if (groupSep != null) s = s.Replace(groupSep, "");
            // Mapping to the culture's decimal separator lets the culture-aware TryParse below
            // read the string; a leading "-" kept from the match is accepted by
            // NumberStyles.Number.
            if (decimalSep != nativeDecimal) s = s.Replace(decimalSep, nativeDecimal);

            // Example: "(1,234.50)" lost its parentheses earlier, resolved to "1234.50", and
            // becomes "-1234.50" here.
            if (negParens) s = "-" + s;

            double val;
            if (double.TryParse(s, NumberStyles.Number, culture, out val))
            {
                if (isPct) val = val / 100.0;
                return val;
            }
            return null;
        }

        /// <summary>
        /// Returns a boxed value of the requested kind; for nullable types and types not listed
        /// here, null text or an unknown type gives null.
        /// </summary>
        public static object GetConvertedValue(Type type, ref string strValue)
        {
            if (IsNumericType(type))
            {
                if (strValue?.Trim() == "-")
                {
                    strValue = "0";
                }
            }


            if (type == typeof(decimal))
            {
                // ExtractNumber returns null for unreadable text, which Convert.ToDecimal(object)
                // turns into 0 without throwing; values out of range for the target type throw
                // OverflowException, which ConvertStringToValue catches.
                return (strValue == null) ? (object)0m : Convert.ToDecimal(ExtractNumber(strValue));
            }
            if (type == typeof(float))
            {
                return (strValue == null) ? (object)0 : Convert.ToSingle(ExtractNumber(strValue));
            }
            if (type == typeof(double))
            {
                return (strValue == null) ? (object)0 : Convert.ToDouble(ExtractNumber(strValue));
            }
            if (type == typeof(short))
            {
                return (strValue == null) ? (object)0 : Convert.ToInt16(ExtractNumber(strValue));
            }
            if (type == typeof(int))
            {
                if (strValue == null)
                {
                    return 0;
                }

                int valueAsInt;
                if (int.TryParse(strValue, out valueAsInt))
                {
                    return valueAsInt;
                }

                valueAsInt = TryConvertMonthNameToNumber(strValue);
                // Month names from CurrentCulture map to 1 to 12, e.g. "March" gives 3 under
                // English; the upper bound rejects the empty thirteenth entry of MonthNames, which
                // blank text would otherwise match.
                if (valueAsInt > 0 && valueAsInt < 13)
                {
                    return valueAsInt;
                }

                // Anything else goes to Convert.ToInt32, which throws FormatException for
                // non-numeric text and so triggers the fallback in ConvertStringToValue.
                return Convert.ToInt32(strValue);
            }
            if (type == typeof(long))
            {
                return (strValue == null) ? (object)0 : Convert.ToInt64(ExtractNumber(strValue));
            }
            if (type == typeof(bool))
            {
                if (strValue == null) return false;
                var boolValue = FromStringToBool(strValue);
                // Unrecognized words give false rather than an error.
                return (boolValue != null) ? boolValue : false;
            }
            if (type == typeof(DateTime))
            {
                if (strValue == null)
                {
                    return SmallUtils.GetYear1900();
                }
                DateTime? dateTimeVal = FromStringToDateTime(strValue);
                // Unparsable dates fall back to 1 January 1900 without an error.
                return (dateTimeVal != null) ? dateTimeVal : SmallUtils.GetYear1900();
            }
            else if (type == typeof(decimal?))
            {
                // For nullable types null text skips the return and falls through to the final
                // null.
                if (strValue != null) return Convert.ToDecimal(ExtractNumber(strValue));
            }
            else if (type == typeof(float?))
            {
                if (strValue != null) return Convert.ToSingle(ExtractNumber(strValue));
            }
            else if (type == typeof(double?))
            {
                if (strValue != null) return Convert.ToDouble(ExtractNumber(strValue));
            }
            else if (type == typeof(short?))
            {
                if (strValue != null) return Convert.ToInt16(ExtractNumber(strValue));
            }
            else if (type == typeof(int?))
            {
                if (strValue != null) return Convert.ToInt32(ExtractNumber(strValue));
            }
            else if (type == typeof(long?))
            {
                if (strValue != null) return Convert.ToInt64(ExtractNumber(strValue));
            }
            else if (type == typeof(bool?))
            {
                if (strValue != null) return FromStringToBool(strValue);
            }
            else if (type == typeof(DateTime?))
            {
                if (strValue != null) return FromStringToDateTime(strValue);
            }
            return null;
        }

        /// <summary>
        /// Matches y, yes, true and n, no, false after lower-casing and trimming; any other text
        /// gives null, and null input throws.
        /// </summary>
        public static bool? FromStringToBool(string str)
        {
            str = str.ToLower().Trim();
            bool? boolVal = null;
            if (str.Equals("y"))
            {
                boolVal = true;
            }
            else if (str.Equals("n"))
            {
                boolVal = false;
            }
            else if (str.Equals("yes"))
            {
                boolVal = true;
            }
            else if (str.Equals("no"))
            {
                boolVal = false;
            }
            else if (str.Equals("true"))
            {
                boolVal = true;
            }
            else if (str.Equals("false"))
            {
                boolVal = false;
            }
            return boolVal;
        }

        /// <summary>
        /// Uses DateTime.TryParse with the current culture; returns null when parsing fails.
        /// </summary>
        public static DateTime? FromStringToDateTime(string str)
        {
            str = str.Trim();

            DateTime dateTimeVal;
            if (DateTime.TryParse(str, out dateTimeVal))
            {
                return dateTimeVal;
            }

            return null;
        }

        /// <summary>
        /// Returns the 1-based index of the first matching month name, or 0 when none matches.
        /// </summary>
        private static int TryConvertMonthNameToNumber(string str)
        {
            string monthName = str.Trim().ToLower();

            for (int i = 1; i <= CultureInfo.CurrentCulture.DateTimeFormat.MonthNames.Length; i++)
            {
                if (monthName == CultureInfo.CurrentCulture.DateTimeFormat.MonthNames[i - 1].Trim().ToLower())
                {
                    return i;
                }
            }

            return 0;
        }

        internal static bool IsNumericType(Type type)
        {
            // Nullable.GetUnderlyingType returns null for non-nullable types, which the set does
            // not contain, so only the listed types and their nullable forms count.
            return (type != null) && (NumericTypes.Contains(type) || NumericTypes.Contains(Nullable.GetUnderlyingType(type)));
        }
    }
}
