/*
 * Baseline breakout report response type; it adds no members to the inherited DataResponse.
 */
namespace Sytebex.Data.Reporting.Reports.BaselineBreakoutReport
{
	public class BaselineBreakoutReportDataResponse : DataResponse
	{
	}
}
