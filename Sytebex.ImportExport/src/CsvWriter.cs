/*
 * Writes rows of values as delimited lines to a StreamWriter supplied by the caller, with a comma
 * and a double quote as defaults. Each value is escaped by doubling the text qualifier, then
 * wrapped in qualifiers when it holds the delimiter, the qualifier or a newline.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Sytebex.ImportExport
{
    public class CsvWriter
    {
        private string _doubleTextQualifier;
        private string _textQualifier;

        public CsvWriter(StreamWriter streamWriter)
        {
            StreamWriter = streamWriter;
            Delimiter = ",";
            TextQualifier = "\"";
        }

        public string Delimiter { get; set; }

        public StreamWriter StreamWriter { get; protected set; }

        public string TextQualifier
        {
            get { return _textQualifier; }
            set
            {
                // Caches the doubled qualifier that ParseValue uses for escaping.
                _textQualifier = value;
                _doubleTextQualifier = _textQualifier + _textQualifier;
            }
        }


        public void WriteLine(IEnumerable<string> values)
        {
            IEnumerable<string> converted = values.Select(ParseValue);
            string outline = string.Join(Delimiter, converted);
            StreamWriter.WriteLine(outline);
        }

        public void WriteLine(IEnumerable<object> values)
        {
            // Null stays null here, and ParseValue writes it as an empty field.
            IEnumerable<string> s = values.Select(x => x != null ? x.ToString() : null);
            WriteLine(s);
        }

        private string ParseValue(string value)
        {
            if (value == null)
                return "";

            // Doubling comes before wrapping, so the added outer qualifiers are not doubled: with
            // a double quote as qualifier, a"b becomes a""b, then "a""b".
            value = value.Replace(TextQualifier, _doubleTextQualifier);

            if (value.Contains(Delimiter) || value.Contains(TextQualifier) || value.Contains('\n'))
                value = TextQualifier + value + TextQualifier;

            return value;
        }
    }
}
