/*
 * Builds a SQL query that sums NormalizedBill costs per entity at the chosen Level, per year and
 * month of the bill's period month and per scenario type, for one normalization method. Year,
 * scenario-type and meter filters supply all other conditions through {where}. There is no level
 * filter and no {scenarioType} token, so the scenario types come only from ScenarioTypeFilter.
 */
using System.Linq;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Filters;

namespace Sytebex.Data.Reporting.Queries
{
    public class NormalizedBillQuery2 : Query
    {
        public Level Level { get; set; }
        public NormalizationMethod NormalizationMethod { get; set; }
        public YearFilter YearFilter { get; set; }
        public MeterFilter MeterFilter { get; set; }
        public ScenarioTypeFilter ScenarioTypeFilter { get; set; }

        public NormalizedBillQuery2()
        {
            YearFilter = new YearFilter() { Alias = "nb.PeriodMonth_Id" };
            Filters.Add(YearFilter);

            ScenarioTypeFilter = new ScenarioTypeFilter() { Alias = "nb.ScenarioType" };
            Filters.Add(ScenarioTypeFilter);

            MeterFilter = new MeterFilter() { Alias = "nb.Meter_Id" };
            Filters.Add(MeterFilter);
        }

        /// <summary>
        /// One row per level Id, year, month and scenario type, in that sort order; ScenarioType
        /// holds the selected nb.ScenarioType value as an int.
        /// </summary>
        public class Row
        {
            public long Id { get; set; }
            public string Name { get; set; }
            public int Year { get; set; }
            public int Month { get; set; }
            public int ScenarioType { get; set; }
            public decimal MiscCost { get; set; }
            public decimal TaxCost { get; set; }
            public decimal CreditCost { get; set; }
            public decimal TotalCost { get; set; }
        }

        public override string BuildSql()
        {
            var sql = _sqlTemplate;

            // Special case for ceramics data model, which uses scenarioType "Both".
            if (ScenarioTypeFilter.ScenarioTypes.Count == 1 && ScenarioTypeFilter.ScenarioTypes[0] == ScenarioType.Both)
            {
                sql = sql.Replace("TotalCost)", "TotalCost2)");
                // The filter's list is changed in place before ComposeWhereClause runs, so the
                // where text asks for Actual, and the list holds Actual after the call.
                ScenarioTypeFilter.ScenarioTypes[0] = ScenarioType.Actual;
            }

            sql = sql.Replace("{where}", ComposeWhereClause(true));
            sql = sql.Replace("{level}", EnumHelpers.LevelToSql(Level));
            sql = sql.Replace("{normalizationMethod}", EnumHelpers.NormalizationMethodToSql(NormalizationMethod));
            return sql;
        }

        private static readonly string _sqlTemplate = @"
        select
              {level}.Id
              , {level}.Name
              , pm.Year
              , pm.Month
              , nb.ScenarioType
              , sum(nb.CreditCost) CreditCost
              , sum(nb.MiscCost) MiscCost
              , sum(nb.TaxCost) TaxCost
              , sum(nb.TotalCost) TotalCost
        from 
             NormalizedBill nb
             inner join Meter m on m.Id = nb.Meter_Id
             inner join Area a on a.Id = m.Area_Id
             inner join Site s on s.Id = a.Site_Id
             inner join Project p on p.Id = s.Project_Id
             inner join PeriodMonth pm on pm.Id = nb.PeriodMonth_Id
        where
             nb.NormalizationMethod = {normalizationMethod}
             {where}
        group by
              {level}.Id
              , pm.Year
              , pm.Month
              , nb.ScenarioType
        order by
              {level}.Id
              , pm.Year
              , pm.Month
              , nb.ScenarioType";
    }
}
