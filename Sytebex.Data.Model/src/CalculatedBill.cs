/*
 * Holds the computed bill of a meter or scenario for one period: dates, per-TOU line items,
 * variable-charge lines and cost totals. Line items point back to their bill. The copy constructor
 * rebuilds that link on each duplicated item, so a copy owns its own items rather than sharing
 * them with the source.
 */
using System;
using System.Collections.Generic;

namespace Sytebex.Data.Model
{
    public class CalculatedBill : EqualableRecord<CalculatedBill>, ICalculatedBill
    {
        /// <summary>
        /// Starts with empty item collections and all four min/max costs at zero, so code can add
        /// items to a fresh bill and read these costs without null checks.
        /// </summary>
        public CalculatedBill()
        {
            CalculatedBillItems = new Dictionary<TouType, CalculatedBillItem>();
            VariableChargeItems = new List<CalculatedBillItem>();
            MinConsumptionCost = Decimal.Zero;
            MinDemandCost = Decimal.Zero;
            MaxConsumptionCost = Decimal.Zero;
            MaxDemandCost = Decimal.Zero;
        }

        /// <summary>
        /// Chaining to this() creates the empty collections first, so the item loops below have
        /// something to fill. Meter and Scenario are not copied and stay null on the copy.
        /// </summary>
        public CalculatedBill(CalculatedBill orig) : this() // copy constructor
        {
            this.StartDate = orig.StartDate;
            this.EndDate = orig.EndDate;

            orig.CalculatedBillItems.ForEachNullable(item =>
            {
                TouType key = item.Key;

                // Each item is duplicated rather than shared, and is looked up by the same TOU key
                // in the source dictionary.
                CalculatedBillItem value = new CalculatedBillItem(orig.CalculatedBillItems[key]);

                // Points the duplicate at the new bill; without this it would still reference the
                // source bill.
                value.CalculatedBill = this;

                this.CalculatedBillItems[key] = value;
            });

            orig.VariableChargeItems.ForEachNullable(item =>
            {
                var dup = new CalculatedBillItem(item);
                dup.CalculatedBill = this;
                this.VariableChargeItems.Add(dup);
            });

            this.Estimated = orig.Estimated;
            this.ScenarioType = orig.ScenarioType;
            this.PeriodMonth = orig.PeriodMonth;
            this.CreditCost = orig.CreditCost;
            this.MiscCost = orig.MiscCost;
            this.TaxCost = orig.TaxCost;
            this.TotalCost = orig.TotalCost;
            this.TotalCost2 = orig.TotalCost2;
            this.MinConsumptionCost = orig.MinConsumptionCost;
            this.MinDemandCost = orig.MinDemandCost;
            this.MaxConsumptionCost = orig.MaxConsumptionCost;
            this.MaxDemandCost = orig.MaxDemandCost;
            this.ConsumptionRate = orig.ConsumptionRate;
            this.DemandRate = orig.DemandRate;
        }

        public virtual DateTime StartDate { get; set; }
        public virtual DateTime EndDate { get; set; }
        public virtual IDictionary<TouType, CalculatedBillItem> CalculatedBillItems { get; set; }
        public virtual IList<CalculatedBillItem> VariableChargeItems { get; set; }
        public virtual bool Estimated { get; set; }

        public virtual ScenarioType ScenarioType { get; set; }
        public virtual Meter Meter { get; set; }
        public virtual Scenario Scenario { get; set; }
        public virtual PeriodMonth PeriodMonth { get; set; }
        public virtual decimal CreditCost { get; set; }
        public virtual decimal MiscCost { get; set; }
        public virtual decimal TaxCost { get; set; }
        public virtual decimal TotalCost { get; set; }
        public virtual decimal TotalCost2 { get; set; }
        public virtual decimal MinConsumptionCost { get; set; }
        public virtual decimal MinDemandCost { get; set; }
        public virtual decimal MaxConsumptionCost { get; set; }
        public virtual decimal MaxDemandCost { get; set; }
        public virtual decimal? ConsumptionRate { get; set; }
        public virtual decimal? DemandRate { get; set; }

        /// <summary>
        /// Exposes only the per-TOU items through the interface; VariableChargeItems are not part
        /// of BillItems.
        /// </summary>
        IEnumerable<ICalculatedBillItem> ICalculatedBill.BillItems { get { return CalculatedBillItems.Values; } }
    }
}
