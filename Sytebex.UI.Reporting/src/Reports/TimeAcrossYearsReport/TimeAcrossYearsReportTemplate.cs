/*
 * Prints a DevExpress report over the Details table of its own dataset, one row per year with
 * twelve month columns and a total. Rows are grouped on ReportTitle and SectionName. When that
 * pair changes, GroupHeader1 repeats the title, section, units and column captions, and
 * GroupFooter1 ends the group with its warning.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Reporting.Reports.TimeAcrossYearsReport;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.TimeAcrossYearsReport
{
    /// <summary>
    /// Time across years: the project and header, then for each section its title and units and a
    /// row for each year over the months and the total.
    /// </summary>
    public class TimeAcrossYearsReportTemplate : ReportTemplate
    {
        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private GroupHeaderBand GroupHeader1;
        private DetailBand Detail;
        private GroupFooterBand GroupFooter1;
        private TimeAcrossYearsReportDataSet timeAcrossYearsReportDataSet1;

        public TimeAcrossYearsReportTemplate()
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
        /// The captions sit at 69F, just below the three labels, and list Year, twelve months and
        /// Total to match the fourteen cells in the Detail band.
        /// </summary>
        private void InitializeComponent()
        {
            timeAcrossYearsReportDataSet1 = new TimeAcrossYearsReportDataSet();
            TopMargin = new TopMarginBand { HeightF = 23F };
            BottomMargin = new BottomMarginBand { HeightF = 35F };
            ReportHeader = TemplateParts.Band<ReportHeaderBand>(
                TemplateParts.Label("Properties.ProjectName", 0F),
                TemplateParts.Label("Properties.Header", 23F));
            GroupHeader1 = TemplateParts.GroupHeader(new[] { "ReportTitle", "SectionName" },
                TemplateParts.Label("Details.ReportTitle", 0F),
                TemplateParts.Label("Details.SectionName", 23F),
                TemplateParts.Label("Details.UtilityUnits", 46F),
                TemplateParts.Captions(69F, "Year", "Month1", "Month2", "Month3", "Month4", "Month5", "Month6", "Month7", "Month8", "Month9", "Month10", "Month11", "Month12", "Total"));
            Detail = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Details", null, 0F, "Year", "Month1|{0:n0}", "Month2|{0:n0}", "Month3|{0:n0}", "Month4|{0:n0}", "Month5|{0:n0}", "Month6|{0:n0}", "Month7|{0:n0}", "Month8|{0:n0}", "Month9|{0:n0}", "Month10|{0:n0}", "Month11|{0:n0}", "Month12|{0:n0}", "Total|{0:n0}"));
            GroupFooter1 = TemplateParts.Band<GroupFooterBand>(TemplateParts.Label("Details.Warning", 0F));
            Bands.AddRange(new Band[] { TopMargin, ReportHeader, GroupHeader1, Detail, GroupFooter1, BottomMargin });
            DataMember = "Details";
            DataSource = timeAcrossYearsReportDataSet1;
        }
    }
}
