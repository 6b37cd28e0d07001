/*
 * Returns one row that tells whether any MeterTouType row has each TOU period, by taking the Max
 * of each flag over the whole table. BuildSql returns the fixed template, and no filters are
 * registered or applied, so the result covers every meter. On an empty table each Max is null.
 */
using System.Linq;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Filters;

namespace Sytebex.Data.Reporting.Queries
{
    public class ProjectTouPeriodsQuery : Query
    {
        private static readonly string _sqlTemplate = @"
        select 
        Max(HasOnPeak) as HasOnPeak,
        Max(HasOffPeak) as HasOffPeak,
        Max(HasPartPeak) as HasPartPeak,
        Max(HasSuperOffPeak) as HasSuperOffPeak,
        Max(HasSuperOnPeak) as HasSuperOnPeak
        from MeterTouType mtt
        ";

        public ProjectTouPeriodsQuery()
        {
        }

        public override string BuildSql()
        {
            var sql = _sqlTemplate;
            return sql;
        }

        public class Row
        {
            public bool HasOnPeak { get; set; }
            public bool HasOffPeak { get; set; }
            public bool HasPartPeak { get; set; }
            public bool HasSuperOffPeak { get; set; }
            public bool HasSuperOnPeak { get; set; }
        }
    }
}
