/*
 * Defines the step record and the single step kind for CSV bill export.
 */
using Sytebex.Data.ImportExport;

namespace Sytebex.ImportExport.Bills.Export.Csv
{
    public class CsvExportStep : ImportExportStep
    {
        public CsvExportSteps Step { get; set; }
    }

    public enum CsvExportSteps
    {
        Export
    }
}
