/*
 * Builds the State of Garvivik report by turning its project-item and year-ending-date parameters
 * into a data request for the reporting service. The constructor either takes those parameters
 * from a supplied list or creates defaults, and GetData sends the request and keeps the response.
 * ValidateResultData reads the response kept by GetData, so it must run after GetData.
 */
using System.Collections.Generic;
using System.Data;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Reports;
using Sytebex.Data.Reporting.Reports.StateOfGarvivikReport;
using Sytebex.Data.Reporting.Services;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;

namespace Sytebex.UI.Reporting.Reports.StateOfGarvivikReport
{
    public class StateOfGarvivikReport : AbstractReport
    {
        private readonly IReportingServices _reportingService;

        private DataResponse dataResponse;

        public StateOfGarvivikReport(IReportingServices reportingService, IList<AbstractReportParameter> reportParameters = null)
        {
            _reportingService = reportingService;
            Name = Strings.State_of_Garvivik_Report;

            if (reportParameters != null)
            {
                // Only exact type matches are taken, so a subclass of either parameter type is
                // skipped; if the list lacks one, that property stays null.
                foreach (var abstractReportParameter in reportParameters)
                {
                    if (abstractReportParameter.GetType() == typeof(ProjectItemParameter))
                        ProjectItemParameter = (ProjectItemParameter)abstractReportParameter;
                    else if (abstractReportParameter.GetType() == typeof(YearEndingDateParameter))
                        YearEndingDateParameter = (YearEndingDateParameter)abstractReportParameter;
                }
            }
            else
            {
                // With no list supplied, the default covers all items at site level.
                ProjectItemParameter = new ProjectItemParameter
                {
                    ProjectItemParameterOption = SingleChoice<ProjectItemParameterOptions>.FromEnum(ProjectItemParameterOptions.AllItems),
                    ReportLevel = Level.Site,
                    SeparateReportPerLevelEntity = true,
                    IsSeparatingEnabled = false
                };

                YearEndingDateParameter = new YearEndingDateParameter();
            }

            ReportParameters = new List<AbstractReportParameter>
            {
                ProjectItemParameter,
                YearEndingDateParameter
            };
        }

        public ProjectItemParameter ProjectItemParameter { get; protected set; }

        public YearEndingDateParameter YearEndingDateParameter { get; protected set; }

        public override DataSet GetData()
        {
            // A fresh template and an empty data set are set first, so if the service returns
            // null, GetData returns this empty set.
            ReportTemplate = new StateOfGarvivikReportTemplate();
            DataSet = new StateOfGarvivikReportDataSet();
            var request = new StateOfGarvivikReportDataRequest
                          {
                              UtilityId = -1,
                              Ids = new List<long>()
                          };

            // For AllItems the Ids list stays empty; otherwise the selected item ids are copied
            // in. The cast holds because Ids was created as a List just above.
            if (ProjectItemParameter.ProjectItemParameterOption != ProjectItemParameterOptions.AllItems)
                ((List<long>)request.Ids).AddRange(ProjectItemParameter.SelectedItemIds);

            request.Level = ProjectItemParameter.ReportLevel;
            request.SeparateById = ProjectItemParameter.SeparateReportPerLevelEntity;
            request.DateRangeOption = DateRangeParameterOption.StartEndDates;
            request.EndDate = YearEndingDateParameter.EndDate;

            dataResponse = _reportingService.GetData(request);

            if (dataResponse != null)
            {
                DataSet = (StateOfGarvivikReportDataSet)dataResponse.DataSet;
                ProjectSettings = dataResponse.ProjectSettings;
            }
            return DataSet;
        }

        public override bool ValidateResultData(out string errorMessage)
        {
            errorMessage = null;
            // No rows at all is the only case that fails validation.
            if (DataSet == null || ((StateOfGarvivikReportDataSet)DataSet).Details.Rows.Count == 0)
            {
                errorMessage = Strings.NoDataFoundReportError;
                return false;
            }

            // Service errors are joined one per line into the message, but validation still
            // returns true, so they pass through as a notice.
            if (dataResponse.Errors.Count > 0)
                errorMessage = string.Join("\n", dataResponse.Errors);

            return true;
        }
    }
}
