/*
 * Builds a report of one chosen scenario's data over time and turns its user-set parameters into a
 * data request. The constructor either takes the parameter objects the caller supplies or builds
 * defaults, then publishes all six in a fixed order through ReportParameters. RefreshScenarios
 * fills the scenario choices from the project settings and the reporting service. GetData copies
 * every parameter into a TimeAcrossScenariosReportDataRequest, calls the service, and keeps the
 * response. ValidateResultData reads that stored response, so it depends on GetData having run
 * first.
 */
namespace Sytebex.UI.Reporting.Reports.TimeAcrossScenariosReport {
    using System.Collections.Generic;
    using System.Data;

    using Sytebex.Data.Model;
    using Sytebex.Data.Reporting.Reports;
    using Sytebex.Data.Reporting.Reports.TimeAcrossScenariosReport;
    using Sytebex.Data.Reporting.Services;
    using Sytebex.UI.Infrastructure.Resources;
    using Sytebex.UI.Reporting.Infrastructure;
    using Sytebex.UI.Reporting.Parameters;

    /// <summary>
    /// Report whose parameters and scenario list are set up at construction and whose data comes
    /// from IReportingServices.GetData.
    /// </summary>
    public class TimeAcrossScenariosReport : AbstractReport {
        /// <summary>
        ///     Services
        /// </summary>
        private readonly IReportingServices _reportingService;

        /// <summary>
        /// Last response from GetData; ValidateResultData reads its Errors list.
        /// </summary>
        private DataResponse dataResponse;

        /// <summary>
        /// With a parameter list, it reuses those objects. Without one, it builds defaults and
        /// calls the service for settings and flags. The normalizationMethod argument is used only
        /// in the default path.
        /// </summary>
        public TimeAcrossScenariosReport(IReportingServices reportingService, NormalizationMethod normalizationMethod, IList<AbstractReportParameter> reportParameters = null) {
            this._reportingService = reportingService;
            this.Name = Strings.TimeAcrossScenarios;

            if (reportParameters != null) 
            {
                // setup report parameters
                foreach (var r in reportParameters) {
                    // Matching uses exact runtime types, so a subclass of one of these parameter
                    // types is not picked up. Types not listed here are ignored, and a later entry
                    // of the same type overwrites an earlier one.
                    if (r.GetType() == typeof(AggregationLevelParameter)) {
                        this.AggregationLevelParameter = (AggregationLevelParameter)r;
                }
                    else if (r.GetType() == typeof(ProjectItemParameter)) {
                        this.ProjectItemParameter = (ProjectItemParameter)r;
                    }
                    else if (r.GetType() == typeof(DateRangeParameter)) {
                        // The date range is copied, not shared, so setting
                        // DataGroupByControlsVisible below changes only this report's instance.
                        this.DateRangeParameter = new DateRangeParameter((DateRangeParameter)r);
                    }
                    else if (r.GetType() == typeof(ScenarioParameter)) {
                        this.ScenarioParameter = (ScenarioParameter)r;
                    }
                    else if (r.GetType() == typeof(NormalizationMethodParameter)) {
                        this.NormalizationMethodParameter = (NormalizationMethodParameter)r;
                    }
                    else if (r.GetType() == typeof(ReportUnitReportParameter)) {
                        this.ReportUnitParameter = (ReportUnitReportParameter)r;
                        // This parameter is shared with the caller, so turning on the
                        // combine-common-units control also changes the object that was passed in.
                        ReportUnitParameter.UseCombineCommonUnitsControl = true;
                    }
                }
            }
            else {
                // create report parameters
            this.AggregationLevelParameter = new AggregationLevelParameter {
                AggregationLevel = new SingleChoice<Level> { List = { Level.Site, Level.Area, Level.Project, Level.Meter }, Value = Level.Area }
            };

            // Default unit is quantity with the consumption cost option. Cost, quantity and
            // TOU-period choices are open, and power factor is off.
            this.ReportUnitParameter = new ReportUnitReportParameter {
                ReportUnitType = SingleChoice<Data.Model.ReportUnitType>.FromEnum(Data.Model.ReportUnitType.Quantity),
                CanSelectCostOption = true,
                CanSelectQuantityOption = true,
                AllowQuantityForAllUtilities = true,
                EquivKbtuQuantityForAllUtilities = true,
                AllowPowerFactor = false,
                    CanSelectTouPeriod = true,	
                CostOption = Data.Model.ReportCostOption.Consumption,
                    UseCombineCommonUnitsControl = true
                };

                // Defaults to all items at Area level, which matches the default aggregation level
                // of Area.
                this.ProjectItemParameter = new ProjectItemParameter {
                    ProjectItemParameterOption = SingleChoice<ProjectItemParameterOptions>.FromEnum(ProjectItemParameterOptions.AllItems),
                    ReportLevel = Level.Area,
                IsShowEventsModsControlVisible = true
                };

                this.DateRangeParameter = new DateRangeParameter();

                // Read before the scenario parameter is built because it picks the default
                // scenario after the list is filled.
                bool isModeledOrMinimumRatesUsed = reportingService.IsModeledOrMinimumRatesUsed();

                // ProjectSettings must be loaded before RefreshScenarios, which reads
                // IsMultipleTargetsEnabled and the target names from it.
                this.ProjectSettings = reportingService.GetProjectSettings();

                // ReportScenario has to exist here because RefreshScenarios clears and refills its
                // List.
                this.ScenarioParameter = new ScenarioParameter(false) {
                    ReportScenario = new SingleChoice<ReportScenarioType>()
                };

                // The scenario list has to be filled before the default Value is chosen below. The
                // default is SimActual when modeled or minimum rates are in use, otherwise Actual.
                this.RefreshScenarios();

                this.ScenarioParameter.ReportScenario.Value = isModeledOrMinimumRatesUsed
                        ? ReportScenarioType.SimActual
                        : ReportScenarioType.Actual;

                // The passed method is round-tripped through its name into the choice's Value. The
                // list offers only Proration and BillDate, and IsReadOnly keeps the user from
                // changing it.
                this.NormalizationMethodParameter = new NormalizationMethodParameter {
                    NormalizationMethod = new SingleChoice<NormalizationMethod> { List = { NormalizationMethod.Proration, NormalizationMethod.BillDate }, Value = (NormalizationMethod)System.Enum.Parse(typeof(NormalizationMethod), normalizationMethod.ToString()) },
                    IsReadOnly = true
                };
            }

            // Applied on both paths, so the group-by controls always show for this report.
            this.DateRangeParameter.DataGroupByControlsVisible = true;

            // This order is the order the parameters are exposed in. On the supplied path, any
            // type missing from the input list leaves a null entry here.
            this.ReportParameters = new List<AbstractReportParameter> {
                            this.AggregationLevelParameter,
                            this.NormalizationMethodParameter,
                            this.ReportUnitParameter,
                            this.ProjectItemParameter,
                            this.DateRangeParameter,
                            this.ScenarioParameter
                        };
        }

