/*
 * Validity of an imported item; Valid is zero, the default value.
 */
namespace Sytebex.ImportExport.Bills.Import
{
    public enum ImportStatus
    {
        Valid = 0, //No Problems
        Invalid = 1
    }
}
