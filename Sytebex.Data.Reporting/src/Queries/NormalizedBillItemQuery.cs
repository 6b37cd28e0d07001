/*
 * Builds a SQL query that sums the time-of-use usage and cost columns of NormalizedBillItem per
 * entity at the chosen Level. It covers one normalization method, scenario type and TOU type, with
 * optional period-month and level filters. The constructor registers both filters with the base
 * Query, whose ComposeWhereClause turns them into the {where} text. BuildSql then fills the
 * template's tokens with SQL literals from EnumHelpers, and Row mirrors the selected column names.
 */
using System.Linq;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Filters;

namespace Sytebex.Data.Reporting.Queries
{
    public class NormalizedBillItemQuery : Query
    {
        public Level Level { get; set; }
        public NormalizationMethod NormalizationMethod { get; set; }
        public ScenarioType ScenarioType { get; set; }
        public TouType TouType { get; set; }
        public PeriodMonthFilter PeriodMonthFilter { get; protected set; }
        public LevelFilter LevelFilter { get; protected set; }

        public NormalizedBillItemQuery()
        {
            PeriodMonthFilter = new PeriodMonthFilter() { Alias = "nbi.PeriodMonth_Id" };
            Filters.Add(PeriodMonthFilter);

            // The alias holds the {level} token, which BuildSql turns into whatever
            // EnumHelpers.LevelToSql returns for Level.
            LevelFilter = new LevelFilter() { Alias = "{level}.Id" };
            Filters.Add(LevelFilter);
        }

        /// <summary>
        /// Property names match the select aliases, one row per level Id with the sums over all
        /// matching bill items.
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
        }

        public override string BuildSql()
        {
            var sql = _sqlTemplate;
            var scenarioType = ScenarioType;

            // Special case for ceramics data model, which uses scenarioType "Both".
            if (ScenarioType == ScenarioType.Both)
            {
                // The swap runs on the raw template before any token is filled, so only the
                // template's sum(...) columns change. For example, sum(nbi.OnPeakUsage)
                // OnPeakUsage becomes sum(nbi.OnPeakUsage2) OnPeakUsage, and the output alias,
                // which is not followed by a parenthesis, keeps the Row property name.
                sql = sql.Replace("Usage)", "Usage2)");
                sql = sql.Replace("Cost)", "Cost2)");
                // Only a local copy is changed, so the query keeps Both for later BuildSql calls.
                // The filter value must be Actual because "Both" is not stored
                // as a scenario type.
                scenarioType = ScenarioType.Actual;
            }

            // ComposeWhereClause(true) gives either an empty string or AND followed by the filter
            // conditions, so it can sit after the fixed conditions in the template.
            sql = sql.Replace("{where}", ComposeWhereClause(true));
            sql = sql.Replace("{level}", EnumHelpers.LevelToSql(Level));
            sql = sql.Replace("{normalizationMethod}", EnumHelpers.NormalizationMethodToSql(NormalizationMethod));
            sql = sql.Replace("{scenarioType}", EnumHelpers.ScenarioTypeToSql(scenarioType));
            sql = sql.Replace("{touType}", EnumHelpers.TouTypeToSql(TouType));
            return sql;
        }

        private static readonly string _sqlTemplate = @"
        select
              {level}.Id
              , {level}.Name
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
        from 
             NormalizedBillItem nbi
             inner join Meter m on m.Id = nbi.Meter_Id
             inner join Area a on a.Id = m.Area_Id
             inner join Site s on s.Id = a.Site_Id
             inner join Project p on p.Id = s.Project_Id
             inner join PeriodMonth pm on pm.Id = nbi.PeriodMonth_Id
        where
             nbi.NormalizationMethod = {normalizationMethod}
             and nbi.ScenarioType = {scenarioType}
             and nbi.TouType = {touType}
             {where}
        group by
              {level}.Id
        order by
              {level}.Id";
    }
}
