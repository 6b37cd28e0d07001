/*
 * Names one importable field and supplies the delegate that parses its text into a row.
 */
namespace Sytebex.ImportExport.Import
{
    using Data.ImportExport;

    public class ImportField<T>
    {
        public BillImportExportFieldType FieldType { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// The delegate gets the target row, the cell text and a format string, and reports its
        /// outcome as a bool.
        /// </summary>
        public delegate bool TryParseDelegate(T row, string text, string format);
        public TryParseDelegate TryParse { get; set; }
    }
}
