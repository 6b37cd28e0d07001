/*
 * Holds a calculated bill line for one normalization method, scenario, period month and
 * time-of-use type, with two parallel sets of per-period usage and cost figures. The copy
 * constructor copies both sets, the notes and the classifying values, and deep-copies
 * MeterTouType. The NormalizedBill and Meter references are left unset on the copy.
 */
using System;

namespace Sytebex.Data.Model
{
    public class NormalizedBillItem : EqualableRecord<NormalizedBillItem>, ICalculatedBillItem
    {
        public NormalizedBillItem()
        {
        }

        public NormalizedBillItem(NormalizedBillItem orig)
        {
            NormalizationMethod = orig.NormalizationMethod;
            ScenarioType = orig.ScenarioType;
            PeriodMonth = orig.PeriodMonth;
            TouType = orig.TouType;
            // MeterTouType is cloned through its own copy constructor rather than shared, so edits
            // to the copy's MeterTouType do not reach the original; a null source stays null.
            MeterTouType = orig.MeterTouType == null ? null : new MeterTouType(orig.MeterTouType);
            OnPeakUsage = orig.OnPeakUsage;
            OnPeakCost = orig.OnPeakCost;
            OffPeakUsage = orig.OffPeakUsage;
            OffPeakCost = orig.OffPeakCost;
            PartPeakUsage = orig.PartPeakUsage;
            PartPeakCost = orig.PartPeakCost;
            SuperOffPeakUsage = orig.SuperOffPeakUsage;
            SuperOffPeakCost = orig.SuperOffPeakCost;
            SuperOnPeakUsage = orig.SuperOnPeakUsage;
            SuperOnPeakCost = orig.SuperOnPeakCost;
            SumMaxUsage = orig.SumMaxUsage;
            SumMaxCost = orig.SumMaxCost;
            TotalCost = orig.TotalCost;

            // The second set is copied field by field just like the first; a property added to
            // either set must also be added here, or copies will lose it.
            OnPeakUsage2 = orig.OnPeakUsage2;
            OnPeakCost2 = orig.OnPeakCost2;
            OffPeakUsage2 = orig.OffPeakUsage2;
            OffPeakCost2 = orig.OffPeakCost2;
            PartPeakUsage2 = orig.PartPeakUsage2;
            PartPeakCost2 = orig.PartPeakCost2;
            SuperOffPeakUsage2 = orig.SuperOffPeakUsage2;
            SuperOffPeakCost2 = orig.SuperOffPeakCost2;
            SuperOnPeakUsage2 = orig.SuperOnPeakUsage2;
            SuperOnPeakCost2 = orig.SuperOnPeakCost2;
            SumMaxUsage2 = orig.SumMaxUsage2;
            SumMaxCost2 = orig.SumMaxCost2;
            TotalCost2 = orig.TotalCost2;

            Notes = orig.Notes;
        }

        /// <summary>
        /// Owning normalized bill; the copy constructor does not carry it over.
        /// </summary>
        public virtual NormalizedBill NormalizedBill { get; set; }
        public virtual NormalizationMethod NormalizationMethod { get; set; }
        public virtual ScenarioType ScenarioType { get; set; }
        public virtual PeriodMonth PeriodMonth { get; set; }
        public virtual Meter Meter { get; set; }
        public virtual TouType TouType { get; set; }
        public virtual MeterTouType MeterTouType { get; set; }
        /// <summary>
        /// First-set usages and costs are non-nullable and default to zero, so in this set an unset
        /// value cannot be told apart from a real zero.
        /// </summary>
        public virtual Double OnPeakUsage { get; set; }
        public virtual Decimal OnPeakCost { get; set; }
        public virtual Double OffPeakUsage { get; set; }
        public virtual Decimal OffPeakCost { get; set; }
        public virtual Double PartPeakUsage { get; set; }
        public virtual Decimal PartPeakCost { get; set; }
        public virtual Double SuperOffPeakUsage { get; set; }
        public virtual Decimal SuperOffPeakCost { get; set; }
        public virtual Double SuperOnPeakUsage { get; set; }
        public virtual Decimal SuperOnPeakCost { get; set; }
        public virtual Double SumMaxUsage { get; set; }
        public virtual Decimal SumMaxCost { get; set; }
        public virtual Decimal TotalCost { get; set; }

        /// <summary>
        /// In the second set only the usages, including SumMaxUsage2, are nullable; the costs stay
        /// non-nullable decimals that default to zero.
        /// </summary>
        public virtual Double? OnPeakUsage2 { get; set; }
        public virtual Decimal OnPeakCost2 { get; set; }
        public virtual Double? OffPeakUsage2 { get; set; }
        public virtual Decimal OffPeakCost2 { get; set; }
        public virtual Double? PartPeakUsage2 { get; set; }
        public virtual Decimal PartPeakCost2 { get; set; }
        public virtual Double? SuperOffPeakUsage2 { get; set; }
        public virtual Decimal SuperOffPeakCost2 { get; set; }
        public virtual Double? SuperOnPeakUsage2 { get; set; }
        public virtual Decimal SuperOnPeakCost2 { get; set; }
        public virtual Double? SumMaxUsage2 { get; set; }
        public virtual Decimal SumMaxCost2 { get; set; }
        public virtual Decimal TotalCost2 { get; set; }

        public virtual String Notes { get; set; }
    }
}
