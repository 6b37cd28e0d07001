/*
 * Pairs a column of the output file with the export field that supplies its value.
 */
namespace Sytebex.ImportExport.Export
{
    public class ExportFieldMap<T>
    {
        public FileField FileField { get; set; }
        public ExportField<T> ExportField { get; set; }
    }
}
