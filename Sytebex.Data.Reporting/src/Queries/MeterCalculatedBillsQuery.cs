/*
 * Builds the SQL for one meter's calculated bills of one scenario. The rows have the same shape as
 * the actual-bill rows, plus a group of power-factor columns and the id of the actual bill that
 * ends on the same date. As in the actual-bill query, the constructor keeps its period-month and
 * end-date filters both in properties and in Filters. BuildSql may rewrite the column list for the
 * user-defined scenario, and that step also changes ScenarioType, which the later scenario
 * substitution reads.
 */
using System;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Filters;

namespace Sytebex.Data.Reporting.Queries
{
    public class MeterCalculatedBillsQuery : Query
    {
        /// <summary>
        /// TouType 4 items fill the PF columns, and 1, 2 and 5 fill the same groups as for actual
        /// bills. The Bill join matches only on meter and an identical EndDate, so OrgBillId is
        /// null when no actual bill ends that day. BuildSql searches for the exact "Usage as" and
        /// "Cost as" spacing in the item columns, so that spacing has to stay.
        /// </summary>
        private static readonly string _sqlTemplate = @"
        select distinct
			m.Id as MeterId
			, m.Name as MeterName
			, cb.Id as BillId
			, cb.StartDate
			, cb.EndDate
			, cb.CreditCost
			, cb.MiscCost
			, cb.TaxCost
			, cb.TotalCost
			, cbi1.OnPeakUsage as OnPeakConsumption
			, cbi1.OffPeakUsage as OffPeakConsumption
			, cbi1.PartPeakUsage as PartPeakConsumption
			, cbi1.SuperOffPeakUsage as SuperOffPeakConsumption
			, cbi1.SuperOnPeakUsage as SuperOnPeakConsumption

            , cbi1.OnPeakCost as OnPeakConsumptionCost
			, cbi1.OffPeakCost as OffPeakConsumptionCost
			, cbi1.PartPeakCost as PartPeakConsumptionCost
			, cbi1.SuperOffPeakCost as SuperOffPeakConsumptionCost
			, cbi1.SuperOnPeakCost as SuperOnPeakConsumptionCost

			, cbi2.OnPeakUsage as OnPeakDemand
			, cbi2.OffPeakUsage as OffPeakDemand
			, cbi2.PartPeakUsage as PartPeakDemand
			, cbi2.SuperOffPeakUsage as SuperOffPeakDemand
			, cbi2.SuperOnPeakUsage as SuperOnPeakDemand

            , cbi2.OnPeakCost as OnPeakDemandCost
			, cbi2.OffPeakCost as OffPeakDemandCost
			, cbi2.PartPeakCost as PartPeakDemandCost
			, cbi2.SuperOffPeakCost as SuperOffPeakDemandCost
			, cbi2.SuperOnPeakCost as SuperOnPeakDemandCost

			, cbi5.OnPeakUsage as OnPeakBilledDemand
			, cbi5.OffPeakUsage as OffPeakBilledDemand
			, cbi5.PartPeakUsage as PartPeakBilledDemand
			, cbi5.SuperOffPeakUsage as SuperOffPeakBilledDemand
			, cbi5.SuperOnPeakUsage as SuperOnPeakBilledDemand

            , cbi5.OnPeakCost as OnPeakBilledDemandCost
			, cbi5.OffPeakCost as OffPeakBilledDemandCost
			, cbi5.PartPeakCost as PartPeakBilledDemandCost
			, cbi5.SuperOffPeakCost as SuperOffPeakBilledDemandCost
			, cbi5.SuperOnPeakCost as SuperOnPeakBilledDemandCost

			, cbi4.OnPeakUsage as OnPeakPF
			, cbi4.OffPeakUsage as OffPeakPF
			, cbi4.PartPeakUsage as PartPeakPF
			, cbi4.SuperOffPeakUsage as SuperOffPeakPF
			, cbi4.SuperOnPeakUsage as SuperOnPeakPF

            , cbi4.OnPeakCost as OnPeakPFCost
			, cbi4.OffPeakCost as OffPeakPFCost
			, cbi4.PartPeakCost as PartPeakPFCost
			, cbi4.SuperOffPeakCost as SuperOffPeakPFCost
			, cbi4.SuperOnPeakCost as SuperOnPeakPFCost

            , pm.Year
			, pm.Month
			, b.Id as OrgBillId
        from 
			Meter m
			INNER JOIN CalculatedBill cb on m.Id = cb.Meter_Id
			INNER JOIN PeriodMonth pm on pm.Id = cb.PeriodMonth_Id
			LEFT JOIN CalculatedBillItem cbi1 on cbi1.CalculatedBill_Id = cb.Id and cbi1.TouType = 1
			LEFT JOIN CalculatedBillItem cbi2 on cbi2.CalculatedBill_Id = cb.Id and cbi2.TouType = 2
			LEFT JOIN CalculatedBillItem cbi5 on cbi5.CalculatedBill_Id = cb.Id and cbi5.TouType = 5
			LEFT JOIN CalculatedBillItem cbi4 on cbi4.CalculatedBill_Id = cb.Id and cbi4.TouType = 4
            LEFT JOIN Bill b on b.Meter_Id = cb.Meter_Id and b.EndDate = cb.EndDate
        where
			m.Id = {MeterId}
            and cb.ScenarioType = {scenarioType}
			{where}
        order by
            cb.EndDate
        ";

        public long MeterId { get; set; }
        public ScenarioType ScenarioType { get; set; }
        public PeriodMonthFilter PeriodMonthFilter { get; set; }
        public DateRangeFilter DateRangeFilter { get; set; }

        public MeterCalculatedBillsQuery()
        {
            PeriodMonthFilter = new PeriodMonthFilter
            {
                Alias = "pm.Id",
            };

            Filters.Add(PeriodMonthFilter);

            DateRangeFilter = new DateRangeFilter
            {
                Alias = "cb.EndDate"
            };
            Filters.Add(DateRangeFilter);
        }
        
        public override string BuildSql()
        {
            var sql = _sqlTemplate;

            // For user-defined figures the query reads the columns with a 2 suffix. For example,
            // "cbi1.OnPeakCost as OnPeakConsumptionCost" becomes "cbi1.OnPeakCost2 as
            // OnPeakConsumptionCost". "cb.TotalCost" becomes "cb.TotalCost2 as TotalCost", so the
            // output name stays TotalCost. CreditCost, MiscCost and TaxCost have no " as" after
            // them and stay unchanged.
            if (ScenarioType == ScenarioType.UserDefined)
            {
                sql = sql.Replace("Usage as", "Usage2 as");
                sql = sql.Replace("Cost as", "Cost2 as");
                sql = sql.Replace("TotalCost", "TotalCost2 as TotalCost");

                // This runs before the {scenarioType} substitution, so the where clause selects
                // rows stored as Calculated. The property keeps that value afterwards, so another
                // BuildSql on the same object reads the plain columns.
                ScenarioType = ScenarioType.Calculated;
            }

            sql = sql.Replace("{MeterId}", MeterId.ToString());
            sql = sql.Replace("{scenarioType}", EnumHelpers.ScenarioTypeToSql(ScenarioType));
            sql = sql.Replace("{where}", ComposeWhereClause(true));

            return sql;
        }
    }
}
