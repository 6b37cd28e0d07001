/*
 * Holds the settings for the diagnostics report: the inherited date range, level and ids, plus the
 * limits that GetData checks each bill against.
 */
using Sytebex.Data.Model;
namespace Sytebex.Data.Reporting.Reports.DiagnosticsReport
{
    public class DiagnosticsReportDataRequest : DataRequestDateRangeProjItems
    {
        public ScenarioType ScenarioType { get; set; }
        public TouType TouType { get; set; }
        /// <summary>
        /// Day limits: a bill shorter than BillPeriod_ShortBills_Days or longer than
        /// BillPeriod_Gaps_Days gets a problem code, and a value of zero or less turns that check
        /// off.
        /// </summary>
        public int BillPeriod_Gaps_Days { get; set; }
        public int BillPeriod_ShortBills_Days { get; set; }
        /// <summary>
        /// Percent values are whole percents that GetData divides by 100, so 20 means 20%. Each
        /// check runs only when its value is above zero.
        /// </summary>
        public double LoadFactor_Min_Perc { get; set; }
        public double LoadFactor_Max_Perc { get; set; }
        public double UsageVsAverage_High_Perc { get; set; }
        public double UsageVsAverage_Low_Perc { get; set; }
        public double UsageVsPrevYear_High_Perc { get; set; }  // 10
        public double UsageVsPrevYear_Low_Perc { get; set; }  // 11
        public double CostVsAverage_High_Perc { get; set; }
        public double CostVsAverage_Low_Perc { get; set; }
        public double CostVsPrevYear_High_Perc { get; set; }  // 14
        public double CostVsPrevYear_Low_Perc { get; set; }  // 15
        public double DemandVsAverage_High_Perc { get; set; }
        public double DemandVsAverage_Low_Perc { get; set; }
        public double DemandVsPrevYear_High_Perc { get; set; }  // 12
        public double DemandVsPrevYear_Low_Perc { get; set; }  // 13
        public double RateVsUsage_High_Perc { get; set; }
        public double RateVsUsage_Low_Perc { get; set; }
        public ReportUnitType ReportUnitType { get; set; }
        /// <summary>
        /// A value above zero makes GetData restrict meters to that utility's type.
        /// </summary>
        public long UtilityId { get; set; }
        public ReportCostOption CostOption { get; set; }
        public TouType QuantityTouType { get; set; }
        public Unit QuantityUnit { get; set; }
    }
}
