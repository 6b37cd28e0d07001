using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.ImportExport.Bills.Export.Mt1
{
    /// <summary>
    /// Export that writes the listed meters' bills; the MT1 file's conversion factors are taken
    /// over the imperial base units, as the MT1 import reads them.
    /// </summary>
    public class Mt1Export : ImportExport.Export.Export
    {
        public Mt1Export()
        {
            ExportDefinition = new Mt1ExportDefinition();
            Meters = new List<Meter>();
            // Set in the constructor so every instance starts imperial; anything assigned to
            // Context.UnitSystem later replaces it.
            Context.UnitSystem = UnitSystem.Ip;
        }

        public string Path { get; set; }
        public Mt1ExportDefinition ExportDefinition { get; set; }
        public IList<Meter> Meters { get; set; }

        /// <summary>
        /// Builds a step record for the given step and returns it without adding it to this export.
        /// </summary>
        public Mt1ExportStep NewStep(Mt1ExportSteps step)
        {
            return new Mt1ExportStep {Step = step};
        }
    }
}
