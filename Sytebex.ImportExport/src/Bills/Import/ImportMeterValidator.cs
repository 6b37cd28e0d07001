/*
 * Prepares ImportMeters for processing: Validate sets each meter's Status from its rows, then
 * FindMatch picks the action and target database meter. FindMatch reads Status, so Validate must
 * run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data;

namespace Sytebex.ImportExport.Bills.Import
{
    public static class ImportMeterValidator
    {

        public static void FindMatch(this IList<ImportMeter> importMeters, IList<Data.Model.Meter> dbMeters)
        {
            foreach (var importMeter in importMeters)
            {
                importMeter.FindMatch(dbMeters, importMeters);
            }
        }

        /// <summary>
        /// The Skip set for a non-Valid meter is overwritten with Import if a database meter
        /// matches later.
        /// </summary>
        public static void FindMatch(this ImportMeter importMeter, IList<Data.Model.Meter> dbMeters, IList<ImportMeter> importMeters)
        {
            if (importMeter.Status != ImportStatus.Valid)
            {
                importMeter.Action = ImportAction.Skip;
            }

            if (importMeter.Utility == null)
            {
                return;
            }

            // Clearing TargetMeter does not change Action; only a utility mismatch also turns a
            // non-New action into Skip.
            if (importMeter.TargetMeter != null && !dbMeters.Any(x => x.Id == importMeter.TargetMeter.Id))
            {
                importMeter.TargetMeter = null;
            }

            if (importMeter.TargetMeter != null && !importMeter.TargetMeter.Utility.Equals(importMeter.Utility))
            {
                importMeter.TargetMeter = null;
                if (importMeter.Action != ImportAction.New)
                {
                    importMeter.Action = ImportAction.Skip;
                }
            }


            // With neither number there is nothing to match on, so the earlier choices stand.
            if (string.IsNullOrEmpty(importMeter.MeterNumber) && string.IsNullOrEmpty(importMeter.AccountNumber))
            {
                return;
            }

            // Null and empty compare equal. Meter number, account number and utility must all
            // match, and the first matching meter wins.
            var meter = dbMeters.FirstOrDefault(x => (x.MeterNumber ?? "") == (importMeter.MeterNumber ?? "")
                                                     && (x.AccountNumber ?? "") == (importMeter.AccountNumber ?? "")
                                                     && importMeter.Utility.Equals(x.Utility));
            if (meter != null)
            {
                importMeter.TargetMeter = meter;
                importMeter.Action = ImportAction.Import;
            }
        }

        public static void Validate(this IList<ImportMeter> importMeters)
        {
            foreach (var importMeter in importMeters)
            {
                importMeter.Validate();
            }
        }

        public static void Validate(this ImportMeter importMeter)
        {
            // All is true for an empty list, so a meter with no rows is Invalid.
            importMeter.Status = importMeter.ImportRows.All(x => x.HasDataError) ? ImportStatus.Invalid : ImportStatus.Valid;
        }

        
    }
}
