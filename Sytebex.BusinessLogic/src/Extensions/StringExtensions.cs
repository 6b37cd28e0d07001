using System;

namespace Sytebex.BusinessLogic.Extensions
{
    /// <summary>
    /// Provides extension methods for string class.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Reads one comma-separated field starting at startIndex, and end receives the index of
        /// the comma after it. If startIndex is at or past the end, the whole row comes back and
        /// end is Length - 1.
        /// </summary>
        public static string TakeFirstPart(this string row, int startIndex, out int end)
        {
            if(row.Length <= startIndex)
            {
                end = row.Length - 1;
                return row; // The whole row
            }
            // Detect if quoted
            var firstChar = row.Substring(startIndex).TrimStart().ToCharArray()[0];
            // Leading whitespace is skipped only to detect a quote. The returned text still starts
            // at startIndex.
            return firstChar == '"' ? TrimQuotes(TakeQuoted(row, startIndex, out end)) : TakeUnquoted(row, startIndex, out end);
        }

        // A part quoted with quotes that may contain other quotes or commas
        // "Doubled quotes "" are valid"
        private static string TakeQuoted(this string row, int startIndex, out int end) // Return the quoted part and position of the following comma
        {
            var firstQuote = row.IndexOf('"', startIndex);
            var secondQuote = row.IndexOf('"', firstQuote + 1);
            // Doubled quotes inside the part do not close it
            while(secondQuote >= 0 && secondQuote + 1 < row.Length && row[secondQuote + 1] == '"')
            {
                var nextQuote = row.IndexOf('"', secondQuote + 2);
                if(nextQuote < 0)
                {
                    break;
                }
                secondQuote = nextQuote;
            }
            // The second quote may encircle a comma, need to detect that
            end = row.IndexOf(',', secondQuote);
            if(end < 0)
            {
                end = row.Length;
            }
            return row.Substring(startIndex, end - startIndex).Trim();
        }

        // Takes the text up to the first comma after the given position
        private static string TakeUnquoted(this string row, int startIndex, out int end)
        {
            end = row.IndexOf(',', startIndex);
            if(end < 0)
            {
                end = row.Length;
            }
            return row.Substring(startIndex, end - startIndex);
        }

        public static string TrimQuotes(this string row)
        {
            // Rows of at most two characters, including a bare "", are returned unchanged.
            if(row.Length <= 2)
            {
                return row;
            }
            // Remove any quotes at the beginning or end
            if(row[0] == '"')
            {
                row = row.Substring(1, row.Length - 1);
            }
            if(row[row.Length - 1] == '"')
            {
                row = row.Substring(0, row.Length - 1);
            }
            return row;
        }
    }
}
