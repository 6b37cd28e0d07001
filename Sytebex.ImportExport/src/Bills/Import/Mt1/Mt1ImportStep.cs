/*
 * Import step record that names which Mt1 import step to run.
 */
using Sytebex.ImportExport.Import;

namespace Sytebex.ImportExport.Bills.Import.Mt1
{
    public class Mt1ImportStep : ImportExportStep
    {
        public Mt1ImportSteps Step { get; set; }
    }
}
