/*
 * Groups one meter's rows in a bill import with the database meter they should go into, the chosen
 * action and status, and queries the processor uses to decide which meter flags and TOU periods to
 * turn on. Assigning a non-null TargetMeter forces Action to Update, so any other action must be
 * set after the target, as ImportMeterValidator does for Import.
 */
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.Extensions;
using Sytebex.Data.Model;

namespace Sytebex.ImportExport.Bills.Import
{
    public class ImportMeter
    {
        private Meter _targetMeter;

        public Meter TargetMeter
        {
            get { return _targetMeter; }
            // Assigning null leaves Action as it was.
            set 
            { 
                _targetMeter = value;
                if (_targetMeter != null)
                {
                    Action = ImportAction.Update;
                }
            }
        }

        public ImportStatus Status { get; set; }

        public ImportAction Action { get; set; }

        public string MeterNumber { get; set; }

        public string AccountNumber { get; set; }

        public Utility Utility { get; set; }

        public IList<BillImportRow> ImportRows { get; set; }

        public bool HasError { get; set; }

        public string ErrorMessage { get; set; }

        public bool HasBillsWithErrors()
        {
            return ImportRows.Any(x => x.HasDataError || x.HasReadErrors);
        }

        public bool HasMisc()
        {
            return ImportRows.Any(x => x.MiscCost.HasValue);
        }

        public bool HasCredit()
        {
            return ImportRows.Any(x => x.CreditCost.HasValue);
        }

        public bool HasTax()
        {
            return ImportRows.Any(x => x.TaxCost.HasValue);
        }

        public bool HasTouType(TouType touType)
        {
            return ImportRows.Any(x => x.HasTouType(touType));
        }

        public bool HasTouPeriod(TouType touType, TouPeriod touPeriod)
        {
            return ImportRows.Any(x => x.HasUsage(touType, touPeriod) || x.HasCost(touType, touPeriod));
        }

        /// <summary>
        /// Only costs in the NonSumMaxTouPeriods periods count here; usage alone does not.
        /// </summary>
        public bool HasDetailedCost(TouType touType)
        {
            return BusinessLogic.Globals.Enumerations.NonSumMaxTouPeriods.Any(
                touPeriod => ImportRows.Any(x => x.HasCost(touType, touPeriod)));
        }

        /// <summary>
        /// A missing Utility fails every action. New and Skip pass without a target; Import and
        /// Update need one.
        /// </summary>
        public bool IsValid()
        {
            if (Utility == null)
            {
                return false;
            }

            if (TargetMeter == null)
            {
                if (Action == ImportAction.Update || Action == ImportAction.Import)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Expects a non-null meter whose Utility is compared with Equals.
        /// </summary>
        public bool CanBeImportedInto(Meter meter, out string message)
        {
            if (Utility == null)
            {
                message = "Utility is missing.";
                return false;
            }
            if (!meter.Utility.Equals(Utility))
            {
                message = "Target meter has different utility.";
                return false;
            }
            message = "";
            return true;
        }

    }
}
