/*
 * Builds the load factor report. The constructor takes the aggregation level, project item and
 * date range parameters from a supplied list, or creates Meter-level defaults, and publishes them
 * as ReportParameters. GetData turns those parameters into a LoadFactorReportDataRequest, sends it
 * through the reporting service, and stores both the resulting data set and the response.
 * ValidateResultData reads that data set, and its last branch reads the stored response, so it
 * relies on GetData having run first.
 */
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Reports;
using Sytebex.Data.Reporting.Reports.LoadFactorReport;
using Sytebex.Data.Reporting.Services;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;
using System.Collections.Generic;
using System.Data;

namespace Sytebex.UI.Reporting.Reports.LoadFactorReport
{
	public class LoadFactorReport : AbstractReport
	{
        private readonly IReportingServices _reportingService;
        /// <summary>
        /// Holds the last service response so ValidateResultData can read its Errors after GetData
        /// returns.
        /// </summary>
        private DataResponse dataResponse;

		public LoadFactorReport(IReportingServices reportingService, NormalizationMethod normalizationMethod, IList<AbstractReportParameter> reportParameters = null)
		{
            _reportingService = reportingService;
            Name = Strings.ReportName_LoadFactor;

            // Report parameters
            if (reportParameters != null)
            {
                foreach (AbstractReportParameter parameter in reportParameters)
                {
                    // Types are matched exactly, so subclasses and any other parameter types are
                    // skipped, and a later parameter of the same type replaces an earlier one.
                    if (parameter.GetType() == typeof(AggregationLevelParameter))
                    {
                        AggregationLevelParameter = ((AggregationLevelParameter)parameter);
                    }
                    else if (parameter.GetType() == typeof(ProjectItemParameter))
                    {
                        ProjectItemParameter = ((ProjectItemParameter)parameter);
                    }
                    else if (parameter.GetType() == typeof(DateRangeParameter))
                    {
                        // The date range is wrapped in a new instance built from the supplied one,
                        // while the other two parameters are the caller's own objects.
                        DateRangeParameter = new DateRangeParameter((DateRangeParameter)parameter);
                    }
                }
            }
            else
            {
                // With no supplied parameters the report defaults to all items at the Meter
                // level, and that level cannot be changed.
                AggregationLevelParameter = new AggregationLevelParameter
                {
                    AggregationLevel = SingleChoice<Level>.FromEnum(Level.Meter),
                    IsReadOnly = true
                };

                ProjectItemParameter = new ProjectItemParameter
                {
                    ProjectItemParameterOption = SingleChoice<ProjectItemParameterOptions>.
                        FromEnum(ProjectItemParameterOptions.AllItems),
                    ReportLevel = Level.Meter
                };

                DateRangeParameter = new DateRangeParameter();
            }

            // Any of the three not found in a supplied list is still added here, as null.
            ReportParameters = new List<AbstractReportParameter>
            {
                AggregationLevelParameter,
                ProjectItemParameter,
                DateRangeParameter
            };
		}

        public AggregationLevelParameter AggregationLevelParameter { get; protected set; }

        public ProjectItemParameter ProjectItemParameter { get; protected set; }

        public DateRangeParameter DateRangeParameter { get; protected set; }

        public override DataSet GetData()
        {
            // A fresh template and an empty data set are set first, so a null response yields an
            // empty LoadFactorReportDataSet rather than data from an earlier call.
            ReportTemplate = new LoadFactorReportTemplate();
            DataSet = new LoadFactorReportDataSet();

            var dataRequest = new LoadFactorReportDataRequest
            {
                Ids = new List<long>()
            };

            // An empty Ids list stands for all items, so ids are added only when a narrower option
            // is chosen.
            if (ProjectItemParameter.ProjectItemParameterOption != ProjectItemParameterOptions.AllItems)
            {
                ((List<long>)dataRequest.Ids).AddRange(ProjectItemParameter.SelectedItemIds);
            }

            dataRequest.Level = ProjectItemParameter.ReportLevel;
            dataRequest.SeparateById = ProjectItemParameter.SeparateReportPerLevelEntity;

            // The enum cast maps by numeric value, so both enums must keep matching member values.
            dataRequest.DateRangeOption = (Data.Model.DateRangeParameterOption)DateRangeParameter.DateRangeParameterOption;
            dataRequest.StartDate = DateRangeParameter.StartDate;
            dataRequest.EndDate = DateRangeParameter.EndDate;
            dataRequest.MonthCount = DateRangeParameter.MonthCount;

            dataResponse = _reportingService.GetData(dataRequest);

            if (dataResponse != null)
            {
                DataSet = (LoadFactorReportDataSet)dataResponse.DataSet;
                ProjectSettings = dataResponse.ProjectSettings;
            }

            return DataSet;
        }

        /// <summary>
        /// Missing data makes the result invalid, but service errors alongside data rows only fill
        /// errorMessage and still return true.
        /// </summary>
        public override bool ValidateResultData(out string errorMessage)
        {
            var valid = true;
            errorMessage = null;
            LoadFactorReportDataSet dataSet = (LoadFactorReportDataSet)DataSet;

            if (dataSet == null)
            {
                errorMessage = Strings.NoDataFoundReportError;
                valid = false;
            }
            else if (dataSet.Meter.Rows.Count == 0)
            {
                // With no Meter rows, the first Properties row is read for an error text, and an
                // empty string there falls back to the generic message.
                LoadFactorReportDataSet.PropertiesRow row = (LoadFactorReportDataSet.PropertiesRow)dataSet.Properties.Rows[0];
                if (row.Errors != string.Empty)
                {
                    errorMessage = row.Errors;
                }
                else
                {
                    errorMessage = Strings.NoDataFoundReportError;
                }
                valid = false;
            }
            else if (dataResponse.Errors.Count > 0)
            {
                // Errors are joined one per line; for example, two errors "A" and "B" give "A\nB".
                errorMessage = string.Join("\n", dataResponse.Errors);
            }

            return valid;
        }
    }
}
