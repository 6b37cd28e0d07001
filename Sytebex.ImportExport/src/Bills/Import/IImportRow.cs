/*
 * Contract for an imported row: its row number, plus flags and details for read errors and data
 * errors.
 */
using System.Collections.Generic;

namespace Sytebex.ImportExport.Bills.Import
{
    public interface IImportRow
    {
        long RowNumber { set; get; }
        bool HasReadErrors { set; get; }
        IList<FileField> ReadErrorFields { set; get; }
        bool HasDataError { set; get; }
        string DataErrorMessage { set; get; }
    }
}
