/*
 * Builds the SQL that lists the normalized bills of one meter for one normalization method and
 * scenario, in PeriodMonth order. Each row shows a bill's cost totals beside the usage and cost of
 * four kinds of bill item. The constructor registers three filters with the base Query. BuildSql
 * then fills the template's tokens from the properties and from ComposeWhereClause, whose
 * conditions follow the fixed ones. When ScenarioType is Excel, BuildSql reads alternate item and
 * total columns but still filters on the Baseline scenario.
 */
using System;
using System.Linq;
using Sytebex.Data.Reporting.Filters;
using Sytebex.Data.Model;
using NHibernate;
using Sytebex.Data.Helpers;

namespace Sytebex.Data.Reporting.Queries
{
    public class MeterNormalizedBillsQuery : Query
    {
        /// <summary>
        /// Each NormalizedBillItem alias is a left join limited to one TouType: 1, 2, 5 and 4 feed
        /// the consumption, demand, billed demand and PF columns. A bill with no item of one of
        /// those types still appears, with that group's ten columns null. Replace returns new
        /// strings, so this static text is never altered and every build starts from it.
        /// </summary>
        private static readonly string _sqlTemplate = @"
        select distinct
			m.Id as MeterId
			, m.Name as MeterName
			, nb.Id as BillId
			, pm.StartDate
			, pm.EndDate
			, nb.CreditCost
			, nb.MiscCost
			, nb.TaxCost
			, nb.TotalCost

			, nbi1.OnPeakUsage as OnPeakConsumption
			, nbi1.OffPeakUsage as OffPeakConsumption
			, nbi1.PartPeakUsage as PartPeakConsumption
			, nbi1.SuperOffPeakUsage as SuperOffPeakConsumption
			, nbi1.SuperOnPeakUsage as SuperOnPeakConsumption

			, nbi1.OnPeakCost as OnPeakConsumptionCost
			, nbi1.OffPeakCost as OffPeakConsumptionCost
			, nbi1.PartPeakCost as PartPeakConsumptionCost
			, nbi1.SuperOffPeakCost as SuperOffPeakConsumptionCost
			, nbi1.SuperOnPeakCost as SuperOnPeakConsumptionCost

			, nbi2.OnPeakUsage as OnPeakDemand
			, nbi2.OffPeakUsage as OffPeakDemand
			, nbi2.PartPeakUsage as PartPeakDemand
			, nbi2.SuperOffPeakUsage as SuperOffPeakDemand
			, nbi2.SuperOnPeakUsage as SuperOnPeakDemand

			, nbi2.OnPeakCost as OnPeakDemandCost
			, nbi2.OffPeakCost as OffPeakDemandCost
			, nbi2.PartPeakCost as PartPeakDemandCost
			, nbi2.SuperOffPeakCost as SuperOffPeakDemandCost
			, nbi2.SuperOnPeakCost as SuperOnPeakDemandCost

			, nbi5.OnPeakUsage as OnPeakBilledDemand
			, nbi5.OffPeakUsage as OffPeakBilledDemand
			, nbi5.PartPeakUsage as PartPeakBilledDemand
			, nbi5.SuperOffPeakUsage as SuperOffPeakBilledDemand
			, nbi5.SuperOnPeakUsage as SuperOnPeakBilledDemand

            , nbi5.OnPeakCost as OnPeakBilledDemandCost
			, nbi5.OffPeakCost as OffPeakBilledDemandCost
			, nbi5.PartPeakCost as PartPeakBilledDemandCost
			, nbi5.SuperOffPeakCost as SuperOffPeakBilledDemandCost
			, nbi5.SuperOnPeakCost as SuperOnPeakBilledDemandCost

			, nbi4.OnPeakUsage as OnPeakPF
			, nbi4.OffPeakUsage as OffPeakPF
			, nbi4.PartPeakUsage as PartPeakPF
			, nbi4.SuperOffPeakUsage as SuperOffPeakPF
			, nbi4.SuperOnPeakUsage as SuperOnPeakPF

            , nbi4.OnPeakCost as OnPeakPFCost
			, nbi4.OffPeakCost as OffPeakPFCost
			, nbi4.PartPeakCost as PartPeakPFCost
			, nbi4.SuperOffPeakCost as SuperOffPeakPFCost
			, nbi4.SuperOnPeakCost as SuperOnPeakPFCost

