/*
 * Builds the SQL that reports a normalized square area for each item of a chosen level. For each
 * area, it takes a month-length weighted average of that area's history items for one
 * normalization method. It then sums those averages across the areas under each level item. The
 * period-month filter limits which months are averaged, the level filter limits which items are
 * reported, and Level picks the grouping column through LevelToSql.
 */
using System;
using System.Linq;
using Sytebex.Data.Reporting.Filters;
using Sytebex.Data.Model;
using Sytebex.Data.Helpers;

namespace Sytebex.Data.Reporting.Queries
{
    public class NormalizedAreaQuery : Query
    {
        /// <summary>
        /// Each area's average weighted by month length: 1000 over a 31-day month and 1200 over a
        /// 30-day month give (31000 + 36000) / 61 = about 1098.4. The areas' averages are then
        /// added, so an area counts once however many of its meters are joined.
        /// </summary>
        private static readonly string _sqlTemplate =
        @"
        select 
               x.Id
               , x.Name
               , sum(x.SquareAreaInternal) SquareAreaInternal
        from (
        select 
               {level}.Id
               , {level}.Name
               , sum(nahi.SquareArea * pm.Length)/sum(pm.Length) SquareAreaInternal
        from 
               NormalizedAreaHistoryItem nahi
               inner join PeriodMonth pm on pm.Id = nahi.PeriodMonth_Id
               inner join Area a on a.Id = nahi.Area_Id
               inner join Site s on s.Id = a.Site_Id
               inner join Project p on p.Id = s.Project_Id
               inner join Meter m on m.Area_Id = a.Id
        where
             nahi.NormalizationMethod={normalizationMethod}
             {where}
        group by
              {level}.Id
              , a.Id) x
        group by
              x.Id
        order by
              x.Id";

        #region Row
        /// <summary>
        /// SquareArea falls back to 0 when the computed value is null, for instance when every
        /// SquareArea in a group is null. Only areas with at least one meter appear, because the
        /// meter join is an inner join.
        /// </summary>
        public class Row
        {
            public long Id { get; set; }
            public string Name { get; set; }

            public double SquareArea
            {
                get { return (SquareAreaInternal == null ? 0 : SquareAreaInternal.Value); }
                set { SquareAreaInternal = value; }
            }
            internal double? SquareAreaInternal { get; set; }
        }
        #endregion

        public NormalizedAreaQuery()
        {
            // The period-month filter compares nahi.PeriodMonth_Id, so it limits which months
            // enter each weighted average rather than which areas appear.
            PeriodMonthFilter = new PeriodMonthFilter() { Alias = "nahi.PeriodMonth_Id" };
            Filters.Add(PeriodMonthFilter);

            LevelFilter = new LevelFilter() { Alias = "{level}.Id" };
            Filters.Add(LevelFilter);
        }

        public Level Level { get; set; }

        public NormalizationMethod NormalizationMethod { get; set; }

        public PeriodMonthFilter PeriodMonthFilter { get; private set; }
        public LevelFilter LevelFilter { get; private set; }

        public override string BuildSql()
        {
            // {where} is replaced before {level}, so the {level}.Id alias inside the level
            // filter's condition is resolved together with the template's own tokens.
            return _sqlTemplate.Replace("{where}", ComposeWhereClause(true))
                .Replace("{level}", EnumHelpers.LevelToSql(Level))
                .Replace("{normalizationMethod}", EnumHelpers.NormalizationMethodToSql(NormalizationMethod));
        }
    }

}
