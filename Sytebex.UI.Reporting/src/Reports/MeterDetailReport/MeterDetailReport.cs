/*
 * Builds the meter detail report from a set of typed parameter objects. The constructor either
 * adopts the parameters passed in, matching each by exact runtime type, or creates a full default
 * set. Either way it then exposes the eight parameters in a fixed order through ReportParameters.
 * GetData turns the current parameter values into a MeterDetailReportDataRequest, sends it to the
 * reporting service and stores the response. ValidateResultData reads that stored response, so it
 * is meant to be called after GetData.
 */
using Sytebex.Data.Model;
using Sytebex.Data.Model.Enums;
using Sytebex.Data.Reporting.Reports;
using Sytebex.Data.Reporting.Reports.MeterDetailReport;
using Sytebex.Data.Reporting.Services;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;
using System.Collections.Generic;
using System.Data;

namespace Sytebex.UI.Reporting.Reports.MeterDetailReport
{
    public class MeterDetailReport : AbstractReport
    {
        #region Constructor
        /// <summary>
        /// Each supplied parameter is matched by exact GetType equality, so a subclass of a listed
        /// type is ignored, and a later element of the same type overwrites an earlier one. In the
        /// supplied branch, only the meter-details and sort-order parameters are created when
        /// missing; any other missing type leaves its property null. When reportParameters is null,
        /// every parameter gets a default.
        /// </summary>
        public MeterDetailReport(IReportingServices reportingService, IList<AbstractReportParameter> reportParameters = null)
        {
            _reportingService = reportingService;
            Name = Strings.ReportName_MeterDetail;

            if (reportParameters != null)
            {
                foreach (AbstractReportParameter reportParameter in reportParameters)
                {
                    if (reportParameter.GetType() == typeof(AggregationLevelParameter))
                        AggregationLevelParameter = (AggregationLevelParameter)reportParameter;
                    else if (reportParameter.GetType() == typeof(ProjectItemParameter))
                        ProjectItemParameter = (ProjectItemParameter)reportParameter;
                    else if (reportParameter.GetType() == typeof(ReportUnitReportParameter))
                        ReportUnitReportParameter = (ReportUnitReportParameter)reportParameter;
                    else if (reportParameter.GetType() == typeof(ScenarioParameter))
                        ScenarioParameter = (ScenarioParameter)reportParameter;
                    else if (reportParameter.GetType() == typeof(DateRangeParameter))
                    {
                        // Unlike the other types, the date range is not stored as given. A new
                        // DateRangeParameter is built from the supplied one, and the year-ending
                        // setup below is applied to that new object, which is what this report
                        // keeps.
                        DateRangeParameter = new DateRangeParameter((DateRangeParameter)reportParameter);

                        // Only the end date stays editable: month count and start date are
                        // disabled and the start date is hidden. The label reads as a year ending,
                        // and the AllBills option is turned off.
                        DateRangeParameter.MonthCountEnabled = false;
                        DateRangeParameter.StartDateEnabled = false;
                        DateRangeParameter.StartDateVisible = false;
                        DateRangeParameter.DateRangeLabelText = Strings.YearEnding;
                        DateRangeParameter.enabledOptions[DateRangeParameterOption.AllBills] = false;
                        DateRangeParameter.BlockTitle = Strings.PerformancePeriod;
                    }
                    else if (reportParameter.GetType() == typeof(ReferencePeriodParameter))
                        ReferencePeriodParameter = (ReferencePeriodParameter)reportParameter;
                    else if (reportParameter.GetType() == typeof(MeterDetailsReportParameter))
                        MeterDetailReportParameter = (MeterDetailsReportParameter)reportParameter;
                    else if (reportParameter.GetType() == typeof(SortOrderReportParameter))
                        SortOrderReportParameter = (SortOrderReportParameter)reportParameter;
                }

                // The created defaults are both stored here and appended to the caller's list, so
                // the list passed in gains these entries.
                if (MeterDetailReportParameter == null)
                {
                    MeterDetailReportParameter = new MeterDetailsReportParameter();
                    reportParameters.Add(MeterDetailReportParameter);
                }

                if (SortOrderReportParameter == null)
                {
                    SortOrderReportParameter = new SortOrderReportParameter
                    {
                        ReportSortOrder = ReportSortOrder.Alphabetical
                    };

                    reportParameters.Add(SortOrderReportParameter);
                }
            }
            else
            {
                // The default unit is Quantity, and both the cost and quantity choices are locked.
                ReportUnitReportParameter = new ReportUnitReportParameter
                {
                    ReportUnitType = SingleChoice<ReportUnitType>.FromEnum(ReportUnitType.Quantity),
                    CanSelectCostOption = false,
                    CanSelectQuantityOption = false,
                    AllowQuantityForAllUtilities = true
                };

                // Aggregation defaults to Meter, with Project, Site, Area and Meter as the
                // choices, and it stays editable.
                AggregationLevelParameter = new AggregationLevelParameter
                {
                    AggregationLevel = new SingleChoice<Level>
                    {
                        List = { Level.Project, Level.Site, Level.Area, Level.Meter },
                        Value = Level.Meter,
                    },
                    IsReadOnly = false,
                };

                ProjectItemParameter = new ProjectItemParameter
                {
                    ProjectItemParameterOption = SingleChoice<ProjectItemParameterOptions>.FromEnum(ProjectItemParameterOptions.AllItems),
                    ReportLevel = Level.Meter,
                    IsSeparatingAllowed = false,
                    IsSeparatingControlVisible = false
                };

                // The service is asked once to pick the default scenario: SimActual when modeled
                // or minimum rates are in use, otherwise Actual.
                bool isModeledOrMinimumRatesUsed = reportingService.IsModeledOrMinimumRatesUsed();

                ScenarioParameter = new ScenarioParameter(false)
                {
                    ReportScenario = new SingleChoice<ReportScenarioType>
                        {
                            List = { ReportScenarioType.Actual, ReportScenarioType.SimActual },
                            Value = isModeledOrMinimumRatesUsed ? ReportScenarioType.SimActual : ReportScenarioType.Actual
                        }
                };

                // This is the same year-ending setup as in the supplied-parameter branch, with
                // LastMonths added as the default date option.
                DateRangeParameter = new DateRangeParameter
                {
                    MonthCountEnabled = false,
                    StartDateEnabled = false,
                    StartDateVisible = false,
                    DateRangeLabelText = Strings.YearEnding,
                };
                DateRangeParameter.DateRangeParameterOption.Value = DateRangeParameterOption.LastMonths;
                DateRangeParameter.enabledOptions[DateRangeParameterOption.AllBills] = false;
                DateRangeParameter.BlockTitle = Strings.PerformancePeriod;

                ReferencePeriodParameter = new ReferencePeriodParameter();
                ReferencePeriodParameter.ReferencePeriodParameterOption.Value = ReferencePeriodParameterOption.Last12MonthsTillDate;

                // The Last12TuningMonths reference option is enabled only when more than twelve
                // tuning months exist. For example, a count of 12 leaves it disabled, while 13
                // enables it.
                int maxTuningMonthCount = _reportingService.GetMaxTuningMonthCount();
                ReferencePeriodParameter.enabledOptions[ReferencePeriodParameterOption.Last12TuningMonths] = maxTuningMonthCount > 12;

                MeterDetailReportParameter = new MeterDetailsReportParameter();

                SortOrderReportParameter = new SortOrderReportParameter
                {
                    ReportSortOrder = ReportSortOrder.Alphabetical
                };
            }

            // The eight parameters are listed in this fixed order regardless of the input list's
            // order. In the supplied branch, a type that was never matched contributes a null
            // entry here.
            ReportParameters = new List<AbstractReportParameter>
                {
                    AggregationLevelParameter,
                    ProjectItemParameter,
                    ReportUnitReportParameter,
                    ScenarioParameter,
                    DateRangeParameter,
                    ReferencePeriodParameter,
                    MeterDetailReportParameter,
                    SortOrderReportParameter
                };
        }
        #endregion

