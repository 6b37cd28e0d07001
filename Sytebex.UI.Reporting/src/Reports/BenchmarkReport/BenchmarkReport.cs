/*
 * Builds a benchmark report from a set of report parameters and fetches its data through the
 * reporting service. The constructor either adopts the supplied parameters by their exact runtime
 * type or creates defaults, then gathers all six into ReportParameters. When it creates defaults,
 * it loads ProjectSettings and then calls RefreshScenarios, which reads those settings to build
 * the scenario choices. GetData copies each parameter's selection into a
 * BenchmarkReportDataRequest, sends it to the service and keeps the response. ValidateResultData
 * reads that stored response, so it should run after GetData.
 */
namespace Sytebex.UI.Reporting.Reports.BenchmarkReport
{
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Sytebex.Data.Model;
    using Sytebex.Data.Reporting.Reports;
    using Sytebex.Data.Reporting.Reports.BenchmarkReport;
    using Sytebex.Data.Reporting.Services;
    using Sytebex.UI.Infrastructure.Resources;
    using Sytebex.UI.Reporting.Infrastructure;
    using Sytebex.UI.Reporting.Parameters;

    public class BenchmarkReport : AbstractReport
    {
        /// <summary>
        /// Used for three things: loading project settings, checking whether the Year1 option is
        /// used, and fetching the report data.
        /// </summary>
        private readonly IReportingServices _reportingService;
        /// <summary>
        /// Holds the response from the most recent GetData call, which ValidateResultData later
        /// inspects for errors.
        /// </summary>
        private DataResponse dataResponse;

        /// <summary>
        /// When reportParameters is supplied, this constructor neither loads ProjectSettings nor
        /// calls RefreshScenarios. Any of the six parameters missing from the list stays null but
        /// is still placed into ReportParameters.
        /// </summary>
        public BenchmarkReport(IReportingServices reportingService, NormalizationMethod normalizationMethod, IList<AbstractReportParameter> reportParameters = null)
        {
            this._reportingService = reportingService;
            this.Name = Strings.ReportName_Benchmark;

            if (reportParameters != null)
            {
                foreach (var parameter in reportParameters)
                {
                    // The exact type comparison means subclasses of these parameter types match no
                    // branch and are ignored, as are unrecognised types. If the list holds two
                    // parameters of the same type, the later one wins.
                    if (parameter.GetType() == typeof(AggregationLevelParameter))
                    {
                        this.AggregationLevelParameter = (AggregationLevelParameter)parameter;
                    }
                    else if (parameter.GetType() == typeof(ProjectItemParameter))
                    {
                        this.ProjectItemParameter = (ProjectItemParameter)parameter;
                    }
                    else if (parameter.GetType() == typeof(CostUsageReportParameter))
                    {
                        this.CostUsageReportParameter = (CostUsageReportParameter)parameter;
                    }
                    else if (parameter.GetType() == typeof(DateRangeParameter))
                    {
                        // The date range gets a new instance built from the supplied one, while
                        // the other five parameters keep the caller's instances.
                        this.DateRangeParameter = new DateRangeParameter((DateRangeParameter)parameter);
                    }
                    else if (parameter.GetType() == typeof(ScenarioParameter))
                    {
                        this.ScenarioParameter = (ScenarioParameter)parameter;
                    }
                    else if (parameter.GetType() == typeof(VariableParameter))
                    {
                        this.VariableParameter = (VariableParameter)parameter;
                    }
                }
            }
            else
            {
                // The aggregation choice offers only Project and Site, with Site selected.
                this.AggregationLevelParameter = new AggregationLevelParameter
                                                     {
                                                         AggregationLevel =
                                                             new SingleChoice<Level>
                                                                 {
                                                                     List = { Level.Project, Level.Site },
                                                                     Value = Level.Site
                                                                 }
                                                     };

                this.CostUsageReportParameter = new CostUsageReportParameter
                                                    {
                                                        BillValueType = SingleChoice<BillValueType>.FromEnum(BillValueType.Quantity),
                                                        CanSelectUtility = true,
                                                        CanSelectCostOption = true 
                                                    };

                this.ProjectItemParameter = new ProjectItemParameter
                                                {
                                                    ProjectItemParameterOption = SingleChoice<ProjectItemParameterOptions>.FromEnum(ProjectItemParameterOptions.AllItems),
                                                    ReportLevel = Level.Site
                                                };

                this.DateRangeParameter = new DateRangeParameter();

                // Settings must be loaded here, before RefreshScenarios and the
                // VariableParameter's UnitSystem read them.
                this.ProjectSettings = reportingService.GetProjectSettings();

                // ReportScenario starts with an empty choice so that RefreshScenarios can fill its
                // List.
                this.ScenarioParameter = new ScenarioParameter(false)
                {
                    ReportScenario = new SingleChoice<ReportScenarioType>(),
                };
                this.RefreshScenarios();
                // Target is the default because it is the first entry whichever branch
                // RefreshScenarios takes.
                this.ScenarioParameter.ReportScenario.Value = ReportScenarioType.Target;

                this.VariableParameter = new VariableParameter
                                             {
                                                 ReportVariable = SingleChoice<ReportVariableOption>.FromEnum(ReportVariableOption.NoVariable),
                                                 UnitSystem = ProjectSettings.UnitSystem
                                             };
            }

            // Every constructor path ends here, so ReportParameters always holds all six
            // parameters in this fixed order.
            this.ReportParameters = new List<AbstractReportParameter>()
                                        {
                                            AggregationLevelParameter, CostUsageReportParameter,
                                            DateRangeParameter, ProjectItemParameter, ScenarioParameter,
                                            VariableParameter
                                        };
        }

