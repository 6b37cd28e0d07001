/*
 * Step kinds for Mt1 bill import, declared as Parse, Match, Import.
 */
namespace Sytebex.ImportExport.Bills.Import.Mt1
{
    public enum Mt1ImportSteps
    {
        Parse,
        Match,
        Import
    }
}
