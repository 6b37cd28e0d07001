/*
 * Builds a SQL query that sums the credit, misc, tax and total costs of NormalizedBill per entity
 * at the chosen Level, for one normalization method and scenario type. Period-month and level
 * filters are optional. When ScenarioType is Both, BuildSql reads the TotalCost2 column for the
 * total and filters on Actual.
 */
using System.Linq;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Filters;

namespace Sytebex.Data.Reporting.Queries
{
    public class NormalizedBillQuery : Query
    {
        public Level Level { get; set; }
        public NormalizationMethod NormalizationMethod { get; set; }
        public ScenarioType ScenarioType { get; set; }
        public PeriodMonthFilter PeriodMonthFilter { get; set; }
        public LevelFilter LevelFilter { get; set; }

        public NormalizedBillQuery()
        {
            PeriodMonthFilter = new PeriodMonthFilter() { Alias = "nb.PeriodMonth_Id" };
            Filters.Add(PeriodMonthFilter);

            LevelFilter = new LevelFilter() { Alias = "{level}.Id" };
            Filters.Add(LevelFilter);
        }

        /// <summary>
        /// Property names match the select aliases. Only TotalCost is redirected in the Both case;
        /// the other three sums always read their own columns.
        /// </summary>
        public class Row
        {
            public long Id { get; set; }
            public string Name { get; set; }
            public decimal MiscCost { get; set; }
            public decimal TaxCost { get; set; }
            public decimal CreditCost { get; set; }
            public decimal TotalCost { get; set; }
        }

        public override string BuildSql()
        {
            var sql = _sqlTemplate;

            // Special case for ceramics data model, which uses scenarioType "Both".
            if (ScenarioType == ScenarioType.Both)
            {
                sql = sql.Replace("TotalCost)", "TotalCost2)");
                // This writes Actual back into the property, so a second BuildSql call on the same
                // instance sees Actual and keeps sum(nb.TotalCost).
                ScenarioType = ScenarioType.Actual;
            }

            // {level} is filled after {where} so the {level} token in the LevelFilter alias is
            // replaced as well.
            sql = sql.Replace("{where}", ComposeWhereClause(true));
            sql = sql.Replace("{level}", EnumHelpers.LevelToSql(Level));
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
        order by
              {level}.Id";
    }
}
