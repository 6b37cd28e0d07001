/*
 * Builds a building-breakout report: it gathers aggregation-level, date-range and report-unit
 * settings, turns them into one data request for the reporting service, and keeps the service's
 * response. The constructor either takes settings from a supplied parameter list or sets defaults,
 * then publishes the three parameters through ReportParameters. GetData must run before
 * ValidateResultData, because validation reads the response that GetData stores.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Reports;
using Sytebex.Data.Reporting.Reports.BuildingBreakoutReport;
using Sytebex.Data.Reporting.Services;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;

namespace Sytebex.UI.Reporting.Reports.BuildingBreakoutReport
{
    public class BuildingBreakoutReport : AbstractReport
    {
        private readonly IReportingServices _reportingService;
        /// <summary>
        /// Response from the last GetData call; ValidateResultData reads its Errors.
        /// </summary>
        private DataResponse dataResponse;

        public BuildingBreakoutReport(IReportingServices reportingService, IList<AbstractReportParameter> reportParameters = null)
        {
            _reportingService = reportingService;
            Name = Strings.ReportName_BuildingBreakout;

            if (reportParameters != null)
            {
                foreach (var parameter in reportParameters)
                {
                    // Matching is on the exact runtime type, so a subclass of these parameter
                    // types is skipped. If the list holds the same type twice, the later entry
                    // wins.
                    if (parameter.GetType() == typeof(AggregationLevelParameter))
                    {
                        AggregationLevelParameter = (AggregationLevelParameter) parameter;
                    }

                    else if (parameter.GetType() == typeof(DateRangeParameter))
                    {
                        // The date range is copied through its constructor, while the other two
                        // parameters keep the caller's instances.
                        DateRangeParameter = new DateRangeParameter((DateRangeParameter) parameter);
                    }
                    else if (parameter.GetType() == typeof(ReportUnitReportParameter))
                    {
                        ReportUnitParameter = (ReportUnitReportParameter) parameter;
                    }
                }
            }
            else
            {
                // Defaults when no list is given: Site or Area aggregation starting at Site, a
                // default date range, and total cost as the unit.
                AggregationLevelParameter = new AggregationLevelParameter()
                {
                    AggregationLevel = new SingleChoice<Level>()
                    {
                        List = {Level.Site,Level.Area},
                        Value = Level.Site,
                    }
                };

                DateRangeParameter = new DateRangeParameter();

                ReportUnitParameter = new ReportUnitReportParameter()
                {
                    ReportUnitType = SingleChoice<ReportUnitType>.FromEnum(ReportUnitType.Cost),
                    CanSelectCostOption = true,
                    CanSelectQuantityOption = true,
                    AllowQuantityForAllUtilities = true,
                    AllowPowerFactor = false,
                    EquivKbtuQuantityForAllUtilities = true,
                    CanSelectTouPeriod = true,
                    CostOption = ReportCostOption.Total
                };
            }


            // If a supplied list lacked one of the three types, its property stays unset and this
            // list holds null in that slot.
            ReportParameters = new List<AbstractReportParameter>()
            {
                (AbstractReportParameter) AggregationLevelParameter,
                (AbstractReportParameter) DateRangeParameter,
                (AbstractReportParameter) ReportUnitParameter
            };
        }


        public AggregationLevelParameter AggregationLevelParameter { get; protected set; }
        public DateRangeParameter DateRangeParameter { get; protected set; }
        public ReportUnitReportParameter ReportUnitParameter { get; protected set; }

        public override DataSet GetData()
        {
            // A fresh template and empty data set are set on each call, so a null service response
            // still returns an empty typed data set.
            ReportTemplate = new BuildingBreakoutReportTemplate();
            DataSet = new BuildingBreakoutReportDataSet();

            var buildingBreakoutDataRequest = new BuildingBreakoutReportDataRequest(){AggregationLevel = (Level)AggregationLevelParameter.AggregationLevel,Ids = new List<long>()};

            // Level takes the selected value directly, while AggregationLevel above goes through
            // the Level cast on the choice object.
            buildingBreakoutDataRequest.Level = AggregationLevelParameter.AggregationLevel.Value;

            buildingBreakoutDataRequest.DateRangeOption = (DateRangeParameterOption) DateRangeParameter.DateRangeParameterOption;
            buildingBreakoutDataRequest.StartDate = DateRangeParameter.StartDate;
            buildingBreakoutDataRequest.EndDate = DateRangeParameter.EndDate;
            buildingBreakoutDataRequest.MonthCount = DateRangeParameter.MonthCount;

            buildingBreakoutDataRequest.CostOption = ReportUnitParameter.CostOption;
            buildingBreakoutDataRequest.ReportUnitType = (ReportUnitType) ReportUnitParameter.ReportUnitType;
            buildingBreakoutDataRequest.UtilityId = ReportUnitParameter.UtilityId;
            buildingBreakoutDataRequest.QuantityTouType = ReportUnitParameter.QuantityTouType;
            buildingBreakoutDataRequest.TouPeriod = ReportUnitParameter.TouPeriod;
            buildingBreakoutDataRequest.QuantityUnit = ReportUnitParameter.QuantityUnit;

            dataResponse = _reportingService.GetData(buildingBreakoutDataRequest);
            if (dataResponse != null)
            {
                // With as, a response data set of another type makes DataSet null instead of
                // throwing.
                DataSet = dataResponse.DataSet as BuildingBreakoutReportDataSet;
                ProjectSettings = dataResponse.ProjectSettings;
            }
            return DataSet;

        }

        /// <summary>
        /// Joins all response errors, one per line, into errorMessage; with no errors it stays
        /// null. The result is true in either case.
        /// </summary>
        public override bool ValidateResultData(out string errorMessage)
        {
            errorMessage = null;
            if (dataResponse.Errors.Count > 0)
            {
                errorMessage = string.Join("\n", dataResponse.Errors);
            }
            return true;
        }

    }
}
