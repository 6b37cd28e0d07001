using System;
using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Reports
{
    /// <summary>
    /// Request for the bills of a date range: DateRangeOption says which of the other members
    /// apply (StartDate and EndDate, the last MonthCount months, or the months from
    /// StartYear/StartMonth to EndYear/EndMonth), and DataGroupByOption how the months are grouped.
    /// </summary>
    public class DataRequestDateRange : DataRequest
    {
        public DateRangeParameterOption DateRangeOption { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int MonthCount { get; set; }
        public int StartMonth { get; set; }
        public int StartYear { get; set; }
        public int EndMonth { get; set; }
        public int EndYear { get; set; }
        public DataGroupBy DataGroupByOption { get; set; }
    }
}
