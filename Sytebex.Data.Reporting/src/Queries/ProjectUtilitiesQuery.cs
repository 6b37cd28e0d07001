using System.Linq;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Filters;

namespace Sytebex.Data.Reporting.Queries
{
    public class ProjectUtilitiesQuery : Query
    {
        /// <summary>
        /// The joins yield one row per meter, and distinct collapses them to one row per utility.
        /// </summary>
        private static readonly string _sqlTemplate = @"
        select distinct
			u.Id as UtilityId
			, u.Name as UtilityName
			, u.UtilityBaseType as UtilityBaseType
        from 
			Meter m
			INNER JOIN Area a on a.Id = m.Area_Id
			INNER JOIN Site s on s.Id = a.Site_Id
			INNER JOIN Project p on p.Id = s.Project_Id
			INNER JOIN Utility u on u.Id = m.Utility_Id
        {where}
        order by
            u.Id
        ";

        public Level Level { get; set; }
        public LevelFilter LevelFilter { get; private set; }
        public UtilityFilter UtilityFilter { get; set; }

        public ProjectUtilitiesQuery()
        {
            LevelFilter = new LevelFilter { Alias = "{level}.Id", };
            Filters.Add(LevelFilter);

            UtilityFilter = new UtilityFilter { Alias = "u.Id", };
            Filters.Add(UtilityFilter);
        }

        public override string BuildSql()
        {
            var sql = _sqlTemplate;
            // Passing false gives the conditions without a leading connective, because this
            // template has no earlier condition to join them to.
            var whereClause = ComposeWhereClause(false);
            // With no filter condition the placeholder becomes empty, and every utility that has a
            // meter linked to an area, site and project is returned.
            sql = sql.Replace("{where}", string.IsNullOrEmpty(whereClause) ? "" : "where " + whereClause);
            return sql;
        }

        public class Row
        {
            public long UtilityId { get; set; }
            public string UtilityName { get; set; }
            public int UtilityBaseType { get; set; }
        }
    }
}
