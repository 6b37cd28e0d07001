/*
 * Stores a bill normalized by one method, with one NormalizedBillItem per TOU type plus credit,
 * misc, tax and total costs. The copy constructor deep-copies each item and points it back at the
 * new bill, so a copy shares no items with its source. Meter and Scenario are not copied. Through
 * ICalculatedBill, the items are exposed as a plain sequence of ICalculatedBillItem.
 */
using System.Collections.Generic;

namespace Sytebex.Data.Model
{
    public class NormalizedBill : EqualableRecord<NormalizedBill>, ICalculatedBill
    {
        public NormalizedBill()
        {
            NormalizedBillItems = new Dictionary<TouType, NormalizedBillItem>();
        }
        /// <summary>
        /// Chains to the default constructor first, so the dictionary exists before copied items
        /// are stored in it.
        /// </summary>
        public NormalizedBill(NormalizedBill orig) : this()
        {
            NormalizationMethod = orig.NormalizationMethod;
            orig.NormalizedBillItems.ForEachNullable(item =>
            {
                var type = item.Key;
                var billitem = new NormalizedBillItem(orig.NormalizedBillItems[type]);
                // Re-parents the copied item so it refers to this bill, not to the source bill.
                billitem.NormalizedBill = this;
                NormalizedBillItems[type] = billitem;
            });
            ScenarioType = orig.ScenarioType;
            PeriodMonth = orig.PeriodMonth;
            CreditCost = orig.CreditCost;
            MiscCost = orig.MiscCost;
            TaxCost = orig.TaxCost;
            TotalCost = orig.TotalCost;
            TotalCost2 = orig.TotalCost2;
        }

        #region IDataObject Members

        public virtual NormalizationMethod NormalizationMethod {get ;set;}

        /// <summary>
        /// Keyed by TOU type, so a bill holds at most one item per type.
        /// </summary>
        public virtual IDictionary<TouType, NormalizedBillItem> NormalizedBillItems { get; set; }

        #endregion

        #region INormalizedItem Members

        public virtual ScenarioType ScenarioType { get; set; }

        public virtual Meter Meter { get; set; }

        public virtual Scenario Scenario { get; set; }

        public virtual PeriodMonth PeriodMonth { get; set; }

        #endregion

        #region ICalculatedBill Members

        public virtual decimal CreditCost { get; set; }

        public virtual decimal MiscCost { get; set; }

        public virtual decimal TaxCost { get; set; }

        public virtual decimal TotalCost { get; set; }

        public virtual decimal TotalCost2 { get; set; }

        /// <summary>
        /// Returns the dictionary's live Values collection, so items added to NormalizedBillItems
        /// later also appear here. Enumeration order is whatever the dictionary yields, not an
        /// order by TOU type.
        /// </summary>
        IEnumerable<ICalculatedBillItem> ICalculatedBill.BillItems
        {
            get { return NormalizedBillItems.Values; }
        }

        #endregion
    }
}
