/*
 * Step kinds for weather import, declared as Parse, Match, Import.
 */
namespace Sytebex.ImportExport.Bills.Import.Weather
{
    public enum WeatherImportSteps
    {
        Parse,
        Match,
        Import
    }
}
