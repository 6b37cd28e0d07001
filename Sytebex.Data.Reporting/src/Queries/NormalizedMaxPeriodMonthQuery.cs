/*
 * Builds a SQL query that finds, for each entity at the chosen Level, the smallest and largest
 * PeriodMonth_Id among its NormalizedBill rows for one normalization method, with an optional
 * level filter.
 */
using System.Linq;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Filters;

namespace Sytebex.Data.Reporting.Queries
{
    public class NormalizedMaxPeriodMonthQuery : Query
    {
        public Level Level { get; set; }
        public NormalizationMethod NormalizationMethod { get; set; }
        public LevelFilter LevelFilter { get; set; }

        public NormalizedMaxPeriodMonthQuery()
        {
            LevelFilter = new LevelFilter() { Alias = "{level}.Id" };
            Filters.Add(LevelFilter);
        }

        public class Row
        {
            public long Id { get; set; }
            public string Name { get; set; }
            /// <summary>
            /// The select aliases name these nullable internal properties, and the public
            /// properties read them with null turned into 0. Callers therefore get 0 where the
            /// query returned no period month.
            /// </summary>
            internal long? MinPeriodMonthIdInternal { get; set; }
            public long MinPeriodMonthId { get { return MinPeriodMonthIdInternal ?? 0; } set { MinPeriodMonthIdInternal = value; } }
            internal long? MaxPeriodMonthIdInternal { get; set; }
            public long MaxPeriodMonthId { get { return MaxPeriodMonthIdInternal ?? 0; } set { MaxPeriodMonthIdInternal = value; } }
        }
 
        public override string BuildSql()
        {
            // {level} is replaced after {where} so the {level} token in the LevelFilter alias is
            // filled too. With no filter text, {where} becomes empty and only the normalization
            // method condition remains.
            return _sqlTemplate
                .Replace("{where}", ComposeWhereClause(true))
                .Replace("{level}", EnumHelpers.LevelToSql(Level))
                .Replace("{normalizationMethod}", EnumHelpers.NormalizationMethodToSql(NormalizationMethod));
        }

        private static readonly string _sqlTemplate = @"
        select
              {level}.Id
              , {level}.Name
              , min(nb.PeriodMonth_Id) MinPeriodMonthIdInternal
              , max(nb.PeriodMonth_Id) MaxPeriodMonthIdInternal
        from 
             NormalizedBill nb
             inner join Meter m on m.Id = nb.Meter_Id
             inner join Area a on a.Id = m.Area_Id
             inner join Site s on s.Id = a.Site_Id
             inner join Project p on p.Id = s.Project_Id
        where
             nb.NormalizationMethod = {normalizationMethod}
             {where}
        group by
              {level}.Id
        order by
              {level}.Id";
    }
}
