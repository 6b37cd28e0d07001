/*
 * Sums normalized bill-item usage and cost for one normalization method, grouped by the chosen
 * level's entity, year, month and scenario. The constructor adds year, scenario and meter filters
 * that callers fill through properties, plus a fixed consumption-only filter. BuildSql may switch
 * the summed columns to their user-defined variants, which also rewrites the scenario filter. It
 * then fills in the where clause, the level alias and the method.
 */
using System.Linq;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Filters;

namespace Sytebex.Data.Reporting.Queries
{
    /// <summary>
    /// Sums the usage and cost of the consumption items of normalized bills per level entity,
    /// month and scenario.
    /// </summary>
    public class NormalizedBillQuery3 : Query
    {
        /// <summary>
        /// {level} is used as a table alias, so the text LevelToSql returns has to be one of the
        /// aliases joined here: m, a, s or p. The inner joins drop items whose meter has no area,
        /// site or project row.
        /// </summary>
        private static readonly string _sqlTemplate = @"
        select
              {level}.Id
              , {level}.Name
              , pm.Year
              , pm.Month
              , nbi.ScenarioType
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
             {where}
        group by
              {level}.Id
              , pm.Year
              , pm.Month
              , nbi.ScenarioType
        order by
              {level}.Id
              , pm.Year
              , pm.Month
              , nbi.ScenarioType";

        public Level Level { get; set; }
        public NormalizationMethod NormalizationMethod { get; set; }
        public YearFilter YearFilter { get; set; }
        public MeterFilter MeterFilter { get; set; }
        public ScenarioTypeFilter ScenarioTypeFilter { get; set; }

        public NormalizedBillQuery3()
        {
            YearFilter = new YearFilter
            {
                Alias = "nbi.PeriodMonth_Id",
            };
            Filters.Add(YearFilter);

            ScenarioTypeFilter = new ScenarioTypeFilter
            {
                Alias = "nbi.ScenarioType",
            };
            Filters.Add(ScenarioTypeFilter);

            MeterFilter = new MeterFilter
            {
                Alias = "nbi.Meter_Id",
            };
            Filters.Add(MeterFilter);

            // Energy is the consumption items alone; demand readings are no energy.
            Filters.Add(new TouTypeFilter { Alias = "nbi.TouType", TouTypes = { TouType.Consumption } });
        }

        public override string BuildSql()
        {
            var sql = _sqlTemplate;

            // The swap applies only when exactly one scenario is requested and it is UserDefined;
            // with none, or with two or more, the plain columns are summed. Matching the closing
            // parenthesis changes only the argument of each sum: "sum(nbi.OnPeakUsage)
            // OnPeakUsage" becomes "sum(nbi.OnPeakUsage2) OnPeakUsage", so output names stay the
            // same. SumMaxUsage and SumMaxCost switch too.
            if (this.ScenarioTypeFilter.ScenarioTypes.Count == 1 && this.ScenarioTypeFilter.ScenarioTypes[0] == ScenarioType.UserDefined
                )
            {
                sql = sql.Replace("Usage)", "Usage2)");
                sql = sql.Replace("Cost)", "Cost2)");

                // The filter is rewritten before ComposeWhereClause reads it, so the query selects
                // items stored as Calculated, and the ScenarioType column of the result carries
                // that value. The change stays in the filter after this call.
                ScenarioTypeFilter.ScenarioTypes[0] = ScenarioType.Calculated;
            }


            
            // This is filled in before {level}, so a {level} inside the filter text is resolved as
            // well.
            sql = sql.Replace("{where}", ComposeWhereClause(true));
            sql = sql.Replace("{level}", EnumHelpers.LevelToSql(Level));
            sql = sql.Replace("{normalizationMethod}", EnumHelpers.NormalizationMethodToSql(NormalizationMethod));

            return sql;
        }

        /// <summary>
        /// Columns map to properties by name. Usage sums are read as double and cost sums as
        /// decimal.
        /// </summary>
        public class Row
        {
            public long Id { get; set; }
            public string Name { get; set; }
            public int Year { get; set; }
            public int Month { get; set; }
            public int ScenarioType { get; set; }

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
    }
}
