/*
 * Builds the SQL that finds the lowest and highest PeriodMonth id among normalized bills of one
 * normalization method whose scenario has ScenarioType 1. The bills are reached through scenario,
 * meter, area, site and project. A LevelFilter registered in the constructor narrows the result to
 * chosen items of the level set in Level.
 */
using System;
using System.Linq;
using Sytebex.Data.Reporting.Filters;
using Sytebex.Data.Model;
using Sytebex.Data.Helpers;

namespace Sytebex.Data.Reporting.Queries
{
    public class MinMaxNormalizedBillPeriodMonthQuery : Query
    {
        private static readonly string _sqlTemplate = 
    @"
        select
                min(nb.PeriodMonth_Id) MinPeriodMonthIdInternal
                , max(nb.PeriodMonth_Id) MaxPeriodMonthIdInternal
        from 
                NormalizedBill nb
                INNER JOIN Scenario sc on sc.Id = nb.Scenario_Id
                INNER JOIN Meter m on m.Id = sc.Meter_Id
                INNER JOIN Area a on a.Id = m.Area_Id
                INNER JOIN Site s on s.Id = a.Site_Id
                INNER JOIN Project p on p.Id = s.Project_Id
        where
             sc.ScenarioType = 1
             and nb.NormalizationMethod = {normalizationMethod}
             {where}";

        #region Row
        /// <summary>
        /// Over no matching rows min and max return null, and the getters then report 0 for both.
        /// </summary>
        public class Row
        {
            public long MinPeriodMonthId
            {
                get { return (MinPeriodMonthIdInternal == null ? 0 : MinPeriodMonthIdInternal.Value); }
                set { MinPeriodMonthIdInternal = value; }
            }

            public long MaxPeriodMonthId
            {
                get { return (MaxPeriodMonthIdInternal == null ? 0 : MaxPeriodMonthIdInternal.Value); }
                set { MaxPeriodMonthIdInternal = value; }
            }

            internal long? MinPeriodMonthIdInternal { get; set; }
            internal long? MaxPeriodMonthIdInternal { get; set; }
        }
        #endregion

        public Level Level { get; set; }
        public NormalizationMethod NormalizationMethod { get; set; }
        public LevelFilter LevelFilter { get; set; }

        public MinMaxNormalizedBillPeriodMonthQuery()
        {
            LevelFilter = new LevelFilter() { Alias = "{level}.Id" };
            Filters.Add(LevelFilter);
        }

        public override string BuildSql()
        {
            // {where} has to be filled before {level}, because the level filter's condition is
            // written with the {level}.Id alias and only the later replacement resolves it. True
            // is passed because the filter text follows the fixed scenario and method conditions.
            return _sqlTemplate.Replace("{where}", ComposeWhereClause(true))
                .Replace("{level}", EnumHelpers.LevelToSql(Level))
                .Replace("{normalizationMethod}", EnumHelpers.NormalizationMethodToSql(NormalizationMethod));
        }
    }

}
