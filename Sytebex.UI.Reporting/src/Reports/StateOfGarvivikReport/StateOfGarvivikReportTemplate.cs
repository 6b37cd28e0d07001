/*
 * Lays out the state report: InitializeComponent binds the report to the Utility rows of a new
 * StateOfGarvivikReportDataSet. Inside a detail report over each utility's meters, it nests two
 * more detail reports, one for each meter's monthly detail rows and one for its cost-avoidance
 * rows.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Reporting.Reports.StateOfGarvivikReport;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.StateOfGarvivikReport
{
    /// <summary>
    /// State of the meters: for each utility its meters, and for each meter its names and base
    /// period, its rows over the months of the year and its cost avoidance by TOU type.
    /// </summary>
    public class StateOfGarvivikReportTemplate : ReportTemplate
    {
        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private DetailBand Detail1;
        private DetailBand Detail2;
        private DetailReportBand DetailReport2;
        private ReportHeaderBand ReportHeader3;
        private DetailBand Detail3;
        private DetailReportBand DetailReport3;
        private DetailReportBand DetailReport1;
        private StateOfGarvivikReportDataSet stateOfGarvivikReportDataSet1;

        public StateOfGarvivikReportTemplate()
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
        /// The EvaluateBinding handlers read DetailReport2 only when a row prints, so assigning
        /// that field after the loop still works. The first two cells, the group and item names,
        /// get no format. Cost rates print with five decimals.
        /// </summary>
        private void InitializeComponent()
        {
            stateOfGarvivikReportDataSet1 = new StateOfGarvivikReportDataSet();
            TopMargin = new TopMarginBand { HeightF = 23F };
            BottomMargin = new BottomMarginBand { HeightF = 35F };
            Detail = TemplateParts.Band<DetailBand>(
                TemplateParts.Label("Utility.UtilityName", 0F));
            Detail1 = TemplateParts.Band<DetailBand>(
                TemplateParts.Label("Utility.Utility_Meters.MeterName", 0F),
                TemplateParts.Label("Utility.Utility_Meters.SiteName", 23F),
                TemplateParts.Label("Utility.Utility_Meters.AreaName", 46F),
                TemplateParts.Label("Utility.Utility_Meters.YearName", 69F),
                TemplateParts.Label("Utility.Utility_Meters.BaseReadRange", 92F));
            var details = TemplateParts.Cells("Utility.Utility_Meters.Meters_Details", null, 0F, "GroupName", "ItemName", "Month1", "Month2", "Month3", "Month4", "Month5", "Month6", "Month7", "Month8", "Month9", "Month10", "Month11", "Month12", "Total");
            // The figures of a row print in the format the services give the row.
            for (var i = 2; i < details.Rows[0].Cells.Count; i++)
            {
                details.Rows[0].Cells[i].EvaluateBinding += (sender, e) => e.Binding.FormatString = DetailReport2.GetCurrentColumnValue<string>("FormatString");
            }
            Detail2 = TemplateParts.Band<DetailBand>(details);
            DetailReport2 = TemplateParts.DetailReport("Utility.Utility_Meters.Meters_Details", 0, Detail2);
            ReportHeader3 = TemplateParts.Band<ReportHeaderBand>(TemplateParts.Captions(0F, "Tou Type", "Unit", "Perf Month", "Base Usage", "Adjusted Base Line", "Actual Usage", "Savings Usage", "Cost Rate", "Cost Savings"));
            Detail3 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Utility.Utility_Meters.Meters_CostAvoidnce", null, 0F, "TouType", "Unit", "PerfMonth", "BaseUsage|{0:n0}", "AdjustedBaseLine|{0:n0}", "ActualUsage|{0:n0}", "SavingsUsage|{0:n0}", "CostRate|{0:n5}", "CostSavings|{0:n0}"));
            DetailReport3 = TemplateParts.DetailReport("Utility.Utility_Meters.Meters_CostAvoidnce", 1, ReportHeader3, Detail3);
            DetailReport1 = TemplateParts.DetailReport("Utility.Utility_Meters", 0, Detail1, DetailReport2, DetailReport3);
            Bands.AddRange(new Band[] { TopMargin, Detail, DetailReport1, BottomMargin });
            DataMember = "Utility";
            DataSource = stateOfGarvivikReportDataSet1;
        }
    }
}
