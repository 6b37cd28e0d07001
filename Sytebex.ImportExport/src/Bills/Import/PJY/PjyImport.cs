/*
 * Defines the PJY import process and its step record, which tags each step with a PJY step kind.
 */
using Sytebex.Data.ImportExport;
using Sytebex.ImportExport.Import;
using Sytebex.ImportExport.Templates;

namespace Sytebex.ImportExport.Bills.Import.PJY
{
    public class PjyImport : Sytebex.ImportExport.Import.Import
    {
        /// <summary>
        /// Creates a fresh step record of the given kind.
        /// </summary>
        public PjyImportStep NewStep(PjyImportSteps step)
        {
            return new PjyImportStep
                       {
                           Step = step
                       };
        }
    }

    public class PjyImportStep : ImportExportStep
    {
        public PjyImportSteps Step { get; set; }
    }
}
