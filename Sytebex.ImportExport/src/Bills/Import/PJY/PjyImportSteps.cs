/*
 * Step kinds for PJY bill import; Import is the only one.
 */
namespace Sytebex.ImportExport.Bills.Import.PJY
{
    public enum PjyImportSteps
    {
        Import
    }
}
