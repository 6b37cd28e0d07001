using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Reports.PieChartReport
{
	/// <summary>
	/// This request class exists primarily for validation in navigation since
	/// it forces you to always specify a date range (the meter year by default) 
	/// and a month type.
	/// </summary>
	public class PieChartReportDataRequest : DataRequestDateRangeProjItems
	{
		/// <summary>
		/// The service compares this with "Cost" to choose a cost report; any other value means
		/// consumption.
		/// </summary>
		public string CostOrConsumption { get; set; }

		public ReportUnitType ReportUnitType { get; set; }

		public long UtilityId { get; set; }
		public ReportCostOption CostOption { get; set; }
		public TouType QuantityTouType { get; set; }
		public Unit QuantityUnit { get; set; }
	}
}
