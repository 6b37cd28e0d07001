/*
 * Builds a simple savings report. The constructor either takes caller-supplied parameters, matched
 * by exact runtime type, or creates a default set, and then publishes them as ReportParameters.
 * GetData copies the current parameter values into a SimpleSavingsReportDataRequest, sends it to
 * the reporting service and keeps the response. ValidateResultData reads both the data set and
 * that stored response, so it only gives a meaningful answer after GetData has run.
 */
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Reports;
using Sytebex.Data.Reporting.Reports.SimpleSavingsReport;
using Sytebex.Data.Reporting.Services;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;
using Resources = Sytebex.UI.Infrastructure.Resources.Strings;

namespace Sytebex.UI.Reporting.Reports.SimpleSavingsReport
{
    /// <summary>
    ///     Simple Savings report
    /// </summary>
    public class SimpleSavingsReport : AbstractReport
    {
        private readonly IReportingServices _reportingService;
        /// <summary>
        /// Response from the most recent GetData call; ValidateResultData reads its Errors, so this
        /// stays null until GetData runs.
        /// </summary>
        private DataResponse dataResponse;
        public SimpleSavingsReport(IReportingServices reportingService, IList<AbstractReportParameter> reportParameters = null)
        {
            _reportingService = reportingService;
            Name = Resources.SimpleSavingsReport;
            if (reportParameters != null)
            {
                foreach (var reportParameter in reportParameters)
                {
                    // Matching compares exact types, so an instance of a derived parameter class
                    // is ignored. When two entries share a type, the later one wins. Any type
                    // absent from the list leaves its property null.
                    if (reportParameter.GetType() == typeof(AggregationLevelParameter))
                        AggregationLevelParameter = (AggregationLevelParameter)reportParameter;
                    else if (reportParameter.GetType() == typeof(ProjectItemParameter))
                        ProjectItemParameter = (ProjectItemParameter)reportParameter;
                    else if (reportParameter.GetType() == typeof(SimpleSavingsReportParameter))
                        SimpleSavingsReportParameter = (SimpleSavingsReportParameter)reportParameter;
                    else if (reportParameter.GetType() == typeof(ReportYearsParameter))
                        ReportYearsParameter = (ReportYearsParameter)reportParameter;
                    else if (reportParameter.GetType() == typeof(ScenarioParameter))
                        ScenarioParameter = (ScenarioParameter)reportParameter;
                }
            }
            else
            {
                // Default aggregation offers Project, Meter, Site and Area, with Meter
                // preselected.
                AggregationLevelParameter = new AggregationLevelParameter
                {
                    AggregationLevel = new SingleChoice<Level>
                    {
                        List = { Level.Project, Level.Meter, Level.Site, Level.Area },
                        Value = Level.Meter
                    }
                };
                // Default item selection is all items at meter level, with per-entity separation
                // set but not enabled for editing.
                ProjectItemParameter = new ProjectItemParameter
                {
                    ProjectItemParameterOption = SingleChoice<ProjectItemParameterOptions>.FromEnum(ProjectItemParameterOptions.AllItems),
                    ReportLevel = Level.Meter,
                    SeparateReportPerLevelEntity = true,
                    IsSeparatingEnabled = false
                };
                // Default year selection allows only one year at a time.
                ReportYearsParameter = new ReportYearsParameter
                {
                    SingleSelectionMode = true
                };
                // The default scenario follows the service. BaselineMinusSimActual is preselected
                // only when modeled or minimum rates are in use; otherwise it is
                // BaselineMinusActual.
                var isModeledOrMinimumRatesUsed = reportingService.IsModeledOrMinimumRatesUsed();
                ScenarioParameter = new ScenarioParameter(false)
                {
                    ReportScenario = new SingleChoice<ReportScenarioType>
                    {
                        List = { ReportScenarioType.BaselineMinusActual, ReportScenarioType.BaselineMinusSimActual},
                        Value = isModeledOrMinimumRatesUsed? ReportScenarioType.BaselineMinusSimActual: ReportScenarioType.BaselineMinusActual
                    }
                };
                SimpleSavingsReportParameter = new SimpleSavingsReportParameter();

            }
            // This list sets the order in which the five parameters appear. A property left unset
            // by the caller-supplied branch goes in as a null entry.
            ReportParameters = new List<AbstractReportParameter>() {
                AggregationLevelParameter
                , ProjectItemParameter
                , ReportYearsParameter
                , ScenarioParameter
                ,SimpleSavingsReportParameter
            };
        }
        /// <summary>
        ///     Parameter: aggregation levels
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", MessageId = "CyriRel.UI.Reporting.Infrastructure.SingleChoice`1<CyriRel.Data.Model.Level>.#ctor(CyriRel.Data.Model.Level)", Justification = "Argument exception constructor is called by design")]
        public AggregationLevelParameter AggregationLevelParameter { get; protected set; }

        /// <summary>
        ///     Parameter: levels
        /// </summary>
        public ProjectItemParameter ProjectItemParameter { get; protected set; }

        /// <summary>
        ///     Parameter: Scenario
        /// </summary>
        public ScenarioParameter ScenarioParameter { get; protected set; }
               /// <summary>
        ///     Parameter: ReportYears
        /// </summary>
        public ReportYearsParameter ReportYearsParameter { get; protected set; }
        public SimpleSavingsReportParameter SimpleSavingsReportParameter { get; protected set; }

        /// <summary>
        ///     Loads data
        /// </summary>
        public override DataSet GetData()
        {
            // A new template and an empty data set are created on every call. If the service
            // returns null, the report therefore holds an empty result rather than stale data from
            // an earlier run.
            ReportTemplate = new SimpleSavingsReportTemplate();

            DataSet = new SimpleSavingsReportDataSet();
            // Ids starts empty. With the AllItems option it stays empty, so no specific item IDs
            // are sent.
            var dataRequest = new SimpleSavingsReportDataRequest
            {
                UtilityId = -1,
                Ids = new List<long>(),
            };
            // The cast to List<long> is valid because Ids was created as a List just above.
            // Selected IDs are added only when a subset of items was chosen.
            if (ProjectItemParameter.ProjectItemParameterOption != ProjectItemParameterOptions.AllItems)
            {
                ((List<long>)dataRequest.Ids).AddRange(ProjectItemParameter.SelectedItemIds);
            }
            // The remaining request fields are copied straight from the parameters. They reflect
            // whatever values the parameters hold at the moment GetData is called, not at
            // construction.
            dataRequest.Level = ProjectItemParameter.ReportLevel;
            dataRequest.SeparateById = ProjectItemParameter.SeparateReportPerLevelEntity;
            dataRequest.AggregationLevel = AggregationLevelParameter.AggregationLevel;
            dataRequest.ReportYears = ReportYearsParameter.ReportYears;
            dataRequest.ReportScenario = ScenarioParameter.ReportScenario;
            dataRequest.IncludeUnitSavings = SimpleSavingsReportParameter.IncludeUnitSavings;
            dataRequest.IncludeKWSavings = SimpleSavingsReportParameter.IncludeKWSavings;
            dataRequest.IncludeCostSavings = SimpleSavingsReportParameter.IncludeCostSavings;
            // The response is stored in the field, not just used locally, so ValidateResultData
            // can later report its errors.
            dataResponse = _reportingService.GetData(dataRequest);

            // On a null response, the empty data set created above is returned and ProjectSettings
            // keeps its previous value.
            if (dataResponse != null)
            {
                DataSet = (SimpleSavingsReportDataSet)dataResponse.DataSet;
                ProjectSettings = dataResponse.ProjectSettings;
            }
            return DataSet;
        }
        public override bool ValidateResultData(out string errorMessage)
        {
            errorMessage = null;
            // A missing data set, or one with no Details rows, fails validation with the no-data
            // message before any service errors are looked at.
            if (DataSet == null || ((SimpleSavingsReportDataSet)DataSet).Details.Rows.Count == 0)
            {
                errorMessage = Resources.NoDataFoundReportError;
                return false;
            }
            // Service errors do not fail validation. They are joined with newlines into the
            // message (for example, errors "A" and "B" become "A\nB") while the method still
            // returns true.
            if (dataResponse.Errors.Count > 0)
            {
                errorMessage = string.Join("\n", dataResponse.Errors);
            }
            return true;
        }
    }
}
