/*
 * Builds a report of values over time across fuel types from user-chosen parameters and fills a
 * typed data set through the reporting service. The constructor either adopts a caller-supplied
 * parameter list or builds defaults, reading project settings and the scenario choices from the
 * service. GetData copies every parameter into one request, keeps the response in a field and
 * returns the data set. ValidateResultData reads that stored response, so it is meant to run after
 * GetData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Reports;
using Sytebex.Data.Reporting.Reports.TimeAcrossFuelTypesReport;
using Sytebex.Data.Reporting.Services;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;
using Sytebex.UI.Reporting.Reports.TimeAcrossFuelTypesReport;
using TimeAcrossFuelTypesReportTemplate = Sytebex.UI.Reporting.Reports.TimeAcrossFuelTypesReport.TimeAcrossFuelTypesReportTemplate;

namespace Sytebex.UI.Reporting.Reports.TimeAcrossFuelTypesReport
{
    /// <summary>
    /// Report whose scenario choices depend on project settings and service flags, and whose data
    /// comes from one service request per GetData call.
    /// </summary>
    public class TimeAcrossFuelTypesReport : AbstractReport
    {
        /// <summary>
        /// Service used for project settings, scenario flags and the data request itself.
        /// </summary>
        private readonly IReportingServices _reportingService;
        /// <summary>
        /// Last response from GetData, kept so ValidateResultData can report its errors.
        /// </summary>
        private DataResponse dataResponse;

        /// <summary>
        /// With a parameter list, only the matching parameters are taken and no defaults are built;
        /// without one, every parameter gets a default and the normalization method argument
        /// becomes the fixed, read-only choice.
        /// </summary>
        public TimeAcrossFuelTypesReport( IReportingServices reportingService, NormalizationMethod normalizationMethod, IList<AbstractReportParameter> reportParameters = null)
        {
            _reportingService = reportingService;
            this.Name = Strings.TimeAcrossFuelTypes;
            if (reportParameters != null)
            {
                foreach (var reportParameter in reportParameters)
                {
                    // Matching uses the exact runtime type, so a subclass of a parameter type is
                    // ignored, as is any unknown type; a later entry of the same type replaces an
                    // earlier one.
                    if (reportParameter.GetType() == typeof (AggregationLevelParameter))
                        AggregationLevelParameter = (AggregationLevelParameter) (object) reportParameter;
                    else if (reportParameter.GetType() == typeof (ProjectItemParameter))
                        ProjectItemParameter = (ProjectItemParameter) (object) reportParameter;
                    else if (reportParameter.GetType() == typeof (CostUsageReportParameter))
                        CostUsageReportParameter = (CostUsageReportParameter) (object) reportParameter;
                    else if (reportParameter.GetType() == typeof (DateRangeParameter))
                        DateRangeParameter = new DateRangeParameter((DateRangeParameter)(object)reportParameter);
                    else if (reportParameter.GetType() == typeof (ScenarioParameter))
                        ScenarioParameter = (ScenarioParameter) (object) reportParameter;
                    else if (reportParameter.GetType() == typeof (NormalizationMethodParameter))
                        NormalizationMethodParameter = (NormalizationMethodParameter) (object) reportParameter;
                }
            }
            else
            {
                AggregationLevelParameter = new AggregationLevelParameter
                {
                    AggregationLevel = SingleChoice<Level>.FromEnum(Level.Project),
                    IsReadOnly = false
                };

                CostUsageReportParameter = new CostUsageReportParameter
                {
                    BillValueType = SingleChoice<BillValueType>.FromEnum(Infrastructure.BillValueType.Quantity),
                    CanSelectCostOption = true,
                    CanSelectTouPeriod = true
                };

                ProjectItemParameter = new ProjectItemParameter()
                {
                    ProjectItemParameterOption = SingleChoice<ProjectItemParameterOptions>.FromEnum(ProjectItemParameterOptions.AllItems),
                    ReportLevel = Level.Site,
                    SeparateReportPerLevelEntity = true,
                    IsSeparatingEnabled = false,
                    IsControlVisible = false
                };

                this.DateRangeParameter = new DateRangeParameter();

                // Read up front because it picks the default scenario once the choice list exists.
                var isModeledOrMinimumRatesUsed = reportingService.IsModeledOrMinimumRatesUsed();
                // Settings must be loaded before RefreshScenarios, which reads the baseline method
                // and target options from them.
                ProjectSettings = reportingService.GetProjectSettings();


                ScenarioParameter = new ScenarioParameter(false)
                {
                    ReportScenario = new SingleChoice<ReportScenarioType>()
                };

                // The scenario parameter and its empty choice must exist first, since
                // RefreshScenarios clears and refills that list; the default value is set only
                // after the list is filled.
                RefreshScenarios();

                ScenarioParameter.ReportScenario.Value = isModeledOrMinimumRatesUsed
                    ? ReportScenarioType.SimActual
                    : ReportScenarioType.Actual;

                this.NormalizationMethodParameter = new NormalizationMethodParameter()
                {
                    NormalizationMethod = new SingleChoice<NormalizationMethod>()
                    {
                        List = {NormalizationMethod.BillDate, NormalizationMethod.Proration},
                        Value = (NormalizationMethod)Enum.Parse(typeof(NormalizationMethod), normalizationMethod.ToString())
                    },
                    IsReadOnly = true
                };
            }
            this.DateRangeParameter.DataGroupByControlsVisible = true;

            // Parameters appear in this order; with a supplied list, any type it lacked stays null
            // here.
            ReportParameters = new List<AbstractReportParameter>
            {
                this.AggregationLevelParameter, this.NormalizationMethodParameter,
                CostUsageReportParameter, ProjectItemParameter, DateRangeParameter, ScenarioParameter,
            };


        }

        public AggregationLevelParameter AggregationLevelParameter { get; protected set; }

        public ProjectItemParameter ProjectItemParameter { get; protected set; }

        public CostUsageReportParameter CostUsageReportParameter { get; protected set; }

        public DateRangeParameter DateRangeParameter { get; protected set; }

        public ScenarioParameter ScenarioParameter { get; protected set; }

        public NormalizationMethodParameter NormalizationMethodParameter { get; protected set; }

        /// <summary>
        /// Rebuilds the scenario choices from ProjectSettings and service flags; clearing first
        /// keeps repeated calls from adding duplicates.
        /// </summary>
        public override void RefreshScenarios()
        {
            _reportingService.IsModeledOrMinimumRatesUsed();
            ScenarioParameter.IsMultipleTargetsEnabled = ProjectSettings.IsMultipleTargetsEnabled;
            ScenarioParameter.ReportScenario.List.Clear();

            // A pre-retrofit baseline offers only these three scenarios and returns early, so
            // target names are not copied.
            if (ProjectSettings.BaselineMethod == BaselineMethod.PreRetrofit)
            {
                ScenarioParameter.ReportScenario.List.Add(ReportScenarioType.Actual);
                ScenarioParameter.ReportScenario.List.Add(ReportScenarioType.SimActual);
                ScenarioParameter.ReportScenario.List.Add(ReportScenarioType.Year1Baseline);
                return;
            }

            var completeList = new List<ReportScenarioType>
                {
                    ReportScenarioType.Actual,
                    ReportScenarioType.SimActual,
                    ReportScenarioType.ReportYears,
                    ReportScenarioType.ModeledScenarios,
                    ReportScenarioType.FullCapital,
                    ReportScenarioType.LessCapital,
                    ReportScenarioType.CapitalOnly,
                    ReportScenarioType.Year1Baseline
                };

            if (ProjectSettings.IsMultipleTargetsEnabled)
            {
                // Inserts use IndexOf, so each new entry lands next to a named neighbour whatever
                // was inserted before it.
                completeList.Insert(completeList.IndexOf(ReportScenarioType.ModeledScenarios) + 1, ReportScenarioType.TargetsScenarios);
                completeList.Insert(completeList.IndexOf(ReportScenarioType.CapitalOnly) + 1, ReportScenarioType.PortfolioScenarios);
                ScenarioParameter.Target1Name = ProjectSettings.Target1Name;
                ScenarioParameter.Target2Name = ProjectSettings.Target2Name;
            }

            // With targets and this option both on, the list ends as Actual, SimActual,
            // ReportYears, First5ProjectYears, ModeledScenarios, TargetsScenarios, ByTarget,
            // FullCapital, LessCapital, CapitalOnly, PortfolioScenarios, Year1Baseline, Plan2030,
            // thirteen entries.
            if (_reportingService.IsYear1OptionUsed())
            {
                completeList.Insert(completeList.IndexOf(ReportScenarioType.ReportYears) + 1,
                    ReportScenarioType.First5ProjectYears);
                // No +1 here, so ByTarget goes just before FullCapital.
                completeList.Insert(completeList.IndexOf(ReportScenarioType.FullCapital),
                    ReportScenarioType.ByTarget);
                completeList.Add(ReportScenarioType.Plan2030);
            }

            ((List<ReportScenarioType>) ScenarioParameter.ReportScenario.List).AddRange(completeList);
        }

        /// <summary>
        /// A fresh template and empty data set are made first, so a null response still returns an
        /// empty set that ValidateResultData rejects as having no data.
        /// </summary>
        public override DataSet GetData()
        {
            this.ReportTemplate = new TimeAcrossFuelTypesReportTemplate();

            this.DataSet = new TimeAcrossFuelTypesReportDataSet();

            var request = new TimeAcrossFuelTypesReportDataRequest();
            request.AggregationLevel = (Level)AggregationLevelParameter.AggregationLevel;
            request.CostOrConsumption = CostUsageReportParameter.BillValueType.Value.ToString();
            request.CostOption = CostUsageReportParameter.CostOption;
            request.TouPeriod = CostUsageReportParameter.TouPeriod;
            request.UtilityId = CostUsageReportParameter.UtilityId;
            request.Ids = new List<long>();
            // An empty Ids list stands for all items; selected ids are sent only when a narrower
            // option is chosen.
            if (ProjectItemParameter.ProjectItemParameterOption.Value != ProjectItemParameterOptions.AllItems)
                (request.Ids as List<long>).AddRange(ProjectItemParameter.SelectedItemIds);
            request.Level = ProjectItemParameter.ReportLevel;
            request.SeparateById = ProjectItemParameter.SeparateReportPerLevelEntity;
            request.DateRangeOption = (Data.Model.DateRangeParameterOption) DateRangeParameter.DateRangeParameterOption;
            request.StartDate = DateRangeParameter.StartDate;
            request.EndDate = DateRangeParameter.EndDate;
            request.MonthCount = DateRangeParameter.MonthCount;
            // Report years are always sent as an empty list from this report.
            request.ReportYears = new List<int>();
            request.ReportScenario = (ReportScenarioType)ScenarioParameter.ReportScenario;
            request.NormalizationMethod = (NormalizationMethod)NormalizationMethodParameter.NormalizationMethod;
            request.DataGroupByOption = DateRangeParameter.DataGroupByOption.Value;

            // Kept in the field so ValidateResultData can read the errors later.
            dataResponse = _reportingService.GetData(request);

            if (dataResponse != null)
            {
                DataSet = (TimeAcrossFuelTypesReportDataSet)dataResponse.DataSet;
                // Project settings are replaced by those returned with the data, so a later
                // RefreshScenarios uses them.
                ProjectSettings = dataResponse.ProjectSettings;
            }

            return this.DataSet;
        }

        /// <summary>
        /// A missing data set, or one whose Details table has no rows, is invalid with the no-data
        /// message. Otherwise the result stays valid even when the response carries errors; those
        /// are only joined into the message, so errors "A" and "B" give "A\nB" with true returned.
        /// </summary>
        public override bool ValidateResultData(out string errorMessage)
        {
            bool isValid = true;
            errorMessage = null;
            if (this.DataSet == null || ((TimeAcrossFuelTypesReportDataSet)this.DataSet).Details.Rows.Count == 0)
            {
                errorMessage = Strings.NoDataFoundReportError;
                isValid = false;
            }
            else if (dataResponse.Errors.Count > 0)
            {
                errorMessage = string.Join("\n", dataResponse.Errors);
            }
            return isValid;
        }
    }
}
