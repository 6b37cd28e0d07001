/*
 * Empty response type for the pie chart report; it adds nothing to DataResponse.
 */
using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Reports.PieChartReport
{
	public class PieChartReportDataResponse : DataResponse
	{
	}
}
