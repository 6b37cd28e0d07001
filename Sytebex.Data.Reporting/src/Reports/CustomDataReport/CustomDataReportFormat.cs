/*
 * Report layout choices and TOU data options, where Both combines the two flags into 3.
 */
namespace Sytebex.Data.Reporting.Reports.CustomDataReport
{
    public enum CustomDataReportFormat
    {
        TimeAcross,
        TimeDown
    }

    public enum TOUDataOption
    {
        BrokenByTOU = 1,
        SummedMaxed = 2,
        Both = BrokenByTOU | SummedMaxed,
    }
}
