using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Reporting.Reports.MeterDetailReport;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.MeterDetailReport
{
    /// <summary>
    /// Meter detail report: the project, headers, filter and the scenario explained, then for each
    /// meter its name, utility and unit, the months of its reference and baseline periods, and its
    /// reference, scenario, baseline, scenario versus baseline and avoided use, demand and cost
    /// rows over those months.
    /// </summary>
    public partial class MeterDetailReportTemplate
    {
        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private DetailBand Detail;
        private XRLabel xrLabel9;
        private XRLabel xrLabel11;
        private MeterDetailReportDataSet meterDetailReportDataSet1;

        public MeterDetailReportTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A detail report over the rows one relation of the meter gives: the row name, then the
        /// twelve months, each value shown in its row's format as xrTableCell_double_EvaluateBinding
        /// rounds and formats it.
        /// </summary>
        private DetailReportBand MonthRows(string relation, int level)
        {
            var dataMember = "Meter." + relation;
            var table = TemplateParts.Cells(dataMember, "", 0F, "RowName", "Month1", "Month2", "Month3", "Month4", "Month5", "Month6", "Month7", "Month8", "Month9", "Month10", "Month11", "Month12");
            var cells = table.Rows[0].Cells;
            DetailReportBand rows = null;
            cells[0].EvaluateBinding += new BindingEventHandler(xrTableRowLabel_EvaluateBinding);
            for (var i = 1; i < cells.Count; i++)
            {
                // Each row of the relation prints through this cell, so the row's own format is
                // set (and the dash format the handler gives a zero taken back) before each row.
                cells[i].EvaluateBinding += (sender, e) => e.Binding.FormatString = RowFormat(relation, rows.GetCurrentColumnValue<string>("RowName"));
                cells[i].EvaluateBinding += new BindingEventHandler(xrTableCell_double_EvaluateBinding);
            }
            return rows = TemplateParts.DetailReport(dataMember, level, TemplateParts.Band<DetailBand>(table));
        }

        /// <summary>
        /// The format xrTableCell_double_EvaluateBinding looks for on a row: percent for scenario
        /// versus baseline, the rate and cost formats for the rows named with the currency
        /// symbol ("Month Rate $", "Month $"), whole numbers for the rest.
        /// </summary>
        private string RowFormat(string relation, string rowName)
        {
            var currency = ProjectSettings.CurrencySymbol;
            return relation == "Meter_ScenVsBas" ? "{0:0.0%}"
                : rowName.EndsWith("Rate " + currency) ? "{0:" + currency + "#,#0.000}"
                : rowName.EndsWith(" " + currency) ? "{0:" + currency + "#,#0}" : "";
        }

        /// <summary>
        /// A detail report over the months of one period of the meter, as month and year.
        /// </summary>
        private DetailReportBand Months(string relation, int level)
        {
            var dataMember = "Meter." + relation;
            return TemplateParts.DetailReport(dataMember, level, TemplateParts.Band<DetailBand>(
                TemplateParts.Cells(dataMember, "{0:MMM yy}", 0F, "Month1", "Month2", "Month3", "Month4", "Month5", "Month6", "Month7", "Month8", "Month9", "Month10", "Month11", "Month12")));
        }

        private void InitializeComponent()
        {
            meterDetailReportDataSet1 = new MeterDetailReportDataSet();
            TopMargin = new TopMarginBand { HeightF = 23F };
            BottomMargin = new BottomMarginBand { HeightF = 35F };
            xrLabel9 = TemplateParts.Label("Properties.Scenario", 92F);
            xrLabel9.EvaluateBinding += new BindingEventHandler(xrLabel9_EvaluateBinding);
            ReportHeader = TemplateParts.Band<ReportHeaderBand>(
                TemplateParts.Label("Properties.ProjectName", 0F),
                TemplateParts.Label("Properties.Header", 23F),
                TemplateParts.Label("Properties.SubHeader", 46F),
                TemplateParts.Label("Properties.Filter", 69F),
                xrLabel9);
            xrLabel11 = TemplateParts.Label("Meter.MeterName", 0F);
            xrLabel11.EvaluateBinding += new BindingEventHandler(xrLabel11_EvaluateBinding);
            Detail = TemplateParts.Band<DetailBand>(
                xrLabel11,
                TemplateParts.Label("Meter.UtilityName", 23F),
                TemplateParts.Label("Meter.ConsumptionUnit", 46F),
                TemplateParts.Label("Meter.Warning", 69F));
            Bands.AddRange(new Band[]
            {
                TopMargin, ReportHeader, Detail,
                Months("Meter_Ref_Months", 0), MonthRows("Meter_Reference", 1), MonthRows("Meter_Scenario", 2),
                Months("Meter_Bas_Months", 3), MonthRows("Meter_Baseline", 4), MonthRows("Meter_ScenVsBas", 5),
                MonthRows("Meter_UseAvoid", 6), MonthRows("Meter_DmdAvoid", 7), MonthRows("Meter_CostAvoid", 8),
                BottomMargin
            });
            DataMember = "Meter";
            DataSource = meterDetailReportDataSet1;
        }
    }
}
