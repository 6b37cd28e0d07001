/*
 * Builds the tuning summary report by turning its project-item and TOU-type parameters into a data
 * request and loading the result from the reporting service. The constructor picks up the two
 * parameter objects, or creates defaults, and GetData reads them to fill the request. GetData also
 * keeps the service response, and ValidateResultData reads it afterwards, so GetData must run
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Dex = DevExpress.XtraReports.UI;
using Sytebex.Data.Model;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;
using Sytebex.Data.Reporting.Services;
using Sytebex.Data.Reporting.Reports;
using Sytebex.Data.Reporting.Reports.TuningSummaryReport;

namespace Sytebex.UI.Reporting.Reports.TuningSummaryReport
{
    public class TuningSummaryReport : AbstractReport
    {
        #region ctor
        public TuningSummaryReport(
            IReportingServices reportingService,
            IList<AbstractReportParameter> reportParameters = null)
        {
            _reportingService = reportingService;
           
            // report properties
            this.Name = Strings.ReportName_TuningSummary;

            // report parameters
            if (reportParameters != null)
            {
                foreach (var rp in reportParameters)
                {
                    // The exact type comparison skips subclasses of either parameter type. If a
                    // supplied list lacks one type, that property stays null.
                    if (rp.GetType() == typeof(ProjectItemParameter))
                        this.ProjectItemParameter = (ProjectItemParameter)rp;
                    else if (rp.GetType() == typeof(TouTypeParameter))
                        this.TouTypeParameter = (TouTypeParameter)rp;
                }
            }
            else
            {
                // With no list given, the default covers all items at project level with
                // separation off, and includes both consumption and demand.
                this.ProjectItemParameter = new ProjectItemParameter()
                {
                    ProjectItemParameterOption = SingleChoice<ProjectItemParameterOptions>.FromEnum(ProjectItemParameterOptions.AllItems),
                    ReportLevel = Level.Project,
                    IsSeparatingAllowed = false,
                    IsSeparatingControlVisible = false,
                };
                this.TouTypeParameter = new TouTypeParameter()
                {
                    UseConsumption = true,
                    UseDemand = true,
                };
            }

            // The list holds the two properties in this fixed order, so a null property is carried
            // into it as a null entry.
            this.ReportParameters = new List<AbstractReportParameter>() { this.ProjectItemParameter, this.TouTypeParameter };

        } // ctor
        #endregion

        #region private fields
        private readonly IReportingServices _reportingService;
        private DataResponse dataResponse;
        #endregion

        #region public ReportParameters props
        public ProjectItemParameter ProjectItemParameter { get; protected set; }
        public TouTypeParameter TouTypeParameter { get; protected set; }
        #endregion

        #region public methods
        public override DataSet GetData()
        {
            // init report:
            this.ReportTemplate = new TuningSummaryReportTemplate();
            // A fresh empty dataset means that if the service returns null, the caller gets an
            // empty dataset, and validation then reports no data.
            this.DataSet = new TuningSummaryReportDataSet();

            // parse report parameters and create a data request:
            var request = new TuningSummaryReportDataRequest() 
            {
                Level = this.ProjectItemParameter.ReportLevel,
                Ids = new List<long>(),
            };

            // filter by the selected project items:
            if (this.ProjectItemParameter.ProjectItemParameterOption != ProjectItemParameterOptions.AllItems)
            {
                ((List<long>)request.Ids).AddRange(this.ProjectItemParameter.SelectedItemIds);
            }

            // Ids stays empty when AllItems is chosen. The earlier cast works only because Ids was
            // just assigned a List<long>.
            request.UseConsumption = this.TouTypeParameter.UseConsumption;
            request.UseDemand = this.TouTypeParameter.UseDemand;
                        
            // The response is kept in a field because ValidateResultData reads its Errors later.
            this.dataResponse = _reportingService.GetData(request);

            // map DataSet and Template:
            if (this.dataResponse != null)
            {
                // This replaces the empty dataset and assumes the service returns a
                // TuningSummaryReportDataSet for this request type.
                this.DataSet = (TuningSummaryReportDataSet)this.dataResponse.DataSet;

                // copy other properties (e.g. Currency):
                this.ProjectSettings = this.dataResponse.ProjectSettings;
            }

            return this.DataSet;
        }

        public override bool ValidateResultData(out string errorMessage)
        {
            bool result = true;
            errorMessage = null;

            // A missing dataset or an empty Tuning table is the only case that fails validation.
            if ((this.DataSet == null) ||
                (((TuningSummaryReportDataSet)this.DataSet).Tuning.Rows.Count == 0))
            {
                errorMessage = Strings.NoDataFoundReportError;
                result = false;
            }
            else if (this.dataResponse.Errors.Count > 0)
            {
                // Service errors do not fail validation: result stays true and the message carries
                // them, so errors "A" and "B" give "A\nB".
                errorMessage = String.Join("\n", this.dataResponse.Errors);
            }

            return result;

        }

        #endregion
    }
}
