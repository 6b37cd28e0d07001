/*
 * Lays out a flat DevExpress report over the Tuning table of its own dataset. The project name and
 * parameters print once. The sixteen column captions sit in a page header, so they repeat on every
 * page. Each Tuning row prints one line of cells.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Reporting.Reports.TuningSummaryReport;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.TuningSummaryReport
{
    /// <summary>
    /// Tuning summary: the project and parameters, then a row for each tuning with its meter,
    /// period, equation and statistics.
    /// </summary>
    public class TuningSummaryReportTemplate : ReportTemplate
    {
        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private PageHeaderBand PageHeader;
        private DetailBand Detail;
        private TuningSummaryReportDataSet tuningSummaryReportDataSet1;

        public TuningSummaryReportTemplate()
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
        /// The captions and cells keep the same sixteen columns in the same order. Dates use {0:d},
        /// the short date pattern. R2, Cvrmse and Bias use {0:n2}, so 0.8567 prints as 0.86.
        /// </summary>
        private void InitializeComponent()
        {
            tuningSummaryReportDataSet1 = new TuningSummaryReportDataSet();
            TopMargin = new TopMarginBand { HeightF = 23F };
            BottomMargin = new BottomMarginBand { HeightF = 35F };
            ReportHeader = TemplateParts.Band<ReportHeaderBand>(
                TemplateParts.Label("Properties.ProjectName", 0F),
                TemplateParts.Label("Properties.Parameters", 23F));
            PageHeader = TemplateParts.Band<PageHeaderBand>(TemplateParts.Captions(0F, "Site Name", "Area Name", "Meter Name", "Utility Name", "Start Date", "End Date", "Number Of Bills", "Excluded Bills", "Tou Type", "Tou Period", "Equation", "Heating Balance Point", "Cooling Balance Point", "R2", "Cvrmse", "Bias"));
            Detail = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Tuning", null, 0F, "SiteName", "AreaName", "MeterName", "UtilityName", "StartDate|{0:d}", "EndDate|{0:d}", "NumberOfBills", "ExcludedBills", "TouType", "TouPeriod", "Equation", "HeatingBalancePoint", "CoolingBalancePoint", "R2|{0:n2}", "Cvrmse|{0:n2}", "Bias|{0:n2}"));
            Bands.AddRange(new Band[] { TopMargin, ReportHeader, PageHeader, Detail, BottomMargin });
            DataMember = "Tuning";
            DataSource = tuningSummaryReportDataSet1;
        }
    }
}
