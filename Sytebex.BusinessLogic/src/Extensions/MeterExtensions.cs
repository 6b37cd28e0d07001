/*
 * Factory and cloning helpers for Meter. NewBill creates an empty bill with one BillItem per
 * time-of-use type configured on the meter. NewModification and NewMeasure take their date span
 * from the bill list unless the kind is manual regression. Clone makes a deep copy that keeps Ids,
 * and GetDisplayUnit looks up a type's unit.
 */
using System;
using System.Collections.Generic;
using Sytebex.Data.Model;
using Sytebex.BusinessLogic.Helpers;

namespace Sytebex.BusinessLogic.Extensions
{
    public static class MeterExtensions
    {
        public static Bill NewBill(this Meter meter)
        {
            // The bill is not added to meter.Bills; the caller must do that.
            var bill = new Bill { Meter = meter };

            foreach (var touType in meter.MeterTouTypes.Keys)
            {
                // add bill item for each touType
                var billItem = new BillItem { Bill = bill, TouType = touType };
                bill.BillItems.Add(billItem);
            }

            return bill;
        }


        /// <summary>
        /// For any kind other than ManualRegression with a nonempty billList, the span runs from
        /// the first bill's StartDate to the last bill's EndDate, so billList should be in date
        /// order. With three monthly bills, for example, the span covers the first bill's start
        /// through the third bill's end. Otherwise the StartDate and EndDate arguments are used.
        /// Short-circuiting means billList is never touched for ManualRegression. Manual regression
        /// also selects the Billing period kind, every other kind selects Other, and DemandKind is
        /// always yearly.
        /// </summary>
        public static Modification NewModification(this Meter meter, IList<Bill> billList, ModificationKind modificationKind, TuningType tuningType, DateTime StartDate, DateTime EndDate)
        {
            var mod = new Modification
            {
                Meter = meter,
                StartDate = (modificationKind != ModificationKind.ManualRegression && billList.Count > 0)
                            ? billList[0].StartDate : StartDate,
                EndDate = (modificationKind != ModificationKind.ManualRegression && billList.Count > 0)
                            ? billList[billList.Count - 1].EndDate : EndDate,
                ModificationType = modificationKind,
                TuningType = tuningType,
                TimePeriodKind = (modificationKind == ModificationKind.ManualRegression) ? ModificationPeriodKind.Billing : ModificationPeriodKind.Other,
                DemandKind = ModificationDemandKind.DemandYearly,
            };

            return mod;
        }


        /// <summary>
        /// Same date and period-kind rules as NewModification, applied to a Measure, with no tuning
        /// type.
        /// </summary>
        public static Measure NewMeasure(this Meter meter, IList<Bill> billList, MeasureKind measureKind, DateTime StartDate, DateTime EndDate)
        {
            var measure = new Measure
            {
                Meter = meter,
                StartDate = (measureKind != MeasureKind.ManualRegression && billList.Count > 0)
                            ? billList[0].StartDate : StartDate,
                EndDate = (measureKind != MeasureKind.ManualRegression && billList.Count > 0)
                            ? billList[billList.Count - 1].EndDate : EndDate,
                MeasureType = measureKind,
                TimePeriodKind = (measureKind == MeasureKind.ManualRegression) ? MeasurePeriodKind.Billing : MeasurePeriodKind.Other,
                DemandKind = MeasureDemandKind.DemandYearly,
            };

            return measure;
        }


        /// <summary>
        /// Creates a clone of this Meter, including clones of its MeterTouTypes and Bills.
        /// </summary>
        public static Meter Clone(this Meter source)
        {
            // Unlike DataModelExtensions.Copy, this keeps Id and the tuning and scenario settings,
            // so the clone carries the source's identity; Area and Utility are shared references.
            var newMeter = new Meter
            {
                AccountNumber = source.AccountNumber,
                Area = source.Area,
                Description = source.Description,
                Id = source.Id,
                Name = source.Name,
                FirstBillDate = source.FirstBillDate,
                HasCredit = source.HasCredit,
                HasMisc = source.HasMisc,
                HasTax = source.HasTax,
                MeterNumber = source.MeterNumber,
                TotalType = source.TotalType,
                Utility = source.Utility,
                TuningNumberOfBills = source.TuningNumberOfBills,
                TuningStartBillNumber = source.TuningStartBillNumber,
                Tuning2NumberOfBills = source.Tuning2NumberOfBills,
                Tuning2StartBillNumber = source.Tuning2StartBillNumber,
                ScenarioNumberOfBills = source.ScenarioNumberOfBills,
                ScenarioStartBillNumber = source.ScenarioStartBillNumber,
                IsTuneBySumTou = source.IsTuneBySumTou,
            };
            foreach (var item in source.MeterTouTypes.Values)
            {
                // Each cloned type and bill is pointed at newMeter after cloning.
                var newItem = item.Clone();
                newItem.Meter = newMeter;
                newMeter.MeterTouTypes.Add(newItem.TouType, newItem);
            }

            foreach (var billItem in source.Bills)
            {
                var newBill = billItem.Clone();
                newBill.Meter = newMeter;
                newMeter.Bills.Add(newBill);
            }

            return newMeter;
        }

        /// <summary>
        /// return the unit of the passed tou type
        /// </summary>
        public static Unit GetDisplayUnit(this Meter meter, TouType touType)
        {
            // Null when the meter has no entry for touType.
            MeterTouType mtt;
            return meter.MeterTouTypes.TryGetValue(touType, out mtt) ? mtt.DisplayUnit : null;
        }
    }
}
