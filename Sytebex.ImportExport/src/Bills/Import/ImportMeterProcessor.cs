/*
 * Applies validated ImportMeters to meters and their bills and returns the meters that were
 * touched. Process runs Import for each meter, after getting or creating its ModifiedMeter. It
 * then runs Calculate to assign period months, the cutoff day and first-bill start dates.
 * RemoveUnmodifiedBills runs last and strips from each meter's Bills every bill not in
 * ModifiedBills, so each returned meter holds only bills this import created or changed. Calculate
 * must run first, because bills it adds to ModifiedBills survive the removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Globals;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data;
using Sytebex.Data.Extensions;
using Sytebex.Data.Model;
using Sytebex.Data.Services;

namespace Sytebex.ImportExport.Bills.Import
{
    public class ImportMeterProcessor
    {
        /// <summary>
        /// Shared across one Process call: import meters with the same target Id reuse one entry
        /// and its bill dictionaries.
        /// </summary>
        private readonly IList<ModifiedMeter> _modifiedMeters = new List<ModifiedMeter>();
        private readonly IDatabaseServices _services;

        private ImportMeterProcessor(IDatabaseServices services)
        {
            _services = services;
        }

        public static IList<Meter> Process(IList<ImportMeter> importMeters, IDatabaseServices services)
        {
            var processor = new ImportMeterProcessor(services);

            // Deferred filter: meters without a utility, and Import or Update meters without a
            // target, are dropped before the switch.
            var toProcess = importMeters.Where(importMeter => importMeter.IsValid());

            foreach (var importMeter in toProcess)
            {
                ModifiedMeter modifiedMeter = null;
                switch (importMeter.Action)
                {
                    case ImportAction.Import:
                        modifiedMeter = processor.GetModifiedMeter(importMeter, false);
                        break;
                    case ImportAction.Update:
                        modifiedMeter = processor.GetModifiedMeter(importMeter, true);
                        break;
                    case ImportAction.New:
                        // New meters are not matched by Id, so each New import meter creates its
                        // own meter, even when two have the same numbers.
                        modifiedMeter = processor.CreateModifiedMeter(importMeter);
                        break;
                    case ImportAction.Skip:
                        continue;
                    default:
                        // Any unhandled ImportAction value aborts the whole run.
                        throw new ArgumentOutOfRangeException();
                }

                processor.Import(importMeter, modifiedMeter);
            }

            processor.Calculate();
            processor.RemoveUnmodifiedBills();
            return processor._modifiedMeters.Select(x => x.Meter).ToList();
        }

        /// <summary>
        /// Bills in ModifiedBills that have no PeriodMonth get one from CalculatePeriodMonth, which
        /// is given all of the meter's bills and reports back the cutoff day it used.
        /// </summary>
        private void Calculate()
        {
            foreach (var modifiedMeter in _modifiedMeters)
            {
                var meter = modifiedMeter.Meter;
                int cutoffDay;
                BillRegisterHelpers.CalculatePeriodMonth(
                    meter.Bills,
                    modifiedMeter.ModifiedBills.Values.Where(x => x.PeriodMonth == null),
                    meter.BillCutoffManual,
                    meter.BillCutoffDayStart,
                    meter.BillCutoffDay,
                    out cutoffDay);
                // A manual cutoff is never overwritten; an automatic one changes only when the
                // helper derived a different day.
                if (!meter.BillCutoffManual && meter.BillCutoffDay != cutoffDay)
                {
                    meter.BillCutoffDay = cutoffDay;
                }

                // Bills returned by ApplyFirstBillStartDate join ModifiedBills unless their
                // EndDate is already there, which keeps them through RemoveUnmodifiedBills; the
                // cast requires them to be Bill instances.
                foreach (var bill in BillRegisterHelpers.ApplyFirstBillStartDate(meter.FirstBillDate, meter.Bills))
                {
                    if (!modifiedMeter.ModifiedBills.ContainsKey(bill.EndDate))
                    {
                        modifiedMeter.ModifiedBills.Add(bill.EndDate, (Bill) bill);
                    }
                }
            }
        }

        /// <summary>
        /// ToList takes a snapshot first, so Bills is not changed while it is enumerated.
        /// </summary>
        private void RemoveUnmodifiedBills()
        {
            foreach (var modifiedMeter in _modifiedMeters)
            {
                var meter = modifiedMeter.Meter;
                meter.Bills.Where(x => !modifiedMeter.ModifiedBills.Values.Contains(x)).ToList().ForEach(
                    x =>
                        {
                            meter.Bills.Remove(x);
                        }
                    );
            }
        }

        /// <summary>
        /// Import and Update share this path; only Update copies the import's numbers onto the
        /// meter. The first time a target Id is seen, GetBills replaces Meter.Bills and the bills
        /// are indexed in DbBills by EndDate; two stored bills with one EndDate would make Add
        /// throw.
        /// </summary>
        private ModifiedMeter GetModifiedMeter(ImportMeter importMeter, bool update)
        {
            var modifiedMeter = _modifiedMeters.FirstOrDefault(x => x.Meter.Id == importMeter.TargetMeter.Id);
            if (modifiedMeter == null)
            {
                modifiedMeter = new ModifiedMeter
                                    {
                                        Meter = importMeter.TargetMeter
                                    };
                _modifiedMeters.Add(modifiedMeter);
                modifiedMeter.Meter.Bills = _services.GetBills(modifiedMeter.Meter);
                foreach (var bill in modifiedMeter.Meter.Bills)
                {
                    modifiedMeter.DbBills.Add(bill.EndDate, bill);
                }
            }

            var meter = modifiedMeter.Meter;
            if (update)
            {
                meter.MeterNumber = importMeter.MeterNumber;
                meter.AccountNumber = importMeter.AccountNumber;
            }
            return modifiedMeter;
        }

        /// <summary>
        /// The meter goes into the only area when exactly one exists; when the list is null, empty
        /// or holds several, it goes into the area GetTempArea returns for the "_Imported_Meters"
        /// arguments.
        /// </summary>
        private ModifiedMeter CreateModifiedMeter(ImportMeter importMeter)
        {
            var areas = _services.GetAllAreas();
            Area area = null;
            if (areas != null && areas.Count == 1)
            {
                area = areas[0];
            }
            else
            {
                area = _services.GetTempArea("_Imported_Meters", "_Imported_Meters");
            }

            var settings = _services.GetCurrectProjectSettings();
            var meter = area.NewMeter(importMeter.Utility, settings.UnitSystem);
            var modifiedMeter = new ModifiedMeter
                                    {
                                        Meter = meter
                                    };
            _modifiedMeters.Add(modifiedMeter);
            // With a blank meter number the name falls back to account and utility, e.g. account
            // 123 with utility Gas gives "Account 123/Gas".
            meter.Name = !string.IsNullOrWhiteSpace(importMeter.MeterNumber) ? importMeter.MeterNumber : string.Format("Account {0}/{1}", importMeter.AccountNumber, importMeter.Utility.Name);
            meter.AccountNumber = importMeter.AccountNumber;
            meter.MeterNumber = importMeter.MeterNumber;
            return modifiedMeter;
        }

        /// <summary>
        /// First widens the meter's flags: any TOU period, detailed cost, credit, misc or tax
        /// present in the import turns the matching flag on. Flags are never turned off here.
        /// </summary>
        private void Import(ImportMeter importMeter, ModifiedMeter modifiedMeter)
        {
            var meter = modifiedMeter.Meter;

            foreach (var meterTouType in meter.MeterTouTypes.Values)
            {
                foreach (var touPeriod in Enumerations.AllTouPeriods)
                {
                    if (importMeter.HasTouPeriod(meterTouType.TouType, touPeriod) &&
                        !meterTouType.GetHasTouPeriod(touPeriod))
                    {
                        meterTouType.SetHasTouPeriod(touPeriod, true);
                    }
                }

                if (importMeter.HasDetailedCost(meterTouType.TouType) && !meterTouType.HasDetailedCost)
                {
                    meterTouType.HasDetailedCost = true;
                }
            }

            if (!meter.HasCredit && importMeter.HasCredit())
            {
                meter.HasCredit = true;
            }

            if (!meter.HasMisc && importMeter.HasMisc())
            {
                meter.HasMisc = true;
            }

            if (!meter.HasTax && importMeter.HasTax())
            {
                meter.HasTax = true;
            }

            // Rows with only read errors are still imported.
            foreach (var row in importMeter.ImportRows.Where(x => !x.HasDataError))
            {
                Bill bill;
                // Looks first for a bill already touched in this run, then for a stored bill with
                // the same EndDate, which is then marked modified; otherwise it creates a bill.
                // Only the new bill is added to meter.Bills, because stored bills were loaded
                // there by GetModifiedMeter.
                if (modifiedMeter.ModifiedBills.ContainsKey(row.EndDate))
                {
                    bill = modifiedMeter.ModifiedBills[row.EndDate];
                }
                else if (modifiedMeter.DbBills.ContainsKey(row.EndDate))
                {
                    bill = modifiedMeter.DbBills[row.EndDate];
                    modifiedMeter.ModifiedBills.Add(bill.EndDate, bill);
                }
                else
                {
                    bill = meter.NewBill();
                    bill.EndDate = row.EndDate;
                    modifiedMeter.ModifiedBills.Add(bill.EndDate, bill);
                    meter.Bills.Add(bill);
                }
                bill.StartDate = row.StartDate;
                bill.PeriodMonth = row.ReportingPeriodMonth ?? bill.PeriodMonth;

                if (row.StartDate.IsInAcceptableRange())
                {
                    if (!meter.FirstBillDate.IsInAcceptableRange() || row.StartDate < meter.FirstBillDate)
                    {
                        meter.FirstBillDate = row.StartDate;
                    }
                }

                // For each TOU type of the bill, every NonSumMaxTouPeriods period is written, so a
                // null usage or cost in the row sets the bill's value to null.
                foreach (var touType in  bill.GetTouTypes())
                {
                    foreach (var touPeriod in Enumerations.NonSumMaxTouPeriods)
                    {
                        var usage = row.GetUsage(touType, touPeriod);
                        var factor = row.GetConversionFactor(touType);
                        // Null usage stays null instead of being converted.
                        var dbUsage = usage.HasValue ? UnitConversionHelpers.ConvertToDatabase(usage.Value, factor) : (double?) null;
                        bill.SetUsage(touType, touPeriod, dbUsage);
                        bill.SetCost(touType, touPeriod, row.GetCost(touType, touPeriod));
                    }
                }

                bill.CreditCost = row.CreditCost;
                bill.TaxCost = row.TaxCost;
                bill.MiscCost = row.MiscCost;
                // With a manual total, the file's total is stored as given, even when it is null.
                // Otherwise the total is recomputed from the bill's parts.
                bill.TotalCost = meter.TotalType == BillTotalType.Manual
                                     ? row.TotalCost
                                     : bill.CalculateTotal();
            }
        }

        /// <summary>
        /// Working state for one meter. ModifiedBills holds the bills created or changed in this
        /// run; DbBills holds the stored bills as first loaded. Both are SortedLists keyed by
        /// EndDate, so adding a second bill with the same date throws.
        /// </summary>
        private class ModifiedMeter
        {
            public ModifiedMeter()
            {
                ModifiedBills = new SortedList<DateTime, Bill>();
                DbBills = new SortedList<DateTime, Bill>();
            }

            public Meter Meter { get; set; }

            public IDictionary<DateTime, Bill> ModifiedBills { get; private set; }

            public IDictionary<DateTime, Bill> DbBills { get; private set; }
        }
    }
}
