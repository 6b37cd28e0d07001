/*
 * Builds a SQL string that lists the Id and Name of each entity at the chosen Level that has
 * meters, one row per entity, limited by the level and utility filters; LevelItemRow is the row
 * shape for its results.
 */
using System;
using System.Linq;

using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Filters;

namespace Sytebex.Data.Reporting.Queries.LevelItemQuery
{
    public class LevelItemRow
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }

    internal class LevelItemQuery : Query
    {
        public Level Level { get; set; }
        public LevelFilter LevelFilter { get; private set; }
        public UtilityFilter UtilityFilter { get; set; }

        public LevelItemQuery()
        {
            LevelFilter = new LevelFilter() { Alias = "{level}.Id" };
            Filters.Add(LevelFilter);

            UtilityFilter = new UtilityFilter { Alias = "u.Id" };
            Filters.Add(UtilityFilter);
        }

        public override string BuildSql()
        {
            // ComposeWhereClause(false) adds no leading AND because the filter text is the only
            // condition after where. {level} is replaced after {where}, so a {level} token in the
            // LevelFilter alias is filled too.
            return _sqlTemplate
                .Replace("{where}", ComposeWhereClause(false))
                .Replace("{level}", EnumHelpers.LevelToSql(Level));
        }

        private static readonly string _sqlTemplate = @"
        select
               {level}.Id
               , {level}.Name
        from 
                Meter m
                INNER JOIN Area a on a.Id = m.Area_Id
                INNER JOIN Site s on s.Id = a.Site_Id
                INNER JOIN Project p on p.Id = s.Project_Id
                INNER JOIN Utility u on u.Id = m.Utility_Id
        where
             {where}
        group by
             {level}.Id
        order by
             {level}.Id
        ";
    }
}