        #region Report Parameters

        /// <summary>
        ///     Gets AggregationLevelParameter.
        /// </summary>
        public AggregationLevelParameter AggregationLevelParameter { get; protected set; }
        public ProjectItemParameter ProjectItemParameter { get; protected set; }
        public DateRangeParameter DateRangeParameter { get; protected set; }
        public ScenarioParameter ScenarioParameter { get; protected set; }
        public NormalizationMethodParameter NormalizationMethodParameter { get; protected set; }
        public ReportUnitReportParameter ReportUnitParameter { get; protected set; }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the scenario choices from scratch. It starts from a fixed base list, adds
        /// optional entries next to named anchors, then appends the result to the cleared choice
        /// list.
        /// </summary>
        public override void RefreshScenarios() {
            var isModeledOrMinimumRatesUsed = this._reportingService.IsModeledOrMinimumRatesUsed();

            // Copied on every refresh so the parameter follows the current ProjectSettings, which
            // GetData may have replaced.
            this.ScenarioParameter.IsMultipleTargetsEnabled = this.ProjectSettings.IsMultipleTargetsEnabled;
            // Clearing first keeps repeated calls from stacking duplicate entries.
            this.ScenarioParameter.ReportScenario.List.Clear();
            var scenarios = new List<ReportScenarioType> {
                ReportScenarioType.Actual,
                ReportScenarioType.SimActual,
                ReportScenarioType.ModeledNormalized,
                ReportScenarioType.ActualSlashYear1Baseline, 
                ReportScenarioType.Baseline,
                ReportScenarioType.SimActualMinusActual,
                ReportScenarioType.LeaseTargetBudgetNormalized,
                ReportScenarioType.LeaseTargetBudget, 
                ReportScenarioType.LeaseTargetBudgetModeled,
                ReportScenarioType.MonthlyTargetPreviewNormalized,
                ReportScenarioType.LeaseTargetBudgetModeledNormalized, 
                ReportScenarioType.CurrentFiscalYearLease,
                ReportScenarioType.CurrentFiscalYearLeaseNormalized, 
                ReportScenarioType.ModeledMonthlyTargetPreviewMap,
                ReportScenarioType.ModeledMonthlyTargetPreview, 
                ReportScenarioType.ModeledMonthlyTargetPreviewNormalizedMap,
                ReportScenarioType.ModeledMonthlyTargetPreviewNormalized, 
                ReportScenarioType.MonthlyModeledVsActualNormalizedMap,
                ReportScenarioType.MonthlyTargetPreview, 
                ReportScenarioType.ActualMap,
                ReportScenarioType.ActualNormalizedMap, 
                ReportScenarioType.MonthlyTargetPreviewMap,
                ReportScenarioType.ModeledMap, 
                ReportScenarioType.MonthlyTargetPreviewNormalizedMap,
                ReportScenarioType.MonthlyModeledVsActual, 
                ReportScenarioType.MonthlyModeledVsActualNormalized,
                ReportScenarioType.ModeledNormalizedMap
            };


            // Each insert finds its anchor again with IndexOf and puts the new entry right after
            // it. Positions are recomputed after every earlier insert. Example: Baseline is at
            // index 4 in the base list, so Target goes to 5 and SimActualMinusActual moves from 5
            // to 6.
            if (this.ProjectSettings.IsMultipleTargetsEnabled) {
                scenarios.Insert(scenarios.IndexOf(ReportScenarioType.Baseline) + 1, ReportScenarioType.Target);
                scenarios.Insert(scenarios.IndexOf(ReportScenarioType.LeaseTargetBudget) + 1, ReportScenarioType.Target2);
                scenarios.Insert(scenarios.IndexOf(ReportScenarioType.LeaseTargetBudgetModeledNormalized) + 1, ReportScenarioType.Target1TargetBudgetModeledNormalized);
                scenarios.Insert(scenarios.IndexOf(ReportScenarioType.ModeledMonthlyTargetPreview) + 1, ReportScenarioType.Target2ModeledMonthlyTargetPreview);
                scenarios.Insert(scenarios.IndexOf(ReportScenarioType.ModeledMonthlyTargetPreviewNormalized) + 1, ReportScenarioType.Target2ModeledMonthlyTargetPreviewNormalized);
                scenarios.Insert(scenarios.IndexOf(ReportScenarioType.MonthlyModeledVsActualNormalizedMap) + 1, ReportScenarioType.Target1ModeledVsActualNormalizedMap);
                scenarios.Insert(scenarios.IndexOf(ReportScenarioType.MonthlyTargetPreview) + 1, ReportScenarioType.Target1ModeledMonthlyTargetPreview);
                scenarios.Insert(scenarios.IndexOf(ReportScenarioType.MonthlyTargetPreviewMap) + 1, ReportScenarioType.Target2ModeledMonthlyTargetPreviewMap);
                scenarios.Insert(scenarios.IndexOf(ReportScenarioType.MonthlyTargetPreviewNormalizedMap) + 1, ReportScenarioType.Target2ModeledMonthlyTargetPreviewNormalizedMap);
                scenarios.Insert(scenarios.IndexOf(ReportScenarioType.MonthlyModeledVsActual) + 1, ReportScenarioType.Target1ModeledVsActual);
                scenarios.Insert(scenarios.IndexOf(ReportScenarioType.MonthlyModeledVsActualNormalized) + 1, ReportScenarioType.Target1ModeledVsActualNormalized);
                // Target names are only copied when multiple targets are enabled; otherwise the
                // parameter keeps whatever names it already had.
                this.ScenarioParameter.Target1Name = this.ProjectSettings.Target1Name;
                this.ScenarioParameter.Target2Name = this.ProjectSettings.Target2Name;
            }

            // Year 1 entries are added after the target entries, so their anchors are found in the
            // list as already extended above.
            if (this._reportingService.IsYear1OptionUsed()) {
                scenarios.Insert(scenarios.IndexOf(ReportScenarioType.ActualSlashYear1Baseline) + 1, ReportScenarioType.ActualMinusYear1Baseline);
                // Without "+1" the entry goes before its anchor. Year1Baseline therefore sits just
                // ahead of SimActualMinusActual.
                scenarios.Insert(scenarios.IndexOf(ReportScenarioType.SimActualMinusActual), ReportScenarioType.Year1Baseline);
                // CurrentFiscalYearYear1 goes right after CurrentFiscalYearLease. The next line
                // inserts before CurrentFiscalYearLeaseNormalized, so the result is Lease, Year1,
                // Year1Normalized, LeaseNormalized.
                scenarios.Insert(scenarios.IndexOf(ReportScenarioType.CurrentFiscalYearLease) + 1, ReportScenarioType.CurrentFiscalYearYear1);
                scenarios.Insert(scenarios.IndexOf(ReportScenarioType.CurrentFiscalYearLeaseNormalized), ReportScenarioType.CurrentFiscalYearYear1Normalized);
                // Both map entries are inserted at ActualMap's index. The second lands before
                // ActualMap but after the first, giving Year1Map, Year1NormalizedMap, ActualMap.
                scenarios.Insert(scenarios.IndexOf(ReportScenarioType.ActualMap), ReportScenarioType.CurrentFiscalYearYear1Map);
                scenarios.Insert(scenarios.IndexOf(ReportScenarioType.ActualMap), ReportScenarioType.CurrentFiscalYearYear1NormalizedMap);
                // Has no anchor; it always becomes the last choice.
                scenarios.Add(ReportScenarioType.ModeledYear1NormalizedMap);
            }

            (this.ScenarioParameter.ReportScenario.List as List<ReportScenarioType>).AddRange(scenarios);
        }

