/*
 * Lays out the missing-bills report in code: InitializeComponent builds the bands from
 * TemplateParts helpers and binds the report to a new MissingBillsReportDataSet with Meter as its
 * data member, so the detail band repeats for each Meter row.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Reporting.Reports.MissingBillsReport;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.MissingBillsReport
{
    /// <summary>
    /// Missing bills: the project, title and message, then a row for each meter with its bill
    /// interval, its date range and the reads missing in it.
    /// </summary>
    public class MissingBillsReportTemplate : ReportTemplate
    {
        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private PageHeaderBand PageHeader;
        private DetailBand Detail;
        private MissingBillsReportDataSet missingBillsReportDataSet1;

        public MissingBillsReportTemplate()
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
        /// The ten captions match the ten cell fields in order, so a new column must go into both
        /// lists at the same place.
        /// </summary>
        private void InitializeComponent()
        {
            missingBillsReportDataSet1 = new MissingBillsReportDataSet();
            TopMargin = new TopMarginBand { HeightF = 23F };
            BottomMargin = new BottomMarginBand { HeightF = 35F };
            ReportHeader = TemplateParts.Band<ReportHeaderBand>(
                TemplateParts.Label("Properties.ProjectName", 0F),
                TemplateParts.Label("Properties.ReportTitle", 23F),
                TemplateParts.Label("Properties.Title", 46F),
                TemplateParts.Label("Properties.SubTitle", 69F),
                TemplateParts.Label("Properties.Message", 92F));
            PageHeader = TemplateParts.Band<PageHeaderBand>(TemplateParts.Captions(0F, "Site Name", "Area Name", "Meter Name", "Account Number", "Utility Name", "Average Bill Interval", "Start Date", "End Date", "Missing Reads Count", "Missing Reads"));
            Detail = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Meter", null, 0F, "SiteName", "AreaName", "MeterName", "AccountNumber", "UtilityName", "AverageBillInterval", "StartDate", "EndDate", "MissingReadsCount", "MissingReads"));
            Bands.AddRange(new Band[] { TopMargin, ReportHeader, PageHeader, Detail, BottomMargin });
            DataMember = "Meter";
            DataSource = missingBillsReportDataSet1;
        }
    }
}
