using Sytebex.Data.Model;
using System;

namespace Sytebex.BusinessLogic.Extensions
{
    public static class UnitExtensions
    {
        /// <summary>
        /// Returns the decimal places a format shows, e.g. "0.000" gives 3 and "N4" gives 4. It
        /// uses 2 when neither form is found. The separator is the period that format strings
        /// always use, whatever the culture.
        /// </summary>
        public static int DisplayFormatDecimals(this Unit unit)
        {
            string displayFormat = unit.DisplayFormat;
            int decimalPlaces = 2; // Default number of decimal places
            string decimalSeparator = ".";
            if (displayFormat.Contains(decimalSeparator))
            {
                decimalPlaces = 0;
                // Count how many # or 0 symbols after the decimal separator
                for (int displayFormatIndex = displayFormat.IndexOf(decimalSeparator) + 1;
                    displayFormatIndex < displayFormat.Length;
                    displayFormatIndex++)
                {
                    if (displayFormat[displayFormatIndex] == '#' || displayFormat[displayFormatIndex] == '0')
                    {
                        decimalPlaces++;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            else if (displayFormat.ToUpper().StartsWith("N") && displayFormat.Length > 1)
            {
                // Only the one character after N is read, so "N10" gives 1.
                decimalPlaces = int.Parse(displayFormat[1].ToString());
            }
            return decimalPlaces;
        }
    }
}
