/*
 * Adds no members of its own; all its content comes from DataResponse.
 */
namespace Sytebex.Data.Reporting.Reports.GuaranteedSavingsReport
{
	public class GuaranteedSavingsReportDataResponse : DataResponse
	{}
}