            , pm.Year
			, pm.Month
            , nb.NormalizationMethod
        from 
			Meter m
			INNER JOIN NormalizedBill nb on m.Id = nb.Meter_Id
			INNER JOIN PeriodMonth pm on pm.Id = nb.PeriodMonth_Id
			LEFT JOIN NormalizedBillItem nbi1 on nbi1.NormalizedBill_Id = nb.Id and nbi1.TouType = 1
			LEFT JOIN NormalizedBillItem nbi2 on nbi2.NormalizedBill_Id = nb.Id and nbi2.TouType = 2
			LEFT JOIN NormalizedBillItem nbi5 on nbi5.NormalizedBill_Id = nb.Id and nbi5.TouType = 5
			LEFT JOIN NormalizedBillItem nbi4 on nbi4.NormalizedBill_Id = nb.Id and nbi4.TouType = 4
        where
			m.Id = {MeterId}
            and nb.NormalizationMethod = {normalizationMethod}
            and nb.ScenarioType = {scenarioType}
			{where}
        order by
            pm.Id
        ";
        public long MeterId { get; set; }
        public NormalizationMethod NormalizationMethod { get; set; }
        public ScenarioType ScenarioType { get; set; }

        public YearFilter YearFilter { get; set; }
        public PeriodMonthFilter PeriodMonthFilter { get; set; }
        public DateRangeFilter DateRangeFilter { get; set; }
        /// <summary>
        /// Each filter is bound to the column its condition compares: the year filter to
        /// nb.PeriodMonth_Id, the period-month filter to pm.Id and the date range to pm.EndDate.
        /// Adding them to Filters is what lets ComposeWhereClause include them.
        /// </summary>
        public MeterNormalizedBillsQuery()
        {
            YearFilter = new YearFilter() { Alias = "nb.PeriodMonth_Id" };
            Filters.Add(YearFilter);

            PeriodMonthFilter = new PeriodMonthFilter() { Alias = "pm.Id" };
            Filters.Add(PeriodMonthFilter);

            DateRangeFilter = new DateRangeFilter() { Alias = "pm.EndDate" };
            Filters.Add(DateRangeFilter);
        }

        public override string BuildSql()
        {
            var sql = _sqlTemplate;
            var scenarioType = ScenarioType;

            // For Excel the second set of columns is read under the Baseline scenario; only the
            // local copy changes, so a second build picks the Excel columns again.
            if (ScenarioType == ScenarioType.Excel)
            {
                // Putting 2 before " as" switches the source column and keeps the alias, so
                // nbi1.OnPeakUsage as OnPeakConsumption becomes nbi1.OnPeakUsage2 as
                // OnPeakConsumption. CreditCost, MiscCost and TaxCost carry no alias and keep
                // their usual columns.
                sql = sql.Replace("Usage as", "Usage2 as");
                sql = sql.Replace("Cost as", "Cost2 as");
                // TotalCost is selected without an alias, so it gets one here and keeps its column
                // name after switching to TotalCost2.
                sql = sql.Replace("TotalCost", "TotalCost2 as TotalCost");
                scenarioType = ScenarioType.Baseline;
            }

            //edge case since a year begins at the beginning of the month of the start of the year really.
            var startingMonth = YearFilter.StartingMonth == 1 ? 12 : YearFilter.StartingMonth - 1;
            sql = sql.Replace("{MeterId}", MeterId.ToString());
            // The month before YearFilter.StartingMonth goes into any {endingMonth} token, with
            // January (1) wrapping to December (12) and 4 giving 3.
            sql = sql.Replace("{endingMonth}", startingMonth.ToString());
            sql = sql.Replace("{normalizationMethod}", EnumHelpers.NormalizationMethodToSql(NormalizationMethod));
            sql = sql.Replace("{scenarioType}", EnumHelpers.ScenarioTypeToSql(scenarioType));
            // The filter text is inserted last, so none of the earlier replacements can touch it.
            sql = sql.Replace("{where}", ComposeWhereClause(true));
            return sql;
        }
    }

}
