/*
 * Holds the state that the parse and import steps of one weather import share. This covers the
 * parsed weathers, whether each location already has stored weather, and the action chosen for
 * each location. Temperatures are read as IP values by default.
 */
using System.Collections.Generic;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.ImportExport.Bills.Import.Mt1;
using Sytebex.ImportExport.Import;

namespace Sytebex.ImportExport.Bills.Import.Weather
{
    public class WeatherImport : Sytebex.ImportExport.Import.Import
    {
        /// <summary>
        /// Selects the TMY parser instead of the HLT parser when files are read.
        /// </summary>
        public bool IsTMY;
        
        public WeatherImport()
        {
            Context.UnitSystem = Data.Model.UnitSystem.Ip;
            ImportWeathers = new List<Data.Model.Weather>();
            ImportWeathersExist = new Dictionary<string, bool>();
            Actions = new Dictionary<string, ImportAction>();
        }

        public List<Data.Model.Weather> ImportWeathers { get; set; }
        public Dictionary<string, bool> ImportWeathersExist { get; set; }

        public Dictionary<string, ImportAction> Actions { get; set; }

        public string Name { get; set; }

        public CommonUnitId UnitId { get; set; }

        public bool WeatherDataExists { get; set; }

        /// <summary>
        /// True when at least one parsed location already has stored weather; false when the
        /// dictionary is empty.
        /// </summary>
        public bool MatchingWeatherDataExists
        {
            get
            {
                foreach (var exists in ImportWeathersExist.Values)
                    if (exists) return true;
                return false;
            }
        }

        public WeatherImportStep NewStep(WeatherImportSteps step)
        {
            return new WeatherImportStep() { Step = step };
        }
    }
}
