/*
 * Pairs the Garvivik report request with its own response type.
 */
namespace Sytebex.Data.Reporting.Reports.StateOfGarvivikReport
{
    public class StateOfGarvivikReportDataResponse : DataResponse
    {
    }
}
