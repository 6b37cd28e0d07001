/*
 * Binds the generic import definition to bill rows and adds no members of its own.
 */
namespace Sytebex.ImportExport.Bills.Import
{
    using Sytebex.ImportExport.Import;

    public class BillImportDefinition : ImportDefinition<BillImportRow>
    {
    }
}
