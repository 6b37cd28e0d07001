/*
 * Lays out a report over the Meter rows of its dataset. Five Properties labels form the report
 * header and five labels name each meter. Two tables follow, reached through that meter's
 * relations. First come its bills with a Problems column, under captions. After them comes an
 * uncaptioned one-column list of the meter's own problems. The two detail reports are numbered 0
 * and 1 in that order.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Reporting.Reports.DiagnosticsReport;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.DiagnosticsReport
{
    /// <summary>
    /// Diagnostics: the project, meters and date range, then for each meter its names and a row for
    /// each bill with the problems found in it, and the meter's problems.
    /// </summary>
    public class DiagnosticsReportTemplate : ReportTemplate
    {
        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private DetailBand Detail;
        private ReportHeaderBand ReportHeader1;
        private DetailBand Detail1;
        private DetailReportBand DetailReport1;
        private DetailBand Detail2;
        private DetailReportBand DetailReport2;
        private DiagnosticsReportDataSet diagnosticsReportDataSet1;

        public DiagnosticsReportTemplate()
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
            diagnosticsReportDataSet1 = new DiagnosticsReportDataSet();
            TopMargin = new TopMarginBand { HeightF = 23F };
            BottomMargin = new BottomMarginBand { HeightF = 35F };
            ReportHeader = TemplateParts.Band<ReportHeaderBand>(
                TemplateParts.Label("Properties.ProjectName", 0F),
                TemplateParts.Label("Properties.ReportTitle", 23F),
                TemplateParts.Label("Properties.ReportSubTitle", 46F),
                TemplateParts.Label("Properties.Meters", 69F),
                TemplateParts.Label("Properties.DateRange", 92F));
            Detail = TemplateParts.Band<DetailBand>(
                TemplateParts.Label("Meter.MeterName", 0F),
                TemplateParts.Label("Meter.UtilityName", 23F),
                TemplateParts.Label("Meter.SiteName", 46F),
                TemplateParts.Label("Meter.AreaName", 69F),
                TemplateParts.Label("Meter.AccountNumber", 92F));
            ReportHeader1 = TemplateParts.Band<ReportHeaderBand>(TemplateParts.Captions(0F, "Start Date", "End Date", "Number Of Days", "Consumption", "Demand", "Cost", "Price", "LF", "Problems"));
            Detail1 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Meter.Meter_Bill", null, 0F, "StartDate|{0:d}", "EndDate|{0:d}", "NumberOfDays", "Consumption|{0:n0}", "Demand|{0:n0}", "Cost|{0:n0}", "Price|{0:n2}", "LF|{0:n2}", "Problems"));
            DetailReport1 = TemplateParts.DetailReport("Meter.Meter_Bill", 0, ReportHeader1, Detail1);
            Detail2 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Meter.Meter_Problems", null, 0F, "Problem"));
            DetailReport2 = TemplateParts.DetailReport("Meter.Meter_Problems", 1, Detail2);
            Bands.AddRange(new Band[] { TopMargin, ReportHeader, Detail, DetailReport1, DetailReport2, BottomMargin });
            DataMember = "Meter";
            DataSource = diagnosticsReportDataSet1;
        }
    }
}
