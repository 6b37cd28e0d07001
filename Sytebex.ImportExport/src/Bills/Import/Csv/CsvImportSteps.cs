/*
 * Step kinds for CSV bill import, declared as Parse, Match, Import.
 */
namespace Sytebex.ImportExport.Bills.Import.Csv
{
    public enum CsvImportSteps
    {
        Parse,
        Match,
        Import
    }
}
