/*
 * Lays out the savings report with TemplateParts builders and binds it to a new
 * SimpleSavingsReportDataSet through its Details member. The month caption table starts with blank
 * month texts. The report header's BeforePrint handler fills them from the project's starting
 * month, so that handler must stay attached.
 */
using System.ComponentModel;
using System.Drawing.Printing;
using System.Globalization;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Reporting.Reports.SimpleSavingsReport;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.SimpleSavingsReport
{
    /// <summary>
    /// Simple savings report: the project, title and parameters, then for each group of level,
    /// utility and usage, demand or cost its title and its rows (each scenario and their
    /// difference) over the twelve months of the project year and the total.
    /// </summary>
    public class SimpleSavingsReportTemplate : ReportTemplate
    {
        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private GroupHeaderBand GroupHeader1;
        private DetailBand Detail;
        private GroupFooterBand GroupFooter1;
        private ReportFooterBand ReportFooter;
        private XRTable xrTableMonths;
        private SimpleSavingsReportDataSet simpleSavingsReportDataSet1;

        public SimpleSavingsReportTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The month columns follow the project year, so the captions start at its starting
        /// month: with starting month 4 the first column is April and the last March.
        /// </summary>
        private void ReportHeader_BeforePrint(object sender, PrintEventArgs e)
        {
            // DataSource must be a SimpleSavingsReportDataSet; otherwise ds is null and the next
            // line throws NullReferenceException.
            var ds = DataSource as SimpleSavingsReportDataSet;
            // With no Properties row, the months start at January.
            var startingMonth = ds.Properties.Count > 0 ? ds.Properties[0].StartingMonth : 1;
            var culture = Strings.Culture ?? CultureInfo.CurrentCulture;
            var cells = xrTableMonths.Rows[0].Cells;
            for (var i = 0; i < 12; i++)
            {
                // Cell 0 is the blank name column, so months fill cells 1 to 12. With starting
                // month 11, i = 2 gives (10 + 2) % 12 + 1 = 1, January.
                cells[i + 1].Text = culture.DateTimeFormat.GetAbbreviatedMonthName((startingMonth - 1 + i) % 12 + 1);
            }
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
        /// The caption table gets fifteen texts: a blank first cell, twelve months filled at print
        /// time, Total and a trailing blank.
        /// </summary>
        private void InitializeComponent()
        {
            simpleSavingsReportDataSet1 = new SimpleSavingsReportDataSet();
            TopMargin = new TopMarginBand { HeightF = 23F };
            BottomMargin = new BottomMarginBand { HeightF = 35F };
            ReportHeader = TemplateParts.Band<ReportHeaderBand>(
                TemplateParts.Label("Properties.ProjectName", 0F),
                TemplateParts.Label("Properties.ReportTitle", 23F),
                TemplateParts.Label("Properties.ReportSubTitle", 46F),
                TemplateParts.Label("Properties.Header", 69F),
                TemplateParts.Label("Properties.Parameters", 92F));
            ReportHeader.BeforePrint += new PrintEventHandler(ReportHeader_BeforePrint);
            xrTableMonths = TemplateParts.Captions(23F, "", "", "", "", "", "", "", "", "", "", "", "", "", Strings.Total, "");
            GroupHeader1 = TemplateParts.GroupHeader(new[] { "Year" },
                TemplateParts.Label("Details.GroupTitle", 0F),
                xrTableMonths);
            Detail = TemplateParts.Band<DetailBand>(
                TemplateParts.Cells("Details", "{0:n0}", 0F, "ItemName", "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec", "Total", "Units"));
            GroupFooter1 = TemplateParts.Band<GroupFooterBand>(TemplateParts.Label("Details.Warning", 0F));
            ReportFooter = TemplateParts.Band<ReportFooterBand>(TemplateParts.Label("Properties.Footer", 0F));
            Bands.AddRange(new Band[] { TopMargin, ReportHeader, GroupHeader1, Detail, GroupFooter1, ReportFooter, BottomMargin });
            DataMember = "Details";
            DataSource = simpleSavingsReportDataSet1;
        }
    }
}
