/*
 * Builds the normalized savings report. The constructor takes its aggregation-level and
 * project-item parameters from the supplied list, or creates defaults when none is given. GetData
 * turns those parameters into a request to the reporting service and keeps the response.
 * ValidateResultData then checks the data set and errors from that response, so it depends on
 * GetData having run first.
 */
using System.Collections.Generic;
using Sytebex.Data.Model;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.Data.Reporting.Reports;
using Sytebex.Data.Reporting.Reports.NormalizedSavingsReport;
using Sytebex.Data.Reporting.Services;
using Sytebex.UI.Reporting.Parameters;

namespace Sytebex.UI.Reporting.Reports.NormalizedSavingsReport
{
    public class NormalizedSavingsReport : AbstractReport
    {
        private readonly IReportingServices _reportingService;
        private DataResponse dataResponse;

        public NormalizedSavingsReport(IReportingServices reportingService, IList<AbstractReportParameter> reportParameters = null)
        {
            _reportingService = reportingService;
            Name = Strings.Normalized_Savings_Report;

            if (reportParameters != null)
            {
                foreach (var p in reportParameters)
                {
                    // Types are compared exactly, so subclasses of these parameter types are not
                    // matched and any other parameter is ignored. GetData reads both properties,
                    // so a supplied list needs one of each.
                    if (p.GetType() == typeof(AggregationLevelParameter))
                    {
                        AggregationLevelParameter = (AggregationLevelParameter)p;
                    }
                    else if (p.GetType() == typeof(ProjectItemParameter))
                    {
                        ProjectItemParameter = (ProjectItemParameter)p;
                    }
                }
            }
            else
            {
                // By default, aggregation is by project, chosen from four levels.
                AggregationLevelParameter = new AggregationLevelParameter
                {
                    AggregationLevel = new SingleChoice<Level>()
                    {
                        List = { Level.Site, Level.Area, Level.Meter, Level.Project },
                        Value = Level.Project
                    }
                };

                // The default covers all items at project level, with a separate report for each
                // project.
                ProjectItemParameter = new ProjectItemParameter
                {
                    ProjectItemParameterOption = SingleChoice<ProjectItemParameterOptions>.FromEnum(ProjectItemParameterOptions.AllItems),
                    ReportLevel = Level.Project,
                    SeparateReportPerLevelEntity = true,
                    IsSeparatingEnabled = false// parameter is not visible in a list at all, so, user won't be able to change this
                };
            }

            // The list is rebuilt from the two properties, so extra entries in a supplied list are
            // dropped.
            ReportParameters = new List<AbstractReportParameter> { AggregationLevelParameter, ProjectItemParameter };
        }

        public AggregationLevelParameter AggregationLevelParameter { get; protected set; }

        public ProjectItemParameter ProjectItemParameter { get; protected set; }

        public override System.Data.DataSet GetData()
        {
            ReportTemplate = new NormalizedSavingsReportTemplate();
            DataSet = new NormalizedSavingsReportDataSet();

            // Ids stays empty for AllItems and otherwise holds the selected ids. The cast below
            // relies on Ids being the List created here.
            var dataRequest = new NormalizedSavingsReportDataRequest { UtilityId = -1L, Ids = new List<long>() };
            if (ProjectItemParameter.ProjectItemParameterOption != ProjectItemParameterOptions.AllItems)
            {
                ((List<long>)dataRequest.Ids).AddRange(ProjectItemParameter.SelectedItemIds);
            }
            dataRequest.Level = ProjectItemParameter.ReportLevel;
            dataRequest.SeparateById = ProjectItemParameter.SeparateReportPerLevelEntity;
            dataRequest.AggregationLevel = (Level)AggregationLevelParameter.AggregationLevel;

            // The response is kept in the field so ValidateResultData can read its Errors.
            dataResponse = _reportingService.GetData(dataRequest);

            // On a null response, DataSet stays the new empty data set created above, and
            // ProjectSettings keeps its previous value.
            if (dataResponse != null)
            {
                DataSet = (NormalizedSavingsReportDataSet)dataResponse.DataSet;
                ProjectSettings = dataResponse.ProjectSettings;
            }

            return DataSet;
        }

        public override bool ValidateResultData(out string errorMessage)
        {
            errorMessage = null;
            if (DataSet == null || ((NormalizedSavingsReportDataSet)DataSet).Details.Rows.Count == 0)
            {
                errorMessage = Strings.NoDataFoundReportError;
                return false;
            }

            // Service errors do not fail validation. They are joined one per line into
            // errorMessage while the method still returns true, so callers should check the
            // message even on success.
            if (dataResponse.Errors.Count > 0)
                errorMessage = string.Join("\n", dataResponse.Errors);

            return true;
        }
    }
}