        #region Fields

        private readonly IReportingServices _reportingService;
        /// <summary>
        /// Holds the last response from GetData; ValidateResultData reads its Errors collection.
        /// </summary>
        private DataResponse dataResponse;
        #endregion

        #region Public properties (report parameters)
        public ReportUnitReportParameter ReportUnitReportParameter { get; protected set; }

        public AggregationLevelParameter AggregationLevelParameter { get; protected set; }

        public ProjectItemParameter ProjectItemParameter { get; protected set; }

        public ScenarioParameter ScenarioParameter { get; protected set; }

        public DateRangeParameter DateRangeParameter { get; protected set; }

        public ReferencePeriodParameter ReferencePeriodParameter { get; protected set; }

        public MeterDetailsReportParameter MeterDetailReportParameter { get; protected set; }

        public SortOrderReportParameter SortOrderReportParameter { get; protected set; }
        #endregion

        #region Public methods
        /// <summary>
        /// The template and dataset are first reset to fresh empty instances. If the service then
        /// returns null, the empty dataset is returned, and ValidateResultData reports it as having
        /// no data.
        /// </summary>
        public override DataSet GetData()
        {
            ReportTemplate = new MeterDetailReportTemplate();

            DataSet = new MeterDetailReportDataSet();

            var request = new MeterDetailReportDataRequest
                {
                    UtilityId = ReportUnitReportParameter.UtilityId,
                    Level = (Level)AggregationLevelParameter.AggregationLevel,
                    Ids = new List<long>()
                };

            // Ids stays empty for AllItems; otherwise the selected item IDs are copied in. The
            // cast to List<long> holds because Ids was just created as a List<long>.
            if ((ProjectItemParameterOptions)ProjectItemParameter.ProjectItemParameterOption != ProjectItemParameterOptions.AllItems)
            {
                ((List<long>)request.Ids).AddRange(ProjectItemParameter.SelectedItemIds);
            }
            // The user-facing scenario is mapped to the one the request uses: Actual becomes
            // ActualBaseline and SimActual becomes SimActualMinusActual. Any other value passes
            // through unchanged. The second check sees the already-mapped value, and since
            // ActualBaseline is not SimActual, at most one mapping applies.
            request.ReportScenario = (ReportScenarioType)ScenarioParameter.ReportScenario;
            if (request.ReportScenario == ReportScenarioType.Actual)
            {
                request.ReportScenario = ReportScenarioType.ActualBaseline;
            }
            if (request.ReportScenario == ReportScenarioType.SimActual)
            {
                request.ReportScenario = ReportScenarioType.SimActualMinusActual;
            }

            // Both periods are forwarded. This includes the date range's start date and month
            // count, even though those controls are disabled in this report.
            request.ReferencePeriodOption = (ReferencePeriodParameterOption)ReferencePeriodParameter.ReferencePeriodParameterOption;
            request.ReferencePeriodEndDate = ReferencePeriodParameter.EndDate;
            request.DateRangeOption = (DateRangeParameterOption)DateRangeParameter.DateRangeParameterOption;
            request.StartDate = DateRangeParameter.StartDate;
            request.EndDate = DateRangeParameter.EndDate;
            request.MonthCount = DateRangeParameter.MonthCount;

            request.AlwaysDisplayDemandRows = MeterDetailReportParameter.AlwaysDisplayDemandRows;
            request.ReportSortOrder = SortOrderReportParameter.ReportSortOrder;

            dataResponse = _reportingService.GetData(request);

            // On a non-null response, the dataset is replaced by the response's set, cast to the
            // meter detail type. The project settings are taken from the response as well.
            if (dataResponse != null)
            {
                DataSet = (MeterDetailReportDataSet)dataResponse.DataSet;
                ProjectSettings = dataResponse.ProjectSettings;
            }

            return DataSet;
        }

        /// <summary>
        /// Validation fails with the no-data message when there is no dataset or its Meter table
        /// has no rows. When rows exist but the response carries errors, it still returns true. In
        /// that case errorMessage holds those errors joined by newlines, so the caller receives
        /// warnings alongside a successful result.
        /// </summary>
        public override bool ValidateResultData(out string errorMessage)
        {
            bool valid = true;
            errorMessage = null;

            if (DataSet == null || ((MeterDetailReportDataSet)DataSet).Meter.Rows.Count == 0)
            {
                errorMessage = Strings.NoDataFoundReportError;
                valid = false;
            }
            else if (dataResponse.Errors.Count > 0)
            {
                errorMessage = string.Join("\n", dataResponse.Errors);
            }

            return valid;
        }
        #endregion
    }
}
