/*
 * Lays out the modifications report: InitializeComponent binds the report to the Meter rows of a
 * new ModificationsReportDataSet and prints each meter's names in the detail band. A detail report
 * nested over the Meter_Modification relation then prints that meter's modification rows under
 * their own captions.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Reporting.Reports.ModificationsReport;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.ModificationsReport
{
    /// <summary>
    /// Modifications: the project and parameters, then for each meter its names and a row for each
    /// of its modifications.
    /// </summary>
    public class ModificationsReportTemplate : ReportTemplate
    {
        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private DetailBand Detail;
        private ReportHeaderBand ReportHeader1;
        private DetailBand Detail1;
        private DetailReportBand DetailReport1;
        private ModificationsReportDataSet modificationsReportDataSet1;

        public ModificationsReportTemplate()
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
        /// Fields written as name|{0:d}, such as StartDate, print as a short date in the current
        /// culture.
        /// </summary>
        private void InitializeComponent()
        {
            modificationsReportDataSet1 = new ModificationsReportDataSet();
            TopMargin = new TopMarginBand { HeightF = 23F };
            BottomMargin = new BottomMarginBand { HeightF = 35F };
            ReportHeader = TemplateParts.Band<ReportHeaderBand>(
                TemplateParts.Label("Properties.ProjectName", 0F),
                TemplateParts.Label("Properties.Parameters", 23F));
            Detail = TemplateParts.Band<DetailBand>(
                TemplateParts.Label("Meter.MeterName", 0F),
                TemplateParts.Label("Meter.UtilityName", 23F),
                TemplateParts.Label("Meter.SiteName", 46F),
                TemplateParts.Label("Meter.AreaName", 69F));
            ReportHeader1 = TemplateParts.Band<ReportHeaderBand>(TemplateParts.Captions(0F, "Name", "Start Date", "End Date", "Type", "Notes"));
            Detail1 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Meter.Meter_Modification", null, 0F, "Name", "StartDate|{0:d}", "EndDate|{0:d}", "Type", "Notes"));
            DetailReport1 = TemplateParts.DetailReport("Meter.Meter_Modification", 0, ReportHeader1, Detail1);
            Bands.AddRange(new Band[] { TopMargin, ReportHeader, Detail, DetailReport1, BottomMargin });
            DataMember = "Meter";
            DataSource = modificationsReportDataSet1;
        }
    }
}
