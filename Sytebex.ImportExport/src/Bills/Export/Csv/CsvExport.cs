using System.Collections.Generic;
using Sytebex.Data.Model;
using Sytebex.ImportExport.Export;
using Sytebex.ImportExport.Templates;

namespace Sytebex.ImportExport.Bills.Export.Csv
{
    /// <summary>
    /// A bill export to a delimited file, built from a template.
    /// </summary>
    public class CsvExport : ImportExport.Export.Export
    {
        public CsvExport()
        {
            // Starts with an empty meter list, so an export with no meters writes only header
            // rows.
            Meters = new List<Meter>();
        }

        public string Path { get; set; } //This is the actual file these data will be written to.

        public Template Template { get; set; }

        public BillExportDefinition ExportDefinition { get; set; } //This is the concrete definition based on the template

        public IList<Meter> Meters { get; set; }

        /// <summary>
        /// Creates a step object for the given step kind; it is not added to the export.
        /// </summary>
        public CsvExportStep NewStep(CsvExportSteps step)
        {
            return new CsvExportStep {Step = step};
        }
    }
}
