/*
 * Models a utility bill for a meter over a date range: its period, cost totals, an estimated flag,
 * consumption and demand rates for each time-of-use period, and a list of line items. The copy
 * constructor builds a detached duplicate. It copies the scalar fields, clones each item through
 * BillItem's copy constructor and points every clone back at the new bill. It leaves the meter and
 * the tuning values unset.
 */
using System;
using System.Collections.Generic;

namespace Sytebex.Data.Model
{
    public class Bill : EqualableRecord<Bill>, IBill, IDataObject
    {
        /// <summary>
        /// Starts with an empty, non-null BillItems list; TuningBillValues is not initialized and
        /// stays null until assigned.
        /// </summary>
        public Bill()
        {
            BillItems = new List<BillItem>();
        }

        /// <summary>
        /// Chains to the default constructor first, so BillItems already exists when the clones are
        /// added below.
        /// </summary>
        public Bill(Bill orig) : this()
        {
            StartDate = orig.StartDate;
            EndDate = orig.EndDate;
            // no meter copy done here so that client still picks parent meter after clipboard copy is performed
            CreditCost = orig.CreditCost;
            MiscCost = orig.MiscCost;
            TaxCost = orig.TaxCost;
            TotalCost = orig.TotalCost;
            Estimated = orig.Estimated;
            PeriodMonth = orig.PeriodMonth;
            RecalculationRequired = orig.RecalculationRequired;
            ConsumptionRate = orig.ConsumptionRate;
            ConsumptionRateOnPeak = orig.ConsumptionRateOnPeak;
            ConsumptionRateOffPeak = orig.ConsumptionRateOffPeak;
            ConsumptionRatePartPeak = orig.ConsumptionRatePartPeak;
            ConsumptionRateSuperOnPeak = orig.ConsumptionRateSuperOnPeak;
            ConsumptionRateSuperOffPeak = orig.ConsumptionRateSuperOffPeak;
            DemandRate = orig.DemandRate;
            DemandRateOnPeak = orig.DemandRateOnPeak;
            DemandRateOffPeak = orig.DemandRateOffPeak;
            DemandRatePartPeak = orig.DemandRatePartPeak;
            DemandRateSuperOnPeak = orig.DemandRateSuperOnPeak;
            DemandRateSuperOffPeak = orig.DemandRateSuperOffPeak;
            // Each cloned item gets its Bill set here because BillItem's copy constructor copies
            // no owner; without this step the clones would have no parent bill.
            orig.BillItems.ForEachNullable(item =>
                                               {
                                                   var newItem = new BillItem(item) {Bill = this};

                                                   BillItems.Add(newItem);
                                               });
        }

        public virtual Meter Meter { get; set; }
        public virtual IList<BillItem> BillItems { get; set; }

        public virtual DateTime StartDate { get; set; }
        public virtual DateTime EndDate { get; set; }
        public virtual PeriodMonth PeriodMonth { get; set; }
        public virtual decimal? CreditCost { get; set; }
        public virtual decimal? MiscCost { get; set; }
        public virtual decimal? TaxCost { get; set; }
        public virtual decimal? TotalCost { get; set; }
        public virtual bool Estimated { get; set; }
        public virtual bool RecalculationRequired { get; set; }

        /// <summary>
        /// The plain rate and the five time-of-use variants are independent nullable values;
        /// nothing in this class derives one from another.
        /// </summary>
        public virtual decimal? ConsumptionRate { get; set; }
        public virtual decimal? ConsumptionRateOnPeak { get; set; }
        public virtual decimal? ConsumptionRateOffPeak { get; set; }
        public virtual decimal? ConsumptionRatePartPeak { get; set; }
        public virtual decimal? ConsumptionRateSuperOnPeak { get; set; }
        public virtual decimal? ConsumptionRateSuperOffPeak { get; set; }
        public virtual decimal? DemandRate { get; set; }
        public virtual decimal? DemandRateOnPeak { get; set; }
        public virtual decimal? DemandRateOffPeak { get; set; }
        public virtual decimal? DemandRatePartPeak { get; set; }
        public virtual decimal? DemandRateSuperOnPeak { get; set; }
        public virtual decimal? DemandRateSuperOffPeak { get; set; }

        public virtual IList<TuningBillValue> TuningBillValues { get; set; }

        /// <summary>
        /// Fixed tag identifying this object as a bill; it has no setter and does not depend on
        /// instance state.
        /// </summary>
        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.Bill; }
        }
    }
}
