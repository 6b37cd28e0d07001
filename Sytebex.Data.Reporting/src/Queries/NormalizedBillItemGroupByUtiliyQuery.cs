/*
 * Builds the SQL that totals normalized bill items for one normalization method and scenario. It
 * gives one row per item of the chosen level, time-of-use type and utility, with summed usage and
 * cost for each peak band plus the sum-max figures. Each row also carries the default unit that
 * UtilityTouType records for its utility and TOU type. The constructor registers period-month,
 * level, utility and TOU type filters. BuildSql fills the template's tokens and switches to the
 * alternate columns when ScenarioType is Excel.
 */
using System;
using System.Linq;
using Sytebex.Data.Reporting.Filters;
using Sytebex.Data.Model;
using Sytebex.Data.Helpers;

namespace Sytebex.Data.Reporting.Queries
{
    public class NormalizedBillItemGroupByUtiliyQuery : Query
    {
        /// <summary>
        /// The inner join to UtilityTouType drops items whose utility has no entry for their TOU
        /// type. Every summed column has the exact form sum(nbi.XUsage) or sum(nbi.XCost), and
        /// BuildSql relies on that, matching the text up to the closing parenthesis.
        /// </summary>
        private static readonly string _sqlTemplate =
    @"
        select
              {level}.Id
              , {level}.Name
              , nbi.TouType
              , ut.Id UtilityId
              , ut.Name UtilityName
              , sum(nbi.OnPeakUsage) OnPeakUsage
              , sum(nbi.OnPeakCost) OnPeakCost
              , sum(nbi.OffPeakUsage) OffPeakUsage
              , sum(nbi.OffPeakCost) OffPeakCost
              , sum(nbi.PartPeakUsage) PartPeakUsage
              , sum(nbi.PartPeakCost) PartPeakCost
              , sum(nbi.SuperOffPeakUsage) SuperOffPeakUsage
              , sum(nbi.SuperOffPeakCost) SuperOffPeakCost
              , sum(nbi.SuperOnPeakUsage) SuperOnPeakUsage
              , sum(nbi.SuperOnPeakCost) SuperOnPeakCost
              , sum(nbi.SumMaxUsage) SumMaxUsage
              , sum(nbi.SumMaxCost) SumMaxCost
              , utt.DefaultUnit_Unit_Id ReportingUnitId
        from 
             NormalizedBillItem nbi
             inner join Meter m on m.Id = nbi.Meter_Id
             inner join Area a on a.Id = m.Area_Id
             inner join Site s on s.Id = a.Site_Id
             inner join Project p on p.Id = s.Project_Id
             inner join PeriodMonth pm on pm.Id = nbi.PeriodMonth_Id
             inner join Utility ut on ut.Id = m.Utility_Id
             inner join UtilityTouType utt on (utt.Utility_Id = ut.Id and utt.TouType = nbi.TouType)
        where
             nbi.NormalizationMethod = {normalizationMethod}
             and nbi.ScenarioType = {scenarioType}
             {where}
        group by
              {level}.Id
              , nbi.TouType
              , ut.Id
        order by
              {level}.Id
              , nbi.TouType
              , ut.Id";

        #region Row
        /// <summary>
        /// Id and Name belong to the level item; usage sums are double and cost sums decimal. Each
        /// field name matches a column alias or column name in the template.
        /// </summary>
        public class Row
        {
            public long Id { get; set; }
            public string Name { get; set; }

            public double OnPeakUsage { get; set; }
            public decimal OnPeakCost { get; set; }

            public double OffPeakUsage { get; set; }
            public decimal OffPeakCost { get; set; }
            public double PartPeakUsage { get; set; }

            public decimal PartPeakCost { get; set; }

            public double SuperOffPeakUsage { get; set; }

            public decimal SuperOffPeakCost { get; set; }

            public double SuperOnPeakUsage { get; set; }

            public decimal SuperOnPeakCost { get; set; }

            public double SumMaxUsage { get; set; }

            public decimal SumMaxCost { get; set; }

            public long UtilityId { get; set; }

            public string UtilityName { get; set; }

            public long TouType { get; set; }

            public long ReportingUnitId { get; set; }

        }
        #endregion

        public Level Level { get; set; }

        public NormalizationMethod NormalizationMethod { get; set; }

        public ScenarioType ScenarioType { get; set; }

        public PeriodMonthFilter PeriodMonthFilter { get; protected set; }

        public LevelFilter LevelFilter { get; protected set; }

        public UtilityFilter UtilityFilter { get; protected set; }

        public TouTypeFilter TouTypeFilter { get; protected set; }

        /// <summary>
        /// Each filter is tied to the column it compares: the TOU type filter to nbi.TouType and
        /// the utility filter to ut.Id. The level filter's alias is completed only when BuildSql
        /// replaces {level}.
        /// </summary>
        public NormalizedBillItemGroupByUtiliyQuery()
        {
            PeriodMonthFilter = new PeriodMonthFilter() { Alias = "nbi.PeriodMonth_Id" };
            Filters.Add(PeriodMonthFilter);

            LevelFilter = new LevelFilter() { Alias = "{level}.Id" };
            Filters.Add(LevelFilter);

            UtilityFilter = new UtilityFilter() { Alias = "ut.Id" };
            Filters.Add(UtilityFilter);

            TouTypeFilter = new TouTypeFilter() { Alias = "nbi.TouType" };
            Filters.Add(TouTypeFilter);
        }

        public override string BuildSql()
        {
            var sql = _sqlTemplate;
            var scenarioType = ScenarioType;

            if (ScenarioType == ScenarioType.Excel)
            {
                // Inserting 2 before the parenthesis switches the summed column and leaves the
                // alias, so sum(nbi.OnPeakUsage) OnPeakUsage becomes sum(nbi.OnPeakUsage2)
                // OnPeakUsage. The sum-max columns switch the same way.
                sql = sql.Replace("Usage)", "Usage2)");
                sql = sql.Replace("Cost)", "Cost2)");
                // Excel data is stored under the Baseline scenario; only the local copy changes,
                // so building the same query again reads the second columns too.
                scenarioType = ScenarioType.Baseline;
            }

            // {where} must be filled before {level}, since the level filter's condition holds the
            // {level}.Id alias.
            sql = sql.Replace("{where}", ComposeWhereClause(true));
            sql = sql.Replace("{level}", EnumHelpers.LevelToSql(Level));
            sql = sql.Replace("{normalizationMethod}", EnumHelpers.NormalizationMethodToSql(NormalizationMethod));
            sql = sql.Replace("{scenarioType}", EnumHelpers.ScenarioTypeToSql(scenarioType));
            return sql;
        }
    }

}
