/*
 * Builds a SQL WHERE fragment that limits the date column named by Alias to a range set by an
 * optional start date and an optional end date. Each date is written as a quoted yyyy-MM-dd
 * literal, so any time of day is dropped.
 */
using System;

namespace Sytebex.Data.Reporting.Filters
{
    public class DateRangeFilter : Filter
    {
        private const string _sqlDateFormat = "yyyy-MM-dd";

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public string Alias { get; set; }

        public override string ComposeWhereClause()
        {
            string whereClause = "";

            // Both dates give an inclusive BETWEEN. Only a start date gives ">=" and only an end
            // date gives "<=".
            if (StartDate != null && EndDate != null)
            {
                whereClause = "{DateRange} between '{dr1}' and '{dr2}'";
                whereClause = whereClause.Replace("{dr1}", this.StartDate.Value.ToString(_sqlDateFormat));
                whereClause = whereClause.Replace("{dr2}", this.EndDate.Value.ToString(_sqlDateFormat));
            }
            else if (StartDate != null)
            {
                whereClause = "{DateRange} >= '{dr1}'";
                whereClause = whereClause.Replace("{dr1}", this.StartDate.Value.ToString(_sqlDateFormat));
            }
            else if (EndDate != null)
            {
                whereClause = "{DateRange} <= '{dr2}'";
                whereClause = whereClause.Replace("{dr2}", this.EndDate.Value.ToString(_sqlDateFormat));
            }

            // With neither date set, whereClause is still empty here, so the result is "" and no
            // restriction is applied.
            whereClause = whereClause.Replace("{DateRange}", this.Alias);

            return whereClause;
        }
    }
}
