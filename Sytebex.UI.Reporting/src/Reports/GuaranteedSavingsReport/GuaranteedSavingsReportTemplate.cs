/*
 * Lays out a report over the Parent rows of its dataset. Six Properties labels head the report,
 * and three labels name each parent. Two captioned tables of the parent's rows follow. The first
 * shows twelve months and a total through Parent_Details. The second shows ten years and a total
 * through Parent_Details_Yearly. A footer of five more Properties labels closes the report.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Reporting.Reports.GuaranteedSavingsReport;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.GuaranteedSavingsReport
{
    /// <summary>
    /// Guaranteed savings: the project and headers, then for each parent item its name, unit and
    /// performance title, its rows over the months and the total, and its rows over the years.
    /// </summary>
    public class GuaranteedSavingsReportTemplate : ReportTemplate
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
        /// <summary>
        /// Prints once, after the last parent, unlike the detail band and its tables, which repeat
        /// for each parent.
        /// </summary>
        private ReportFooterBand ReportFooter;
        private GuaranteedSavingsReportDataSet guaranteedSavingsReportDataSet1;

        public GuaranteedSavingsReportTemplate()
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
            guaranteedSavingsReportDataSet1 = new GuaranteedSavingsReportDataSet();
            TopMargin = new TopMarginBand { HeightF = 23F };
            BottomMargin = new BottomMarginBand { HeightF = 35F };
            ReportHeader = TemplateParts.Band<ReportHeaderBand>(
                TemplateParts.Label("Properties.ProjectName", 0F),
                TemplateParts.Label("Properties.Header", 23F),
                TemplateParts.Label("Properties.SubHeader", 46F),
                TemplateParts.Label("Properties.Title", 69F),
                TemplateParts.Label("Properties.SubTitle", 92F),
                TemplateParts.Label("Properties.TableHeader", 115F));
            Detail = TemplateParts.Band<DetailBand>(
                TemplateParts.Label("Parent.Name", 0F),
                TemplateParts.Label("Parent.UnitName", 23F),
                TemplateParts.Label("Parent.PerformanceTitle", 46F));
            ReportHeader1 = TemplateParts.Band<ReportHeaderBand>(TemplateParts.Captions(0F, "Item Name", "Year", "Month1", "Month2", "Month3", "Month4", "Month5", "Month6", "Month7", "Month8", "Month9", "Month10", "Month11", "Month12", "Total"));
            Detail1 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Parent.Parent_Details", null, 0F, "ItemName", "Year", "Month1|{0:n0}", "Month2|{0:n0}", "Month3|{0:n0}", "Month4|{0:n0}", "Month5|{0:n0}", "Month6|{0:n0}", "Month7|{0:n0}", "Month8|{0:n0}", "Month9|{0:n0}", "Month10|{0:n0}", "Month11|{0:n0}", "Month12|{0:n0}", "Total|{0:n0}"));
            DetailReport1 = TemplateParts.DetailReport("Parent.Parent_Details", 0, ReportHeader1, Detail1);
            ReportHeader2 = TemplateParts.Band<ReportHeaderBand>(TemplateParts.Captions(0F, "Item Name", "Start Year", "End Year", "Year1", "Year2", "Year3", "Year4", "Year5", "Year6", "Year7", "Year8", "Year9", "Year10", "Total"));
            Detail2 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Parent.Parent_Details_Yearly", null, 0F, "ItemName", "StartYear", "EndYear", "Year1|{0:n0}", "Year2|{0:n0}", "Year3|{0:n0}", "Year4|{0:n0}", "Year5|{0:n0}", "Year6|{0:n0}", "Year7|{0:n0}", "Year8|{0:n0}", "Year9|{0:n0}", "Year10|{0:n0}", "Total|{0:n0}"));
            DetailReport2 = TemplateParts.DetailReport("Parent.Parent_Details_Yearly", 1, ReportHeader2, Detail2);
            ReportFooter = TemplateParts.Band<ReportFooterBand>(
                TemplateParts.Label("Properties.Footer1", 0F),
                TemplateParts.Label("Properties.Footer2", 23F),
                TemplateParts.Label("Properties.Footer3", 46F),
                TemplateParts.Label("Properties.Footer4", 69F),
                TemplateParts.Label("Properties.Warning", 92F));
            Bands.AddRange(new Band[] { TopMargin, ReportHeader, Detail, DetailReport1, DetailReport2, ReportFooter, BottomMargin });
            DataMember = "Parent";
            DataSource = guaranteedSavingsReportDataSet1;
        }
    }
}
