/*
 * Builds a bill register report: the constructor gathers four parameters, either taken from a
 * supplied list or created with meter-level, cost-only defaults, and publishes them in
 * ReportParameters. GetData turns the current parameter values into a
 * BillRegisterReportDataRequest, sends it through the reporting service and keeps the response,
 * whose data set and project settings replace the local ones. ValidateResultData reads that stored
 * response, so it needs GetData to have run first.
 */
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Reports;
using Sytebex.Data.Reporting.Reports.BillRegisterReport;
using Sytebex.Data.Reporting.Services;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Sytebex.UI.Reporting.Reports.BillRegisterReport
{
    public class BillRegisterReport : AbstractReport
    {
        public AggregationLevelParameter AggregationLevelParameter { get; protected set; }

        public ProjectItemParameter ProjectItemParameter { get; protected set; }

        public DateRangeParameter DateRangeParameter { get; protected set; }

        public ReportUnitReportParameter ReportUnitParameter { get; protected set; }

        private readonly IReportingServices _reportingService;

        #region Constructors
        public BillRegisterReport(IReportingServices reportingService, IList<AbstractReportParameter> reportParameters = null)
        {
            _reportingService = reportingService;
            Name = Strings.ReportName_BillRegister;

            if (reportParameters != null)
            {
                foreach (AbstractReportParameter param in reportParameters)
                {
                    // Matching is on the exact runtime type, so a subclass of one of these
                    // parameters is skipped; if a type appears twice the later one wins, and a
                    // type absent from the list leaves its property null.
                    if (param.GetType() == typeof (AggregationLevelParameter))
                        AggregationLevelParameter = (AggregationLevelParameter)param;
                    else if (param.GetType() == typeof (ProjectItemParameter))
                        ProjectItemParameter = (ProjectItemParameter)param;
                    else if (param.GetType() == typeof(DateRangeParameter))
                    {
                        // A new DateRangeParameter is built from the supplied one before month
                        // controls are enabled, so the flag is set on that new instance and not on
                        // the passed object.
                        DateRangeParameter = new DateRangeParameter((DateRangeParameter)param);
                        DateRangeParameter.ReportingMonthControlsVisible = true;
                    }
                    else if (param.GetType() == typeof (ReportUnitReportParameter))
                        ReportUnitParameter = (ReportUnitReportParameter)param;
                }
            }
            else
            {
                // Defaults fix the aggregation to Meter as the only choice and mark it read-only.
                AggregationLevelParameter = new AggregationLevelParameter
                {
                    AggregationLevel = new SingleChoice<Level> {List = {Level.Meter}, Value = Level.Meter},
                    IsReadOnly = true,
                };

                // By default every item is reported at meter level, with one separate report per
                // meter that the user may switch off.
                ProjectItemParameter = new ProjectItemParameter
                {
                    ProjectItemParameterOption = SingleChoice<ProjectItemParameterOptions>.FromEnum(ProjectItemParameterOptions.AllItems),
                    ReportLevel = Level.Meter,
                    IsSeparatingAllowed = true,
                    IsSeparatingControlVisible = true,
                    SeparateReportPerLevelEntity = true,
                    SeparatingControlCaption = Strings.BillRegisterReport_SeparateControlCaption
                };

                DateRangeParameter = new DateRangeParameter {ReportingMonthControlsVisible = true};

                // The unit is fixed to cost, with both cost and quantity options disabled for
                // selection.
                ReportUnitParameter = new ReportUnitReportParameter
                {
                    ReportUnitType = SingleChoice<ReportUnitType>.FromEnum(ReportUnitType.Cost), CanSelectCostOption = false, CanSelectQuantityOption = false
                };
            }

            // The order here is the order in which the four parameters are listed.
            ReportParameters = new List<AbstractReportParameter>
            {
                AggregationLevelParameter,
                ProjectItemParameter,
                DateRangeParameter,
                ReportUnitParameter
            };
        }
        #endregion

        #region DataLogic
        /// <summary>
        /// Holds the last service response; it stays null until GetData runs and is read by
        /// ValidateResultData.
        /// </summary>
        DataResponse dataResponse;

        public override DataSet GetData()
        {
            // A fresh template and empty data set are created on every call, so a null response
            // yields an empty set rather than stale rows.
            ReportTemplate = new BillRegisterReportTemplate();
            DataSet = new BillRegisterReportDataSet();

            var request = new BillRegisterReportDataRequest
            {
                Ids = new List<long>()
            };

            // For AllItems the Ids list stays empty; the cast holds because Ids was just assigned
            // a List<long>.
            if (ProjectItemParameter.ProjectItemParameterOption.Value != ProjectItemParameterOptions.AllItems)
                ((List<long>)request.Ids).AddRange(ProjectItemParameter.SelectedItemIds);

            request.Level = ProjectItemParameter.ReportLevel;
            request.SeparateById = ProjectItemParameter.SeparateReportPerLevelEntity;

            // DateTimeRange Parameter
            request.DateRangeOption = (DateRangeParameterOption) DateRangeParameter.DateRangeParameterOption;
            request.StartDate = DateRangeParameter.StartDate;
            request.EndDate = DateRangeParameter.EndDate;
            request.StartMonth = DateRangeParameter.StartMonth;
            request.StartYear = DateRangeParameter.StartYear;
            request.EndMonth = DateRangeParameter.EndMonth;
            request.EndYear = DateRangeParameter.EndYear;
            request.MonthCount = DateRangeParameter.MonthCount;

            // ReportUnit Parameter
            request.CostOption = ReportUnitParameter.CostOption;
            // The parameter's ReportUnitType is cast to the request's ReportUnitType, as
            // DateRangeParameterOption is above.
            request.ReportUnitType = (ReportUnitType) ReportUnitParameter.ReportUnitType;
            request.UtilityId = ReportUnitParameter.UtilityId;
            request.QuantityTouType = ReportUnitParameter.QuantityTouType;
            request.QuantityUnit = ReportUnitParameter.QuantityUnit;

            // Call the Service
            dataResponse = _reportingService.GetData(request);
            // On a null response the empty data set is returned and ProjectSettings keeps its
            // earlier value.
            if (dataResponse != null)
            {
                DataSet = (BillRegisterReportDataSet) dataResponse.DataSet;
                ProjectSettings = dataResponse.ProjectSettings;
            }

            return DataSet;
        }

        public override bool ValidateResultData(out string errorMessage)
        {
            var valid = true;
            errorMessage = null;

            // A missing data set or zero rows in the Bill table makes the result invalid with the
            // no-data message.
            if (DataSet == null || ((BillRegisterReportDataSet)DataSet).Bill.Rows.Count == 0)
            {
                errorMessage = Strings.NoDataFoundReportError;
                valid = false;
            }
            else if (dataResponse.Errors.Count > 0)
            {
                // Service errors are joined one per line, for example errors A and B give "A\nB",
                // yet valid stays true, so they are reported as messages without rejecting the
                // data.
                errorMessage = string.Join("\n", dataResponse.Errors);
            }

            return valid;
        }
        #endregion
    }
}
