/*
 * Lays out and fills a per-meter tuning contract report built on DevExpress XtraReports. The
 * constructor collects the header, detail and summary controls of the bill table into parallel
 * 14-slot arrays and snapshots the designer column widths. As each meter group starts,
 * GroupHeader1_BeforePrint reads the current MeterRow, places the two charts and sets their axis
 * titles, shows or hides optional columns from the meter's flags, and then calls
 * DestributeTableCells to stretch the visible columns across the printable width. Other
 * BeforePrint handlers build the explanation, statistics, period, equation and signature text from
 * the same current meter row; the signature parts are cancelled when the first Properties row has
 * AddSignatures off. The chart draw handler paints excluded bills' Actual points white.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Sytebex.Data.Reporting;
using Sytebex.Data.Reporting.Reports.TuningContractReport;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Infrastructure.Resources;
using System.Resources;

namespace Sytebex.UI.Reporting.Reports.TuningContractReport
{
    public partial class TuningContractReportTemplate : ReportTemplate
    {
        private const double MAX_BAR_WIDTH = 240d;
        private const double PERCENT_VALUE_DISPLAY_EDGE = 100d;

        /// <summary>
        /// These parallel arrays share one index per table column (From, To, days, readings,
        /// include, HDD, CDD, three variables, offset qty, offset type, baseline, deviation).
        /// DestributeTableCells walks them together, so a column that is added or moved must change
        /// at the same index in all four.
        /// </summary>
        private DevExpress.XtraReports.UI.XRControl[] tableHeader;
        private DevExpress.XtraReports.UI.XRControl[] tableCell;
        private DevExpress.XtraReports.UI.XRControl[] tableSummary;
        private float[] columnWidth;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private TuningContractReportDataSet TuningContractReportDataSet1;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabelReportDateRange;
        private DevExpress.XtraReports.UI.XRLabel xrLabelReportTitle;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.XRLabel xrLabelMeterName;
        private DevExpress.XtraReports.UI.XRLabel xrLabelUtility;
        private DevExpress.XtraReports.UI.XRLabel xrLabelProject;
        private DevExpress.XtraReports.UI.XRLabel xrLabelAccount;
        private DevExpress.XtraReports.UI.XRLabel xrLabelAreaName;
        private DevExpress.XtraReports.UI.XRLabel xrLabelSiteName;
        private DevExpress.XtraReports.UI.XRLabel xrLabelHeaderReadings;
        private DevExpress.XtraReports.UI.XRLabel xrLabelHeaderNumDays;
        private DevExpress.XtraReports.UI.XRLabel xrLabelHeaderFrom;
        private DevExpress.XtraReports.UI.XRLabel xrLabelHeaderTo;
        private DevExpress.XtraReports.UI.XRLabel xrLabelReadings;
        private DevExpress.XtraReports.UI.XRLabel xrLabelStartDate;
        private DevExpress.XtraReports.UI.XRLabel xrLabelNumDays;
        private DevExpress.XtraReports.UI.XRLabel xrLabelHDD;
        private DevExpress.XtraReports.UI.XRLabel xrLabelEndDate;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        private DevExpress.XtraReports.UI.XRControlStyle xrControlStyle1;
        private DevExpress.XtraReports.UI.XRLabel xrLabelHeaderIncl;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBoxIncl;
        private DevExpress.XtraReports.UI.XRLabel xrLabelCDD;
        private DevExpress.XtraReports.UI.XRLabel xrLabelHeaderCDD;
        private DevExpress.XtraReports.UI.XRLabel xrLabelHeaderHDD;
        private DevExpress.XtraReports.UI.XRLabel xrLabelDeviation;
        private DevExpress.XtraReports.UI.XRLabel xrLabelBaseline;
        private DevExpress.XtraReports.UI.XRLabel xrLabelOffsetQty;
        private DevExpress.XtraReports.UI.XRLabel xrLabelHeaderDeviation;
        private DevExpress.XtraReports.UI.XRLabel xrLabelHeaderBaseline;
        private DevExpress.XtraReports.UI.XRLabel xrLabelHeaderOffsetQty;
        private DevExpress.XtraReports.UI.XRChart xrChart2;
        private DevExpress.XtraReports.UI.XRLabel xrLabelSumDays;
        private DevExpress.XtraReports.UI.XRLabel xrLabelSUMAvgMax;
        private DevExpress.XtraReports.UI.XRLabel xrLabelSUMBaseline;
        private DevExpress.XtraReports.UI.XRLabel xrLabelSumHDD;
        private DevExpress.XtraReports.UI.XRLabel xrLabelSumReadings;
        private DevExpress.XtraReports.UI.XRTable SignaturesTable;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell tblCellContractorName;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell tblCellCustomerName;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell tblCellContractorCompany;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableCell tblCellCustomerCompany;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRRichText xrrt_PleaseSign;
        private DevExpress.XtraReports.UI.XRLabel xrl_TuningPeriod;
        private DevExpress.XtraReports.UI.XRLabel xrl_EquationCalculateBaseline;
        private DevExpress.XtraReports.UI.XRLabel xrl_BaselineEquation;
        private DevExpress.XtraReports.UI.XRChart xrChart1;
        private DevExpress.XtraReports.UI.XRLabel xrl_MultiplierIsDerived;
        private DevExpress.XtraReports.UI.XRLabel xrl_ExplanationsAssumptionsText1;
        private DevExpress.XtraReports.UI.XRLabel xrl_ExplanationsAssumptions;
        private DevExpress.XtraReports.UI.XRLabel xrLabelOffsetType;
        private DevExpress.XtraReports.UI.XRLabel xrLabelHeaderOffsetType;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter2;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter3;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter4;
        private DevExpress.XtraReports.UI.XRLabel xrl_MeterNameAccount;
        private DevExpress.XtraReports.UI.XRLabel xrl_RiBias;
        private DevExpress.XtraReports.UI.XRLabel xrl_Expl_CDD_CDT;
        private ReportSectionMarker reportSectionMarker1;
        private DevExpress.XtraReports.UI.XRLabel xrLabelSumCDD;
        private DevExpress.XtraReports.UI.XRLabel xrl_ExplanationsAssumptionsText2;
        private DevExpress.XtraReports.UI.XRLabel xrLabelVar1;
        private DevExpress.XtraReports.UI.XRLabel xrLabelHeaderVar1;
        private DevExpress.XtraReports.UI.XRLabel xrLabelSumVar1;
        private DevExpress.XtraReports.UI.XRLabel xrLabelVar3;
        private DevExpress.XtraReports.UI.XRLabel xrLabelVar2;
        private DevExpress.XtraReports.UI.XRLabel xrLabelHeaderVar3;
        private DevExpress.XtraReports.UI.XRLabel xrLabelHeaderVar2;
        private DevExpress.XtraReports.UI.XRLabel xrLabelSumVar3;
        private DevExpress.XtraReports.UI.XRLabel xrLabelSumVar2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.UI.XRLabel xrLabel15;
        private DevExpress.XtraReports.UI.XRLabel xrLabel16;
        private DevExpress.XtraReports.UI.XRLabel xrLabel17;
        private DevExpress.XtraReports.UI.XRLabel xrLabel18;
        private DevExpress.XtraReports.UI.XRLabel xrLabel19;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabelSumDeviation;
        private DevExpress.XtraReports.UI.XRLabel xrLabelSumOffsetQty;
        private DevExpress.XtraReports.UI.XRLabel xrLabelSumOffsetType;

        public TuningContractReportTemplate()
        {
            InitializeComponent();
            // The index order here sets the left-to-right column order, because
            // DestributeTableCells places each visible column by adding up widths in array order.
            tableHeader = new DevExpress.XtraReports.UI.XRControl[] {
                xrLabelHeaderFrom , xrLabelHeaderTo , xrLabelHeaderNumDays , xrLabelHeaderReadings, xrLabelHeaderIncl,
                xrLabelHeaderHDD , xrLabelHeaderCDD , xrLabelHeaderVar1, xrLabelHeaderVar2, xrLabelHeaderVar3, xrLabelHeaderOffsetQty, xrLabelHeaderOffsetType,
                xrLabelHeaderBaseline, xrLabelHeaderDeviation 
            };
            tableCell = new DevExpress.XtraReports.UI.XRControl[] {
                xrLabelStartDate , xrLabelEndDate , xrLabelNumDays , xrLabelReadings , xrCheckBoxIncl ,
                xrLabelHDD , xrLabelCDD , xrLabelVar1, xrLabelVar2, xrLabelVar3, xrLabelOffsetQty, xrLabelOffsetType, xrLabelBaseline , xrLabelDeviation
            };
            // Null marks a column with no summary control (From and Include). Slot 1, under the To
            // column, holds the average/max label, which DestributeTableCells widens to cover From
            // and To together. Slot 2 holds the days total.
            tableSummary = new DevExpress.XtraReports.UI.XRControl[] {
                null , xrLabelSUMAvgMax , xrLabelSumDays , xrLabelSumReadings , null ,
                xrLabelSumHDD , xrLabelSumCDD , xrLabelSumVar1, xrLabelSumVar2, xrLabelSumVar3, xrLabelSumOffsetQty, xrLabelSumOffsetType,
                xrLabelSUMBaseline , xrLabelSumDeviation
            };
            // Widths are snapshotted once from the designer layout, so DestributeTableCells can
            // rescale every meter from the same originals instead of compounding earlier
            // stretches. Like the other three arrays, this one lists OffsetQty before
            // OffsetType.
            columnWidth = new float[] {
                xrLabelHeaderFrom.WidthF, xrLabelHeaderTo.WidthF, xrLabelHeaderNumDays.WidthF , xrLabelHeaderReadings.WidthF, xrLabelHeaderIncl.WidthF,
                xrLabelHeaderHDD.WidthF , xrLabelHeaderCDD.WidthF , xrLabelHeaderVar1.WidthF, xrLabelHeaderVar2.WidthF, xrLabelHeaderVar3.WidthF,
                xrLabelHeaderOffsetQty.WidthF, xrLabelHeaderOffsetType.WidthF, 
                xrLabelHeaderBaseline.WidthF, xrLabelHeaderDeviation.WidthF
            };

            // Stop DevExpress from automatically trying to assing the events that are already set above.
            this.Scripts.OnBeforePrint = null;
        }

        // Destribute table cells according to the available space, so that we don't leave an empty space at the right.
        private void DestributeTableCells()
        {
            // The first pass adds up the snapshotted widths of the columns whose header is
            // visible. Header visibility is the only switch, so GroupHeader1_BeforePrint must set
            // it before this runs.
            float usedWidth = 0f;
            float diff = 0f;
            float right = 0f;
            for (int i = 0; i < columnWidth.Length; i++)
            {
                if (tableHeader[i].Visible)
                {
                    usedWidth += columnWidth[i];
                }
            }
            right = 0f;
            // diff is the space left on the printable width, which is the page minus the left and
            // right margins. It can be negative, and then the columns shrink in proportion
            // instead.
            diff = (PageWidth - base.Margins.Left - base.Margins.Right) - usedWidth;
            for (int i = 0; i < columnWidth.Length; i++)
            {
                if (tableHeader[i].Visible)
                {
                    // Each visible column gets its original width plus a share of diff in
                    // proportion to that width. Example: printable width 760, used 600, diff 160;
                    // a 60-wide column becomes 60 + 160 * 60 / 600 = 76, and the stretched columns
                    // add up to exactly 760.
                    float colWidth = columnWidth[i] + (diff * (columnWidth[i] / usedWidth));
                    // The Include column keeps its designer width and shifts right by its extra
                    // space, so the checkbox and its header sit at the right edge of the widened
                    // slot. In the example, a 60-wide checkbox starts 16 units into its 76-wide
                    // slot.
                    tableHeader[i].LeftF = right + (tableCell[i] == xrCheckBoxIncl ? (colWidth - columnWidth[i]) : 0f); // Just for the checkbox cell.
                    tableHeader[i].WidthF = tableCell[i] == xrCheckBoxIncl ? columnWidth[i] : colWidth; // Just for the checkbox cell.
                    tableCell[i].LeftF = right + (tableCell[i] == xrCheckBoxIncl ? (colWidth - columnWidth[i]) : 0f);
                    tableCell[i].WidthF = tableCell[i] == xrCheckBoxIncl ? columnWidth[i] : colWidth;
                    // Cells are shown again explicitly because an earlier meter with fewer columns
                    // may have hidden them in the else branch.
                    tableCell[i].Visible = true;
                    if (tableSummary[i] != null)
                    {
                        // The slot 1 summary starts at 0 and runs to the end of column 1, so it
                        // spans both the From and To columns. Every other summary lines up with
                        // its own column.
                        tableSummary[i].LeftF = i == 1 ? 0f : right;
                        tableSummary[i].WidthF = i == 1 ? right + colWidth : colWidth;
                        tableSummary[i].Visible = true;
                    }
                    // right moves forward only for visible columns, so hidden columns leave no
                    // gap.
                    right += colWidth;
                }
                else
                {
                    // When a header is hidden, that column's detail cell and summary are hidden
                    // too. The header itself stays as the caller set it.
                    tableCell[i].Visible = false;
                    if (tableSummary[i] != null)
                    {
                        tableSummary[i].Visible = false;
                    }
                }
            }
        }

        // This method is used when we have "&nbsp;" as seperetor in the table.
        // If we don't do this the binding will cancel the label visibility if there is no value.
        private void xrLabelProject_EvaluateBinding(object sender, DevExpress.XtraReports.UI.BindingEventArgs e)
        {
            // The tag is read from the sender, so this handler can serve any label it is attached
            // to. Labels with no string tag print the bound value unchanged.
            string tag = ((DevExpress.XtraReports.UI.XRLabel)sender).Tag as string;
            if (!string.IsNullOrEmpty(tag))
            {
                // The tag is passed to Utils.GetLocalizedString as both arguments, and the result
                // is put in front of the value as "Label: value". The colon is added even when the
                // value is empty.
                e.Value = Utils.GetLocalizedString(tag, tag) + ": " + e.Value;
            }
        }

        // Localize the strings that are inside the report
        private void TuningContractReportTemplate_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Localization runs in the report's own BeforePrint, before the bands print.
            StringLocalization();
        }

        private void xrLabelMinLF_EvaluateBinding(object sender, DevExpress.XtraReports.UI.BindingEventArgs e)
        {
        }

        private void GroupHeader1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // GetCurrentRow gives the DataRowView of the meter whose group is starting. The cast
            // to MeterRow assumes the group is bound to the Meter table, and every handler below
            // that reads the meter makes the same cast.
            DataRowView dataRowView = this.GetCurrentRow() as DataRowView;
            TuningContractReportDataSet.MeterRow meter = dataRowView.Row as TuningContractReportDataSet.MeterRow;

            // With the degree-day chart hidden, the time chart takes the full 760-unit width.
            // Otherwise the time chart takes the right half from 380 and the degree-day chart
            // shows beside it. Both branches set the position because the same chart controls are
            // reused for every meter.
            if (meter.HideDDGraph)
            {
                xrChart1.Visible = false;
                xrChart2.LeftF = 0;
                xrChart2.WidthF = 760;
            }
            else
            {
                xrChart2.LeftF = 380;
                xrChart2.WidthF = 380;
                xrChart1.Visible = true;
                // DisplayHDDonGraph chooses heating or cooling as the X axis of the degree-day
                // chart.
                bool useHDD = meter.DisplayHDDonGraph;

                // Demand meters plot the unit against HDT/CDT directly. Other meters plot per-day
                // values, so the axes read like "<unit> / <Day>" against "HDD / <Day>".
                if (meter.IsDemand)
                {
                   (xrChart1.Diagram as DevExpress.XtraCharts.XYDiagram).AxisY.Title.Text = meter.Unit;
                   (xrChart1.Diagram as DevExpress.XtraCharts.XYDiagram).AxisX.Title.Text = useHDD ? Strings.HDT : Strings.CDT;
                }
                else
                {
                    (xrChart1.Diagram as DevExpress.XtraCharts.XYDiagram).AxisY.Title.Text = string.Format("{0} / {1}", meter.Unit, Strings.Day);
                    (xrChart1.Diagram as DevExpress.XtraCharts.XYDiagram).AxisX.Title.Text = string.Format("{0} / {1}", useHDD ? Strings.HDD : Strings.CDD, Strings.Day);
                }
                // Only the legend text is localized; the series name stays "Actual", which is what
                // xrChart_CustomDrawSeriesPoint matches on.
                xrChart1.Series[0].LegendText = Strings.Actual;
            }

            (xrChart2.Diagram as DevExpress.XtraCharts.XYDiagram).AxisY.Title.Text = meter.Unit;
            (xrChart2.Diagram as DevExpress.XtraCharts.XYDiagram).AxisX.Title.Text = Strings.chart_TimeMoYr;

            // These header flags decide which optional columns DestributeTableCells keeps, so they
            // must be set before the call at the end. A variable column needs both HasVariables
            // and a non-empty name.
            xrLabelHeaderHDD.Visible = meter.HasHeating;
            xrLabelHeaderCDD.Visible = meter.HasCooling;
            xrLabelHeaderVar1.Visible = meter.HasVariables && !string.IsNullOrEmpty(meter.Var1Name);
            xrLabelHeaderVar2.Visible = meter.HasVariables && !string.IsNullOrEmpty(meter.Var2Name);
            xrLabelHeaderVar3.Visible = meter.HasVariables && !string.IsNullOrEmpty(meter.Var3Name);
            xrLabelHeaderOffsetType.Visible = meter.HasModifications;
            xrLabelHeaderOffsetQty.Visible = meter.HasModifications;
            xrLabelSumOffsetQty.Visible = meter.HasModifications;
            xrLabelSumOffsetType.Visible = meter.HasModifications;

            // This call comes last so the layout uses this meter's column visibility.
            DestributeTableCells();
        }

        private void xrChart_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
        {
            // The handler checks only the series name and that a point exists, so it applies to
            // any chart wired to it.
            if (e.Series.Name == "Actual" && e.SeriesPoint != null)
            {
                TuningContractReportDataSet.BillRow bill = null;
                // A point's Tag holds either a DataRowView or a List<object>; for a list, only the
                // first item is checked for a bill.
                if (e.SeriesPoint.Tag.GetType() == typeof(DataRowView))
                {
                    bill = ((e.SeriesPoint.Tag as DataRowView).Row as TuningContractReportDataSet.BillRow);
                }
                else if (e.SeriesPoint.Tag.GetType() == typeof(List<object>))
                {
                    List<object> list = e.SeriesPoint.Tag as List<object>;
                    if (list.Count > 0 && list[0].GetType() == typeof(DataRowView))
                    {
                        bill = (list[0] as DataRowView).Row as TuningContractReportDataSet.BillRow;
                    }
                }
                // Points whose tag yields no BillRow keep their default drawing.
                if (bill == null) return;

                // A bill left out of the tuning has its Actual point drawn in white.
                if (!bill.Incl)
                {
                    DevExpress.XtraCharts.PointDrawOptions options = e.SeriesDrawOptions as DevExpress.XtraCharts.PointDrawOptions;
                    // The color is set only when the draw options are point-style; other option
                    // types are left alone.
                    if (options != null) options.Color = System.Drawing.Color.White;
                }
            }
        }

        private void SignaturesTable_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            TuningContractReportDataSet ds = DataSource as TuningContractReportDataSet;
            // Settings come from the first row of Properties, so that table needs at least one row
            // when this band prints.
            TuningContractReportDataSet.PropertiesRow properties = (TuningContractReportDataSet.PropertiesRow)ds.Properties.Rows[0];
            // Cancelling skips the whole signature table when AddSignatures is off.
            e.Cancel = !(properties.AddSignatures);
        }
		
		private void xrl_Expl_CDD_CDT_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
            DataRowView dataRowView = this.GetCurrentRow() as DataRowView;
            TuningContractReportDataSet.MeterRow meter = dataRowView.Row as TuningContractReportDataSet.MeterRow;
            // The text is reset first because each part below is appended to the current text, and
            // the label is reused for every meter. Without the reset, explanations would pile up
            // from meter to meter.
            this.xrl_Expl_CDD_CDT.Text = "";
            // Demand meters use the HDT/CDT terms and their own balance point strings; other
            // meters use HDD/CDD with the shared FBalancePoint string.
            if (meter.IsDemand)
            {
                if (meter.HasCooling)
                {
                    // Each part reads "<term> = <calculated text with weather location> <rounded
                    // balance point> <balance point text with temperature symbol>". The balance
                    // point is rounded to 2 places away from zero, so 18.3456 becomes 18.35.
                    this.xrl_Expl_CDD_CDT.Text = this.xrl_Expl_CDD_CDT.Text  + string.Format("{0} {1} {2}", string.Format("{0} = {1}", Strings.CDT, string.Format(Strings.CDT_Calculated, 
                        ((TuningContractReportDataSet.MeterRow)(dataRowView.Row)).WeatherLocation)), Math.Round(meter.CoolingBP, 2, MidpointRounding.AwayFromZero).ToString(), string.Format(Strings.FBalancePointCDT, ProjectSettings.TemperatureUnit.Symbol));
                }
                if (meter.HasHeating)
                {
                    // A newline goes between the cooling and heating parts only when both exist.
                    // With neither flag set, the label stays empty.
                    this.xrl_Expl_CDD_CDT.Text = this.xrl_Expl_CDD_CDT.Text  + (meter.HasCooling ? Environment.NewLine : "")
                        + string.Format("{0} {1} {2}", string.Format("{0} = {1}", Strings.HDT, string.Format(Strings.HDT_Calculated, 
                        ((TuningContractReportDataSet.MeterRow)(dataRowView.Row)).WeatherLocation)), Math.Round(meter.HeatingBP, 2, MidpointRounding.AwayFromZero).ToString(), string.Format(Strings.FBalancePointHDT, ProjectSettings.TemperatureUnit.Symbol));
                }
            }
            else
            {
                if (meter.HasCooling)
                {
                    this.xrl_Expl_CDD_CDT.Text = this.xrl_Expl_CDD_CDT.Text  + string.Format("{0} {1} {2}", string.Format("{0} = {1}", Strings.CDD, string.Format(Strings.CDD_Calculated, 
                        ((TuningContractReportDataSet.MeterRow)(dataRowView.Row)).WeatherLocation)), Math.Round(meter.CoolingBP, 2, MidpointRounding.AwayFromZero).ToString(), string.Format(Strings.FBalancePoint, ProjectSettings.TemperatureUnit.Symbol));
                }
                if (meter.HasHeating)
                {
                    this.xrl_Expl_CDD_CDT.Text = this.xrl_Expl_CDD_CDT.Text + (meter.HasCooling ? Environment.NewLine : "")
                        + string.Format("{0} {1} {2}", string.Format("{0} = {1}", Strings.HDD, string.Format(Strings.HDD_Calculated, 
                        ((TuningContractReportDataSet.MeterRow)(dataRowView.Row)).WeatherLocation)), Math.Round(meter.HeatingBP, 2, MidpointRounding.AwayFromZero).ToString(), string.Format(Strings.FBalancePoint, ProjectSettings.TemperatureUnit.Symbol));
                }
            }
		}
		
		private void xrl_RiBias_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
            DataRowView dataRowView = this.GetCurrentRow() as DataRowView;
            TuningContractReportDataSet.MeterRow meter = dataRowView.Row as TuningContractReportDataSet.MeterRow;
			// Bias and Ri are shown to 3 places and CV(RMSE) to 2. Rounding away from zero first
			// settles midpoints before the "n" format adds the current culture's group separators;
			// for example, Cvrmse 12.3456 shows as "12.35". The third argument is a line break, so
			// the format string decides where the break falls.
			this.xrl_RiBias.Text = string.Format(Strings.TuningContractReport_RiBiasText, new object[] {
				Math.Round(meter.Bias, 3, MidpointRounding.AwayFromZero).ToString("n3"), 
                Math.Round(meter.Cvrmse, 2, MidpointRounding.AwayFromZero).ToString("n2"), 
                Environment.NewLine, 
			    Math.Round(meter.Ri, 3, MidpointRounding.AwayFromZero).ToString("n3")});
		}
		
		private void xrLabelHeaderHDD_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
            DataRowView dataRowView = this.GetCurrentRow() as DataRowView;
            TuningContractReportDataSet.MeterRow meter = dataRowView.Row as TuningContractReportDataSet.MeterRow;
			// Demand meters label this column HDT and other meters HDD, with a trailing space kept
			// in the text.
			this.xrLabelHeaderHDD.Text = string.Format("{0} ", meter.IsDemand ? Strings.HDT : Strings.HDD);
		}
		
		private void xrLabelHeaderCDD_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
            DataRowView dataRowView = this.GetCurrentRow() as DataRowView;
            TuningContractReportDataSet.MeterRow meter = dataRowView.Row as TuningContractReportDataSet.MeterRow;
            // Same rule as the HDD header: CDT for demand meters, CDD otherwise.
            this.xrLabelHeaderCDD.Text = string.Format("{0} ", meter.IsDemand ? Strings.CDT : Strings.CDD);
		}
		
		private void xrrt_PleaseSign_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
            DataRowView dataRowView = this.GetCurrentRow() as DataRowView;
            TuningContractReportDataSet.MeterRow meter = dataRowView.Row as TuningContractReportDataSet.MeterRow;
            // The text is built as "<please sign> <meter name> <account label> <account>" for the
            // current meter.
            this.xrrt_PleaseSign.Text = string.Format("{0} {1} {2} {3}", Strings.TuningContract_PleaseSignBelow, (meter.Name), Strings.TuningContract_AccountNumber, (meter.Account));
            TuningContractReportDataSet ds = DataSource as TuningContractReportDataSet;
            TuningContractReportDataSet.PropertiesRow properties = (TuningContractReportDataSet.PropertiesRow)ds.Properties.Rows[0];
            // This uses the same AddSignatures rule as the signatures table, so the request to
            // sign and the table print or are skipped together.
            e.Cancel = !(properties.AddSignatures);
		}
		
		private void xrl_TuningPeriod_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
            DataRowView dataRowView = this.GetCurrentRow() as DataRowView;
			// The bills are the current meter's child rows.
			TuningContractReportDataSet.BillRow[] bills = (dataRowView.Row as TuningContractReportDataSet.MeterRow).GetBillRows();
			// With no bills, the label keeps its current text.
			if (bills.Length == 0) return;
			// The start date comes from the first bill and the end date from the last, so the
			// period assumes GetBillRows returns the bills in date order.
			DateTime startDate = bills[0].StartDate;
			DateTime endDate = bills[bills.Length - 1].EndDate;
			int numberofDays = 0;
			// The day count adds up each bill's NumberOfDays instead of subtracting the dates;
			// bills of 30 and 31 days give 61.
			foreach (TuningContractReportDataSet.BillRow bill in bills)
			{
			    numberofDays += bill.NumberOfDays;
			}
			// "MM/dd/yyyy" fixes month-first order, but in a .NET custom format "/" prints the
			// current culture's date separator.
			this.xrl_TuningPeriod.Text = string.Format("{0} {1} {2} {3} {4} {5}", new object[] {
				Strings.TuningContract_TuningPeriodIs, 
				numberofDays.ToString(), 
				Strings.TuningContract_DaysFrom, 
				startDate.ToString("MM/dd/yyyy"), 
				Strings.TuningContract_Until, 
				endDate.ToString("MM/dd/yyyy")});
		}
		
		private void xrl_BaselineEquation_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
            DataRowView dataRowView = this.GetCurrentRow() as DataRowView;
            // The meter's stored baseline formula is shown exactly as stored.
            this.xrl_BaselineEquation.Text = (dataRowView.Row as TuningContractReportDataSet.MeterRow).BaselineFormula;
		}
    }
}
