/*
 * Builds the modifications report by gathering four parameters in the constructor, either from a
 * supplied list or from fixed defaults. GetData turns their current values into a
 * ModificationsReportDataRequest, sends it to the reporting service, and keeps both the returned
 * data set and the response. ValidateResultData then reads that data set and the stored response,
 * so GetData has to run first.
 */
using Sytebex.Data.Reporting.Reports;
using Sytebex.Data.Reporting.Reports.ModificationsReport;
using Sytebex.Data.Reporting.Services;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;
using System;
using System.Collections.Generic;
using System.Data;

namespace Sytebex.UI.Reporting.Reports.ModificationsReport
{
    public class ModificationsReport : AbstractReport
    {
        private readonly IReportingServices _reportingService;
        /// <summary>
        /// Holds the last response from GetData so ValidateResultData can read its error list; it
        /// stays null until GetData has run.
        /// </summary>
        private DataResponse dataResponse;
        public ModificationsReport(IReportingServices reportingService, IList<AbstractReportParameter> reportParameters = null)
        {
            _reportingService = reportingService;
            Name = Strings.ReportName_Modifications;
          
            if (reportParameters != null)
            {
                // Parameters are matched by exact runtime type, so a subclass of one of these
                // types is ignored, and with duplicates the last one wins. The list must contain a
                // ReportUnitReportParameter and a DateRangeParameter, because both are
                // dereferenced unconditionally after this block.
                foreach (AbstractReportParameter p in reportParameters)
                {
                    if (p.GetType() == typeof(AggregationLevelParameter))
                    {
                        AggregationLevelParameter = (AggregationLevelParameter)p;
                    }
                    else if (p.GetType() == typeof(ProjectItemParameter))
                    {
                        ProjectItemParameter = (ProjectItemParameter)p;
                    }
                    else if (p.GetType() == typeof(ReportUnitReportParameter))
                    {
                        ReportUnitReportParameter = (ReportUnitReportParameter)p;
                    }
                    else if (p.GetType() == typeof(DateRangeParameter))
                    {
                        // The date range is replaced by a new instance built from the supplied
                        // one, while the other three parameters keep the caller's objects.
                        DateRangeParameter = new DateRangeParameter((DateRangeParameter)p);
                    }
                }
            }
            else
            {
                // Without supplied parameters, units are fixed to quantity, and both unit choices
                // are turned off.
                ReportUnitReportParameter = new ReportUnitReportParameter()
                {
                    ReportUnitType = SingleChoice<Data.Model.ReportUnitType>.FromEnum (Data.Model.ReportUnitType.Quantity),
                    CanSelectCostOption = false,
                    CanSelectQuantityOption = false
                };
                // Aggregation offers Project, Site, Area and Meter, and starts at Project.
                AggregationLevelParameter = new AggregationLevelParameter()
                {
                    AggregationLevel = new SingleChoice<Data.Model.Level>()
                    {
                        List = { Data.Model.Level.Project, Data.Model.Level.Site, Data.Model.Level.Area, Data.Model.Level.Meter },
                        Value = Data.Model.Level.Project
                    },

                    IsReadOnly = false
                };

                ProjectItemParameter = new ProjectItemParameter()
                {
                    ProjectItemParameterOption = SingleChoice<ProjectItemParameterOptions>.FromEnum (ProjectItemParameterOptions.AllItems),
                    ReportLevel = Data.Model.Level.Project,
                    IsSeparatingAllowed = false,
                    IsSeparatingControlVisible = false,
                    IsShowSiteAreaNamesControlVisible = true,
                    IsControlVisible=true
                };
                // The default date range covers all bills, with the start date hidden and both the
                // start date and month count disabled.
                DateRangeParameter = new DateRangeParameter()
                {
                    MonthCountEnabled = false,
                    StartDateEnabled = false,
                    StartDateVisible = false
                };  
                DateRangeParameter.DateRangeParameterOption.Value = Data.Model.DateRangeParameterOption.AllBills;
            }
            
            // This runs in both branches, so supplied unit parameters are changed in place.
            ReportUnitReportParameter.AllowQuantityForAllUtilities = true;
            // StartEndDates is switched off for every instance of this report, including one built
            // from supplied parameters.
            DateRangeParameter.enabledOptions[Data.Model.DateRangeParameterOption.StartEndDates] = false;
            // This list holds the same four objects as the properties, so edits through either one
            // affect what GetData sends.
            ReportParameters = new List<AbstractReportParameter>()
            {
                AggregationLevelParameter,
                ProjectItemParameter,
                ReportUnitReportParameter,
                DateRangeParameter,
            };
        }

        public override DataSet GetData()
        {
            ReportTemplate = new ModificationsReportTemplate();
            DataSet = new ModificationsReportDataSet();

            // Ids is created as a List<long>, which is why the cast below succeeds. It stays empty
            // when AllItems is chosen and otherwise receives the selected item ids.
            var request = new ModificationsReportDataRequest
            {
                UtilityId = ReportUnitReportParameter.UtilityId,
                Level = (Data.Model.Level) AggregationLevelParameter.AggregationLevel,
                Ids = new List<long>()
            };

            if ((ProjectItemParameterOptions)ProjectItemParameter.ProjectItemParameterOption != ProjectItemParameterOptions.AllItems)
            {
                ((List<long>)request.Ids).AddRange(ProjectItemParameter.SelectedItemIds);
            }

            request.ShowAreaName = ProjectItemParameter.ShowAreaName;
            request.ShowSiteName = ProjectItemParameter.ShowSiteName;

            // All four date fields are copied whatever the chosen option is.
            request.DateRangeOption = (Data.Model.DateRangeParameterOption)DateRangeParameter.DateRangeParameterOption;
            request.StartDate = DateRangeParameter.StartDate;
            request.EndDate = DateRangeParameter.EndDate;
            request.MonthCount = DateRangeParameter.MonthCount;

            dataResponse = _reportingService.GetData(request);

            // If the response is null, the empty data set created above stays in place, so
            // ValidateResultData reports no data instead of reading the null response.
            if (dataResponse != null)
            {
                DataSet = (ModificationsReportDataSet)dataResponse.DataSet;
                ProjectSettings = dataResponse.ProjectSettings;
            }

            return DataSet;
        }

        /// <summary>
        /// An empty or missing meter table makes the result invalid. Errors in the response only
        /// fill the message: with the errors "a" and "b", the message is "a\nb" and the method
        /// still returns true.
        /// </summary>
        public override bool ValidateResultData(out string errorMessage)
        {
            var isValid = true;
            errorMessage = null;
            if (DataSet == null || ((ModificationsReportDataSet)DataSet).Meter.Rows.Count == 0)
            {
                errorMessage = Strings.NoDataFoundReportError;
                isValid = false;
            }
            else if (dataResponse.Errors.Count > 0)
            {
                errorMessage = String.Join("\n", dataResponse.Errors);
            }

            return isValid;
        }

        /// <summary>
        /// Each parameter property is assigned in the constructor and read by GetData at request
        /// time.
        /// </summary>
        public ReportUnitReportParameter ReportUnitReportParameter { get; protected set; }

        public AggregationLevelParameter AggregationLevelParameter { get; protected set; }

        public ProjectItemParameter ProjectItemParameter { get; protected set; }

        public DateRangeParameter DateRangeParameter { get; protected set; }

    }
}