        public AggregationLevelParameter AggregationLevelParameter { get; protected set; }

        public CostUsageReportParameter CostUsageReportParameter { get; protected set; }

        public DateRangeParameter DateRangeParameter { get; protected set; }

        public ProjectItemParameter ProjectItemParameter { get; protected set; }

        public ScenarioParameter ScenarioParameter { get; protected set; }

        public VariableParameter VariableParameter { get; protected set; }

        /// <summary>
        /// Rebuilds the scenario choices from ProjectSettings and the service. For example, without
        /// PreRetrofit, with multiple targets enabled and the Year1 option used, the list becomes
        /// Target, Target2, Year1Baseline, CurrentFY, Baseline, Year, Targets1and2.
        /// </summary>
        public override void RefreshScenarios()
        {
            this.ScenarioParameter.IsMultipleTargetsEnabled = this.ProjectSettings.IsMultipleTargetsEnabled;

            // Clearing first keeps repeated calls from adding duplicate entries.
            this.ScenarioParameter.ReportScenario.List.Clear();

            // PreRetrofit offers only the two targets. The target names are not copied on this
            // branch, even when multiple targets are enabled.
            if (this.ProjectSettings.BaselineMethod == BaselineMethod.PreRetrofit)
            {
                this.ScenarioParameter.ReportScenario.List.Add(ReportScenarioType.Target);
                this.ScenarioParameter.ReportScenario.List.Add(ReportScenarioType.Target2);
            }
            else
            {
                var scenarioList = 
                    new List<ReportScenarioType>()
                        {
                            ReportScenarioType.Target, ReportScenarioType.Target2, ReportScenarioType.Year1Baseline, 
                            ReportScenarioType.CurrentFY, ReportScenarioType.Year, 
                        };
                if (this.ProjectSettings.IsMultipleTargetsEnabled)
                {
                    // Each insertion position is found with IndexOf, so every extra entry lands
                    // next to its anchor whichever insertion runs first.
                    scenarioList.Insert(scenarioList.IndexOf(ReportScenarioType.Year) + 1, ReportScenarioType.Targets1and2);
                    this.ScenarioParameter.Target1Name = this.ProjectSettings.Target1Name;
                    this.ScenarioParameter.Target2Name = this.ProjectSettings.Target2Name;
                }
                if (_reportingService.IsYear1OptionUsed())
                {
                    scenarioList.Insert(scenarioList.IndexOf(ReportScenarioType.CurrentFY) + 1, ReportScenarioType.Baseline);
                }
                ((List<ReportScenarioType>)this.ScenarioParameter.ReportScenario.List).AddRange(scenarioList);
            }
        }

