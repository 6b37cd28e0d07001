/*
 * Pairs a column of the input file with the import field that parses it.
 */
namespace Sytebex.ImportExport.Import
{
    public class ImportFieldMap<T>
    {
        public FileField FileField { get; set; }
        public ImportField<T> ImportField { get; set; }
    }
}
