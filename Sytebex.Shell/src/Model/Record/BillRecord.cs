/*
 * Maps a Bill to and from an editable record that also implements IBill: its meter, billing
 * period, cost totals, estimated flag, and consumption and demand rates per time-of-use band.
 * Values are copied without unit conversion, and the BillItems list is shared by reference. The
 * billing month is carried in two forms: PeriodMonth is rebuilt on load, while PeriodMonthDateTime
 * is what ProduceDomainFromMe turns back into the stored period.
 */
using System;
using System.Collections.Generic;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Model;

namespace Sytebex.Shell.Model.Record
{
    public class BillRecord : AbstractRecord, IBill
    {
        public Meter Meter { get; set; }

        /// <summary>
        /// Editable form of the billing month. On save, the domain PeriodMonth is derived from this
        /// value alone, not from the PeriodMonth property.
        /// </summary>
        public DateTime PeriodMonthDateTime { get; set; }

        public IList<BillItem> BillItems { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public decimal? CreditCost { get; set; }

        public decimal? MiscCost { get; set; }

        public decimal? TaxCost { get; set; }

        public decimal? TotalCost { get; set; }

        public bool Estimated { get; set; }

        public PeriodMonth PeriodMonth { get; set; }

        /// <summary>
        /// Copied straight through; unlike BillItemRecord, no recalculation runs when this is set
        /// on load.
        /// </summary>
        public bool RecalculationRequired { get; set; }


        public decimal? ConsumptionRate { get; set; }
        public decimal? ConsumptionRateOnPeak { get; set; }
        public decimal? ConsumptionRateOffPeak { get; set; }
        public decimal? ConsumptionRatePartPeak { get; set; }
        public decimal? ConsumptionRateSuperOnPeak { get; set; }
        public decimal? ConsumptionRateSuperOffPeak { get; set; }
        public decimal? DemandRate { get; set; }
        public decimal? DemandRateOnPeak { get; set; }
        public decimal? DemandRateOffPeak { get; set; }
        public decimal? DemandRatePartPeak { get; set; }
        public decimal? DemandRateSuperOnPeak { get; set; }
        public decimal? DemandRateSuperOffPeak { get; set; }

        protected override void ApplyDomainToMe(object entity)
        {
            var bill = (Bill)entity;

            Id = bill.Id;


            Meter = bill.Meter;
            StartDate = bill.StartDate;
            EndDate = bill.EndDate;
            // A stored period is used by its Id. A bill without one falls back to its start date
            // encoded as year*100+month, so month 7 of year Y gives Y*100+7, with the month in the
            // last two digits.
            PeriodMonth = ModelHelpers.NewPeriodMonth(bill.PeriodMonth != null ? bill.PeriodMonth.Id : bill.StartDate.Year * 100 + bill.StartDate.Month);
            // PeriodMonthDateTime takes the period's EndDate, so a later save rebuilds the period
            // from that value.
            PeriodMonthDateTime = PeriodMonth.EndDate;
            BillItems = bill.BillItems;
            CreditCost = bill.CreditCost;
            MiscCost = bill.MiscCost;
            TaxCost = bill.TaxCost;
            TotalCost = bill.TotalCost;
            Estimated = bill.Estimated;
            RecalculationRequired = bill.RecalculationRequired;
            ConsumptionRate = bill.ConsumptionRate;
            ConsumptionRateOnPeak = bill.ConsumptionRateOnPeak;
            ConsumptionRateOffPeak = bill.ConsumptionRateOffPeak;
            ConsumptionRatePartPeak = bill.ConsumptionRatePartPeak;
            ConsumptionRateSuperOnPeak = bill.ConsumptionRateSuperOnPeak;
            ConsumptionRateSuperOffPeak = bill.ConsumptionRateSuperOffPeak;
            DemandRate = bill.DemandRate;
            DemandRateOnPeak = bill.DemandRateOnPeak;
            DemandRateOffPeak = bill.DemandRateOffPeak;
            DemandRatePartPeak = bill.DemandRatePartPeak;
            DemandRateSuperOnPeak = bill.DemandRateSuperOnPeak;
            DemandRateSuperOffPeak = bill.DemandRateSuperOffPeak;
        }
        public override object ProduceDomainFromMe()
        {
            var bo = new Bill();

            bo.Id = Id;


            bo.Meter = Meter;
            bo.StartDate = StartDate;
            bo.EndDate = EndDate;
            // Any edit to the PeriodMonth property is ignored here; only PeriodMonthDateTime
            // reaches the stored bill.
            bo.PeriodMonth = ModelHelpers.NewPeriodMonth(PeriodMonthDateTime);
            bo.BillItems = BillItems;
            bo.CreditCost = CreditCost;
            bo.MiscCost = MiscCost;
            bo.TaxCost = TaxCost;
            bo.TotalCost = TotalCost;
            bo.Estimated = Estimated;
            bo.RecalculationRequired = RecalculationRequired;
            bo.ConsumptionRate = ConsumptionRate;
            bo.ConsumptionRateOnPeak = ConsumptionRateOnPeak;
            bo.ConsumptionRateOffPeak = ConsumptionRateOffPeak;
            bo.ConsumptionRatePartPeak = ConsumptionRatePartPeak;
            bo.ConsumptionRateSuperOnPeak = ConsumptionRateSuperOnPeak;
            bo.ConsumptionRateSuperOffPeak = ConsumptionRateSuperOffPeak;
            bo.DemandRate = DemandRate;
            bo.DemandRateOnPeak = DemandRateOnPeak;
            bo.DemandRateOffPeak = DemandRateOffPeak;
            bo.DemandRatePartPeak = DemandRatePartPeak;
            bo.DemandRateSuperOnPeak = DemandRateSuperOnPeak;
            bo.DemandRateSuperOffPeak = DemandRateSuperOffPeak;
            return bo;
        }

        public override Type GetMappedType()
        {
            return typeof(Bill);
        }

        public override object GetNewDomainObject(Type parentEntityType, long parentEntityId, object parameter)
        {
            // Returns a blank Bill; the parent id and the other arguments are not applied.
            return new Bill();
        }
    }
}
