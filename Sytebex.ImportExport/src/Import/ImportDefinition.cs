/*
 * Describes how to read a delimited file into rows of T: by default columns are matched by
 * headers, values are comma-delimited and data starts at row 1, and each field map links a file
 * column to a parser.
 */
namespace Sytebex.ImportExport.Import
{
    using System.Collections.Generic;

    public class ImportDefinition<T>
    {
        public ImportDefinition()
        {
            MapType = MapType.Headers;
            Delimiter = ",";
            FirstDataRow = 1;
            Fields = new List<ImportFieldMap<T>>();
        }

        public string Name { get; set; }
        public string Description { get; set; }

        public string Delimiter { get; set; }
        public int FirstDataRow { get; set; }
        public string TextQualifier { get; set; }

        /// <summary>
        /// Chooses how file columns are matched to import fields; Headers is the default.
        /// </summary>
        public MapType MapType { get; set; }

        public IList<ImportFieldMap<T>> Fields { get; set; }
    }
}
