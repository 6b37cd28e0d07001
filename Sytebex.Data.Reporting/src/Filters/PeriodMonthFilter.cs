/*
 * Builds a WHERE fragment on a period-month column by comparing the Ids of up to two PeriodMonth
 * bounds. The Ids are written as unquoted invariant-culture numbers, and either bound may be null.
 */
using System.Globalization;

using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Filters
{
    public class PeriodMonthFilter : Filter
    {
        public PeriodMonth PeriodMonth1 { get; set; }

        public PeriodMonth PeriodMonth2 { get; set; }

        public string Alias { get; set; }

        public override string ComposeWhereClause()
        {
            string whereClause;
            
            // Both bounds give an inclusive BETWEEN on their Ids. Only PeriodMonth1 gives ">=",
            // only PeriodMonth2 gives "<=", and neither gives "".
            if (PeriodMonth1 != null && PeriodMonth2 != null)
            {
                whereClause = "{PeriodMonthId} BETWEEN {pm1} AND {pm2}";
                whereClause = whereClause.Replace("{pm1}", PeriodMonth1.Id.ToString(CultureInfo.InvariantCulture));
                whereClause = whereClause.Replace("{pm2}", PeriodMonth2.Id.ToString(CultureInfo.InvariantCulture));
            }
            else if (PeriodMonth1 != null)
            {
                whereClause = "{PeriodMonthId} >= {pm1}";
                whereClause = whereClause.Replace("{pm1}", PeriodMonth1.Id.ToString(CultureInfo.InvariantCulture));
            }
            else if (PeriodMonth2 != null)
            {
                whereClause = "{PeriodMonthId} <= {pm2}";
                whereClause = whereClause.Replace("{pm2}", PeriodMonth2.Id.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                whereClause = "";
            }

            // The column is substituted once, after every branch. The empty branch has no token,
            // so it stays "".
            whereClause = whereClause.Replace("{PeriodMonthId}", this.Alias);

            return whereClause;
        }
    }
}
