/*
 * Builds a pie-chart report from a set of report parameters and fetches its data through a
 * reporting service. The constructor picks up the parameters it knows from a caller's list, or
 * builds defaults when there is no list. GetData turns those parameters into a request, calls the
 * service, and keeps the response. ValidateResultData reads that stored response, so GetData must
 * run before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.Reporting.Services;
using Sytebex.Data.Reporting.Reports;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;
using Sytebex.UI.Infrastructure.Resources;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Reporting.Reports.PieChartReport;

namespace Sytebex.UI.Reporting.Reports.PieChartReport
{
    public class PieChartReport : AbstractReport
    {
        private readonly IReportingServices _reportingService;

        /// <summary>
        /// Holds the last service response so that ValidateResultData can read its Errors after
        /// GetData.
        /// </summary>
        private DataResponse dataResponse;

        /// <summary>
        /// Each list entry is matched by its exact runtime type, so a subclass of a parameter type
        /// is ignored. A later entry of the same type replaces an earlier one. A type missing from
        /// the list leaves its property null, yet GetData reads all five.
        /// </summary>
        public PieChartReport(IReportingServices reportingService, IList<AbstractReportParameter> reportParameters = null)
        {
            this._reportingService = reportingService;
            this.Name = Strings.ReportName_PieChart;
            
            if (reportParameters != null)
            {
                foreach (var p in reportParameters)
                {
                    if (p.GetType() == typeof(AggregationLevelParameter))
                    {
                        this.AggregationLevelParameter = (AggregationLevelParameter)p;
                    }
                    if (p.GetType() == typeof(ProjectItemParameter))
                    {
                        this.ProjectItemParameter = (ProjectItemParameter)p;
                    }
                    if (p.GetType() == typeof(DateRangeParameter))
                    {
                        // A new DateRangeParameter is built from the given one, while the other
                        // parameters keep the caller's instances.
                        this.DateRangeParameter = new DateRangeParameter((DateRangeParameter)p);
                    }
                    if (p.GetType() == typeof(NormalizationMethodParameter))
                    {
                        this.NormalizationMethodParameter = (NormalizationMethodParameter)p;
                    }
                    if (p.GetType() == typeof(CostUsageReportParameter))
                    {
                        this.CostUsageReportParameter = (CostUsageReportParameter)p;
                    }
                }
            }
            else
            {
                // These defaults apply only when no parameter list is given: Project level, all
                // items, and quantity as the bill value.
                this.AggregationLevelParameter = new AggregationLevelParameter()
                {
                    AggregationLevel = new SingleChoice<Data.Model.Level>()
                    {
                        List = { Data.Model.Level.Project, Data.Model.Level.Site, Data.Model.Level.Area },
                        Value = Data.Model.Level.Project
                    },
                    IsReadOnly = false
                };
                this.ProjectItemParameter = new ProjectItemParameter()
                {
                    ProjectItemParameterOption = SingleChoice<ProjectItemParameterOptions>.FromEnum(ProjectItemParameterOptions.AllItems),
                    ReportLevel = Data.Model.Level.Project,
                    IsControlVisible = false
                };
                this.DateRangeParameter = new DateRangeParameter();
                this.NormalizationMethodParameter = new NormalizationMethodParameter() { NormalizationMethod = SingleChoice<Data.Model.NormalizationMethod>.FromEnum() };
                this.CostUsageReportParameter = new CostUsageReportParameter()
                {
                    BillValueType = SingleChoice<BillValueType>.FromEnum(BillValueType.Quantity)
                };
            }
            // The list always has these five in this fixed order, not in the caller's order, and
            // it can hold nulls when the caller's list lacked a type.
            this.ReportParameters = new List<AbstractReportParameter>(
                new AbstractReportParameter[] { AggregationLevelParameter, ProjectItemParameter, NormalizationMethodParameter, DateRangeParameter, CostUsageReportParameter }
            );
        }

        public AggregationLevelParameter AggregationLevelParameter { get; protected set; }
        public ProjectItemParameter ProjectItemParameter { get; protected set; }
        public DateRangeParameter DateRangeParameter { get; protected set; }
        public NormalizationMethodParameter NormalizationMethodParameter { get; protected set; }
        public CostUsageReportParameter CostUsageReportParameter { get; protected set; }

        public override System.Data.DataSet GetData()
        {
            // Each call replaces the template and starts from a new, empty dataset before any
            // service call.
            this.ReportTemplate = new PieChaertReportTemplate();
            this.DataSet = new PieChartReportDataSet();
            // The bill value type is sent as its enum name, so BillValueType.Quantity becomes
            // "Quantity".
            var request = new PieChartReportDataRequest
            {
                CostOrConsumption = this.CostUsageReportParameter.BillValueType.Value.ToString(),
                Ids = new List<long>()                
            };
            // An empty Ids list means all items. Only a narrower selection copies the chosen ids.
            // The cast holds because Ids was just set to a List<long>.
            if (ProjectItemParameter.ProjectItemParameterOption != ProjectItemParameterOptions.AllItems)
            {
                ((List<long>)request.Ids).AddRange(ProjectItemParameter.SelectedItemIds);
            }
            request.Level = AggregationLevelParameter.AggregationLevel;
            request.SeparateById = ProjectItemParameter.SeparateReportPerLevelEntity;
            request.DateRangeOption = DateRangeParameter.DateRangeParameterOption;
            request.StartDate = DateRangeParameter.StartDate;
            request.EndDate = DateRangeParameter.EndDate;
            request.MonthCount = DateRangeParameter.MonthCount;

            // On a null response the empty dataset made above is returned and ProjectSettings
            // keeps its earlier value.
            this.dataResponse = _reportingService.GetData(request);
            if (dataResponse != null)
            {
                this.DataSet = (PieChartReportDataSet)dataResponse.DataSet;
                this.ProjectSettings = dataResponse.ProjectSettings;
            }

            return this.DataSet;
        }

        /// <summary>
        /// The result is invalid only when there is no dataset or its Utility table has no rows.
        /// Service errors, joined one per line, come back as the message while the result stays
        /// valid.
        /// </summary>
        public override bool ValidateResultData(out string errorMessage)
        {
            bool isValid = true;
            errorMessage = null;
            if (this.DataSet == null || ((PieChartReportDataSet)this.DataSet).Utility.Rows.Count == 0)
            {
                errorMessage = Strings.NoDataFoundReportError;
                isValid = false;
            }
            else
            {
                if (dataResponse.Errors.Count > 0)
                {
                    errorMessage = String.Join("\n", dataResponse.Errors);
                }
            }
            return isValid;
        }
    }
}
