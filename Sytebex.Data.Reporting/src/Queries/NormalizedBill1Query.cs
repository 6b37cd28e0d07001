/*
 * Bill totals are summed into rows keyed by level entity and utility. The constructor registers
 * three filters in Filters, which feed the where clause. BuildSql fills the template as text.
 * Under Excel it switches to the second total column and the Baseline scenario. It then inserts
 * the where clause, then the level alias, then the enum values from EnumHelpers.
 */
using System;
using System.Linq;
using Sytebex.Data.Reporting.Filters;
using Sytebex.Data.Model;
using Sytebex.Data.Helpers;

namespace Sytebex.Data.Reporting.Queries
{
    /// <summary>
    /// Sums bill totals per level entity and utility.
    /// </summary>
    public class NormalizedBill1Query : Query
    {
        /// <summary>
        /// All joins are inner, so a bill is dropped if its meter has no area, site, project or
        /// utility row. {level} must become an alias from this from clause for the SQL to run.
        /// </summary>
        private static readonly string _sqlTemplate = 
    @"
        select
              {level}.Id
              , {level}.Name
              , sum(nb.CreditCost) CreditCost
              , sum(nb.MiscCost) MiscCost
              , sum(nb.TaxCost) TaxCost
              , sum(nb.TotalCost) TotalCost
              , ut.Id UtilityId
              , ut.Name UtilityName
        from 
             NormalizedBill nb
             inner join Meter m on m.Id = nb.Meter_Id
             inner join Area a on a.Id = m.Area_Id
             inner join Site s on s.Id = a.Site_Id
             inner join Project p on p.Id = s.Project_Id
             inner join PeriodMonth pm on pm.Id = nb.PeriodMonth_Id
             inner join Utility ut on ut.Id = m.Utility_Id

        where
             nb.NormalizationMethod = {normalizationMethod}
             and nb.ScenarioType = {scenarioType}
             {where}
        group by
              {level}.Id
              , ut.Id
        order by
              {level}.Id
              , ut.Id";

        #region Row
        /// <summary>
        /// No property receives the CreditCost column, so it is not read into the row.
        /// </summary>
        public class Row
        {
            public long Id { get; set; }
            public string Name { get; set; }

            public decimal MiscCost { get; set; }

            public decimal TaxCost { get; set; }

            public decimal TotalCost { get; set; }

            public long UtilityId { get; set; }

            public string UtilityName { get; set; }
        }
        #endregion

        /// <summary>
        /// Picks the joined table whose Id and Name key each row; it also retargets the LevelFilter
        /// alias.
        /// </summary>
        public Level Level { get; set; }

        public NormalizationMethod NormalizationMethod { get; set; }

        public ScenarioType ScenarioType { get; set; }

        public PeriodMonthFilter PeriodMonthFilter { get; set; }

        public LevelFilter LevelFilter { get; set; }

        public UtilityFilter UtilityFilter { get; set; }

        public NormalizedBill1Query()
        {
            PeriodMonthFilter = new PeriodMonthFilter() { Alias = "nb.PeriodMonth_Id" };
            Filters.Add(PeriodMonthFilter);

            // The alias keeps the placeholder, so this filter compares against the Id of whichever
            // level table Level selects at build time.
            LevelFilter = new LevelFilter() { Alias = "{level}.Id" };
            Filters.Add(LevelFilter);

            UtilityFilter = new UtilityFilter() { Alias = "ut.Id" };
            Filters.Add(UtilityFilter);
        }

        public override string BuildSql()
        {
            var sql = _sqlTemplate;
            // Copied so the Excel branch can override the scenario sent to SQL without changing
            // the property.
            var scenarioType = ScenarioType;

            // Excel has a multi column cost
            if (ScenarioType == ScenarioType.Excel)
            {
                // Only the sum argument ends in "TotalCost)", so "sum(nb.TotalCost) TotalCost"
                // becomes "sum(nb.TotalCost2) TotalCost" and the result column keeps its name.
                sql = sql.Replace("TotalCost)", "TotalCost2)");
                // Only the local copy changes, so building again reads TotalCost2 too.
                scenarioType = ScenarioType.Baseline;
            }

            // The where clause goes in before {level} is replaced so the level alias of the filter
            // is resolved too.
            sql = sql.Replace("{where}", ComposeWhereClause(true));
            sql = sql.Replace("{level}", EnumHelpers.LevelToSql(Level));
            sql = sql.Replace("{normalizationMethod}", EnumHelpers.NormalizationMethodToSql(NormalizationMethod));
            sql = sql.Replace("{scenarioType}", EnumHelpers.ScenarioTypeToSql(scenarioType));
            return sql;
        }
    }

}
