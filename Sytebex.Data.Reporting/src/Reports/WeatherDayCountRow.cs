/*
 * Pairs a Weather_Id with a DayCount as one row of plain settable values.
 */
namespace Sytebex.Data.Reporting.Reports
{
    public class WeatherDayCountRow
    {
        public long Weather_Id { get; set; }
        public int DayCount { get; set; }
    }
}
