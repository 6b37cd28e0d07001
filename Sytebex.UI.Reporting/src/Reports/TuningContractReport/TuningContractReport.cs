/*
 * Builds the tuning contract report. The constructor takes four parameter objects by exact type
 * from a supplied list, or creates defaults, and lists them in ReportParameters. GetData turns the
 * item selection, utility, report level and optional signature names into a
 * TuningContractReportDataRequest that is set to all bills. It sends the request through
 * IReportingServices and keeps the response. ValidateResultData reads that response, so it belongs
 * after GetData; it fails only when no Meter rows came back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Reports;
using Sytebex.Data.Reporting.Reports.TuningContractReport;
using Sytebex.Data.Reporting.Services;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;

namespace Sytebex.UI.Reporting.Reports.TuningContractReport {
    public class TuningContractReport : AbstractReport {
        private readonly IReportingServices _reportingService;

        /// <summary>
        /// Response from the last GetData call; ValidateResultData reads its Errors.
        /// </summary>
        private DataResponse dataResponse;

        public ReportUnitReportParameter ReportUnitReportParameter { get; protected set; }

        public AggregationLevelParameter AggregationLevelParameter { get; protected set; }

        public ProjectItemParameter ProjectItemParameter { get; protected set; }

        public SignaturesParameter SignaturesParameter { get; protected set; }

        public TuningContractReport(IReportingServices reportingService, IList<AbstractReportParameter> reportParameters = null) {
            _reportingService = reportingService;
            Name = Strings.ReportName_TuningContract;

            // Types are matched exactly, and no date range parameter is taken. A type missing from
            // the list leaves its property null, while GetData reads ProjectItemParameter,
            // ReportUnitReportParameter and SignaturesParameter.
            if (reportParameters != null) {
                foreach (var param in reportParameters) {
                    if (param.GetType() == typeof(AggregationLevelParameter)) {
                        AggregationLevelParameter = (AggregationLevelParameter)param;
                    } else if (param.GetType() == typeof(ProjectItemParameter)) {
                        ProjectItemParameter = (ProjectItemParameter)param;
                    } else if ( param.GetType() == typeof(ReportUnitReportParameter)) {
                        ReportUnitReportParameter = (ReportUnitReportParameter)param;
                    } else if (param.GetType() == typeof(SignaturesParameter)) {
                        SignaturesParameter = (SignaturesParameter)param;
                    }
                }
            }
            else {
                // The default unit is Quantity with both option selectors off; unlike the
                // diagnostics default, it also sets AllowQuantityForAllUtilities.
                ReportUnitReportParameter = new ReportUnitReportParameter {
                    ReportUnitType =
                        SingleChoice<ReportUnitType>.FromEnum(ReportUnitType.Quantity),
                    CanSelectCostOption = false,
                    CanSelectQuantityOption = false,
                    AllowQuantityForAllUtilities = true
                };
                // Four levels are offered with Project selected, and unlike the diagnostics
                // default this parameter is not read-only.
                AggregationLevelParameter = new AggregationLevelParameter {
                    AggregationLevel = new SingleChoice<Level> {
                        List =
                        {
                            Level.Site, Level.Meter, Level.Area, Level.Project
                        },
                        Value = Level.Project
                    }
                };
                // The default report level is Meter, although the aggregation level defaults to
                // Project.
                ProjectItemParameter = new ProjectItemParameter {
                    ProjectItemParameterOption = SingleChoice<ProjectItemParameterOptions>.FromEnum(ProjectItemParameterOptions.AllItems),
                    ReportLevel = Level.Meter,
                    IsSeparatingAllowed = false,
                    IsSeparatingControlVisible = false
                };
                SignaturesParameter = new SignaturesParameter();
            }

            // This order sets the order of ReportParameters; entries can be null when a supplied
            // list lacked a type.
            ReportParameters = new List<AbstractReportParameter> {
                AggregationLevelParameter,
                ProjectItemParameter,
                SignaturesParameter,
                ReportUnitReportParameter
            };
        }

        public override DataSet GetData() {
            // An empty data set is assigned first, so a null service response leads
            // ValidateResultData to reject the result for having no Meter rows.
            ReportTemplate = new TuningContractReportTemplate();
            DataSet = new TuningContractReportDataSet();

            // This report has no date range parameter, so every request uses AllBills. Ids starts
            // as a List<long> so that the cast below is valid.
            var request = new TuningContractReportDataRequest{
                DateRangeOption = DateRangeParameterOption.AllBills,
                Ids = new List<long>(),
            };

            // With AllItems the id list stays empty; any other option adds the selected ids.
            if (ProjectItemParameter.ProjectItemParameterOption != ProjectItemParameterOptions.AllItems) {
                ((List<long>)request.Ids).AddRange(ProjectItemParameter.SelectedItemIds);
            }

            // Only the utility id is taken from the unit parameter; the unit type, cost option and
            // quantity settings are not sent, unlike in the diagnostics request.
            request.UtilityId = ReportUnitReportParameter.UtilityId;
            request.Level = ProjectItemParameter.ReportLevel;

            // The four signature names are sent only when AddSignatures is set; otherwise those
            // request fields are left unset.
            if (SignaturesParameter.AddSignatures) {
                request.ContractorName = SignaturesParameter.ContractorName;
                request.ContractorCompany = SignaturesParameter.ContractorCompany;
                request.CustomerName = SignaturesParameter.CustomerName;
                request.CustomerCompany = SignaturesParameter.CustomerCompany;
            }

            dataResponse = _reportingService.GetData(request);
            // Only a non-null response replaces the empty data set and sets ProjectSettings.
            if (dataResponse != null) {
                DataSet = (TuningContractReportDataSet)dataResponse.DataSet;
                ProjectSettings = dataResponse.ProjectSettings;
            }

            return DataSet;
        }

        /// <summary>
        /// Fails with the no-data message when DataSet is null or has no Meter rows. Otherwise it
        /// succeeds and joins service errors with newlines; for example, one Meter row with errors
        /// "X" and "Y" gives true and "X\nY".
        /// </summary>
        public override bool ValidateResultData(out string errorMessage) {
            var isValid = true;
            errorMessage = null;
            if (DataSet == null || ((TuningContractReportDataSet)DataSet).Meter.Rows.Count == 0) {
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
