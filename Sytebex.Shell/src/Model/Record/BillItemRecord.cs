/*
 * Holds one time-of-use line of a bill, with usage and cost for up to five peak bands plus
 * aggregated sums, and maps it to and from BillItem. Usage values pass through DisplayUnit on the
 * way in and out, while costs are copied unchanged, so DisplayUnit has to be set before the record
 * is loaded or produced. When the stored item is flagged RecalculationRequired, loading runs
 * RecalculateAggregatedFields, which has BillItemAdapter recompute the sum-max usage and cost and
 * then clears the flag. ConvertValuesToChangedUnit rescales the band usages when the display unit
 * changes.
 */
using System;
using Sytebex.Shell.ViewModel;

namespace Sytebex.Shell.Model.Record
{
    using Sytebex.BusinessLogic.Extensions;
    using Sytebex.Data.Model;
    using Sytebex.Shell.Utils;

    public class BillItemRecord : AbstractRecord
    {
        public Bill Bill { get; set; }
        public TouType TOUType { get; set; }
        
        public double? OnPeakUsage { get; set; }
        public decimal? OnPeakCost { get; set; }

        public double? OffPeakUsage { get; set; }
        public decimal? OffPeakCost { get; set; }

        public double? PartPeakUsage { get; set; }
        public decimal? PartPeakCost { get; set; }

        public double? SuperOffPeakUsage { get; set; }
        public decimal? SuperOffPeakCost { get; set; }

        public double? SuperOnPeakUsage { get; set; }
        public decimal? SuperOnPeakCost { get; set; }
        
        public bool RecalculationRequired { get; set; }
        public double SumMaxUsage { get; set; }
        public decimal SumMaxCost { get; set; }
        public decimal TotalCost { get; set; }

        /// <summary>
        /// Unit in which the usage properties are held; null means usages are kept exactly as
        /// stored.
        /// </summary>
        public Unit DisplayUnit { get; set; }

        public override void OverrideDefaultIsDirty(bool isDirty)
        {
            base.OverrideDefaultIsDirty(isDirty);
        }

        protected override void ApplyDomainToMe(object entity)
        {
            var billItem = (BillItem)entity;
            
            Id = billItem.Id;
            
            Bill = billItem.Bill;
            TOUType = billItem.TouType;
            
            OnPeakUsage = ConvertValueToDisplay(billItem.OnPeakUsage);
            OnPeakCost = billItem.OnPeakCost;
            OffPeakUsage = ConvertValueToDisplay(billItem.OffPeakUsage);
            OffPeakCost = billItem.OffPeakCost;
            PartPeakUsage = ConvertValueToDisplay(billItem.PartPeakUsage);
            PartPeakCost = billItem.PartPeakCost;
            SuperOffPeakUsage = ConvertValueToDisplay(billItem.SuperOffPeakUsage);
            SuperOffPeakCost = billItem.SuperOffPeakCost;
            SuperOnPeakUsage = ConvertValueToDisplay(billItem.SuperOnPeakUsage);
            SuperOnPeakCost = billItem.SuperOnPeakCost;

            RecalculationRequired = billItem.RecalculationRequired;
            SumMaxUsage = billItem.SumMaxUsage;
            SumMaxCost = billItem.SumMaxCost;
            TotalCost = billItem.TotalCost;

            // Runs after every field above is set, since the adapter is built from this record.
            if (RecalculationRequired)
            {
                RecalculateAggregatedFields();
            }
        }

        public override object ProduceDomainFromMe()
        {
            var billItem = new BillItem(); 

            billItem.Id = Id;

            billItem.Bill = Bill;
            billItem.TouType = TOUType;

            billItem.OnPeakUsage = ConvertValueToDatabase(OnPeakUsage);
            billItem.OnPeakCost = OnPeakCost;
            billItem.OffPeakUsage = ConvertValueToDatabase(OffPeakUsage);
            billItem.OffPeakCost = OffPeakCost;
            billItem.PartPeakUsage = ConvertValueToDatabase(PartPeakUsage);
            billItem.PartPeakCost = PartPeakCost;
            billItem.SuperOffPeakUsage = ConvertValueToDatabase(SuperOffPeakUsage);
            billItem.SuperOffPeakCost = SuperOffPeakCost;
            billItem.SuperOnPeakUsage = ConvertValueToDatabase(SuperOnPeakUsage);
            billItem.SuperOnPeakCost = SuperOnPeakCost;
            billItem.RecalculationRequired = RecalculationRequired;
            billItem.SumMaxUsage = SumMaxUsage;
            billItem.SumMaxCost = SumMaxCost;
            billItem.TotalCost = TotalCost;

            return billItem;
        }

