/*
 * Builds a SQL query that sums NormalizedBill costs per entity at the chosen Level and per year
 * starting at StartingMonth, for one normalization method and scenario type. Year and level
 * filters are optional. The same CASE expression in select, group by and order by maps each period
 * month to its year, so all three copies must stay identical for the grouping to match. As in
 * NormalizedBillQuery, the Both case reads TotalCost2 and writes Actual back into ScenarioType.
 */
using System.Globalization;
using System.Linq;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Filters;

namespace Sytebex.Data.Reporting.Queries
{
    public class NormalizedBillYearlyQuery : Query
    {
        public Level Level { get; set; }
        public NormalizationMethod NormalizationMethod { get; set; }
        public ScenarioType ScenarioType { get; set; }
        public YearFilter YearFilter { get; set; }
        public LevelFilter LevelFilter { get; set; }
        public int StartingMonth { get; set; }

        public NormalizedBillYearlyQuery()
        {
            // With a starting month of 1 the CASE leaves pm.Year unchanged for months 1 to 12, so
            // years are calendar years.
            StartingMonth = 1;
            YearFilter = new YearFilter() { Alias = "nb.PeriodMonth_Id" };
            Filters.Add(YearFilter);

            LevelFilter = new LevelFilter() { Alias = "{level}.Id" };
            Filters.Add(LevelFilter);
        }

        public class Row
        {
            public long Id { get; set; }
            public string Name { get; set; }
            public decimal MiscCost { get; set; }
            public decimal TaxCost { get; set; }
            public decimal CreditCost { get; set; }
            public decimal TotalCost { get; set; }
            /// <summary>
            /// Year is the adjusted year from the CASE expression, not pm.Year.
            /// </summary>
            public int Year { get; set; }
        }

        public override string BuildSql()
        {
            var sql = _sqlTemplate;

            // Special case for ceramics data model, which uses scenarioType "Both".
            if (ScenarioType == ScenarioType.Both)
            {
                sql = sql.Replace("TotalCost)", "TotalCost2)");
                ScenarioType = ScenarioType.Actual;
            }

            sql = sql.Replace("{where}", ComposeWhereClause(true));
            sql = sql.Replace("{level}", EnumHelpers.LevelToSql(Level));
            // Example with StartingMonth 7: a 2020 period month with Month 3 fails Month>=7 and is
            // counted in 2019, while Month 8 of 2020 stays in 2020. InvariantCulture keeps the
            // number as plain digits.
            sql = sql.Replace("{startingMonth}", StartingMonth.ToString(CultureInfo.InvariantCulture));
            sql = sql.Replace("{normalizationMethod}", EnumHelpers.NormalizationMethodToSql(NormalizationMethod));
            sql = sql.Replace("{scenarioType}", EnumHelpers.ScenarioTypeToSql(ScenarioType));
            return sql;
        }

        private static readonly string _sqlTemplate = @"
        select
              {level}.Id
              , {level}.Name
              , sum(nb.CreditCost) CreditCost
              , sum(nb.MiscCost) MiscCost
              , sum(nb.TaxCost) TaxCost
              , sum(nb.TotalCost) TotalCost
              , Case WHEN pm.Month>={startingMonth} THEN pm.Year ELSE pm.Year-1 END Year
        from 
             NormalizedBill nb
             inner join Meter m on m.Id = nb.Meter_Id
             inner join Area a on a.Id = m.Area_Id
             inner join Site s on s.Id = a.Site_Id
             inner join Project p on p.Id = s.Project_Id
             inner join PeriodMonth pm on pm.Id = nb.PeriodMonth_Id
        where
             nb.NormalizationMethod = {normalizationMethod}
             and nb.ScenarioType = {scenarioType}
             {where}
        group by
              {level}.Id
              , Case WHEN pm.Month>={startingMonth} THEN pm.Year ELSE pm.Year-1 END
        order by
              {level}.Id
              , Case WHEN pm.Month>={startingMonth} THEN pm.Year ELSE pm.Year-1 END";
    }
}
