/*
 * Builds the SQL for one meter's typical-year bills of one scenario, ordered by TMYMonth. Item
 * usage and cost are spread into consumption, demand and billed-demand columns, and degree-day
 * values are added. TMYBillRow adds the TMY-only fields to the calculated-bill row shape for
 * reading the result. Unlike the other meter bill queries, the constructor registers no filters
 * and BuildSql makes no user-defined column swap.
 */
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Queries
{
    public class MeterTMYBillsQuery : Query
    {
        /// <summary>
        /// The alias tbi3 joins TouType 5, not 3, and fills the BilledDemand columns. CDD and HDD
        /// come from the consumption item alone, and CDT and HDT return those same two values under
        /// a second name.
        /// </summary>
        private static readonly string _sqlTemplate = @"
      select distinct
			m.Id as MeterId
			, m.Name as MeterName
            , tb.ScenarioType
			, tb.Id as BillId
			, tb.TMYMonth
			, tb.Days
			, tb.CreditCost
			, tb.MiscCost
			, tb.TaxCost
			, tb.TotalCost

			, tbi1.OnPeakUsage as OnPeakConsumption
			, tbi1.OffPeakUsage as OffPeakConsumption
			, tbi1.PartPeakUsage as PartPeakConsumption
			, tbi1.SuperOffPeakUsage as SuperOffPeakConsumption
			, tbi1.SuperOnPeakUsage as SuperOnPeakConsumption

			, tbi1.OnPeakCost as OnPeakConsumptionCost
			, tbi1.OffPeakCost as OffPeakConsumptionCost
			, tbi1.PartPeakCost as PartPeakConsumptionCost
			, tbi1.SuperOffPeakCost as SuperOffPeakConsumptionCost
			, tbi1.SuperOnPeakCost as SuperOnPeakConsumptionCost

			, tbi2.OnPeakUsage as OnPeakDemand
			, tbi2.OffPeakUsage as OffPeakDemand
			, tbi2.PartPeakUsage as PartPeakDemand
			, tbi2.SuperOffPeakUsage as SuperOffPeakDemand
			, tbi2.SuperOnPeakUsage as SuperOnPeakDemand

			, tbi2.OnPeakCost as OnPeakDemandCost
			, tbi2.OffPeakCost as OffPeakDemandCost
			, tbi2.PartPeakCost as PartPeakDemandCost
			, tbi2.SuperOffPeakCost as SuperOffPeakDemandCost
			, tbi2.SuperOnPeakCost as SuperOnPeakDemandCost

			, tbi3.OnPeakUsage as OnPeakBilledDemand
			, tbi3.OffPeakUsage as OffPeakBilledDemand
			, tbi3.PartPeakUsage as PartPeakBilledDemand
			, tbi3.SuperOffPeakUsage as SuperOffPeakBilledDemand
			, tbi3.SuperOnPeakUsage as SuperOnPeakBilledDemand

            , tbi3.OnPeakCost as OnPeakBilledDemandCost
			, tbi3.OffPeakCost as OffPeakBilledDemandCost
			, tbi3.PartPeakCost as PartPeakBilledDemandCost
			, tbi3.SuperOffPeakCost as SuperOffPeakBilledDemandCost
			, tbi3.SuperOnPeakCost as SuperOnPeakBilledDemandCost

			, tbi1.CDD
			, tbi1.HDD
			, tbi1.CDD as CDT
			, tbi1.HDD as HDT
      from 
			Meter m
			INNER JOIN TMYBill tb on m.Id = tb.Meter_Id
			LEFT JOIN TMYBillItem tbi1 on tbi1.TMYBill_Id = tb.Id and tbi1.TouType = 1
			LEFT JOIN TMYBillItem tbi2 on tbi2.TMYBill_Id = tb.Id and tbi2.TouType = 2
			LEFT JOIN TMYBillItem tbi3 on tbi3.TMYBill_Id = tb.Id and tbi3.TouType = 5
      where
			m.Id = {MeterId}
      and tb.ScenarioType = {scenarioType}
			{where}
       order by tb.TMYMonth
        ";
        
        public long MeterId { get; set; }
        public ScenarioType ScenarioType { get; set; }

        public MeterTMYBillsQuery()
        {
        }

        public override string BuildSql()
        {
            // ScenarioType goes to the helper unchanged, so a UserDefined value is compared with
            // the stored rows as it is, with no switch to Calculated.
            return _sqlTemplate.Replace("{MeterId}", MeterId.ToString()).Replace("{scenarioType}", EnumHelpers.ScenarioTypeToSql(ScenarioType)).Replace("{where}", ComposeWhereClause(true));
        }
    }

    public class TMYBillRow : CalculatedBillRow
    {
        public ScenarioType ScenarioType { get; set; }
        public int TMYMonth { get; set; }
        public int Days { get; set; }

        /// <summary>
        /// These are nullable because the consumption item is left-joined and may be missing, which
        /// leaves all four degree columns null.
        /// </summary>
        public double? CDD { get; set; }
        public double? HDD { get; set; }
        public double? CDT { get; set; }
        public double? HDT { get; set; }
    }
}
