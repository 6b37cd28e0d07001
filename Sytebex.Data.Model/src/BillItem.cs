/*
 * Holds one line of a bill: usage and cost for each of five time-of-use periods, sum-max and total
 * figures, notes and a recalculation flag. The copy constructor copies those values and TouType
 * but leaves Bill and VariableCharge unset, so the caller attaches the copy to its owner.
 */
using System;

namespace Sytebex.Data.Model
{
    public class BillItem : EqualableRecord<BillItem>, IDataObject
    {
        public BillItem()
        {
        }

        public BillItem(BillItem orig)
        {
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
            TouType = orig.TouType;
            RecalculationRequired = orig.RecalculationRequired;
            SumMaxUsage = orig.SumMaxUsage;
            SumMaxCost = orig.SumMaxCost;
            TotalCost = orig.TotalCost;
            Notes = orig.Notes;
        }

        /// <summary>
        /// Back-reference to the owning bill; Bill's copy constructor sets it on each clone.
        /// </summary>
        public virtual Bill Bill { get; set; }
        public virtual TouType TouType { get; set; }
        public virtual VariableCharge VariableCharge { get; set; }

        /// <summary>
        /// Per-period usages are nullable doubles and costs are nullable decimals, while
        /// SumMaxUsage, SumMaxCost and TotalCost below are non-nullable and default to zero.
        /// </summary>
        public virtual double? OnPeakUsage { get; set; }
        public virtual decimal? OnPeakCost { get; set; }
        public virtual double? OffPeakUsage { get; set; }
        public virtual decimal? OffPeakCost { get; set; }
        public virtual double? PartPeakUsage { get; set; }
        public virtual decimal? PartPeakCost { get; set; }
        public virtual double? SuperOffPeakUsage { get; set; }
        public virtual decimal? SuperOffPeakCost { get; set; }
        public virtual double? SuperOnPeakUsage { get; set; }
        public virtual decimal? SuperOnPeakCost { get; set; }
        public virtual String Notes { get; set; }
        public virtual bool RecalculationRequired { get; set; }
        public virtual Double SumMaxUsage { get; set; }
        public virtual Decimal SumMaxCost { get; set; }
        public virtual Decimal TotalCost { get; set; }

        /// <summary>
        /// Fixed tag returning DataObjectType.BillItem regardless of instance state.
        /// </summary>
        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.BillItem; }
        }
    }
}
