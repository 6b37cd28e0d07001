/*
 * Lays out a report over the Meter rows of its own dataset. For each meter, five labels give its
 * caption, utility, unit, formula and warning. Four tables follow, reached through that meter's
 * relations: reference months, reference rows, baseline months and baseline rows. Their detail
 * reports are numbered 0 to 3 in that same order. A binding handler blanks the -1 heading marks in
 * the reference rows.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Reporting.Reports.BaselineBreakoutReport;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.BaselineBreakoutReport
{
    /// <summary>
    /// Baseline breakout: for each meter its caption, utility, unit and baseline formula, then its
    /// reference and baseline rows over the months of their periods.
    /// </summary>
    public class BaselineBreakoutReportTemplate : ReportTemplate
    {
        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private DetailBand Detail1;
        private DetailReportBand DetailReport1;
        private DetailBand Detail2;
        private DetailReportBand DetailReport2;
        private DetailBand Detail3;
        private DetailReportBand DetailReport3;
        private DetailBand Detail4;
        private DetailReportBand DetailReport4;
        private BaselineBreakoutReportDataSet baselineBreakoutReportDataSet1;

        public BaselineBreakoutReportTemplate()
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
        /// The "Adjustments For" row is a heading: the service marks each of its cells with -1,
        /// which prints blank.
        /// </summary>
        private static void HeadingMark_EvaluateBinding(object sender, BindingEventArgs e)
        {
            // Only a double exactly equal to -1 is blanked, so -1.4 is kept, and the string
            // RowName cell passes through unchanged.
            if (e.Value is double value && value == -1)
                e.Value = string.Empty;
        }

        private void InitializeComponent()
        {
            baselineBreakoutReportDataSet1 = new BaselineBreakoutReportDataSet();
            TopMargin = new TopMarginBand { HeightF = 23F };
            BottomMargin = new BottomMarginBand { HeightF = 35F };
            Detail = TemplateParts.Band<DetailBand>(
                TemplateParts.Label("Meter.Caption", 0F),
                TemplateParts.Label("Meter.UtilityName", 23F),
                TemplateParts.Label("Meter.ConsumptionUnit", 46F),
                TemplateParts.Label("Meter.BaselineFormula", 69F),
                TemplateParts.Label("Meter.Warning", 92F));
            Detail1 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Meter.Meter_Ref_Months", null, 0F, "Month1", "Month2", "Month3", "Month4", "Month5", "Month6", "Month7", "Month8", "Month9", "Month10", "Month11", "Month12", "Total"));
            DetailReport1 = TemplateParts.DetailReport("Meter.Meter_Ref_Months", 0, Detail1);
            Detail2 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Meter.Meter_Reference", null, 0F, "RowName", "Month1|{0:n0}", "Month2|{0:n0}", "Month3|{0:n0}", "Month4|{0:n0}", "Month5|{0:n0}", "Month6|{0:n0}", "Month7|{0:n0}", "Month8|{0:n0}", "Month9|{0:n0}", "Month10|{0:n0}", "Month11|{0:n0}", "Month12|{0:n0}", "Total|{0:n0}"));
            foreach (XRTableCell cell in ((XRTable)Detail2.Controls[0]).Rows[0].Cells)
                cell.EvaluateBinding += HeadingMark_EvaluateBinding;
            DetailReport2 = TemplateParts.DetailReport("Meter.Meter_Reference", 1, Detail2);
            Detail3 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Meter.Meter_Bas_Months", null, 0F, "Month1", "Month2", "Month3", "Month4", "Month5", "Month6", "Month7", "Month8", "Month9", "Month10", "Month11", "Month12", "Total"));
            DetailReport3 = TemplateParts.DetailReport("Meter.Meter_Bas_Months", 2, Detail3);
            Detail4 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Meter.Meter_Baseline", null, 0F, "RowName", "Month1|{0:n0}", "Month2|{0:n0}", "Month3|{0:n0}", "Month4|{0:n0}", "Month5|{0:n0}", "Month6|{0:n0}", "Month7|{0:n0}", "Month8|{0:n0}", "Month9|{0:n0}", "Month10|{0:n0}", "Month11|{0:n0}", "Month12|{0:n0}", "Total|{0:n0}"));
            DetailReport4 = TemplateParts.DetailReport("Meter.Meter_Baseline", 3, Detail4);
            Bands.AddRange(new Band[] { TopMargin, Detail, DetailReport1, DetailReport2, DetailReport3, DetailReport4, BottomMargin });
            DataMember = "Meter";
            DataSource = baselineBreakoutReportDataSet1;
        }
    }
}