        #endregion
        
        #region GetData and ValidateResultData

        /// <summary>
        /// Executes all of the retrieval of data.
        /// </summary>
        /// <returns>
        /// A <see cref="DataSet"/> with all of results from the query.
        /// </returns>
        public override DataSet GetData() {
            // Create report
            this.ReportTemplate = new TimeAcrossScenariosReportTemplate();
            // Starts as an empty data set of this report's type, which is what GetData returns if
            // the service gives back null.
            this.DataSet = new TimeAcrossScenariosReportDataSet();

            // Ids starts empty; an empty list is what is sent when all items are selected.
            var request = new TimeAcrossScenariosReportDataRequest {
                CostOption = ReportUnitParameter.CostOption,
                ReportUnitType = (ReportUnitType)ReportUnitParameter.ReportUnitType,
                UtilityId = ReportUnitParameter.UtilityId,
                QuantityTouType = ReportUnitParameter.QuantityTouType,
                TouPeriod = ReportUnitParameter.TouPeriod,
                QuantityUnit = ReportUnitParameter.QuantityUnit,
                CombineCommonUnitsAcrossUtilityTypes = ReportUnitParameter.CombineCommonUnitsAcrossUtilityTypes,
                Ids = new List<long>(),
            };

            // Selected ids are sent only for a narrower selection. The cast to List<long> holds
            // because Ids was just created as one.
            if ((ProjectItemParameterOptions)this.ProjectItemParameter.ProjectItemParameterOption != ProjectItemParameterOptions.AllItems) {
                ((List<long>)request.Ids).AddRange(this.ProjectItemParameter.SelectedItemIds);
            }

            request.Level = this.ProjectItemParameter.ReportLevel;
            request.SeparateById = this.ProjectItemParameter.SeparateReportPerLevelEntity;

            request.AggregationLevel = (Level)this.AggregationLevelParameter.AggregationLevel;
            request.DateRangeOption = (DateRangeParameterOption)this.DateRangeParameter.DateRangeParameterOption;
            request.StartDate = this.DateRangeParameter.StartDate;
            request.EndDate = this.DateRangeParameter.EndDate;
            request.MonthCount = this.DateRangeParameter.MonthCount;
            // Always sent as an empty list; this report does not fill in report years.
            request.ReportYears = new List<int>();
            request.DataGroupByOption = this.DateRangeParameter.DataGroupByOption.Value;
            request.ReportScenario = (ReportScenarioType)this.ScenarioParameter.ReportScenario;
            request.NormalizationMethod = (NormalizationMethod)this.NormalizationMethodParameter.NormalizationMethod;
            request.ShowEvents = this.ProjectItemParameter.ShowEvents;
            request.ShowModifications = this.ProjectItemParameter.ShowModifications;

            // Get and set DataSet
            this.dataResponse = this._reportingService.GetData(request);

            // On a null response, the empty data set and the earlier ProjectSettings are kept.
            if (this.dataResponse != null) {
                // Assumes the service returns this report's own data set type for this request
                // type.
                this.DataSet = (TimeAcrossScenariosReportDataSet)this.dataResponse.DataSet;
                // ProjectSettings is replaced by the response's settings, which a later
                // RefreshScenarios will read.
                this.ProjectSettings = this.dataResponse.ProjectSettings;
            }

            return this.DataSet;
        }

        #endregion

        /// <summary>
        /// Returns true if the data contains results (or some minimum that would force the report to display something), false if no results are returned.
        /// </summary>
        /// <returns></returns>
        public override bool ValidateResultData(out string errorMessage) {
            // Set first so the out parameter has a value on every return path.
            errorMessage = null;

            // A missing data set or an empty Details table fails with the standard no-data
            // message.
            if (this.DataSet == null || ((TimeAcrossScenariosReportDataSet)this.DataSet).Details.Rows.Count == 0) {
                errorMessage = Strings.NoDataFoundReportError;
                return false;
            }

            // Service errors do not fail validation. It still returns true, with the messages
            // joined by newlines; for example, errors "A" and "B" give "A\nB".
            if (this.dataResponse.Errors.Count > 0) {
                errorMessage = string.Join("\n", this.dataResponse.Errors);
            }

            return true;
        }
    }
}
