// The bill data check of BillImportRowValidator (the part of the partial class that Validate calls and the first commit lacks).
using System;
using System.Linq;
using Sytebex.BusinessLogic.Globals;
using Sytebex.Data.Extensions;

namespace Sytebex.ImportExport.Bills.Import
{
    public static partial class BillImportRowValidator
    {
        /// <summary>
        /// Validates that the row carries bill data: a usage or cost of any TOU type, or a total,
        /// misc, credit or tax cost. Populates <see cref="BillImportRow.HasData"/>.
        /// </summary>
        /// <param name="row">Row to validate.</param>
        /// <returns>True if validation was successful.</returns>
        public static bool ValidateBillData(BillImportRow row)
        {
            row.HasData = Enumerations.TouTypes.Any(row.HasTouType) ||
                          row.TotalCost != null || row.MiscCost != null || row.CreditCost != null || row.TaxCost != null;

            if (!row.HasData)
            {
                row.HasDataError = true;
                row.DataErrorMessage += "Bill has no data." + Environment.NewLine;
            }

            return row.HasData;
        }
    }
}
