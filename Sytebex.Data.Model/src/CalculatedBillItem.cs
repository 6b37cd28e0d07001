/*
 * Holds one calculated line of a bill: usage and cost per time-of-use band (on-peak, off-peak,
 * part-peak, super-off-peak, super-on-peak), plus a SumMax group and totals. Each band repeats the
 * same six fields: Usage, optional Usage2 and Usage3, NotRatedUsage, Cost and Cost2. The copy
 * constructor duplicates all of them and gives the copy its own MeterTouType. Links to the bill,
 * meter and variable charge are left for the caller to set, as CalculatedBill's copy constructor
 * does for CalculatedBill.
 */
namespace Sytebex.Data.Model
{
    public class CalculatedBillItem : EqualableRecord<CalculatedBillItem>, ICalculatedBillItem, IBillItem
    {
        public CalculatedBillItem()
        {
        }

        /// <summary>
        /// CalculatedBill, Meter and VariableCharge are not copied, so the duplicate starts
        /// detached. A caller that needs these links sets them afterwards, as CalculatedBill's copy
        /// constructor does for CalculatedBill.
        /// </summary>
        public CalculatedBillItem(CalculatedBillItem orig) // copy constructor
        {
            this.ScenarioType = orig.ScenarioType;
            this.PeriodMonth = orig.PeriodMonth;
            this.TouType = orig.TouType;
            // MeterTouType is duplicated rather than shared, so changes to the copy's MeterTouType
            // do not reach the source. A null source value stays null.
            this.MeterTouType = orig.MeterTouType == null ? null : new MeterTouType(orig.MeterTouType);

            // Nullable fields such as OnPeakUsage2 carry null across as null, so a value that is
            // unset on the source stays unset rather than becoming zero.
            this.OnPeakUsage = orig.OnPeakUsage;
            this.OnPeakUsage2 = orig.OnPeakUsage2;
            this.OnPeakUsage3 = orig.OnPeakUsage3;
            this.OnPeakNotRatedUsage = orig.OnPeakNotRatedUsage;
            this.OnPeakCost = orig.OnPeakCost;
            this.OnPeakCost2 = orig.OnPeakCost2;
            this.OffPeakUsage = orig.OffPeakUsage;
            this.OffPeakUsage2 = orig.OffPeakUsage2;
            this.OffPeakUsage3 = orig.OffPeakUsage3;
            this.OffPeakNotRatedUsage = orig.OffPeakNotRatedUsage;
            this.OffPeakCost = orig.OffPeakCost;
            this.OffPeakCost2 = orig.OffPeakCost2;
            this.PartPeakUsage = orig.PartPeakUsage;
            this.PartPeakUsage2 = orig.PartPeakUsage2;
            this.PartPeakUsage3 = orig.PartPeakUsage3;
            this.PartPeakNotRatedUsage = orig.PartPeakNotRatedUsage;
            this.PartPeakCost = orig.PartPeakCost;
            this.PartPeakCost2 = orig.PartPeakCost2;
            this.SuperOffPeakUsage = orig.SuperOffPeakUsage;
            this.SuperOffPeakUsage2 = orig.SuperOffPeakUsage2;
            this.SuperOffPeakUsage3 = orig.SuperOffPeakUsage3;
            this.SuperOffPeakNotRatedUsage = orig.SuperOffPeakNotRatedUsage;
            this.SuperOffPeakCost = orig.SuperOffPeakCost;
            this.SuperOffPeakCost2 = orig.SuperOffPeakCost2;
            this.SuperOnPeakUsage = orig.SuperOnPeakUsage;
            this.SuperOnPeakUsage2 = orig.SuperOnPeakUsage2;
            this.SuperOnPeakUsage3 = orig.SuperOnPeakUsage3;
            this.SuperOnPeakNotRatedUsage = orig.SuperOnPeakNotRatedUsage;
            this.SuperOnPeakCost = orig.SuperOnPeakCost;
            this.SuperOnPeakCost2 = orig.SuperOnPeakCost2;
            // The SumMax fields follow the same six-field pattern as the TOU bands.
            this.SumMaxUsage = orig.SumMaxUsage;
            this.SumMaxUsage2 = orig.SumMaxUsage2;
            this.SumMaxUsage3 = orig.SumMaxUsage3;
            this.SumMaxNotRatedUsage = orig.SumMaxNotRatedUsage;
            this.SumMaxCost = orig.SumMaxCost;
            this.SumMaxCost2 = orig.SumMaxCost2;
            this.TotalCost = orig.TotalCost;
            this.TotalCost2 = orig.TotalCost2;
            this.Notes = orig.Notes;
        }

