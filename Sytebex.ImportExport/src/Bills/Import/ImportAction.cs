/*
 * Actions for an imported entry; Skip is zero, the default value.
 */
namespace Sytebex.ImportExport.Bills.Import
{
    public enum ImportAction
    {
        Skip = 0,
        Import = 1,
        Update = 2,
        New = 3
    }
}
