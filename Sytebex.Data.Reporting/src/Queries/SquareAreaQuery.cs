/*
 * Builds a SQL query that sums SquareArea per entity at the chosen Level. For each area it uses
 * the AreaHistoryItem rows of the latest period month whose EffectiveDate is on or before
 * EffectiveDate. The inner query finds that period month per area and is the only place the level
 * filter applies; the outer join then keeps just the matching history rows.
 */
using System;
using System.Linq;
using Sytebex.Data.Extensions;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Filters;

namespace Sytebex.Data.Reporting.Queries
{
    public class SquareAreaQuery : Query
    {
        public Level Level { get; set; }
        public LevelFilter LevelFilter { get; private set; }
        public DateTime EffectiveDate { get; set; }

        public SquareAreaQuery()
        {
            // The 1 suffix points the filter at the inner query's a1, s1 and p1 aliases once
            // {level} is filled; a {level} value of s would give s1.Id.
            LevelFilter = new LevelFilter() { Alias = "{level}1.Id" };
            Filters.Add(LevelFilter);
        }

        public class Row
        {
            public long Id { get; set; }
            public string Name { get; set; }
            public double SquareArea { get; set; }
        }

        public override string BuildSql()
        {
            // The filter text goes into {where1} behind the fixed EffectiveDate condition, hence
            // the leading AND. {level} is replaced last so it also reaches the token in that text.
            return _sqlTemplate
                .Replace("{effectiveDate}", EffectiveDate.ToSql(true))
                .Replace("{where1}",ComposeWhereClause(true))
                .Replace("{level}", EnumHelpers.LevelToSql(Level));
        }

        private static readonly string _sqlTemplate = @"
        select 
           {level}.Id
           , {level}.Name
           , sum(ahi.SquareArea)  SquareArea
        from 
             AreaHistoryItem ahi
             inner join Area a on a.Id = ahi.Area_Id
             inner join Site s on s.Id = a.Site_Id
             inner join Project p on p.Id = s.Project_Id
             inner join (
                   select 
                         a1.Id Id
                         , MAX(ahi1.PeriodMonth_Id) PeriodMonth_Id
                   from 
                         AreaHistoryItem ahi1
                         inner join Area a1 on a1.Id = ahi1.Area_Id
                         inner join Site s1 on s1.Id = a1.Site_Id
                         inner join Project p1 on p1.Id = s1.Project_Id
                   where 
                         ahi1.EffectiveDate <= {effectiveDate}
                         {where1}
                   group by
                        a1.Id
                   order by 
                        ahi1.PeriodMonth_Id desc) ax on ax.Id = ahi.Area_Id AND ax.PeriodMonth_Id = ahi.PeriodMonth_Id
        group by
              {level}.Id
        order by 
              {level}.Id";
    }
}
