/*
 * Builds the verification summary as a DevExpress report bound to a new
 * VerificationSummaryReportDataSet. With DataMember "Meter", the report header prints once and the
 * Detail band repeats for each meter row. After each meter, DetailReport1 lists that meter's bills
 * through the Meter.Meter_Bill relation, under a caption row. Header and meter labels sit in steps
 * of 23 (0, 23, 46, 69, 92).
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Reporting.Reports.VerificationSummaryReport;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.VerificationSummaryReport
{
    /// <summary>
    /// Verification summary: the project, titles and notes, then for each meter its names and a row
    /// for each bill with the parts of its baseline and the actual reading.
    /// </summary>
    public class VerificationSummaryReportTemplate : ReportTemplate
    {
        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private DetailBand Detail;
        private ReportHeaderBand ReportHeader1;
        private DetailBand Detail1;
        private DetailReportBand DetailReport1;
        private VerificationSummaryReportDataSet verificationSummaryReportDataSet1;

        public VerificationSummaryReportTemplate()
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
        /// The amount columns use {0:n0}, which shows group separators and no decimals, so 12345.6
        /// prints as 12,346; the first four columns (end date, type, unit, days) carry no format.
        /// </summary>
        private void InitializeComponent()
        {
            verificationSummaryReportDataSet1 = new VerificationSummaryReportDataSet();
            TopMargin = new TopMarginBand { HeightF = 23F };
            BottomMargin = new BottomMarginBand { HeightF = 35F };
            ReportHeader = TemplateParts.Band<ReportHeaderBand>(
                TemplateParts.Label("Properties.ProjectName", 0F),
                TemplateParts.Label("Properties.ReportTitle", 23F),
                TemplateParts.Label("Properties.ReportSubTitle", 46F),
                TemplateParts.Label("Properties.Notes", 69F));
            Detail = TemplateParts.Band<DetailBand>(
                TemplateParts.Label("Meter.MeterName", 0F),
                TemplateParts.Label("Meter.UtilityName", 23F),
                TemplateParts.Label("Meter.SiteName", 46F),
                TemplateParts.Label("Meter.AreaName", 69F),
                TemplateParts.Label("Meter.ConsumptionUnit", 92F));
            ReportHeader1 = TemplateParts.Band<ReportHeaderBand>(TemplateParts.Captions(0F, "End Date", "Type", "Unit", "Days", "Base Load", "Heating Total", "Cooling Total", "Var1 Total", "Var2 Total", "Var3 Total", "Tuning Total", "Modifications Total", "Measures Total", "Result Total", "Total", "Actual"));
            Detail1 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Meter.Meter_Bill", null, 0F, "EndDate", "Type", "Unit", "Days", "BaseLoad|{0:n0}", "HeatingTotal|{0:n0}", "CoolingTotal|{0:n0}", "Var1Total|{0:n0}", "Var2Total|{0:n0}", "Var3Total|{0:n0}", "TuningTotal|{0:n0}", "ModificationsTotal|{0:n0}", "MeasuresTotal|{0:n0}", "ResultTotal|{0:n0}", "Total|{0:n0}", "Actual|{0:n0}"));
            DetailReport1 = TemplateParts.DetailReport("Meter.Meter_Bill", 0, ReportHeader1, Detail1);
            Bands.AddRange(new Band[] { TopMargin, ReportHeader, Detail, DetailReport1, BottomMargin });
            DataMember = "Meter";
            DataSource = verificationSummaryReportDataSet1;
        }
    }
}
