/*
 * Builds the missing-bills report. The constructor either takes the caller's aggregation-level,
 * project-item and date-range parameters or creates meter-level defaults, then exposes them as
 * ReportParameters. GetData copies those parameter values into a MissingBillsReportDataRequest,
 * sends it to the reporting service, and keeps the response. ValidateResultData relies on the
 * DataSet and response stored by GetData, so it is meant to run after GetData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Sytebex.Data.Reporting.Reports;
using Sytebex.Data.Reporting.Reports.MissingBillsReport;
using Sytebex.Data.Reporting.Services;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;
using Sytebex.UI.Infrastructure;
using Resources = Sytebex.UI.Infrastructure.Resources;
using Model = Sytebex.Data.Model;

namespace Sytebex.UI.Reporting.Reports.MissingBillsReport
{
    public class MissingBillsReport: AbstractReport
    {
        private readonly IReportingServices _reportingService;
        /// <summary>
        /// Last response from the reporting service, kept between GetData and ValidateResultData so
        /// its error list can be shown; null until GetData has run.
        /// </summary>
        private DataResponse dataResponse;

		public MissingBillsReport(IReportingServices reportingService, IList<AbstractReportParameter> reportParameters = null)
        {   
            _reportingService = reportingService;
            Name = Resources.Strings.ReportName_MissingBills;

            if (reportParameters != null)
            {
                foreach (AbstractReportParameter parameter in reportParameters)
                {
                    // Types are compared exactly, so a subclass of these parameter types does not
                    // match. A parameter of any other type is skipped, and a property with no
                    // matching parameter stays null.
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
                        // Unlike the other two parameters, which are used as given, a new
                        // DateRangeParameter is built from the supplied one, and its month
                        // controls are then turned on.
                        DateRangeParameter = new DateRangeParameter((DateRangeParameter)parameter);
                        DateRangeParameter.ReportingMonthControlsVisible = true;
                    }
                }
            }
            else
            {
                // Defaults fix aggregation to meter level, the only choice offered, and mark it
                // read-only.
                AggregationLevelParameter = new AggregationLevelParameter
                {
                    AggregationLevel = new SingleChoice<Data.Model.Level>
                    {
                        List = {Data.Model.Level.Meter},
                        Value = Data.Model.Level.Meter
                    },
                    IsReadOnly = true
                };
               
                ProjectItemParameter = new ProjectItemParameter
                {
                    ProjectItemParameterOption = SingleChoice<ProjectItemParameterOptions>.FromEnum(ProjectItemParameterOptions.AllItems),
                    ReportLevel = Data.Model.Level.Meter,
                    IsSeparatingAllowed = false,
                    IsSeparatingControlVisible =  false
                };

                DateRangeParameter = new DateRangeParameter();
                DateRangeParameter.ReportingMonthControlsVisible = true;
            }

            // Order here is aggregation, project item, then date range.
            ReportParameters = new List<AbstractReportParameter>
            {
                AggregationLevelParameter, 
                ProjectItemParameter,
                DateRangeParameter,
            };
        }

        public AggregationLevelParameter AggregationLevelParameter { get; protected set; }
        public ProjectItemParameter ProjectItemParameter { get; protected set; }
        public DateRangeParameter DateRangeParameter { get; protected set; }

        public override DataSet GetData()
        {
            // Template and dataset are replaced on every call, so an empty
            // MissingBillsReportDataSet is returned when the service response is null.
            ReportTemplate = new MissingBillsReportTemplate();
            DataSet = new MissingBillsReportDataSet();

			MissingBillsReportDataRequest missingBillsReportDataRequest = new MissingBillsReportDataRequest();
			// An empty Ids list stands for all items; it is filled only when a specific selection
			// is made. The cast below works because Ids was just assigned a List<long>.
			missingBillsReportDataRequest.Ids = new List<long>();

            if (ProjectItemParameter.ProjectItemParameterOption != ProjectItemParameterOptions.AllItems)
            {
                ((List<long>)missingBillsReportDataRequest.Ids).AddRange(ProjectItemParameter.SelectedItemIds);
            }
            // The request level comes from the project-item parameter, not from the aggregation
            // parameter.
            missingBillsReportDataRequest.Level = ProjectItemParameter.ReportLevel;
			missingBillsReportDataRequest.DateRangeOption = DateRangeParameter.DateRangeParameterOption;
			missingBillsReportDataRequest.StartDate = DateRangeParameter.StartDate;
			missingBillsReportDataRequest.EndDate = DateRangeParameter.EndDate;
			missingBillsReportDataRequest.StartMonth = DateRangeParameter.StartMonth;
			missingBillsReportDataRequest.StartYear = DateRangeParameter.StartYear;
			missingBillsReportDataRequest.EndMonth = DateRangeParameter.EndMonth;
			missingBillsReportDataRequest.EndYear = DateRangeParameter.EndYear;
			missingBillsReportDataRequest.MonthCount = DateRangeParameter.MonthCount;


			dataResponse = _reportingService.GetData(missingBillsReportDataRequest);
			if (dataResponse != null)
			{
				// The cast throws if the service returns a DataSet of another type.
				DataSet = (MissingBillsReportDataSet)dataResponse.DataSet;
				// copy ProjectSettings to the report
				ProjectSettings = dataResponse.ProjectSettings;
			}

			return DataSet;
		}

        public override bool ValidateResultData(out string errorMessage)
        {
            bool result = true;
            errorMessage = null;

            // Validation fails with the no-data message when there is no DataSet or its Properties
            // table has no rows.
            if (DataSet == null || ((MissingBillsReportDataSet)DataSet).Properties.Rows.Count == 0)
            {
                errorMessage = Resources.Strings.NoDataFoundReportError;
                result = false;
            }
            else if (dataResponse.Errors.Count > 0)
            {
                // Service errors are joined one per line, but result stays true, so they are
                // reported as a message without failing validation.
                errorMessage = String.Join("\n", dataResponse.Errors);
            }

            return result;
        }
    }
}
