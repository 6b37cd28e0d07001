/*
 * Builds the "time across years" report: it collects the user's parameter selections, turns them
 * into a data request for the reporting service, and checks the returned data set. The constructor
 * either takes the caller's parameter objects or builds defaults, and then publishes them as
 * ReportParameters. RefreshScenarios fills the scenario choices from ProjectSettings and the
 * service's Year1 flag. GetData stores the service response in a field, and ValidateResultData
 * reads that field, so validation only makes sense after GetData has run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Reports;
using Sytebex.Data.Reporting.Reports.TimeAcrossYearsReport;
using Sytebex.Data.Reporting.Services;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;

namespace Sytebex.UI.Reporting.Reports.TimeAcrossYearsReport
{
    public class TimeAcrossYearsReport : AbstractReport
    {
        private readonly IReportingServices _reportingService;
        /// <summary>
        /// Holds the response from the latest GetData call so that ValidateResultData can report
        /// its errors; it stays null until GetData runs.
        /// </summary>
        private DataResponse _dataResponse;

		/// <summary>
		/// Creates the report and its parameters, using the supplied parameters
		/// or defaults when none are given.
		/// </summary>
		/// <param name="reportingService">Service layer, abstracts domain layer.</param>
        /// <param name="normalizationMethod">Normalization method.</param>
        /// <param name="reportParameters">User selections of values in parameters</param>
        public TimeAcrossYearsReport(IReportingServices reportingService, NormalizationMethod normalizationMethod, IList<AbstractReportParameter> reportParameters = null)
		{
			_reportingService = reportingService;
            Name = Strings.TimeAcrossYears;
            if (reportParameters != null)
            {
                foreach (var parameter in reportParameters)
                {
                    if (parameter.GetType() == typeof(AggregationLevelParameter))
                    {
                        AggregationLevelParameter = (AggregationLevelParameter)parameter;
                    }
                    else if (parameter.GetType() == typeof(ProjectItemParameter))
                    {
                        ProjectItemParameter = (ProjectItemParameter)parameter;
                    }
                    else if (parameter.GetType() == typeof(ReportYearsParameter))
                    {
                        ReportYearsParameter = (ReportYearsParameter)parameter;
                    }
                    else if (parameter.GetType() == typeof(DifferencePercentageParameter))
                    {
                        DifferencePercentageParameter = (DifferencePercentageParameter)parameter;
                    }
                    else if (parameter.GetType() == typeof(ScenarioParameter))
                    {
                        ScenarioParameter = (ScenarioParameter)parameter;
                    }
                    else if (parameter.GetType() == typeof(NormalizationMethodParameter))
                    {
                        NormalizationMethodParameter = (NormalizationMethodParameter)parameter;
                    }
                    else if (parameter.GetType() == typeof(ReportUnitReportParameter))
                    {
                        ReportUnitParameter = (ReportUnitReportParameter)parameter;
                    }
                }
            }
            else
            {
                AggregationLevelParameter = new AggregationLevelParameter { AggregationLevel = SingleChoice<Level>.FromEnum(Level.Site), IsReadOnly = false };

                ProjectItemParameter = new ProjectItemParameter
                {
                    ProjectItemParameterOption = SingleChoice<ProjectItemParameterOptions>.FromEnum(ProjectItemParameterOptions.AllItems),
                    ReportLevel = Level.Site
                };

                ReportYearsParameter = new ReportYearsParameter ();

				DifferencePercentageParameter = new DifferencePercentageParameter
                {
                    IsDifferenceSelected = false,
                    IsPercentageDifferenceSelected = false
                };

                var isModeledBaselineUsed = reportingService.IsModeledOrMinimumRatesUsed();

                // ProjectSettings must be loaded before RefreshScenarios, which reads its baseline
                // method, target flags and target names.
                ProjectSettings = reportingService.GetProjectSettings();

                ScenarioParameter = new ScenarioParameter(false) { ReportScenario = new SingleChoice<ReportScenarioType>() };

                // Runs after ScenarioParameter is created and before its Value is set, because it
                // clears and refills the choice list that Value selects from.
                RefreshScenarios();

                ScenarioParameter.ReportScenario.Value = isModeledBaselineUsed ? ReportScenarioType.SimActual : ReportScenarioType.Actual;

                NormalizationMethodParameter = new NormalizationMethodParameter
                {
                    NormalizationMethod =
                        new SingleChoice<NormalizationMethod>
                        {
                            List =
                            {
                                NormalizationMethod.Proration,
                                NormalizationMethod.BillDate
                            },
                            Value = (NormalizationMethod)Enum.Parse(typeof(NormalizationMethod), normalizationMethod.ToString())
                        },
                    IsReadOnly = true
                };

                ReportUnitParameter = new ReportUnitReportParameter
                {
                    ReportUnitType = SingleChoice<ReportUnitType>.FromEnum(ReportUnitType.Quantity),

                    CanSelectCostOption = true,
                    CanSelectQuantityOption = true,
                    AllowQuantityForAllUtilities = true,
                    EquivKbtuQuantityForAllUtilities = true,
                    CanSelectTouPeriod = true,

                    CostOption = ReportCostOption.Total
                };
            }

            // Set in both branches, so caller-supplied year parameters also show the group-by
            // controls.
            ReportYearsParameter.DataGroupByControlsVisible = true;

            // Holds the same instances as the typed properties, so selections made through either
            // are seen by both.
            ReportParameters = new List<AbstractReportParameter>
            {
                AggregationLevelParameter,
                NormalizationMethodParameter,
                ProjectItemParameter,
                ReportYearsParameter,
                DifferencePercentageParameter,
                ScenarioParameter,
                ReportUnitParameter
            };
        }

        public AggregationLevelParameter AggregationLevelParameter { get; protected set; }

        public ProjectItemParameter ProjectItemParameter { get; protected set; }

        public ReportYearsParameter ReportYearsParameter { get; protected set; }

        public DifferencePercentageParameter DifferencePercentageParameter { get; protected set; }

        public ScenarioParameter ScenarioParameter { get; protected set; }

        public NormalizationMethodParameter NormalizationMethodParameter { get; protected set; }

        public ReportUnitReportParameter ReportUnitParameter { get; protected set; }

        /// <summary>
        /// Rebuilds the scenario choices from scratch. It runs from the constructor's default path
        /// and can run again through the override when settings change.
        /// </summary>
        public override void RefreshScenarios()
        {
            ScenarioParameter.IsMultipleTargetsEnabled = ProjectSettings.IsMultipleTargetsEnabled;
            ScenarioParameter.ReportScenario.List.Clear();

            // Pre-retrofit projects get only three scenarios and return early, so none of the
            // target or Year1 insertions below apply to them.
            if (ProjectSettings.BaselineMethod == BaselineMethod.PreRetrofit) {
                ScenarioParameter.ReportScenario.List.Add(ReportScenarioType.Actual);
                ScenarioParameter.ReportScenario.List.Add(ReportScenarioType.SimActual);
                ScenarioParameter.ReportScenario.List.Add(ReportScenarioType.Year1Baseline);
                return;
            }

            // Base order of the twelve scenarios; the insertions below are placed relative to
            // members of this list.
            var scenarios = new List<ReportScenarioType>
            {
                ReportScenarioType.Actual,
                ReportScenarioType.SimActual,
                ReportScenarioType.ActualYear1UsefulLifeRates,
                ReportScenarioType.ModeledYear1UsefulLifeRates,
                ReportScenarioType.Baseline,
                ReportScenarioType.EndUseEnergy,
                ReportScenarioType.EndUseEnergyEquipment,
                ReportScenarioType.NormalizedToModeledInstallYear,
                ReportScenarioType.ModeledMinimumLifeBaselineRates,
                ReportScenarioType.ModeledMinimumLifeBaselineRatesYear1UsefulLifeRates,
                ReportScenarioType.NormalizedToModeledMinimumLifeBaselineRatesInstallYear,
                ReportScenarioType.Year1Baseline
            };

            // Each IndexOf is evaluated at its own insert, so earlier inserts shift later
            // positions correctly. For example, Baseline sits at index 4, so Target goes to index
            // 5. With both options on, the list grows from 12 to 18 entries.
            if (ProjectSettings.IsMultipleTargetsEnabled)
            {
	            scenarios.Insert(scenarios.IndexOf(ReportScenarioType.Baseline) + 1, ReportScenarioType.Target);
	            scenarios.Insert(scenarios.IndexOf(ReportScenarioType.NormalizedToModeledInstallYear) + 1, ReportScenarioType.NormalizedToModeledInstallYearTarget1);
                scenarios.Insert(scenarios.IndexOf(ReportScenarioType.NormalizedToModeledMinimumLifeBaselineRatesInstallYear) + 1, ReportScenarioType.NormalizedToModeledMinimumLifeBaselinesRatesTarget1);
                // Target names are copied only on this path; the pre-retrofit path leaves them
                // unchanged.
                ScenarioParameter.Target1Name = ProjectSettings.Target1Name;
                ScenarioParameter.Target2Name = ProjectSettings.Target2Name;
	        }

            if (_reportingService.IsYear1OptionUsed())
            {
                // ModeledMinimumYear1 goes right after ModeledYear1UsefulLifeRates, and
                // ModeledEquipmentOnlyYear1 goes right before EndUseEnergy.
                // LightingPostYear1BreakdownModeled is appended last, so it follows Year1Baseline.
                scenarios.Insert(scenarios.IndexOf(ReportScenarioType.ModeledYear1UsefulLifeRates) + 1, ReportScenarioType.ModeledMinimumYear1);
                scenarios.Insert(scenarios.IndexOf(ReportScenarioType.EndUseEnergy), ReportScenarioType.ModeledEquipmentOnlyYear1);
                scenarios.Add(ReportScenarioType.LightingPostYear1BreakdownModeled);
            }
            ((List<ReportScenarioType>)ScenarioParameter.ReportScenario.List).AddRange(scenarios);
        }

        /// <summary>
        /// Each call replaces the template and the data set, so a null response leaves an empty
        /// TimeAcrossYearsReportDataSet instead of the previous results.
        /// </summary>
        public override DataSet GetData()
        {
            ReportTemplate = new TimeAcrossYearsReportTemplate();
            DataSet = new TimeAcrossYearsReportDataSet();

            var criteria = new TimeAcrossYearsReportDataRequest
            {
                AggregationLevel = (Level)AggregationLevelParameter.AggregationLevel,
                Ids = new List<long>(),
            };
            // With AllItems selected, Ids is sent empty; otherwise it carries the user's selected
            // item ids.
            if (ProjectItemParameter.ProjectItemParameterOption != ProjectItemParameterOptions.AllItems)
            {
                ((List<long>)criteria.Ids).AddRange(ProjectItemParameter.SelectedItemIds);
            }
            criteria.Level = ProjectItemParameter.ReportLevel;
	        criteria.SeparateById = ProjectItemParameter.SeparateReportPerLevelEntity;

            criteria.ReportYears = ReportYearsParameter.ReportYears;
            criteria.ReportScenario = (ReportScenarioType)ScenarioParameter.ReportScenario;
            criteria.NormalizationMethod = (NormalizationMethod)NormalizationMethodParameter.NormalizationMethod;

            // The difference flags are copied only when exactly two years are selected; for any
            // other count, the request keeps its own defaults for them.
            if (ReportYearsParameter.ReportYears.Count == 2)
            {
                criteria.IsDifferenceSelected = DifferencePercentageParameter.IsDifferenceSelected;
                criteria.IsPercentageDifferenceSelected = DifferencePercentageParameter.IsPercentageDifferenceSelected;
            }
            // Reads .Value directly, so DataGroupByOption must already hold a choice object.
            criteria.DataGroupByOption = ReportYearsParameter.DataGroupByOption.Value;

            criteria.CostOption = ReportUnitParameter.CostOption;
            criteria.ReportUnitType = (ReportUnitType)ReportUnitParameter.ReportUnitType;
            criteria.UtilityId = ReportUnitParameter.UtilityId;
            criteria.QuantityTouType = ReportUnitParameter.QuantityTouType;
            criteria.TouPeriod = ReportUnitParameter.TouPeriod;
            criteria.QuantityUnit = ReportUnitParameter.QuantityUnit;

            // Stored in the field as well as used here, because ValidateResultData later reads its
            // Errors.
            _dataResponse = _reportingService.GetData(criteria);
            if (_dataResponse != null)
            {
                // The as cast gives null if the response carries a different DataSet type, and
                // ValidateResultData then reports that no data was found. The response's
                // ProjectSettings replace the ones loaded earlier.
                DataSet = _dataResponse.DataSet as TimeAcrossYearsReportDataSet;
                ProjectSettings = _dataResponse.ProjectSettings;
            }
            return DataSet;
        }

        /// <summary>
        /// Fails only when there is no data set or its Details table has no rows. Service errors
        /// are passed on as a message while the data is still reported valid. For example, two
        /// errors with data rows present give a two-line message and a true result.
        /// </summary>
        public override bool ValidateResultData(out string errorMessage)
        {
            var isValid = true;
            errorMessage = null;
            if (DataSet == null || ((TimeAcrossYearsReportDataSet)DataSet).Details.Rows.Count == 0)
            {
                errorMessage = Strings.NoDataFoundReportError;
                isValid = false;
            }
            else if (_dataResponse.Errors.Count > 0)
            {
                errorMessage = String.Join("\n", _dataResponse.Errors);
            }
            return isValid;
        }
    }
}
