/*
 * Describes one column of a file: header name, 1-based ordinal, format text, fixed text and
 * required flag.
 */
using Sytebex.Data.ImportExport;
using Sytebex.ImportExport.Bills;

namespace Sytebex.ImportExport
{
    public class FileField
    {
        public string Name { get; set; }
        public int Ordinal { get; set; }
        public string Format { get; set; }
        public string FixedText { get; set; }
        public bool IsRequired { get; set; }
    }
}
