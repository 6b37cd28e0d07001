/*
 * Declares the export definition type whose records are bills.
 */
using Sytebex.ImportExport.Export;

namespace Sytebex.ImportExport.Bills.Export
{
    public class BillExportDefinition : ExportDefinition<Data.Model.Bill>
    {
    }
}
