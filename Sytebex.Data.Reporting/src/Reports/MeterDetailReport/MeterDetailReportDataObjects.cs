/*
 * Request and response types for the meter detail report. The request adds a utility id, a report
 * scenario, a reference period end date and option, and a flag for always showing demand rows to
 * the inherited date range and project item fields.
 */
using System;
using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Reports.MeterDetailReport
{
    public class MeterDetailReportDataRequest : DataRequestDateRangeProjItems
    {
        #region Fields & Variables
        #region Properties
        public long UtilityId { get; set; }

        public ReportScenarioType ReportScenario { get; set; }
        public DateTime ReferencePeriodEndDate { get; set; }
        public ReferencePeriodParameterOption ReferencePeriodOption { get; set; }
        public Boolean AlwaysDisplayDemandRows { get; set; }
        #endregion
        #endregion

        #region Methods
        #region Constructors/Destructors
        public MeterDetailReportDataRequest(): base()
        { }

        #endregion
        #endregion
    }

    /// <summary>
    /// Declares no members of its own, so results travel only in what DataResponse provides.
    /// </summary>
    public class MeterDetailReportDataResponse : DataResponse
    {
        #region Constructors/Destructors
        public MeterDetailReportDataResponse() : base()
        { }


        #endregion
    }

}
