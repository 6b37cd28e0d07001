/*
 * Lays out a report whose rows are the Details table itself, with no relation beneath it. Five
 * Properties labels head the report. A group header keyed on AggregationName prints the
 * aggregation name above its rows, and a seven-column detail row follows for each Details row.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Reporting.Reports.BuildingBreakoutReport;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.BuildingBreakoutReport
{
    /// <summary>
    /// Building breakout: the project and titles, then for each aggregation item a row for each
    /// utility with its quantity, cost, share of the cost and unit cost.
    /// </summary>
    public class BuildingBreakoutReportTemplate : ReportTemplate
    {
        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private GroupHeaderBand GroupHeader1;
        private DetailBand Detail;
        private BuildingBreakoutReportDataSet buildingBreakoutReportDataSet1;

        public BuildingBreakoutReportTemplate()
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
        /// {0:n2} gives the cost share and unit cost two decimals, so 12.3456 prints as 12.35.
        /// </summary>
        private void InitializeComponent()
        {
            buildingBreakoutReportDataSet1 = new BuildingBreakoutReportDataSet();
            TopMargin = new TopMarginBand { HeightF = 23F };
            BottomMargin = new BottomMarginBand { HeightF = 35F };
            ReportHeader = TemplateParts.Band<ReportHeaderBand>(
                TemplateParts.Label("Properties.ProjectName", 0F),
                TemplateParts.Label("Properties.ReportTitle", 23F),
                TemplateParts.Label("Properties.ReportSubTitle", 46F),
                TemplateParts.Label("Properties.Title", 69F),
                TemplateParts.Label("Properties.SubTitle", 92F));
            GroupHeader1 = TemplateParts.GroupHeader(new[] { "AggregationName" },
                TemplateParts.Label("Details.AggregationName", 0F));
            Detail = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Details", null, 0F, "UtilityName", "QuantityName", "Quantity|{0:n0}", "Unit", "Cost|{0:n0}", "CostPercentage|{0:n2}", "UnitCost|{0:n2}"));
            Bands.AddRange(new Band[] { TopMargin, ReportHeader, GroupHeader1, Detail, BottomMargin });
            DataMember = "Details";
            DataSource = buildingBreakoutReportDataSet1;
        }
    }
}
