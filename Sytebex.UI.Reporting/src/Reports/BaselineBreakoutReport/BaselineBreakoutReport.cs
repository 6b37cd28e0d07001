/*
 * Builds the baseline breakout report. The constructor takes the aggregation level, project item
 * and report years parameters from a supplied list, or creates defaults. GetData turns them into a
 * request to the reporting service, sets the template and dataset, and keeps the response.
 * ValidateResultData reads that response, so GetData must run first.
 */
using System.Collections.Generic;
using System.Data;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Reports;
using Sytebex.Data.Reporting.Reports.BaselineBreakoutReport;
using Sytebex.Data.Reporting.Services;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;

namespace Sytebex.UI.Reporting.Reports.BaselineBreakoutReport
{
    public class BaselineBreakoutReport : AbstractReport
    {
        #region Constructors

        public BaselineBreakoutReport(IReportingServices reportingService,
            IList<AbstractReportParameter> reportParameters = null)
        {
            _reportingService = reportingService;
            Name = Strings.ReportName_BaselineBreakout;
            if (reportParameters != null)
            {
                foreach (AbstractReportParameter parameter in reportParameters)
                {
                    // Types are matched exactly, so a subclass instance is skipped. If a type
                    // appears twice the last one wins, and a type that is absent leaves its
                    // property null.
                    if (parameter.GetType() == typeof (AggregationLevelParameter))
                    {
                        AggregationLevelParameter = (AggregationLevelParameter) parameter;
                    }
                    else if (parameter.GetType() == typeof (ProjectItemParameter))
                    {
                        ProjectItemParameter = (ProjectItemParameter) parameter;
                    }
                    else if (parameter.GetType() == typeof (ReportYearsParameter))
                    {
                        ReportYearsParameter = (ReportYearsParameter) parameter;
                    }
                }
            }
            else
            {
                // Defaults are aggregation from project down to meter, starting at project; all
                // items at site level with the separating controls off; and an empty years list,
                // which fails validation until years are added.
                AggregationLevelParameter = new AggregationLevelParameter()
                {
                    AggregationLevel = new SingleChoice<Level>()
                    {
                        List = {Level.Project, Level.Site, Level.Area, Level.Meter},
                        Value = Level.Project
                    }
                };
                ProjectItemParameter = new ProjectItemParameter()
                {
                    ProjectItemParameterOption = SingleChoice<ProjectItemParameterOptions>.FromEnum(
                        ProjectItemParameterOptions.AllItems),
                    ReportLevel = Level.Site,
                    IsSeparatingAllowed = false,
                    IsSeparatingEnabled = false,
                    IsSeparatingControlVisible = false,
                    IsControlVisible = true
                };
                ReportYearsParameter = new ReportYearsParameter();
            }
            // The list is rebuilt from the three properties in both branches, so any other
            // parameters passed in are dropped.
            ReportParameters = new List<AbstractReportParameter>()
            {
                AggregationLevelParameter,
                ProjectItemParameter,
                ReportYearsParameter
            };
        }

        #endregion

        #region Properties

        public AggregationLevelParameter AggregationLevelParameter { get; protected set; }
        public ProjectItemParameter ProjectItemParameter { get; protected set; }
        public ReportYearsParameter ReportYearsParameter { get; protected set; }

        #endregion

        #region Private Fields

        private readonly IReportingServices _reportingService;
        /// <summary>
        /// Response from the last GetData call; it is null until GetData has run.
        /// </summary>
        private DataResponse dataResponse;

        #endregion

        #region Public Methods

        public override DataSet GetData()
        {
            // An empty dataset is set first, so a null response still returns an empty dataset of
            // the right type.
            ReportTemplate = new BaselineBreakoutReportTemplate();
            DataSet = new BaselineBreakoutReportDataSet();

            var request = new BaselineBreakoutReportDataRequest()
            {
                UtilityId = -1,
                Ids = new List<long>()
            };
            // With AllItems the id list stays empty. Otherwise the selected ids are copied in, so
            // selected items 4 and 9 give Ids [4, 9].
            if (ProjectItemParameter.ProjectItemParameterOption !=
                ProjectItemParameterOptions.AllItems)
            {
                ((List<long>)request.Ids).AddRange(ProjectItemParameter.SelectedItemIds);
            }
            request.Level = ProjectItemParameter.ReportLevel;
            request.ReportYears = ReportYearsParameter.ReportYears;
            request.AggregationLevel = AggregationLevelParameter.AggregationLevel;

            dataResponse = _reportingService.GetData(request);
            if (dataResponse != null)
            {
                // The as cast gives null if the service returned a dataset of another type, and
                // that null replaces the empty one set above.
                DataSet = dataResponse.DataSet as BaselineBreakoutReportDataSet;
                ProjectSettings = dataResponse.ProjectSettings;
            }

            return DataSet;
        }

        public override bool ValidateResultData(out string errorMessage)
        {
            errorMessage = null;

            // Errors are joined one per line into the message, but true is returned in every case.
            // The message stays null when there are no errors.
            if (dataResponse.Errors.Count > 0)
            {
                errorMessage = string.Join("\n", dataResponse.Errors);
            }
            return true;
        }

        #endregion
    }
}
