/*
 * Reads only the first record of a delimited file to list its columns, naming them from that
 * record when it holds headers and otherwise leaving them unnamed, with every column numbered from
 * 1. The parser is disposed before the list is returned.
 */
namespace Sytebex.ImportExport.Import
{
    using System.Collections.Generic;
    using Microsoft.VisualBasic.FileIO;

    public static class ImportHelpers
    {
        public static IList<FileField> ReadFields(string path, string separator, bool hasHeaders)
        {
            var fileFields = new List<FileField>();

            using (var parser = new TextFieldParser(path))
            {
                parser.TextFieldType = FieldType.Delimited;
                // The separator is passed as one whole delimiter string, so a multi-character
                // separator such as "||" is matched as a unit.
                parser.Delimiters = new[] { separator };
                // Quoted values may contain the separator, so "a,b" in quotes stays one column.
                parser.HasFieldsEnclosedInQuotes = true;

                // An empty file yields an empty list.
                if (!parser.EndOfData)
                {
                    // Only this one record is read; later rows are never parsed here.
                    var fields = parser.ReadFields();

                    for (var i = 0; i < fields.Length; i++)
                    {
                        if (hasHeaders)
                        {
                            var header = fields[i];

                            // Ordinal is 1-based, so the third column gets 3.
                            var fileField = new FileField { Name = header, Ordinal = i + 1 };

                            fileFields.Add(fileField);
                        }
                        else
                        {
                            // Without headers the first record still sets the column count, but
                            // its values are discarded.
                            var fileField = new FileField { Ordinal = i + 1 };

                            fileFields.Add(fileField);
                        }
                    }
                }
            }

            return fileFields;
        }
    }
}
