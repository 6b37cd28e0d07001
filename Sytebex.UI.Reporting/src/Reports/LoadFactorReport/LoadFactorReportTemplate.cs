/*
 * Lays out a report over the Parent rows of its dataset and nests two detail reports. Each
 * parent's meters come through Parent_Meter with their minimum and maximum load factor. Within
 * each meter, its bills come through the two-relation path Parent_Meter.Meter_Bill. Six Properties
 * labels head the report, and two labels name each parent.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Reporting.Reports.LoadFactorReport;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.LoadFactorReport
{
    /// <summary>
    /// Load factor: the project and titles, then for each parent item its meters with their load
    /// factor range, and each meter's bills with their load factor.
    /// </summary>
    public class LoadFactorReportTemplate : ReportTemplate
    {
        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private DetailBand Detail;
        private ReportHeaderBand ReportHeader1;
        private DetailBand Detail1;
        private ReportHeaderBand ReportHeader2;
        private DetailBand Detail2;
        private DetailReportBand DetailReport2;
        private DetailReportBand DetailReport1;
        private LoadFactorReportDataSet loadFactorReportDataSet1;

        public LoadFactorReportTemplate()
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
        /// The bill report must be built before the meter report, which receives it as a child
        /// band, so those two assignments cannot swap.
        /// </summary>
        private void InitializeComponent()
        {
            loadFactorReportDataSet1 = new LoadFactorReportDataSet();
            TopMargin = new TopMarginBand { HeightF = 23F };
            BottomMargin = new BottomMarginBand { HeightF = 35F };
            ReportHeader = TemplateParts.Band<ReportHeaderBand>(
                TemplateParts.Label("Properties.ProjectName", 0F),
                TemplateParts.Label("Properties.ReportTitle", 23F),
                TemplateParts.Label("Properties.ReportSubTitle", 46F),
                TemplateParts.Label("Properties.Title", 69F),
                TemplateParts.Label("Properties.SubTitle", 92F),
                TemplateParts.Label("Properties.Errors", 115F));
            Detail = TemplateParts.Band<DetailBand>(
                TemplateParts.Label("Parent.Name", 0F),
                TemplateParts.Label("Parent.Description", 23F));
            ReportHeader1 = TemplateParts.Band<ReportHeaderBand>(TemplateParts.Captions(0F, "Meter Name", "Utility Name", "Site Name", "Area Name", "Account Number", "Min LF", "Max LF"));
            Detail1 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Parent.Parent_Meter", null, 0F, "MeterName", "UtilityName", "SiteName", "AreaName", "AccountNumber", "MinLF|{0:n2}", "MaxLF|{0:n2}"));
            ReportHeader2 = TemplateParts.Band<ReportHeaderBand>(TemplateParts.Captions(0F, "Start Date", "End Date", "Number Of Days", "Consumption", "Demand", "LF"));
            Detail2 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Parent.Parent_Meter.Meter_Bill", null, 0F, "StartDate|{0:d}", "EndDate|{0:d}", "NumberOfDays", "Consumption|{0:n0}", "Demand|{0:n0}", "LF|{0:n2}"));
            DetailReport2 = TemplateParts.DetailReport("Parent.Parent_Meter.Meter_Bill", 0, ReportHeader2, Detail2);
            DetailReport1 = TemplateParts.DetailReport("Parent.Parent_Meter", 0, ReportHeader1, Detail1, DetailReport2);
            Bands.AddRange(new Band[] { TopMargin, ReportHeader, Detail, DetailReport1, BottomMargin });
            DataMember = "Parent";
            DataSource = loadFactorReportDataSet1;
        }
    }
}
