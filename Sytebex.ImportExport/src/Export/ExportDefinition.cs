/*
 * Describes how to write a delimited file: its name and description, delimiter, first data row,
 * text qualifier and the field maps, defaulting to a comma delimiter and row 1.
 */
namespace Sytebex.ImportExport.Export
{
    using System.Collections.Generic;

    public class ExportDefinition<T>
    {
        public ExportDefinition()
        {
            Delimiter = ",";
            FirstDataRow = 1;
            Fields = new List<ExportFieldMap<T>>();
        }

        public string Name { get; set; }
        public string Description { get; set; }

        public string Delimiter { get; set; }
        public int FirstDataRow { get; set; }
        /// <summary>
        /// TextQualifier has no default and stays null unless set.
        /// </summary>
        public string TextQualifier { get; set; }

        public IList<ExportFieldMap<T>> Fields { get; set; }
    }
}
