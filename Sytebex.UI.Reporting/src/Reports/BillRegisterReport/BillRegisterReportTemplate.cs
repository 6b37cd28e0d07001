/*
 * Lays out a report over the Meter rows of its dataset. Five Properties labels form the report
 * header, five labels name each meter, and a captioned eleven-column table follows with that
 * meter's bills, reached through Meter_Bill.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Reporting.Reports.BillRegisterReport;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.BillRegisterReport
{
    /// <summary>
    /// Bill register: the project, scope and description, then for each meter its names and account
    /// and a row for each of its bills.
    /// </summary>
    public class BillRegisterReportTemplate : ReportTemplate
    {
        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private DetailBand Detail;
        private ReportHeaderBand ReportHeader1;
        private DetailBand Detail1;
        private DetailReportBand DetailReport1;
        private BillRegisterReportDataSet billRegisterReportDataSet1;

        public BillRegisterReportTemplate()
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
        /// Each bill column name carries a .NET format after the bar: {0:d} gives a short date,
        /// {0:n0} a whole number with group separators, and {0:n2} two decimals, so 0.456 prints as
        /// 0.46.
        /// </summary>
        private void InitializeComponent()
        {
            billRegisterReportDataSet1 = new BillRegisterReportDataSet();
            TopMargin = new TopMarginBand { HeightF = 23F };
            BottomMargin = new BottomMarginBand { HeightF = 35F };
            ReportHeader = TemplateParts.Band<ReportHeaderBand>(
                TemplateParts.Label("Properties.ProjectName", 0F),
                TemplateParts.Label("Properties.ReportTitle", 23F),
                TemplateParts.Label("Properties.ReportSubTitle", 46F),
                TemplateParts.Label("Properties.Scope", 69F),
                TemplateParts.Label("Properties.Description", 92F));
            Detail = TemplateParts.Band<DetailBand>(
                TemplateParts.Label("Meter.MeterName", 0F),
                TemplateParts.Label("Meter.UtilityName", 23F),
                TemplateParts.Label("Meter.SiteName", 46F),
                TemplateParts.Label("Meter.AreaName", 69F),
                TemplateParts.Label("Meter.AccountNumber", 92F));
            ReportHeader1 = TemplateParts.Band<ReportHeaderBand>(TemplateParts.Captions(0F, "Start Date", "End Date", "Number Of Days", "Consumption", "Demand", "Cost", "Price", "Consumption Per Day", "LF", "HDD", "CDD"));
            Detail1 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Meter.Meter_Bill", null, 0F, "StartDate|{0:d}", "EndDate|{0:d}", "NumberOfDays", "Consumption|{0:n0}", "Demand|{0:n0}", "Cost|{0:n0}", "Price|{0:n2}", "ConsumptionPerDay|{0:n2}", "LF|{0:n2}", "HDD|{0:n0}", "CDD|{0:n0}"));
            DetailReport1 = TemplateParts.DetailReport("Meter.Meter_Bill", 0, ReportHeader1, Detail1);
            Bands.AddRange(new Band[] { TopMargin, ReportHeader, Detail, DetailReport1, BottomMargin });
            DataMember = "Meter";
            DataSource = billRegisterReportDataSet1;
        }
    }
}
