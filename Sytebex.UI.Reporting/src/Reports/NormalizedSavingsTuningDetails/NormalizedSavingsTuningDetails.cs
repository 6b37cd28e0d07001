/*
 * Builds the normalized savings tuning details report from three parameters. These are either
 * picked from a supplied list by exact type or created with fixed defaults. GetData turns them
 * into one request covering all bills, sends it to the reporting service and keeps the response.
 * ValidateResultData reads that stored response, so it is meant to run after GetData.
 */
using System.Collections.Generic;
using System.Data;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Reports.NormalizedSavingsTuningDetails;
using Sytebex.Data.Reporting.Services;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;

namespace Sytebex.UI.Reporting.Reports.NormalizedSavingsTuningDetails
{
    public class NormalizedSavingsTuningDetails : AbstractReport
    {
        private readonly IReportingServices _reportingService;
        /// <summary>
        /// Null until GetData runs. It is kept so that ValidateResultData can pass on the service's
        /// errors.
        /// </summary>
        private Data.Reporting.Reports.DataResponse dataResponse;

        public ReportUnitReportParameter ReportUnitReportParameter { get; protected set; }
        public AggregationLevelParameter AggregationLevelParameter { get; protected set; }
        public ProjectItemParameter ProjectItemParameter { get; protected set; }

        public NormalizedSavingsTuningDetails(IReportingServices reportingService,
            IList<AbstractReportParameter> reportParameters = null)
        {
            _reportingService = reportingService;
            Name = Strings.Normalized_Savings_Tuning_Details_Report;

            if (reportParameters != null)
            {
                foreach (AbstractReportParameter value in reportParameters)
                {
                    // Matching uses the exact runtime type, so subclasses are skipped. If a type
                    // appears twice, the later entry wins. A type that is absent leaves its
                    // property null, and that null still goes into ReportParameters below.
                    if (value.GetType() == typeof(AggregationLevelParameter))
                    {
                        AggregationLevelParameter = (AggregationLevelParameter)value;
                    }
                    else if (value.GetType() == typeof(ProjectItemParameter))
                    {
                        ProjectItemParameter = (ProjectItemParameter)value;
                    }
                    else if (value.GetType() == typeof(ReportUnitReportParameter))
                    {
                        ReportUnitReportParameter = (ReportUnitReportParameter)value;
                    }
                }
            }
            else
            {
                // Defaults to quantity units with both the cost and quantity option switches
                // disabled.
                ReportUnitReportParameter = new ReportUnitReportParameter
                {
                    ReportUnitType = SingleChoice<ReportUnitType>.FromEnum(ReportUnitType.Quantity),
                    CanSelectCostOption = false,
                    CanSelectQuantityOption = false,
                    AllowQuantityForAllUtilities = true
                };
                // Offers the Project, Site, Area and Meter levels, preselecting Meter.
                AggregationLevelParameter = new AggregationLevelParameter
                {
                    AggregationLevel = new SingleChoice<Level>
                    {
                        List = { Level.Project, Level.Site, Level.Area, Level.Meter },
                        Value = Level.Meter
                    }
                };
                ProjectItemParameter = new ProjectItemParameter
                {
                    ProjectItemParameterOption = SingleChoice<ProjectItemParameterOptions>.FromEnum(ProjectItemParameterOptions.AllItems),
                    ReportLevel = Level.Site,
                    IsSeparatingAllowed = false,
                    IsSeparatingControlVisible = false
                };
            }

            // The list always holds exactly these three entries, in this order, whichever
            // constructor path ran.
            ReportParameters = new List<AbstractReportParameter>
            {
                AggregationLevelParameter,
                ProjectItemParameter,
                ReportUnitReportParameter
            };
        }

        public override DataSet GetData()
        {
            ReportTemplate = new NormalizedSavingsTuningDetailsTemplate();
            DataSet = new NormalizedSavingsTuningDetailsDataSet();

            // Ids starts empty and stays empty for the AllItems option. Any other option copies
            // the selected item ids into it below.
            var dataRequest = new NormalizedSavingsTuningDetailsDataRequest
            {
                DateRangeOption = DateRangeParameterOption.AllBills,
                Ids = new List<long>()
            };

            if ((ProjectItemParameterOptions)ProjectItemParameter.ProjectItemParameterOption != ProjectItemParameterOptions.AllItems)
            {
                ((List<long>)dataRequest.Ids).AddRange(ProjectItemParameter.SelectedItemIds);
            }
            dataRequest.UtilityId = ReportUnitReportParameter.UtilityId;
            dataRequest.Level = ProjectItemParameter.ReportLevel;
            // If the service returns null, DataSet stays the empty instance created above and
            // ProjectSettings is left unchanged.
            dataResponse = _reportingService.GetData(dataRequest);

            if (dataResponse != null)
            {
                // This cast throws if the service returns a dataset of any other type.
                DataSet = (NormalizedSavingsTuningDetailsDataSet)dataResponse.DataSet;
                ProjectSettings = dataResponse.ProjectSettings;
            }

            return DataSet;
        }

        public override bool ValidateResultData(out string errorMessage)
        {
            var isValid = true;
            errorMessage = null;

            // An empty Parent table counts the same as a missing dataset, so the report fails with
            // the no-data message.
            if ((DataSet == null) || (((NormalizedSavingsTuningDetailsDataSet)DataSet).Parent.Rows.Count == 0))
            {
                errorMessage = Strings.NoDataFoundReportError;
                isValid = false;
            }
            else if (dataResponse.Errors.Count > 0)
            {
                // Service errors are joined one per line, but isValid stays true. The caller
                // therefore gets a valid result along with a message.
                errorMessage = string.Join("\n", dataResponse.Errors);
            }
            return isValid;
        }
    }
}
