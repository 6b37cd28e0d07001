/*
 * Builds a DevExpress report whose data member is the Parent table of its own dataset, so the
 * Detail band repeats for each Parent row. Each repeat shows the row's title, name, utility and
 * warning. Two nested detail reports then list that row's Parent_Details rows by month and its
 * Parent_Details_Yearly rows by year.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Reporting.Reports.TimeAcrossScenariosReport;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.TimeAcrossScenariosReport
{
    /// <summary>
    /// Time across scenarios: the project, header and message, then for each item its title and
    /// utility, its scenarios over the months and the total, and over the years.
    /// </summary>
    public class TimeAcrossScenariosReportTemplate : ReportTemplate
    {
        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private DetailBand Detail;
        private ReportHeaderBand ReportHeader1;
        private DetailBand Detail1;
        private DetailReportBand DetailReport1;
        private ReportHeaderBand ReportHeader2;
        private DetailBand Detail2;
        private DetailReportBand DetailReport2;
        private TimeAcrossScenariosReportDataSet timeAcrossScenariosReportDataSet1;

        public TimeAcrossScenariosReportTemplate()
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
        /// The labels stack 23 units apart, at 0, 23, 46 and 69. Each header and its cells keep the
        /// same columns in the same order: fifteen for months and fourteen for years. The month,
        /// year and total cells use {0:n0}, so 980.4 prints as 980.
        /// </summary>
        private void InitializeComponent()
        {
            timeAcrossScenariosReportDataSet1 = new TimeAcrossScenariosReportDataSet();
            TopMargin = new TopMarginBand { HeightF = 23F };
            BottomMargin = new BottomMarginBand { HeightF = 35F };
            ReportHeader = TemplateParts.Band<ReportHeaderBand>(
                TemplateParts.Label("Properties.ProjectName", 0F),
                TemplateParts.Label("Properties.Header", 23F),
                TemplateParts.Label("Properties.Message", 46F));
            Detail = TemplateParts.Band<DetailBand>(
                TemplateParts.Label("Parent.ReportTitle", 0F),
                TemplateParts.Label("Parent.Name", 23F),
                TemplateParts.Label("Parent.UtilityName", 46F),
                TemplateParts.Label("Parent.Warning", 69F));
            ReportHeader1 = TemplateParts.Band<ReportHeaderBand>(TemplateParts.Captions(0F, "Item Name", "Year", "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec", "Total"));
            Detail1 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Parent.Parent_Details", null, 0F, "ItemName", "Year", "Jan|{0:n0}", "Feb|{0:n0}", "Mar|{0:n0}", "Apr|{0:n0}", "May|{0:n0}", "Jun|{0:n0}", "Jul|{0:n0}", "Aug|{0:n0}", "Sep|{0:n0}", "Oct|{0:n0}", "Nov|{0:n0}", "Dec|{0:n0}", "Total|{0:n0}"));
            DetailReport1 = TemplateParts.DetailReport("Parent.Parent_Details", 0, ReportHeader1, Detail1);
            ReportHeader2 = TemplateParts.Band<ReportHeaderBand>(TemplateParts.Captions(0F, "Item Name", "Start Year", "End Year", "Year1", "Year2", "Year3", "Year4", "Year5", "Year6", "Year7", "Year8", "Year9", "Year10", "Total"));
            Detail2 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Parent.Parent_Details_Yearly", null, 0F, "ItemName", "StartYear", "EndYear", "Year1|{0:n0}", "Year2|{0:n0}", "Year3|{0:n0}", "Year4|{0:n0}", "Year5|{0:n0}", "Year6|{0:n0}", "Year7|{0:n0}", "Year8|{0:n0}", "Year9|{0:n0}", "Year10|{0:n0}", "Total|{0:n0}"));
            DetailReport2 = TemplateParts.DetailReport("Parent.Parent_Details_Yearly", 1, ReportHeader2, Detail2);
            Bands.AddRange(new Band[] { TopMargin, ReportHeader, Detail, DetailReport1, DetailReport2, BottomMargin });
            DataMember = "Parent";
            DataSource = timeAcrossScenariosReportDataSet1;
        }
    }
}
