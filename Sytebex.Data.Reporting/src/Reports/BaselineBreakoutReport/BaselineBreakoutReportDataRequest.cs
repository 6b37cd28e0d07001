/*
 * Request parameters for the baseline breakout report; extends the inherited request with report
 * years, an aggregation level and a utility id.
 */
using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Reports.BaselineBreakoutReport
{
	public class BaselineBreakoutReportDataRequest : DataRequestDateRangeProjItems
	{
		public IList<int> ReportYears { get; set; }

		public Level AggregationLevel { get; set; }

		public long UtilityId { get; set; }
	}
}
