/*
 * Builds and runs a project-level verification summary report on top of AbstractReport. The
 * constructor either takes parameters from a scheduled report or sets up interactive defaults,
 * then exposes them through ReportParameters. GetData turns the aggregation level, project item
 * selection and date range into a VerificationSummaryReportDataRequest, sends it to the reporting
 * service, and keeps the response. ValidateResultData reads that stored response, so it is meant
 * to be called after GetData.
 */
using System.Collections.Generic;
using Sytebex.Data.Model;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;
using Sytebex.Data.Reporting.Reports.VerificationSummaryReport;
using Sytebex.Data.Reporting.Reports;
using Sytebex.Data.Reporting.Services;

namespace Sytebex.UI.Reporting.Reports.VerificationSummaryReport
{
    /// <summary>
    /// Project-level verification summary; the aggregation level always offers only Project.
    /// </summary>
    public class VerificationSummaryReport : AbstractReport
    {
        #region Construction && Destruction

        /// <summary>
        /// Constructor. Used when called from a Scheduled Report.
        /// </summary>
        public VerificationSummaryReport(IReportingServices reportingService, IList<AbstractReportParameter> reportParameters = null)
        {
            _reportingService = reportingService;

            Name = Sytebex.UI.Infrastructure.Resources.Strings.ReportName_VerificationSummary;

            AggregationLevelParameter = new AggregationLevelParameter
            {
                AggregationLevel =
                    new SingleChoice<Level> {List = {Level.Project}, Value = Level.Project},
                IsReadOnly = false
            };

            if (reportParameters != null)
            {
                foreach (var abstractReportParameter in reportParameters)
                {
                    // Types are compared exactly, so a subclass of either parameter type is not
                    // picked up here; any other parameter types are ignored.
                    if (abstractReportParameter.GetType() == typeof(ProjectItemParameter))
                    {
                        ProjectItemParameter = (ProjectItemParameter) abstractReportParameter;
                    }
                    else if (abstractReportParameter.GetType() == typeof(DateRangeParameter))
                    {
                        // The date range is wrapped in a new DateRangeParameter built from the
                        // scheduled one, while the project item parameter is used as the same
                        // instance that was passed in.
                        DateRangeParameter = new DateRangeParameter((DateRangeParameter)abstractReportParameter);
                    }
                }
            }
            else
            {
                // Interactive defaults limit selection to a single project with the level selector
                // locked, and do not allow separating results.
                ProjectItemParameter = new ProjectItemParameter
                {
                    ProjectItemParameterOption = SingleChoice<ProjectItemParameterOptions>.FromEnum(ProjectItemParameterOptions.OneItem),
                    ReportLevel = Level.Project,
                    LevelSelectorEnabled = false,
                    MaxCheckedItems = 1,
                    IsSeparatingAllowed = false,
                    IsSeparatingControlVisible = false
                };

                DateRangeParameter = new DateRangeParameter();
                DateRangeParameter.DateRangeParameterOption.Value = DateRangeParameterOption.LastMonths;
            }

            // The date range is listed before the project item parameter.
            ReportParameters = new List<AbstractReportParameter> { DateRangeParameter, ProjectItemParameter };
        }

        #endregion

        #region Fields

        private readonly IReportingServices _reportingService;
        /// <summary>
        /// Holds the last service response so ValidateResultData can report its errors; it stays
        /// null until GetData runs.
        /// </summary>
        private DataResponse dataResponse;

        #endregion

        #region Properties

        public AggregationLevelParameter AggregationLevelParameter { get; protected set; }
        public ProjectItemParameter ProjectItemParameter { get; protected set; }
        public DateRangeParameter DateRangeParameter { get; protected set; }

        #endregion

        #region Methods

        public override System.Data.DataSet GetData()
        {
            ReportTemplate = new VerificationSummaryReportTemplate();
            // Starts with an empty typed dataset, so a null service response still returns a
            // VerificationSummaryReportDataSet.
            DataSet = new VerificationSummaryReportDataSet();

            var dataRequest = new VerificationSummaryReportDataRequest
            {
                Level = AggregationLevelParameter.AggregationLevel,
                Ids = new List<long>()
            };
            // With AllItems, Ids is left empty rather than filled with every project id. The cast
            // below is valid because Ids was just created as a List<long>.
            if (ProjectItemParameter.ProjectItemParameterOption != ProjectItemParameterOptions.AllItems)
            {
                ((List<long>) dataRequest.Ids).AddRange(ProjectItemParameter.SelectedItemIds);
            }
            dataRequest.DateRangeOption = DateRangeParameter.DateRangeParameterOption;
            dataRequest.StartDate = DateRangeParameter.StartDate;
            dataRequest.EndDate = DateRangeParameter.EndDate;
            dataRequest.MonthCount = DateRangeParameter.MonthCount;

            dataResponse = _reportingService.GetData(dataRequest);

            // If the response is null, both the empty dataset and the existing ProjectSettings are
            // kept.
            if (dataResponse != null)
            {
                DataSet = (VerificationSummaryReportDataSet) dataResponse.DataSet;
                ProjectSettings = dataResponse.ProjectSettings;                                
            }

            return DataSet;
        }

        public override bool ValidateResultData(out string errorMessage)
        {
            var ret = true;
            errorMessage = null;
            // A missing dataset or a Meter table with zero rows counts as no data and fails
            // validation.
            if (DataSet == null || ((VerificationSummaryReportDataSet) DataSet).Meter.Rows.Count == 0)
            {
                errorMessage = Sytebex.UI.Infrastructure.Resources.Strings.NoDataFoundReportError;
                ret = false;                
            }
            else if (dataResponse.Errors.Count > 0)
            {
                // Service errors are joined one per line. The result stays true, so they are
                // returned as a message without failing validation.
                errorMessage = string.Join("\n", dataResponse.Errors);
            }
            
            return ret;
        }
        #endregion
    }
}
