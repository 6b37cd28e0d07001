/*
 * Import step record that names which weather import step to run.
 */
using Sytebex.ImportExport.Import;

namespace Sytebex.ImportExport.Bills.Import.Weather
{
    public class WeatherImportStep : ImportExportStep
    {
        public WeatherImportSteps Step { get; set; }
    }
}