        public override DataSet GetData()
        {
            // The template and an empty dataset are reset on every call. If the service returns
            // null, that empty dataset is what gets returned.
            this.ReportTemplate = new BenchmarkReportTemplate();
            this.DataSet = new BenchmarkReportDataSet();

            // Ids stays empty for the AllItems option; otherwise it holds the selected item ids.
            var dataRequest = new BenchmarkReportDataRequest { Ids = new List<long>() };
            if (this.ProjectItemParameter.ProjectItemParameterOption != ProjectItemParameterOptions.AllItems)
            {
                ((List<long>)dataRequest.Ids).AddRange(this.ProjectItemParameter.SelectedItemIds);
            }

            dataRequest.Level = this.ProjectItemParameter.ReportLevel;
            dataRequest.SeparateById = this.ProjectItemParameter.SeparateReportPerLevelEntity;

            // These casts turn each parameter's current selection into the enum type the request
            // expects.
            dataRequest.DateRangeOption = (DateRangeParameterOption)this.DateRangeParameter.DateRangeParameterOption;
            dataRequest.StartDate = this.DateRangeParameter.StartDate;
            dataRequest.EndDate = this.DateRangeParameter.EndDate;
            dataRequest.MonthCount = this.DateRangeParameter.MonthCount;
            dataRequest.AggregationLevel = (Level)this.AggregationLevelParameter.AggregationLevel;
            dataRequest.ReportVariableOption = (ReportVariableOption)this.VariableParameter.ReportVariable;
            dataRequest.ReportScenario = (ReportScenarioType)this.ScenarioParameter.ReportScenario; 

            // The bill value type is sent as its enum name, for example "Quantity" with the
            // default settings.
            dataRequest.CostOrConsumption = this.CostUsageReportParameter.BillValueType.Value.ToString();
            dataRequest.CostOption = this.CostUsageReportParameter.CostOption;
            dataRequest.UtilityId = this.CostUsageReportParameter.UtilityId;

            // The response is kept in a field because ValidateResultData needs its error list
            // later.
            this.dataResponse = this._reportingService.GetData(dataRequest);
            if (this.dataResponse != null)
            {
                // Because of the as-cast, a dataset of any other type becomes null, and
                // ValidateResultData then reports it as no data found.
                this.DataSet = this.dataResponse.DataSet as BenchmarkReportDataSet;
                // The settings returned with the data replace the ones held by this report.
                this.ProjectSettings = this.dataResponse.ProjectSettings;
            }

            return this.DataSet;
        }

        /// <summary>
        /// Returns false only when there is no dataset or it has no Properties rows. Service errors
        /// alone still return true, but they are passed back in errorMessage; for example, two
        /// errors come back joined by a newline.
        /// </summary>
        public override bool ValidateResultData(out string errorMessage)
        {
            var validate = true;

            errorMessage = null;

            // The null check comes first, so the cast and the row count are skipped when there is
            // no dataset.
            if ((this.DataSet == null) || (((BenchmarkReportDataSet)this.DataSet).Properties.Rows.Count == 0))
            {
                errorMessage = Strings.NoDataFoundReportError;
                validate = false;
            }
            else if (this.dataResponse.Errors.Count > 0)
            {
                errorMessage = string.Join("\n", this.dataResponse.Errors);
            }

            return validate;
        }
    }
}
