/*
 * Builds the diagnostics report. The constructor takes five parameter objects, either picked by
 * exact type from a supplied list or created with Project-level, quantity-based defaults, and
 * exposes them through ReportParameters. GetData copies the item selection, date range,
 * diagnostics thresholds and unit settings into one DiagnosticsReportDataRequest, sends it through
 * IReportingServices and keeps the response. ValidateResultData reads that stored response, so it
 * has to run after GetData; it fails only when no Bill rows came back and otherwise passes any
 * service errors on as a message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Reports;
using Sytebex.Data.Reporting.Reports.DiagnosticsReport;
using Sytebex.Data.Reporting.Services;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;

namespace Sytebex.UI.Reporting.Reports.DiagnosticsReport {
    public class DiagnosticsReport : AbstractReport {
        private readonly IReportingServices _reportingService;

        /// <summary>
        /// Response from the last GetData call; ValidateResultData reads its Errors, and it stays
        /// null until GetData has run.
        /// </summary>
        private DataResponse dataResponse;

        public AggregationLevelParameter AggregationLevelParameter { get; protected set; }

        public ProjectItemParameter ProjectItemParameter { get; protected set; }

        public DateRangeParameter DateRangeParameter { get; protected set; }

        public DiagnosticsParameter DiagnosticsParameter { get; protected set; }

        public ReportUnitReportParameter ReportUnitParameter { get; protected set; }

        public DiagnosticsReport(IReportingServices reportingService, IList<AbstractReportParameter> reportParameters = null) {
            _reportingService = reportingService;
            Name = Strings.ReportName_Diagnostics;

            // Matching uses the exact runtime type, so a subclass of a parameter type is skipped,
            // as is any unknown type. When two entries share a type the later one wins. A type
            // missing from the list leaves its property null, yet GetData reads every one of these
            // properties except AggregationLevelParameter.
            if (reportParameters != null) {
                foreach (var param in reportParameters) {
                    if (param.GetType() == typeof(AggregationLevelParameter)) {
                        AggregationLevelParameter = (AggregationLevelParameter)param;
                    } else if (param.GetType() == typeof(ProjectItemParameter)) {
                        ProjectItemParameter = (ProjectItemParameter)param;
                    } else if (param.GetType() == typeof(ReportUnitReportParameter)) {
                        ReportUnitParameter = (ReportUnitReportParameter)param;
                    } else if (param.GetType() == typeof(DateRangeParameter)) {
                        // Unlike the other four, the date range is not stored as given but passed
                        // to a new DateRangeParameter through its constructor.
                        DateRangeParameter = new DateRangeParameter((DateRangeParameter)param);
                    } else if (param.GetType() == typeof(DiagnosticsParameter)) {
                        DiagnosticsParameter = (DiagnosticsParameter)param;
                    }
                }
            }
            else {
                // The default aggregation offers Project as its only choice and is read-only, so
                // the level cannot be changed for this report.
                AggregationLevelParameter = new AggregationLevelParameter {
                    AggregationLevel = new SingleChoice<Level> {
                        List =
                        {
                            Level.Project
                        },
                        Value = Level.Project
                    },
                    IsReadOnly = true
                };
                ProjectItemParameter = new ProjectItemParameter {
                    ProjectItemParameterOption = SingleChoice<ProjectItemParameterOptions>.FromEnum(ProjectItemParameterOptions.AllItems),
                    ReportLevel = Level.Project,
                    IsSeparatingAllowed = false,
                    IsSeparatingControlVisible = false
                };
                DateRangeParameter = new DateRangeParameter();
                DiagnosticsParameter = new DiagnosticsParameter();
                // The unit is fixed to Quantity, and both the cost and the quantity option
                // selectors are switched off.
                ReportUnitParameter = new ReportUnitReportParameter {
                    ReportUnitType =
                        SingleChoice<ReportUnitType>.FromEnum(ReportUnitType.Quantity),
                    CanSelectCostOption = false,
                    CanSelectQuantityOption = false
                };
            }

            // This order sets the order of ReportParameters; an entry is null when a supplied list
            // lacked that type.
            ReportParameters = new List<AbstractReportParameter> {
                AggregationLevelParameter,
                ProjectItemParameter,
                DateRangeParameter,
                DiagnosticsParameter,
                ReportUnitParameter
            };
        }

        public override DataSet GetData() {
            // The template and an empty data set are assigned before the request is made. If the
            // service returns null, this method still returns an empty DiagnosticsReportDataSet,
            // which ValidateResultData then rejects for having no Bill rows.
            ReportTemplate = new DiagnosticsReportTemplate();
            DataSet = new DiagnosticsReportDataSet();

            // Ids starts as a List<long>, which is what makes the cast below valid.
            var request = new DiagnosticsReportDataRequest {
                Ids = new List<long>(),
            };

            // With AllItems the id list stays empty; any other option adds the selected item ids.
            if (ProjectItemParameter.ProjectItemParameterOption != ProjectItemParameterOptions.AllItems) {
                ((List<long>)request.Ids).AddRange(ProjectItemParameter.SelectedItemIds);
            }

            request.Level = ProjectItemParameter.ReportLevel;

            // The option is cast to DateRangeParameterOption, and the start date, end date and
            // month count are all sent whichever option is chosen.
            request.DateRangeOption = (DateRangeParameterOption)DateRangeParameter.DateRangeParameterOption;
            request.StartDate = DateRangeParameter.StartDate;
            request.EndDate = DateRangeParameter.EndDate;
            request.MonthCount = DateRangeParameter.MonthCount;

            // Each threshold is copied one to one: the two BillPeriod day values go as they are,
            // while every percentage is converted to double.
            request.BillPeriod_Gaps_Days = DiagnosticsParameter.BillPeriod_Gaps_Days;
            request.BillPeriod_ShortBills_Days = DiagnosticsParameter.BillPeriod_ShortBills_Days;
            request.LoadFactor_Min_Perc = (double)DiagnosticsParameter.LoadFactor_Min_Perc;
            request.LoadFactor_Max_Perc = (double)DiagnosticsParameter.LoadFactor_Max_Perc;
            request.UsageVsAverage_High_Perc = (double)DiagnosticsParameter.UsageVsAverage_High_Perc;
            request.UsageVsAverage_Low_Perc = (double)DiagnosticsParameter.UsageVsAverage_Low_Perc;
            request.UsageVsPrevYear_High_Perc = (double)DiagnosticsParameter.UsageVsPrevYear_High_Perc;
            request.UsageVsPrevYear_Low_Perc = (double)DiagnosticsParameter.UsageVsPrevYear_Low_Perc;
            request.CostVsAverage_High_Perc = (double)DiagnosticsParameter.CostVsAverage_High_Perc;
            request.CostVsAverage_Low_Perc = (double)DiagnosticsParameter.CostVsAverage_Low_Perc;
            request.CostVsPrevYear_High_Perc = (double)DiagnosticsParameter.CostVsPrevYear_High_Perc;
            request.CostVsPrevYear_Low_Perc = (double)DiagnosticsParameter.CostVsPrevYear_Low_Perc;
            request.DemandVsAverage_High_Perc = (double)DiagnosticsParameter.DemandVsAverage_High_Perc;
            request.DemandVsAverage_Low_Perc = (double)DiagnosticsParameter.DemandVsAverage_Low_Perc;
            request.DemandVsPrevYear_High_Perc = (double)DiagnosticsParameter.DemandVsPrevYear_High_Perc;
            request.DemandVsPrevYear_Low_Perc = (double)DiagnosticsParameter.DemandVsPrevYear_Low_Perc;
            request.RateVsUsage_High_Perc = (double)DiagnosticsParameter.RateVsUsage_High_Perc;
            request.RateVsUsage_Low_Perc = (double)DiagnosticsParameter.RateVsUsage_Low_Perc;

            request.CostOption = ReportUnitParameter.CostOption;
            request.ReportUnitType = ReportUnitParameter.ReportUnitType;
            request.UtilityId = ReportUnitParameter.UtilityId;
            request.QuantityTouType = ReportUnitParameter.QuantityTouType;
            request.QuantityUnit = ReportUnitParameter.QuantityUnit;

            dataResponse = _reportingService.GetData(request);

            // Only a non-null response replaces the empty data set and sets ProjectSettings.
            if (dataResponse != null) {
                DataSet = (DiagnosticsReportDataSet)dataResponse.DataSet;
                ProjectSettings = dataResponse.ProjectSettings;
            }

            return DataSet;
        }

        /// <summary>
        /// Returns false with the no-data message when DataSet is null or has no Bill rows.
        /// Otherwise it returns true, and service errors are reported without making the result
        /// invalid. For example, three Bill rows with errors "A" and "B" give true and an
        /// errorMessage of "A\nB".
        /// </summary>
        public override bool ValidateResultData(out string errorMessage) {
            var isValid = true;
            errorMessage = null;
            if (DataSet == null || ((DiagnosticsReportDataSet)DataSet).Bill.Rows.Count == 0) {
                errorMessage = Strings.NoDataFoundReportError;
                isValid = false;
            } else {
                if (dataResponse.Errors.Count > 0) {
                    errorMessage = String.Join("\n", dataResponse.Errors);
                }
            }
            return isValid;
        }
    }
}
