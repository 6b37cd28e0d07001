/*
 * Lays out the pie chart report: InitializeComponent binds the report to the Parent rows of a new
 * PieChartReportDataSet and prints each parent's name. A detail report nested over the
 * Parent_Utility relation then prints that parent's utility rows under a caption header.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Reporting.Reports.PieChartReport;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.PieChartReport
{
    /// <summary>
    /// Pie chart report: the project, titles and description, then for each parent item a row for
    /// each utility with its usage, cost and share.
    /// </summary>
    public class PieChaertReportTemplate : ReportTemplate
    {
        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private DetailBand Detail;
        private ReportHeaderBand ReportHeader1;
        private DetailBand Detail1;
        private DetailReportBand DetailReport1;
        private PieChartReportDataSet pieChartReportDataSet1;

        public PieChaertReportTemplate()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The fourth caption's fixed text, Cost, is replaced by the bound Properties.AxisTitle
        /// value when the report prints. Percent uses n2, so 12.345 shows as 12.35.
        /// </summary>
        private void InitializeComponent()
        {
            pieChartReportDataSet1 = new PieChartReportDataSet();
            TopMargin = new TopMarginBand { HeightF = 23F };
            BottomMargin = new BottomMarginBand { HeightF = 35F };
            ReportHeader = TemplateParts.Band<ReportHeaderBand>(
                TemplateParts.Label("Properties.ProjectName", 0F),
                TemplateParts.Label("Properties.ReportTitle", 23F),
                TemplateParts.Label("Properties.ReportSubTitle", 46F),
                TemplateParts.Label("Properties.Title", 69F),
                TemplateParts.Label("Properties.Description", 92F));
            Detail = TemplateParts.Band<DetailBand>(
                TemplateParts.Label("Parent.Name", 0F));
            var captions = TemplateParts.Captions(0F, "Utility Name", "Usage", "Consumption Unit", "Cost", "Percent");
            // The column holds cost or, by consumption, the energy of the utilities, as the axis
            // title says.
            captions.Rows[0].Cells[3].DataBindings.Add(new XRBinding("Text", null, "Properties.AxisTitle"));
            ReportHeader1 = TemplateParts.Band<ReportHeaderBand>(captions);
            Detail1 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Parent.Parent_Utility", null, 0F, "UtilityName", "Usage|{0:n0}", "ConsumptionUnit", "Cost|{0:n0}", "Percent|{0:n2}"));
            DetailReport1 = TemplateParts.DetailReport("Parent.Parent_Utility", 0, ReportHeader1, Detail1);
            Bands.AddRange(new Band[] { TopMargin, ReportHeader, Detail, DetailReport1, BottomMargin });
            DataMember = "Parent";
            DataSource = pieChartReportDataSet1;
        }
    }
}
