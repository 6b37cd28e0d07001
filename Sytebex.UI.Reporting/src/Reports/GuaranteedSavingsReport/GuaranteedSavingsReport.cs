/*
 * Builds the guaranteed savings report: the constructor either adopts caller-supplied parameters
 * or creates a default set, then gathers them into ReportParameters. GetData copies the current
 * parameter values into a GuaranteedSavingsReportDataRequest, sends it to the reporting service
 * and keeps the response in a field. ValidateResultData reads that field, so it depends on GetData
 * having run first. RefreshScenarios rebuilds the scenario choices, and the default constructor
 * path needs it to run before a scenario value is chosen.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Reports;
using Sytebex.Data.Reporting.Reports.GuaranteedSavingsReport;
using Sytebex.Data.Reporting.Services;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;

namespace Sytebex.UI.Reporting.Reports.GuaranteedSavingsReport
{
    public class GuaranteedSavingsReport : AbstractReport
    {
        private readonly IReportingServices _reportingService;

        /// <summary>
        /// Last response from the reporting service; it stays null until GetData runs, and
        /// ValidateResultData reads its Errors.
        /// </summary>
        private DataResponse dataResponse;

        public GuaranteedSavingsReport(IReportingServices reportingService, NormalizationMethod normalizationMethod,
            IList<AbstractReportParameter> reportParameters = null)
        {
            _reportingService = reportingService;
            Name = Strings.GuaranteedSavingsReport;
            // With a list, each parameter not found in it keeps its default of null, except
            // DateRangeParameter, which is used unconditionally after this branch and so must be
            // present.
            if (reportParameters != null)
            {
                foreach (AbstractReportParameter parameter in reportParameters)
                {
                    // Parameters match only by exact runtime type, so a subclass of one of these
                    // types is ignored. If a type appears twice, the later entry overwrites the
                    // earlier.
                    if (parameter.GetType() == typeof(AggregationLevelParameter))
                    {
                        AggregationLevelParameter = (AggregationLevelParameter)parameter;
                    }
                    else if (parameter.GetType() == typeof(ProjectItemParameter))
                    {
                        ProjectItemParameter = (ProjectItemParameter)parameter;
                    }
                    else if (parameter.GetType() == typeof(GuaranteedSavingsReportParameter))
                    {
                        GuaranteedSavingsReportParameter = (GuaranteedSavingsReportParameter)parameter;
                    }
                    else if (parameter.GetType() == typeof(ReportUnitReportParameter))
                    {
                        ReportUnitParameter = (ReportUnitReportParameter)parameter;
                        // This is the caller's own object, not a copy, so setting this flag also
                        // changes the instance in the caller's list.
                        ReportUnitParameter.UseCombineCommonUnitsControl = true;
                    }
                    else if (parameter.GetType() == typeof(CostUsageReportParameter))
                    {
                        // A cost/usage parameter is turned into a fresh unit parameter instead of
                        // being stored. It shares the ReportUnitParameter property with the branch
                        // above, so whichever of the two comes later in the list wins.
                        var ptParameter = parameter as CostUsageReportParameter;
                        // Only BillValueType.Cost maps to Cost; every other bill value type
                        // reports as Quantity.
                        var typeOfUnit = ptParameter.BillValueType == BillValueType.Cost
                            ? ReportUnitType.Cost
                            : ReportUnitType.Quantity;

                        ReportUnitParameter = new ReportUnitReportParameter
                        {
                            // Copy from Parent
                            ReportUnitType = SingleChoice<ReportUnitType>.FromEnum(typeOfUnit),
                            CanSelectCostOption = true,
                            CanSelectQuantityOption = true,
                            AllowQuantityForAllUtilities = true,
                            AllowPowerFactor = false,
                            EquivKbtuQuantityForAllUtilities = true,
                            CanSelectTouPeriod = true,
                            CostOption = ptParameter.CostOption,
                            UtilityId = ptParameter.UtilityId,
                            UseCombineCommonUnitsControl = true
                        };
                    }
                    else if (parameter.GetType() == typeof(ScenarioParameter))
                    {
                        ScenarioParameter = (ScenarioParameter)parameter;
                    }
                    else if (parameter.GetType() == typeof(DateRangeParameter))
                    {
                        // Unlike the other parameters, the date range is stored as a new instance
                        // built from the passed one. The visibility flag set after the branch
                        // therefore lands on that new object.
                        DateRangeParameter = new DateRangeParameter((DateRangeParameter)parameter);
                    }
                }
            }
            else
            {
                // Default aggregation offers four levels and starts at Project, matching the
                // default project-item ReportLevel below.
                AggregationLevelParameter = new AggregationLevelParameter
                {
                    AggregationLevel =
                        new SingleChoice<Level>
                        {
                            List = { Level.Site, Level.Project, Level.Meter, Level.Area },
                            Value = Level.Project
                        },
                    
                };

                ProjectItemParameter = new ProjectItemParameter
                {
                    ProjectItemParameterOption =
                        SingleChoice<ProjectItemParameterOptions>.FromEnum(ProjectItemParameterOptions.AllItems),
                    ReportLevel = Level.Project,
                    SeparateReportPerLevelEntity = true,
                    IsSeparatingEnabled = true,
                    IsShowEventsModsControlVisible = true
                };

                ReportUnitParameter = new ReportUnitReportParameter
                {
                    ReportUnitType = SingleChoice<ReportUnitType>.FromEnum(ReportUnitType.Cost),
                    CanSelectCostOption = true,
                    CanSelectQuantityOption = true,
                    AllowQuantityForAllUtilities = true,
                    AllowPowerFactor = false,
                    EquivKbtuQuantityForAllUtilities = true,
                    CanSelectTouPeriod = true,
                    CostOption = ReportCostOption.Total,
                    UseCombineCommonUnitsControl = true
                };

                // ProjectSettings is loaded here only on the default path; on the list path it is
                // first set when GetData receives a response.
                ProjectSettings = reportingService.GetProjectSettings();

                // Whether modeled or minimum rates are in use decides the default scenario: true
                // selects SimActual, false selects Actual.
                bool useModeledOrMinimumRates = reportingService.IsModeledOrMinimumRatesUsed();

                // ReportScenario must exist before RefreshScenarios runs, because that method
                // clears and fills ReportScenario.List.
                ScenarioParameter = new ScenarioParameter(true)
                {
                    ReportScenario = new SingleChoice<ReportScenarioType>()
                };

                // Refresh Scenarioslist
                RefreshScenarios();

                // The value is chosen only after RefreshScenarios has filled the list, so it is
                // one of the two listed choices.
                ScenarioParameter.ReportScenario.Value = useModeledOrMinimumRates
                    ? ReportScenarioType.SimActual
                    : ReportScenarioType.Actual;

                GuaranteedSavingsReportParameter =new GuaranteedSavingsReportParameter();
                DateRangeParameter = new DateRangeParameter();
                // The default date range option is LastMonths; the month count is left to the
                // DateRangeParameter defaults.
                DateRangeParameter.DateRangeParameterOption.Value = DateRangeParameterOption.LastMonths;
            }

            DateRangeParameter.DataGroupByControlsVisible = true;
            // This order is the order in which the parameters are exposed through
            // ReportParameters.
            ReportParameters = new List<AbstractReportParameter>
            {
                GuaranteedSavingsReportParameter,
                AggregationLevelParameter,
                ReportUnitParameter,
                ProjectItemParameter,
                DateRangeParameter,
                ScenarioParameter
            };
        }
        public AggregationLevelParameter AggregationLevelParameter { get; protected set; }
        public ProjectItemParameter ProjectItemParameter { get; protected set; }
        public ReportUnitReportParameter ReportUnitParameter { get; protected set; }
        public GuaranteedSavingsReportParameter GuaranteedSavingsReportParameter { get;
 protected set; }
        public DateRangeParameter DateRangeParameter { get; protected set; }
        public ScenarioParameter ScenarioParameter { get; protected set; }

        public override void RefreshScenarios()
        {
            _reportingService.IsModeledOrMinimumRatesUsed();

            // Only Actual and SimActual are normal scenario for this report these are not enabled for multiple target selection

            ScenarioParameter.IsMultipleTargetsEnabled = false;

            // The list is cleared first so that repeated refreshes do not add Actual and SimActual
            // twice.
            ScenarioParameter.ReportScenario.List.Clear();
            // Actual is the common Scenario
            ScenarioParameter.ReportScenario.List.Add(ReportScenarioType.Actual);
            // After a refresh the list is exactly [Actual, SimActual], whatever it held before.
            ScenarioParameter.ReportScenario.List.Add(ReportScenarioType.SimActual);
        }

        /// <summary>
        /// Each call replaces ReportTemplate and DataSet with new instances, so no rows from an
        /// earlier run carry over.
        /// </summary>
        public override DataSet GetData()
        {
            ReportTemplate = new GuaranteedSavingsReportTemplate();
            DataSet = new GuaranteedSavingsReportDataSet();
            var dataRequest = new GuaranteedSavingsReportDataRequest
            {
                ReportUnitType = (ReportUnitType)ReportUnitParameter.ReportUnitType,
                UtilityId = ReportUnitParameter.UtilityId,
                QuantityTouType = ReportUnitParameter.QuantityTouType,
                TouPeriod = ReportUnitParameter.TouPeriod,
                QuantityUnit = ReportUnitParameter.QuantityUnit,
                CostOption = ReportUnitParameter.GetCostOption(),
                CombineCommonUnitsAcrossUtilityTypes = ReportUnitParameter.CombineCommonUnitsAcrossUtilityTypes,
                Ids = new List<long>()
            };
            // If no selection then get all 
            if (ProjectItemParameter.ProjectItemParameterOption != ProjectItemParameterOptions.AllItems)
            {
                ((List<long>)dataRequest.Ids).AddRange(ProjectItemParameter.SelectedItemIds);
            }

            // The level, aggregation and separate-per-entity flag are copied as set at call time,
            // so parameter changes after construction are reflected.
            dataRequest.Level = ProjectItemParameter.ReportLevel;
            dataRequest.AggregationLevel = AggregationLevelParameter.AggregationLevel;
            dataRequest.SeparateById = ProjectItemParameter.SeparateReportPerLevelEntity;
            // Date Range
            dataRequest.DateRangeOption = DateRangeParameter.DateRangeParameterOption;
            dataRequest.StartDate = DateRangeParameter.StartDate;
            dataRequest.EndDate = DateRangeParameter.EndDate;
            dataRequest.MonthCount = DateRangeParameter.MonthCount;
            // Report Time Interval
            dataRequest.ReportYears = new List<int>();
            // Only the selected value of the group-by option is passed, whereas the date range
            // option is passed as the whole object.
            dataRequest.DataGroupByOption = DateRangeParameter.DataGroupByOption.Value;
            // Report Type Parameters
            dataRequest.ReportScenario = ScenarioParameter.ReportScenario;
            // The include flags pass through unchanged and select which series the service
            // returns.
            dataRequest.ReportTitle = GuaranteedSavingsReportParameter.ReportTitle;

            dataRequest.IncludeTarget = GuaranteedSavingsReportParameter.IncludeTarget;
            dataRequest.IncludeGuaranteedSavings = GuaranteedSavingsReportParameter.IncludeGuaranteedSavings;
            dataRequest.IncludeActualSavings = GuaranteedSavingsReportParameter.IncludeActualSavings;
            dataRequest.IncludeOverUnder = GuaranteedSavingsReportParameter.IncludeOverUnder;          

            dataRequest.ShowEvents = ProjectItemParameter.ShowEvents;
            dataRequest.ShowModifications = ProjectItemParameter.ShowModifications;

            // The response is kept in the field so that ValidateResultData can report its errors
            // later.
            dataResponse = _reportingService.GetData(dataRequest);
            // With a null response, DataSet stays the empty dataset created above and
            // ProjectSettings keeps its previous value.
            if (dataResponse != null)
            {
                DataSet = (GuaranteedSavingsReportDataSet)dataResponse.DataSet;
                ProjectSettings = dataResponse.ProjectSettings;
            }

            // The returned object is the same one held in the DataSet property.
            return DataSet;
        }

        /// <summary>
        /// Returns false only when there is no dataset or its Details table has no rows. Service
        /// errors alone still return true, with the errors placed in errorMessage.
        /// </summary>
        public override bool ValidateResultData(out string errorMessage)
        {
            errorMessage = null;

            // The Details row count is the sole test of whether the report has data; other tables
            // in the dataset are not checked.
            if (DataSet == null || ((GuaranteedSavingsReportDataSet)DataSet).Details.Rows.Count == 0)
            {
                errorMessage = Strings.NoDataFoundReportError;
                return false;
            }

            // Errors are joined one per line. For example, errors "A" and "B" produce the message
            // "A\nB", and the method still returns true.
            if (dataResponse.Errors.Count > 0)
            {
                errorMessage = string.Join("\n", dataResponse.Errors);
            }

            return true;
        }
    }
}
