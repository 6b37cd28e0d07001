/*
 * Bundles what a report needs and runs the shared parts of its lifecycle: subclasses load rows in
 * GetData and check them in ValidateResultData, while this class checks every report parameter and
 * hands the loaded data set, project settings and start page to the layout template. Subclasses
 * fill the template, parameters and settings through the protected setters. The common options
 * object always exists, since the constructor creates it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Model;
using Sytebex.UI.Reporting.Parameters;

namespace Sytebex.UI.Reporting.Infrastructure
{
    public abstract class AbstractReport
    {
        public string Name { get; protected set; }
        public ReportTemplate ReportTemplate { get; protected set; }
        public IList<AbstractReportParameter> ReportParameters { get; protected set; }
        public DataSet DataSet { get; protected set; }
        public ProjectSettings ProjectSettings { get; protected set; }
        public CommonReportOptionsParameter CommonReportOptionsParameters { get; protected set; }

        protected AbstractReport()
        {
            // Page numbering starts at 1 unless the common options are changed later.
            CommonReportOptionsParameters = new CommonReportOptionsParameter
            {
                ReportStartPageNumber = 1
            };
        }

        /// <summary>
        /// Every parameter is checked, even after one has failed, so the message gathers all
        /// errors, each followed by a newline. A null or empty parameter list passes with an empty
        /// message.
        /// </summary>
        public virtual bool ValidateReportParameters(out string errorMessage)
        {
            errorMessage = "";
            var result = true;

            if (ReportParameters != null && ReportParameters.Count > 0)
            {
                foreach (var parameter in ReportParameters)
                {
                    var currError = "";
                    if (!parameter.ValidateParameters(out currError))
                    {
                        result = false;
                        errorMessage += currError + Environment.NewLine;
                    }
                }
            }

            return result;
        }

        public abstract DataSet GetData();

        public virtual void RefreshScenarios()
        {
        }
        public abstract bool ValidateResultData(out string errorMessage);

        public void UpdateReportTemplate(DataSet dataSource)
        {
            // With no template nothing happens, not even the series view re-registration below.
            if (ReportTemplate == null) return;
            // SeriesViewFactory is used through static calls, so the fresh Line and Point view
            // instances replace shared registrations, not ones owned by this report.
            SeriesViewFactory.UnregisterSeriesView(ViewType.Line);
            SeriesViewFactory.RegisterSeriesView(ViewType.Line, new LineSeriesView());
            SeriesViewFactory.UnregisterSeriesView(ViewType.Point);
            SeriesViewFactory.RegisterSeriesView(ViewType.Point, new PointSeriesView());
            ReportTemplate.DataSource = dataSource;
            ReportTemplate.ProjectSettings = ProjectSettings;
            ReportTemplate.ReportStartPageNumber = CommonReportOptionsParameters.ReportStartPageNumber;
        }
    }
}
