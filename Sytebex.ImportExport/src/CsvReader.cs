/*
 * Reads a delimited text file into a list of import rows, using the definition's delimiter, quoted
 * fields and trimmed whitespace. Column positions are first mapped to field maps, either by
 * matching header names or by each field's 1-based ordinal, and fields with no import type are
 * left out. Each data row then becomes a new T stamped with its source line number, and each
 * mapped column is parsed into it. A failed parse flags the row and records the file field instead
 * of stopping the read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.ImportExport.Bills.Import;
using Sytebex.ImportExport.Import;

namespace Sytebex.ImportExport
{
    public class CsvReader<T> where T : IImportRow, new()
    {
        public IList<T> Parse(string path, ImportDefinition<T> importDefinition)
        {
            List<T> toReturn = new List<T>();

            using (Microsoft.VisualBasic.FileIO.TextFieldParser parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(path))
            {

            parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
            parser.Delimiters = new string[] {importDefinition.Delimiter};
            parser.HasFieldsEnclosedInQuotes = true;
            parser.TrimWhiteSpace = true;

            // Quit while we're ahead
            if (parser.EndOfData)
                return toReturn;


            IDictionary<int, ImportFieldMap<T>> order;
            // In header mode the header line has already been read, so one fewer line is skipped
            // than in ordinal mode, which skips FirstDataRow lines.
            if (importDefinition.MapType == MapType.Headers)
            {
                order = new Dictionary<int, ImportFieldMap<T>>();
                string[] hds = parser.ReadFields();
                for (int i = 0; i < hds.Length; i++)
                {
                    String header = hds[i];
                    // The first field whose file name equals the header text exactly is used, and
                    // headers with no usable field are ignored. Keys are column indexes, so two
                    // headers can map to the same field.
                    ImportFieldMap<T> col = importDefinition.Fields.FirstOrDefault(x => x.FileField.Name == header);
                    if (col != null && col.ImportField != null && col.ImportField.FieldType != BillImportExportFieldType.None)
                        order.Add(i, col);
                }

                // Skip lines if needed
                for (int i = 0; i < (importDefinition.FirstDataRow - 1); i++)
                    parser.ReadFields();
            }
            else // MapType.Ordinal
            {
                // Ordinals are 1-based, so Ordinal 3 reads fields[2]. Two usable fields with the
                // same ordinal make ToDictionary throw.
                order = importDefinition.Fields
                    .Where(x => x.ImportField != null && x.ImportField.FieldType != BillImportExportFieldType.None)
                    .OrderBy(x => x.FileField.Ordinal)
                    .ToDictionary(x => x.FileField.Ordinal - 1, x => x);


                // Skip lines if needed
                for (int i = 0; i < importDefinition.FirstDataRow; i++)
                    parser.ReadLine();
            }



            // Read data rows
            while (!parser.EndOfData)
            {
                // Read before ReadFields so RowNumber is the line the row starts on, even when a
                // quoted field spans several lines.
                long lnNumber = parser.LineNumber;
                string[] fields = parser.ReadFields();

                T billLine = new T() {RowNumber = lnNumber};

                foreach (int idx in order.Keys)
                {
                    // A row with fewer fields than this index stops mapping for the rest of that
                    // row without flagging an error.
                    if (idx >= fields.Length)
                        break;
                    // TryParse gets the row being built, the raw trimmed text and the file field's
                    // format string.
                    if (!order[idx].ImportField.TryParse(billLine, fields[idx], order[idx].FileField.Format))
                    {
                        billLine.HasReadErrors = true;
                        billLine.ReadErrorFields.Add(order[idx].FileField);
                    }
                }

                toReturn.Add(billLine);
            }

            return toReturn;
            }
        }
    }
}
