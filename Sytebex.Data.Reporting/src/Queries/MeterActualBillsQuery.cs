/*
 * Builds the SQL for one meter's actual bills, one row per bill with its period year and month,
 * and with the usage and cost of three kinds of bill item spread into named columns. The
 * constructor puts a period-month filter and an end-date filter into the inherited Filters list
 * and also keeps them in properties, so a caller sets their values on those same objects before
 * BuildSql. BuildSql only fills the static template with MeterId and the filter text and returns
 * it; it runs nothing.
 */
using System;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Filters;

namespace Sytebex.Data.Reporting.Queries
{
    public class MeterActualBillsQuery : Query
    {
        /// <summary>
        /// Each BillItem row goes to one alias by its TouType: 1 fills the Consumption columns, 2
        /// the Demand columns and 5 the BilledDemand columns. These are LEFT joins, so a bill
        /// without an item of some type still returns, with nulls in that group. OrgBillId repeats
        /// b.Id so the row has the same column set as MeterCalculatedBillsQuery, where that column
        /// holds the matching actual bill.
        /// </summary>
        private static readonly string _sqlTemplate = @"
        select distinct
			m.Id as MeterId
			, m.Name as MeterName
			, b.Id as BillId
			, b.StartDate
			, b.EndDate
			, b.CreditCost
			, b.MiscCost
			, b.TaxCost
			, b.TotalCost
			, bi1.OnPeakUsage as OnPeakConsumption
			, bi1.OffPeakUsage as OffPeakConsumption
			, bi1.PartPeakUsage as PartPeakConsumption
			, bi1.SuperOffPeakUsage as SuperOffPeakConsumption
			, bi1.SuperOnPeakUsage as SuperOnPeakConsumption

            , bi1.OnPeakCost as OnPeakConsumptionCost
			, bi1.OffPeakCost as OffPeakConsumptionCost
			, bi1.PartPeakCost as PartPeakConsumptionCost
			, bi1.SuperOffPeakCost as SuperOffPeakConsumptionCost
			, bi1.SuperOnPeakCost as SuperOnPeakConsumptionCost

			, bi2.OnPeakUsage as OnPeakDemand
			, bi2.OffPeakUsage as OffPeakDemand
			, bi2.PartPeakUsage as PartPeakDemand
			, bi2.SuperOffPeakUsage as SuperOffPeakDemand
			, bi2.SuperOnPeakUsage as SuperOnPeakDemand

            , bi2.OnPeakCost as OnPeakDemandCost
			, bi2.OffPeakCost as OffPeakDemandCost
			, bi2.PartPeakCost as PartPeakDemandCost
			, bi2.SuperOffPeakCost as SuperOffPeakDemandCost
			, bi2.SuperOnPeakCost as SuperOnPeakDemandCost

			, bi5.OnPeakUsage as OnPeakBilledDemand
			, bi5.OffPeakUsage as OffPeakBilledDemand
			, bi5.PartPeakUsage as PartPeakBilledDemand
			, bi5.SuperOffPeakUsage as SuperOffPeakBilledDemand
			, bi5.SuperOnPeakUsage as SuperOnPeakBilledDemand

            , bi5.OnPeakCost as OnPeakBilledDemandCost
			, bi5.OffPeakCost as OffPeakBilledDemandCost
			, bi5.PartPeakCost as PartPeakBilledDemandCost
			, bi5.SuperOffPeakCost as SuperOffPeakBilledDemandCost
			, bi5.SuperOnPeakCost as SuperOnPeakBilledDemandCost

            , pm.Year
			, pm.Month
			, b.Id as OrgBillId
        from 
			Meter m
			INNER JOIN Bill b on m.Id = b.Meter_Id
			INNER JOIN PeriodMonth pm on pm.Id = b.PeriodMonth_Id
			LEFT JOIN BillItem bi1 on bi1.Bill_Id = b.Id and bi1.TouType = 1
			LEFT JOIN BillItem bi2 on bi2.Bill_Id = b.Id and bi2.TouType = 2
			LEFT JOIN BillItem bi5 on bi5.Bill_Id = b.Id and bi5.TouType = 5
        where
			m.Id = {MeterId}
			{where}
        order by
            b.EndDate
        ";

        public long MeterId { get; set; }
        public PeriodMonthFilter PeriodMonthFilter { get; set; }
        public DateRangeFilter DateRangeFilter { get; set; }
        
        public MeterActualBillsQuery()
        {
            PeriodMonthFilter = new PeriodMonthFilter { 
                Alias = "pm.Id",
            };
            Filters.Add(PeriodMonthFilter);

            DateRangeFilter = new DateRangeFilter
            {
                Alias = "b.EndDate"
            };
            Filters.Add(DateRangeFilter);
        }

        public override string BuildSql()
        {
            // MeterId is a long, so its text needs no quoting. The filter text follows the
            // existing m.Id condition, which is why true is passed; ProjectUtilitiesQuery has no
            // prior condition, passes false and writes the where keyword itself.
            return _sqlTemplate.Replace("{MeterId}", MeterId.ToString()).Replace("{where}", ComposeWhereClause(true));
        }
    }
}
