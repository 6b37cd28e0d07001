/*
 * Request parameters for the guaranteed-savings report. The date range and project items come from
 * the base request, and the members here choose the measurement basis, grouping, years, title and
 * which series and markers the report shows.
 */
namespace Sytebex.Data.Reporting.Reports.GuaranteedSavingsReport
{
	using System.Collections.Generic;
	using Sytebex.Data.Model;	

	public class GuaranteedSavingsReportDataRequest:DataRequestDateRangeProjItems
	{				
		public ReportUnitType ReportUnitType{get;set;}		
		public long UtilityId{get;set;}		
		public ReportCostOption CostOption{get;set;}		
		public TouType QuantityTouType {get; set;}
		public Unit QuantityUnit{get;set;}		
		public Level AggregationLevel{get;set;}		
		public IList<int> ReportYears{get;set;}
		public string ReportTitle{get;set;}				
		/// <summary>
		/// Unlike the members around them, these four series flags are plain public fields rather
		/// than properties.
		/// </summary>
		public bool IncludeTarget;
		public bool IncludeGuaranteedSavings;
		public bool IncludeActualSavings;
		public bool IncludeOverUnder;
		public bool ShowEvents{get;set;}
		public bool ShowModifications{get;set;}
		public ReportScenarioType ReportScenario{get;set;}
	}
}