        /// <summary>
        /// The optional view model is passed to BillItemAdapter.CreateFrom together with this
        /// record. The adapter computes the sums, writes them back and reports whether anything
        /// changed. The flag always ends false, and the record is marked dirty when values changed
        /// or a recalculation was pending, so a stored flag forces a save even if the sums already
        /// matched.
        /// </summary>
        public void RecalculateAggregatedFields(MeterTouTypeRecordViewModel meterTouTypeRecordViewModel = null)
        {
            var billItemAdapter = BillItemAdapter.CreateFrom(this, meterTouTypeRecordViewModel);
            billItemAdapter.SetCalculatedSumMaxTotalUsage();
            billItemAdapter.SetCalculatedSumMaxTotalCost();

            var isModified = billItemAdapter.ApplyCalculatedFileds(this);

            if (isModified || RecalculationRequired)
            {
                RecalculationRequired = false;
                OverrideDefaultIsDirty(true);
            }
            else
            {
                RecalculationRequired = false;
            }
        }

        /// <summary>
        /// Null usages stay null. With no old unit, the value is treated as stored and converted to
        /// newUnit for display; otherwise it is converted from oldUnit to newUnit. DisplayUnit is
        /// not changed here, yet ConvertValueToDatabase reads it on save.
        /// </summary>
        public void ConvertValuesToChangedUnit(Unit oldUnit, Unit newUnit)
        {
            OnPeakUsage = ConvertValueToChangedUnit(OnPeakUsage, oldUnit, newUnit);
            OffPeakUsage = ConvertValueToChangedUnit(OffPeakUsage, oldUnit, newUnit);
            PartPeakUsage = ConvertValueToChangedUnit(PartPeakUsage, oldUnit, newUnit);
            SuperOffPeakUsage = ConvertValueToChangedUnit(SuperOffPeakUsage, oldUnit, newUnit);
            SuperOnPeakUsage = ConvertValueToChangedUnit(SuperOnPeakUsage, oldUnit, newUnit);
        }

        private double? ConvertValueToDisplay(double? value)
        {
            double? newValue = value;
            // There are three cases: a value with a unit gives the converted value; a unit with a
            // null value gives null; no unit returns the value as it is, so 5 stays 5 and null
            // stays null.
            return value.HasValue && DisplayUnit != null ? BusinessLogic.Helpers.UnitConversionHelpers.ConvertToDisplay(value.Value, DisplayUnit) : DisplayUnit != null ? null : newValue;
        }

        private double? ConvertValueToChangedUnit(double? value, Unit oldUnit, Unit newUnit)
        {
            return value.HasValue ? oldUnit != null ? new double?(BusinessLogic.Helpers.UnitConversionHelpers.Convert(value.Value, oldUnit, newUnit)) : new double?(BusinessLogic.Helpers.UnitConversionHelpers.ConvertToDisplay(value.Value, newUnit)) : new double?();
        }

        private double? ConvertValueToDatabase(double? value)
        {
            double? newValue = value;
            // Mirrors ConvertValueToDisplay using ConvertToDatabase, so a usage that came in
            // through DisplayUnit goes back out in stored units.
            return value.HasValue && DisplayUnit != null ? BusinessLogic.Helpers.UnitConversionHelpers.ConvertToDatabase(value.Value, DisplayUnit) : DisplayUnit != null? null : newValue;
        }

        public override Type GetMappedType()
        {
            return typeof(BillItem);
        }

        /// <summary>
        /// Returns an empty BillItem; none of the arguments is used.
        /// </summary>
        public override object GetNewDomainObject(Type parentEntityType, long parentEntityId, object parameter)
        {
            var area = new BillItem();
            return area;
        }
    }
}
