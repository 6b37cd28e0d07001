/*
 * Defines the step record and the single step kind for Mt1 bill export.
 */
using Sytebex.Data.ImportExport;

namespace Sytebex.ImportExport.Bills.Export.Mt1
{
    public class Mt1ExportStep : ImportExportStep
    {
        public Mt1ExportSteps Step { get; set; }
    }

    public enum Mt1ExportSteps
    {
        Export
    }
}
