/*
 * Lays out a report over the Parent rows of its dataset. A report header of six Properties labels
 * opens it, and a detail band names each parent. Under each parent, a captioned three-column table
 * shows the parent's rows through the Parent_Details relation. The header reads Properties rather
 * than the Parent rows the report walks.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Reporting.Reports.BenchmarkReport;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.BenchmarkReport
{
    /// <summary>
    /// Benchmark: the project, title and date range, then for each parent item the values of its
    /// items.
    /// </summary>
    public class BenchmarkReportTemplate : ReportTemplate
    {
        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private DetailBand Detail;
        private ReportHeaderBand ReportHeader1;
        private DetailBand Detail1;
        private DetailReportBand DetailReport1;
        private BenchmarkReportDataSet benchmarkReportDataSet1;

        public BenchmarkReportTemplate()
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

        private void InitializeComponent()
        {
            benchmarkReportDataSet1 = new BenchmarkReportDataSet();
            TopMargin = new TopMarginBand { HeightF = 23F };
            BottomMargin = new BottomMarginBand { HeightF = 35F };
            ReportHeader = TemplateParts.Band<ReportHeaderBand>(
                TemplateParts.Label("Properties.ProjectName", 0F),
                TemplateParts.Label("Properties.ReportTitle", 23F),
                TemplateParts.Label("Properties.ReportSubTitle", 46F),
                TemplateParts.Label("Properties.Title", 69F),
                TemplateParts.Label("Properties.DateRange", 92F),
                TemplateParts.Label("Properties.YAxisTitle", 115F));
            Detail = TemplateParts.Band<DetailBand>(
                TemplateParts.Label("Parent.Name", 0F));
            ReportHeader1 = TemplateParts.Band<ReportHeaderBand>(TemplateParts.Captions(0F, "Name", "Column Name", "Data Value"));
            Detail1 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Parent.Parent_Details", null, 0F, "Name", "ColumnName", "DataValue|{0:n0}"));
            DetailReport1 = TemplateParts.DetailReport("Parent.Parent_Details", 0, ReportHeader1, Detail1);
            Bands.AddRange(new Band[] { TopMargin, ReportHeader, Detail, DetailReport1, BottomMargin });
            DataMember = "Parent";
            DataSource = benchmarkReportDataSet1;
        }
    }
}
