/*
 * Holds the state of one Mt1 bill import that its parse, match and import steps share: the
 * definition used to read files, the parsed rows and the meters built from them.
 */
using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;
using Sytebex.Data.Model;
using Sytebex.ImportExport.Import;

namespace Sytebex.ImportExport.Bills.Import.Mt1
{
    public class Mt1Import : Sytebex.ImportExport.Import.Import
    {
        public ImportDefinition<BillImportRow> ImportDefinition { get; set; }

        /// <summary>
        /// Stays null until the first parsed file sets it; later files append to the same list.
        /// </summary>
        public IList<BillImportRow> ImportRows { get; set; }

        public IList<ImportMeter> ImportMeters { get; set; }

        public Mt1Import()
        {
            ImportDefinition = new Mt1ImportDefinition();
            ImportMeters = new List<ImportMeter>();
            // Values are read as IP units unless the caller changes the context before
            // parsing.
            Context.UnitSystem = Sytebex.Data.Model.UnitSystem.Ip;
        }

        public Mt1ImportStep NewStep(Mt1ImportSteps step)
        {
            return new Mt1ImportStep {Step = step};
        }
    }
}
