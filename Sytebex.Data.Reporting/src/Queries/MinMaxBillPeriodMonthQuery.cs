/*
 * Builds the SQL that finds the lowest and highest PeriodMonth id among bills, joined through
 * meter, area, site and project so that a LevelFilter can restrict them to chosen items of one
 * level. BuildSql fills {where} from the filters, then swaps {level} for the text LevelToSql gives
 * for Level, which also completes the filter's {level}.Id alias.
 */
using System;
using System.Linq;
using Sytebex.Data.Reporting.Filters;
using Sytebex.Data.Model;
using Sytebex.Data.Helpers;

namespace Sytebex.Data.Reporting.Queries
{
    public class MinMaxBillPeriodMonthQuery : Query
    {
        private static readonly string _sqlTemplate =
    @"
        select
                min(b.PeriodMonth_Id) MinPeriodMonthIdInternal
                , max(b.PeriodMonth_Id) MaxPeriodMonthIdInternal
        from 
                Bill b
                INNER JOIN Meter m on m.Id = b.Meter_Id
                INNER JOIN Area a on a.Id = m.Area_Id
                INNER JOIN Site s on s.Id = a.Site_Id
                INNER JOIN Project p on p.Id = s.Project_Id
        where
             {where}";

        #region Row
        /// <summary>
        /// Min and max over no matching bills give nulls, which land in the Internal properties;
        /// the public getters report that case as 0.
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
        public LevelFilter LevelFilter { get; set; }

        public MinMaxBillPeriodMonthQuery()
        {
            LevelFilter = new LevelFilter() { Alias = "{level}.Id" };
            Filters.Add(LevelFilter);
        }

        public override string BuildSql()
        {
            var sql = _sqlTemplate;
            // False is passed here, where the filter text is the whole condition; the other
            // queries pass true, with their filter text following fixed conditions.
            var where = this.ComposeWhereClause(false);
            sql = sql.Replace("{where}", where);
            // With no filter conditions the bare where keyword would be left at the end of the
            // statement, so it is stripped; the template holds the word only once.
            if (string.IsNullOrEmpty(where))
            {
                sql = sql.Replace("where", "");
            }
            sql = sql.Replace("{level}", EnumHelpers.LevelToSql(Level));
            return sql;
        }
    }

}
