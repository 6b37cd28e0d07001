/*
 * Response type that adds no members to the base DataResponse.
 */
using Sytebex.Data.Reporting.Reports;

namespace Sytebex.Data.Reporting.Reports.TimeAcrossItemsReport
{
	public class TimeAcrossItemsReportDataResponse : DataResponse
	{
		public TimeAcrossItemsReportDataResponse()
			: base()
		{
		}
	}
}
