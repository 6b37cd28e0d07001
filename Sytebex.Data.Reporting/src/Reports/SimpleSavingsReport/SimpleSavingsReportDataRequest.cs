using System;
using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Reports.SimpleSavingsReport
{
    /// <summary>
    /// Carries the inputs for the simple savings report on top of the date range and project items
    /// from the base request. AggregationLevel sets the structure level to group by, and the three
    /// Include flags choose which savings columns appear. No constructor is declared, so properties
    /// start at their defaults: ReportYears is null and every Include flag is false.
    /// </summary>
    public class SimpleSavingsReportDataRequest : DataRequestDateRangeProjItems
    {
        #region C'tor

        #endregion

        #region Properties

        /// <summary>
        /// Structure Level to show for report
        /// </summary>
        public Level AggregationLevel { get; set; }

        /// <summary>
        /// Reporting Years
        /// </summary>
        public System.Collections.Generic.IList<int> ReportYears { get; set; }

        /// <summary>
        /// Selected Utility Id.
        /// </summary>
        public long UtilityId { get; set; }

        /// <summary>
        /// Whether to show the cost as estimated or actual report
        /// </summary>
        public ReportCostOption CostOption { get; set; }

        /// <summary>
        /// Report Scenario Type.
        /// </summary>
        public ReportScenarioType ReportScenario { get; set; }

        /// <summary>
        /// When true, include the Unit Savings column
        /// </summary>
        public bool IncludeUnitSavings { get; set; }

        /// <summary>
        /// When true, include the KW Savings column
        /// </summary>
        public bool IncludeKWSavings { get; set; }

        /// <summary>
        /// When true, include the cost savings column
        /// </summary>
        public bool IncludeCostSavings { get; set; }

        #endregion
    }
}
