/*
 * Holds the settings for a time-across-items report as settable properties added to the date-range
 * and project-items request base. It has no logic and checks no values, so any code that reads
 * these properties must validate them itself.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Reports.TimeAcrossItemsReport
{
	public class TimeAcrossItemsReportDataRequest : DataRequestDateRangeProjItems
	{
		//==============================================================================================
		//======= Properties ===========================================================================
		//==============================================================================================
		public String CostOrConsumption { get; set; }
		public Sytebex.Data.Model.Level AggregationLevel { get; set; }

		/// <summary>
		/// Nothing initializes this list, so it stays null until a caller assigns one.
		/// </summary>
		public IList<Int32> ReportYears { get; set; }
		/// <summary>
		/// Left at 0 when not assigned.
		/// </summary>
		public Int64 UtilityId { get; set; }

		public ReportCostOption CostOption { get; set; }
		public TouType QuantityTouType { get; set; }

		public ReportScenarioType ReportScenario { get; set; }

		public NormalizationMethod NormalizationMethod { get; set; }

		/// <summary>
		/// The constructor assigns none of these flags, so each Boolean option is false unless a
		/// caller sets it.
		/// </summary>
		public Boolean OneGraphPerYear { get; set; }

		public Boolean PageBreakForEachNewYear { get; set; }

		public Boolean DontDisplayGraphs { get; set; }

		public Boolean MarkHighAndLowValues { get; set; }

		public Boolean AddTotals { get; set; }

		public Boolean ShowEvents { get; set; }

		public Boolean ShowModifications { get; set; }

		//==============================================================================================
		//======= Constructors =========================================================================
		//==============================================================================================
		public TimeAcrossItemsReportDataRequest()
			: base()
		{

		}
	}
}