        /// <summary>
        /// Back-reference to the owning bill; it is set by the owner, not by the copy constructor.
        /// </summary>
        public virtual CalculatedBill CalculatedBill { get; set; }
        public virtual ScenarioType ScenarioType { get; set; }
        public virtual PeriodMonth PeriodMonth { get; set; }
        public virtual Meter Meter { get; set; }
        public virtual TouType TouType { get; set; }
        /// <summary>
        /// Not copied by the copy constructor, so a duplicated item has no VariableCharge until one
        /// is set.
        /// </summary>
        public virtual VariableCharge VariableCharge { get; set; }
        public virtual MeterTouType MeterTouType { get; set; }

        public virtual double OnPeakUsage { get; set; }
        /// <summary>
        /// Usage2 and Usage3 are nullable in every band, unlike the primary Usage and
        /// NotRatedUsage, so null means no value was given, as distinct from 0.
        /// </summary>
        public virtual double? OnPeakUsage2 { get; set; }
        public virtual double? OnPeakUsage3 { get; set; }
        public virtual double OnPeakNotRatedUsage { get; set; }
        /// <summary>
        /// Usage values are double while costs are decimal throughout, so arithmetic that mixes
        /// them needs an explicit conversion.
        /// </summary>
        public virtual decimal OnPeakCost { get; set; }
        public virtual decimal OnPeakCost2 { get; set; }
        public virtual double OffPeakUsage { get; set; }
        public virtual double? OffPeakUsage2 { get; set; }
        public virtual double? OffPeakUsage3 { get; set; }
        public virtual double OffPeakNotRatedUsage { get; set; }
        public virtual decimal OffPeakCost { get; set; }
        public virtual decimal OffPeakCost2 { get; set; }
        public virtual double PartPeakUsage { get; set; }
        public virtual double? PartPeakUsage2 { get; set; }
        public virtual double? PartPeakUsage3 { get; set; }
        public virtual double PartPeakNotRatedUsage { get; set; }
        public virtual decimal PartPeakCost { get; set; }
        public virtual decimal PartPeakCost2 { get; set; }
        public virtual double SuperOffPeakUsage { get; set; }
        public virtual double? SuperOffPeakUsage2 { get; set; }
        public virtual double? SuperOffPeakUsage3 { get; set; }
        public virtual double SuperOffPeakNotRatedUsage { get; set; }
        public virtual decimal SuperOffPeakCost { get; set; }
        public virtual decimal SuperOffPeakCost2 { get; set; }
        public virtual double SuperOnPeakUsage { get; set; }
        public virtual double? SuperOnPeakUsage2 { get; set; }
        public virtual double? SuperOnPeakUsage3 { get; set; }
        public virtual double SuperOnPeakNotRatedUsage { get; set; }
        public virtual decimal SuperOnPeakCost { get; set; }
        public virtual decimal SuperOnPeakCost2 { get; set; }
        public virtual double SumMaxUsage { get; set; }
        public virtual double? SumMaxUsage2 { get; set; }
        public virtual double? SumMaxUsage3 { get; set; }
        public virtual double SumMaxNotRatedUsage { get; set; }
        public virtual decimal SumMaxCost { get; set; }
        public virtual decimal SumMaxCost2 { get; set; }
        /// <summary>
        /// TotalCost and TotalCost2 are stored values. Nothing here derives them from the band
        /// costs; they keep whatever was last assigned.
        /// </summary>
        public virtual decimal TotalCost { get; set; }
        public virtual decimal TotalCost2 { get; set; }
        public virtual string Notes { get; set; }
    }
}
