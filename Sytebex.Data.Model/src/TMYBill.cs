/*
 * Holds one month's bill for a meter and scenario, split into one item per TouType in a
 * dictionary. The copy constructor duplicates every item and rewires each copy's TMYBill back-link
 * to the new bill. Totals and cost parts are copied as stored, not recomputed. Meter and Scenario
 * stay unset on a copy.
 */
using System.Collections.Generic;

namespace Sytebex.Data.Model
{
    public class TMYBill : EqualableRecord<TMYBill>
    {
        public TMYBill()
        {
            TMYBillItems = new Dictionary<TouType, TMYBillItem>();
        }

        public TMYBill(TMYBill orig) : this()
        {
            // The dictionary key allows only one item per TouType. Each copy is stored under the
            // same key with its owner set to this bill, so the copy shares no items with the
            // original.
            orig.TMYBillItems.ForEachNullable(item =>
            {
                var type = item.Key;
                var newItem = new TMYBillItem(orig.TMYBillItems[type]);
                newItem.TMYBill = this;
                TMYBillItems[type] = newItem;
            });

            this.ScenarioType = orig.ScenarioType;
            this.TMYMonth = orig.TMYMonth;
            this.Days = orig.Days;
            this.CreditCost = orig.CreditCost;
            this.MiscCost = orig.MiscCost;
            this.TaxCost = orig.TaxCost;
            this.TotalCost = orig.TotalCost;
        }

        public virtual Meter Meter { get; set; }
        public virtual Scenario Scenario { get; set; }
        public virtual ScenarioType ScenarioType { get; set; }
        public virtual int TMYMonth { get; set; }
        public virtual int Days { get; set; }
        public virtual decimal CreditCost { get; set; }
        public virtual decimal MiscCost { get; set; }
        public virtual decimal TaxCost { get; set; }
        public virtual decimal TotalCost { get; set; }
        public virtual IDictionary<TouType, TMYBillItem> TMYBillItems { get; set; }
    }
}
