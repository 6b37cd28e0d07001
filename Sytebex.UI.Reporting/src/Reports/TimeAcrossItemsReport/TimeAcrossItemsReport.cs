/*
 * Builds a time-across-items report by assembling its parameter set, turning those parameters into
 * a data request, fetching a dataset through the reporting service and then checking the result.
 * The constructor takes parameters from the caller's list when one is given; otherwise it builds
 * defaults, loads project settings and fills the scenario choices through RefreshScenarios.
 * GetData stores the service response in a field that ValidateResultData later reads, so
 * validation depends on GetData having run first.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Reports;
using Sytebex.Data.Reporting.Reports.TimeAcrossItemsReport;
using Sytebex.Data.Reporting.Services;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;

namespace Sytebex.UI.Reporting.Reports.TimeAcrossItemsReport
{
	/// <summary>
	/// Implementation of Time Across Items report.
	/// </summary>
	public class TimeAcrossItemsReport : AbstractReport
	{
		/// <summary>
		/// Reporting service used by the constructor for defaults, by RefreshScenarios for the Year
		/// 1 option, and by GetData to fetch the dataset.
		/// </summary>
		private readonly IReportingServices _reportingService;

		/// <summary>
		/// Data response.
		/// </summary>
		DataResponse dataResponse;

		#region Properties

		/// <summary>
		/// Aggregation level parameter
		/// </summary>
		public AggregationLevelParameter AggregationLevelParameter { get; protected set; }

		/// <summary>
		/// Project item parameter.
		/// </summary>
		public ProjectItemParameter ProjectItemParameter { get; protected set; }

		/// <summary>
		/// Cost or usage parameter.
		/// </summary>
		public CostUsageReportParameter CostUsageReportParameter { get; protected set; }

		/// <summary>
		/// Date range parameter.
		/// </summary>
		public DateRangeParameter DateRangeParameter { get; protected set; }

		/// <summary>
		/// Returns scenario parameter.
		/// </summary>
		public ScenarioParameter ScenarioParameter { get; protected set; }

		/// <summary>
		/// Normalization method.
		/// </summary>
		public NormalizationMethodParameter NormalizationMethodParameter { get; protected set; }

		/// <summary>
		/// Time Across Items report.
		/// </summary>
		public TimeAcrossItemsReportParameter TimeAcrossItemsReportParameter { get; protected set; }

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor for Time Across Items report.
		/// </summary>
		public TimeAcrossItemsReport(IReportingServices reportingService, NormalizationMethod normalizationMethod, IList<AbstractReportParameter> reportParameters = null)
		{
			_reportingService = reportingService;
			Name = Strings.TimeAcrossItems;
			if (reportParameters != null)
			{
				// Each parameter is matched by exact runtime type, so an instance of a subclass of
				// these types matches no branch and is skipped, as is any unlisted type; if two
				// parameters share a type, the later one wins.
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
					else if (parameter.GetType() == typeof(DateRangeParameter))
					{
						// Unlike the other parameters, the date range is not stored as given but
						// passed to a new DateRangeParameter instance built from it.
						DateRangeParameter = new DateRangeParameter((DateRangeParameter)parameter);
					}
					else if (parameter.GetType() == typeof(ScenarioParameter))
					{
						ScenarioParameter = (ScenarioParameter)parameter;
					}
					else if (parameter.GetType() == typeof(NormalizationMethodParameter))
					{
						NormalizationMethodParameter = (NormalizationMethodParameter)parameter;
					}
					else if (parameter.GetType() == typeof(TimeAcrossItemsReportParameter))
					{
						TimeAcrossItemsReportParameter = (TimeAcrossItemsReportParameter)parameter;
					}
					else if (parameter.GetType() == typeof(CostUsageReportParameter))
					{
						CostUsageReportParameter = (CostUsageReportParameter)parameter;
						// The combine-common-units control is switched on for a supplied
						// cost/usage parameter too, so both branches end with it enabled.
						CostUsageReportParameter.UseCombineCommonUnitsControl = true;
					}
				}
			}
			else
			{
				// Default aggregation offers Site, Project and Area, starting at Site.
				AggregationLevelParameter = new AggregationLevelParameter
				{
					AggregationLevel = new SingleChoice<Level>
					{
						List = { Level.Site, Level.Project, Level.Area },
						Value = Level.Site
					}
				};
				CostUsageReportParameter = new CostUsageReportParameter
				{
					BillValueType = SingleChoice<BillValueType>.FromEnum(BillValueType.Quantity),
					CanSelectUtility = true,
					CanSelectCostOption = true,
					CanSelectPowerFactor = true,
					CanSelectTouPeriod = true,
					UseCombineCommonUnitsControl = true
				};
				ProjectItemParameter = new ProjectItemParameter
				{
					ProjectItemParameterOption = SingleChoice<ProjectItemParameterOptions>.FromEnum(ProjectItemParameterOptions.AllItems),
					ReportLevel = Level.Site,
					IsSeparatingAllowed = false,
					IsSeparatingControlVisible = false,
					SeparateReportPerLevelEntity = false,
					IsShowEventsModsControlVisible = true
				};
				DateRangeParameter = new DateRangeParameter();
				// Picks the default scenario at the end of this branch: SimActual when true,
				// Actual otherwise.
				var modeledOrMinimum = reportingService.IsModeledOrMinimumRatesUsed();
				// Settings must be loaded before RefreshScenarios, which reads BaselineMethod,
				// IsMultipleTargetsEnabled and the target names from them.
				ProjectSettings = reportingService.GetProjectSettings();
				ScenarioParameter = new ScenarioParameter(false) { ReportScenario = new SingleChoice<ReportScenarioType>() };
				// The choice list is filled here, before the next line sets its Value, so the
				// default scenario is chosen from a populated list.
				RefreshScenarios();
				ScenarioParameter.ReportScenario.Value = modeledOrMinimum ? ReportScenarioType.SimActual : ReportScenarioType.Actual;

				// Normalization offers BillDate and Proration, starts at the method passed to the
				// constructor, and is marked read-only.
				NormalizationMethodParameter = new NormalizationMethodParameter
				{
					NormalizationMethod = new SingleChoice<NormalizationMethod>()
					{
						List = { NormalizationMethod.BillDate, NormalizationMethod.Proration },
						Value = (NormalizationMethod)System.Enum.Parse(typeof(NormalizationMethod), normalizationMethod.ToString())
					},
					IsReadOnly = true
				};

				TimeAcrossItemsReportParameter = new TimeAcrossItemsReportParameter();
			}

			// Set after the branch, so it applies to both supplied and default date ranges.
			DateRangeParameter.DataGroupByControlsVisible = true;

			// The same seven properties are listed whichever branch assigned them.
			ReportParameters = new List<AbstractReportParameter>
			{
				AggregationLevelParameter,
				NormalizationMethodParameter,
				CostUsageReportParameter,
				ProjectItemParameter,
				DateRangeParameter,
				ScenarioParameter,
				TimeAcrossItemsReportParameter
			};
		}

		#endregion

		#region Implementation of IReport

		/// <summary>
		/// Refreshes list of available scenarios.
		/// </summary>
		public override void RefreshScenarios()
		{
			_reportingService.IsModeledOrMinimumRatesUsed();

			// Copies the project's target flag onto the scenario parameter.
			ScenarioParameter.IsMultipleTargetsEnabled = ProjectSettings.IsMultipleTargetsEnabled;
			// Clearing first keeps repeated calls from adding the scenarios twice.
			ScenarioParameter.ReportScenario.List.Clear();

			// A pre-retrofit baseline offers only three scenarios: Actual, SimActual and
			// Year1Baseline.
			if (ProjectSettings.BaselineMethod == BaselineMethod.PreRetrofit)
			{
				ScenarioParameter.ReportScenario.List.Add(ReportScenarioType.Actual);
				ScenarioParameter.ReportScenario.List.Add(ReportScenarioType.SimActual);
				ScenarioParameter.ReportScenario.List.Add(ReportScenarioType.Year1Baseline);
			}
			else
			{
				// The base list has twelve scenarios; the blocks below insert more at fixed
				// positions relative to existing entries.
				var scenariolist = new List<ReportScenarioType>
				{
					ReportScenarioType.Actual,
					ReportScenarioType.SimActual,
					ReportScenarioType.PriorFiscalYear,
					ReportScenarioType.Year1Consumption,
					ReportScenarioType.Baseline,
					ReportScenarioType.ModeledAlternative,
					ReportScenarioType.PreviousYear,
					ReportScenarioType.CurrentFY,
					ReportScenarioType.CurrentFYPreviousYear,
					ReportScenarioType.CurrentFYPriorFY,
					ReportScenarioType.PriorFYPreviousYear,
					ReportScenarioType.Year1Baseline,
				};

				// Example: with multiple targets, Target follows Baseline, Target2CurrentFY
				// follows CurrentFY and PoliciesTarget2LastFY follows PriorFYPreviousYear, giving
				// fifteen entries.
				if (ProjectSettings.IsMultipleTargetsEnabled)
				{
					scenariolist.Insert(scenariolist.IndexOf(ReportScenarioType.Baseline) + 1, ReportScenarioType.Target);
					scenariolist.Insert(scenariolist.IndexOf(ReportScenarioType.CurrentFY) + 1, ReportScenarioType.Target2CurrentFY);
					scenariolist.Insert(scenariolist.IndexOf(ReportScenarioType.PriorFYPreviousYear) + 1, ReportScenarioType.PoliciesTarget2LastFY);
					ScenarioParameter.Target1Name = ProjectSettings.Target1Name;
					ScenarioParameter.Target2Name = ProjectSettings.Target2Name;
				}
				// Adds three more: Target1PriorFY right after Year1Consumption, Target2PriorFY,
				// and CurrentFYConsumption; with both flags set the list holds eighteen scenarios.
				if (_reportingService.IsYear1OptionUsed())
				{
					scenariolist.Insert(scenariolist.IndexOf(ReportScenarioType.Year1Consumption) + 1, ReportScenarioType.Target1PriorFY);
					// Inserted before ModeledAlternative, not after an anchor, so Target2PriorFY
					// lands right after Baseline, or after Target when multiple
					// targets are enabled, because that block runs first.
					scenariolist.Insert(scenariolist.IndexOf(ReportScenarioType.ModeledAlternative), ReportScenarioType.Target2PriorFY);
					// Appended at the very end, after Year1Baseline.
					scenariolist.Add(ReportScenarioType.CurrentFYConsumption);
				}

				(ScenarioParameter.ReportScenario.List as List<ReportScenarioType>).AddRange(scenariolist);
			}
		}

		/// <summary>
		/// Returns data.
		/// </summary>
		public override DataSet GetData()
		{
			// Template and dataset are replaced on each call, so if the service returns null the
			// caller gets this new dataset.
			ReportTemplate = new TimeAcrossItemsReportTemplate();
			DataSet = new TimeAcrossItemsReportDataSet();
			// Cost or consumption is sent as the enum member's name; the TOU type is PF when power
			// factor is selected and Consumption otherwise.
			var request = new TimeAcrossItemsReportDataRequest
			{
				CostOrConsumption = CostUsageReportParameter.BillValueType.Value.ToString(),
				CostOption = CostUsageReportParameter.CostOption,
				UtilityId = CostUsageReportParameter.UtilityId,
				QuantityTouType = CostUsageReportParameter.PowerFactorSelected
					? TouType.PF
					: TouType.Consumption,
				TouPeriod = CostUsageReportParameter.TouPeriod,
				CombineCommonUnitsAcrossUtilityTypes = CostUsageReportParameter.CombineCommonUnitsAcrossUtilityTypes,
				Ids = new List<long>()
			};

			// For AllItems the Ids list is sent empty; any other option sends the selected item
			// ids.
			if (ProjectItemParameter.ProjectItemParameterOption != ProjectItemParameterOptions.AllItems)
			{
				((List<long>)request.Ids).AddRange(ProjectItemParameter.SelectedItemIds);
			}

			request.Level = ProjectItemParameter.ReportLevel;
			request.SeparateById = ProjectItemParameter.SeparateReportPerLevelEntity;
			request.AggregationLevel = AggregationLevelParameter.AggregationLevel;
			request.DateRangeOption = DateRangeParameter.DateRangeParameterOption;
			request.StartDate = DateRangeParameter.StartDate;
			request.EndDate = DateRangeParameter.EndDate;
			request.MonthCount = DateRangeParameter.MonthCount;
			request.DataGroupByOption = DateRangeParameter.DataGroupByOption.Value;
			// ReportYears is always sent as an empty list.
			request.ReportYears = new List<int>();
			request.ReportScenario = ScenarioParameter.ReportScenario;
			request.NormalizationMethod = NormalizationMethodParameter.NormalizationMethod;
			request.OneGraphPerYear = TimeAcrossItemsReportParameter.OneGraphPerYear;
			request.PageBreakForEachNewYear = TimeAcrossItemsReportParameter.PageBreakForEachNewYear;
			request.DontDisplayGraphs = TimeAcrossItemsReportParameter.DontDisplayGraphs;
			request.MarkHighAndLowValues = TimeAcrossItemsReportParameter.MarkHighAndLowValues;
			request.AddTotals = TimeAcrossItemsReportParameter.AddTotals;
			request.ShowEvents = ProjectItemParameter.ShowEvents;
			request.ShowModifications = ProjectItemParameter.ShowModifications;
			// Kept in a field because ValidateResultData reads its Errors.
			dataResponse = _reportingService.GetData(request);
			// When the response is null, DataSet stays the dataset created at the top of this
			// method and ProjectSettings keeps its previous value.
			if (dataResponse != null)
			{
				// The response dataset replaces the one created above; the cast requires it to be
				// a TimeAcrossItemsReportDataSet.
				DataSet = (TimeAcrossItemsReportDataSet)dataResponse.DataSet;
				ProjectSettings = dataResponse.ProjectSettings;
			}

			return DataSet;
		}

		/// <summary>
		/// Validates loaded data and returns false if there were errors.
		/// </summary>
		/// <param name="errorMessage">Error message if report data is invalid.</param>
		/// <returns>True if report data is valid with no errors, otherwise false.</returns>
		public override bool ValidateResultData(out string errorMessage)
		{
			// Starts with no message so a valid, error-free result returns true with a null
			// message.
			errorMessage = null;
			// A missing dataset or one with zero detail rows is reported as no data found and
			// fails validation.
			if (DataSet == null || ((TimeAcrossItemsReportDataSet)DataSet).Details.Rows.Count == 0)
			{
				errorMessage = Strings.NoDataFoundReportError;
				return false;
			}
			// Service errors are joined one per line into the message, yet validation still
			// returns true, so they reach the caller as text without failing the report.
			if (dataResponse.Errors.Count > 0)
				errorMessage = string.Join("\n", dataResponse.Errors);

			return true;
		}

		#endregion
	}
}
