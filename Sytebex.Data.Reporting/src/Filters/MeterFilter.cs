/*
 * Builds a WHERE fragment that restricts the column named by Alias to the listed meter Ids. For
 * example, Ids {3, 7} give "Alias IN (3,7)", and an empty list gives "".
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Sytebex.Data.Reporting.Filters
{
    public class MeterFilter : Filter
    {
        public MeterFilter()
        {
            this.Ids = new List<long>();
        }

        public string Alias { get; set; }
 
        public IList<long> Ids { get; set; }

        public override string ComposeWhereClause()
        {
            if (Ids.Count == 0)
            {
                return string.Empty;
            }

            // Even a single Id uses IN, e.g. "Alias IN (3)".
            string whereClause = "{MeterId} IN ({IdList})";

            string idList = string.Join(",", Ids.Select(x => x.ToString(CultureInfo.InvariantCulture)));
            whereClause = whereClause.Replace("{IdList}", idList)
                                     .Replace("{MeterId}", this.Alias);

            return whereClause;
        }        
    }
}
