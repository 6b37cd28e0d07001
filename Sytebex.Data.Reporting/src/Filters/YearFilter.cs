/*
 * Builds a SQL condition keeping rows whose PeriodMonth, referred to by the Alias column, falls in
 * one of the listed years. It is empty when Years is null or empty.
 */
using System.Globalization;
using System.Linq;

namespace Sytebex.Data.Reporting.Filters
{
	public class YearFilter : Filter
	{
        public YearFilter()
        {
            StartingMonth = 1;
        }

        public int StartingMonth { get; set; }

		public System.Collections.Generic.IList<int> Years { get; set; }

		public string Alias { get; set; }

		public override string ComposeWhereClause()
		{
			if (Years != null && Years.Any())
			{
				var where = "{periodMonthId} IN ( SELECT Id from PeriodMonth WHERE {yearCondition} IN ({years}))";

                var yearCondition = "Year";

			    // With StartingMonth 7 and Years [2024], months 7 to 12 count toward the following
			    // year, so 2024 covers July 2023 through June 2024.
			    if (StartingMonth > 1)
			    {
                    yearCondition = "CASE WHEN Month>={startingMonth} THEN Year+1 ELSE Year END";
			    }

                where = where.Replace("{yearCondition}", yearCondition);
				var years = string.Join(",", Years.Select(x => x.ToString(CultureInfo.InvariantCulture)));
				return where.Replace("{years}", years).Replace("{startingMonth}", StartingMonth.ToString(CultureInfo.InvariantCulture)).Replace("{periodMonthId}", Alias);
			}

			return "";
		}
	}
}
