/*
 * Holds one TOU type's usage and cost lines for a bill: on-, off-, part-, super-off- and
 * super-on-peak values, a summed maximum, and optional CDD and HDD values. Usage values are
 * doubles and costs are decimals. TotalCost is stored as given; nothing here sums the parts into
 * it. The copy constructor duplicates the MeterTouType but shares the TouType reference. It leaves
 * the TMYBill back-link for the owning bill to set.
 */
namespace Sytebex.Data.Model
{
    public class TMYBillItem : EqualableRecord<TMYBillItem>, ICalculatedBillItem
    {
        #region Constructors
        public TMYBillItem()
        {
        }

        public TMYBillItem(TMYBillItem orig)
        {
            // A null MeterTouType stays null; otherwise a new copy is made, so the two items do
            // not share it.
            this.MeterTouType = orig.MeterTouType == null ? null : new MeterTouType(orig.MeterTouType);
            this.TouType = orig.TouType;
            this.CDD = orig.CDD;
            this.HDD = orig.HDD;
            this.OnPeakUsage = orig.OnPeakUsage;
            this.OnPeakCost = orig.OnPeakCost;
            this.OffPeakUsage = orig.OffPeakUsage;
            this.OffPeakCost = orig.OffPeakCost;
            this.PartPeakUsage = orig.PartPeakUsage;
            this.PartPeakCost = orig.PartPeakCost;
            this.SuperOffPeakUsage = orig.SuperOffPeakUsage;
            this.SuperOffPeakCost = orig.SuperOffPeakCost;
            this.SuperOnPeakUsage = orig.SuperOnPeakUsage;
            this.SuperOnPeakCost = orig.SuperOnPeakCost;
            this.SumMaxUsage = orig.SumMaxUsage;
            this.SumMaxCost = orig.SumMaxCost;
            this.TotalCost = orig.TotalCost;
        }
        #endregion

        public virtual TMYBill TMYBill { get; set; }
        public virtual MeterTouType MeterTouType { get; set; }

        public virtual TouType TouType { get; set; }
        /// <summary>
        /// CDD and HDD are nullable, so a missing value stays distinct from zero when copied.
        /// </summary>
        public virtual double? CDD { get; set; }
        public virtual double? HDD { get; set; }
        public virtual double OnPeakUsage { get; set; }
        public virtual decimal OnPeakCost { get; set; }
        public virtual double OffPeakUsage { get; set; }
        public virtual decimal OffPeakCost { get; set; }
        public virtual double PartPeakUsage { get; set; }
        public virtual decimal PartPeakCost { get; set; }

        public virtual double SuperOffPeakUsage { get; set; }
        public virtual decimal SuperOffPeakCost { get; set; }
        public virtual double SuperOnPeakUsage { get; set; }
        public virtual decimal SuperOnPeakCost { get; set; }
        public virtual double SumMaxUsage { get; set; }
        public virtual decimal SumMaxCost { get; set; }
        public virtual decimal TotalCost { get; set; }
    }
}
