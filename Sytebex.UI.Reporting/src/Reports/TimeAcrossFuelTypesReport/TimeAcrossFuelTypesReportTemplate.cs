/*
 * Before printing, the report reads its settings from the first Properties row of its data set and
 * picks a monthly, quarterly or yearly layout. It disposes the bands and tables that layout
 * doesn't use and binds the first chart to the matching chart table. As the report renders,
 * binding handlers adjust each group. Item-id labels set a chart's series filter so it plots only
 * the current item, the units label sets the Y-axis title, and name labels gain the
 * aggregation-level prefix. These handlers read fields set in BeforePrint (reportLevel,
 * reportTitle, xyDiagram, _endingMonth), so BeforePrint must run before any binding is evaluated.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using DevExpress.XtraCharts;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Model;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.TimeAcrossFuelTypesReport
{
    public partial class TimeAcrossFuelTypesReportTemplate : ReportTemplate
    {
        /// <summary>
        /// When true, each item gets its own separated header band in place of the single report
        /// header.
        /// </summary>
        private bool separateById;
        private string reportTitle;
        private string reportLevel;
        private bool isCostReport;
        private DataGroupBy dataGroupBy;
        /// <summary>
        /// Diagram of whichever chart the chosen grouping uses: xrChart1 for monthly or quarterly,
        /// xrChart2 for yearly. The units handler writes the Y-axis title here.
        /// </summary>
        private XYDiagram xyDiagram;
        private Data.Reporting.Reports.TimeAcrossFuelTypesReport.TimeAcrossFuelTypesReportDataSet dataSource;
        private int lastYearIndex;
        private IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private XRLabel xrReportTitle;
        private XRLabel xrLabel2;
        private Data.Reporting.Reports.TimeAcrossFuelTypesReport.TimeAcrossFuelTypesReportDataSet timeAcrossFuelTypesReportDataSet1;
        private XRControlStyle xrControlStyle1;
        private XRControlStyle xrControlStyle2;
        private XRLabel xrLabel31;
        private DetailReportBand DetailReport1;
        private DetailBand Detail1;
        private GroupHeaderBand GroupHeader4;
        private GroupHeaderBand GroupHeader_Year;
        private GroupHeaderBand GroupHeader2;
        private GroupHeaderBand SeparatedReportHeader;
        private GroupFooterBand GroupFooter1;
        private DetailReportBand DetailReport2;
        private DetailBand Detail2;
        private XRLabel xrLabel34;
        private XRLabel xrLabel33;
        private XRLabel xrItemName;
        private XRLabel xrReportTitleSeparated;
        private ReportSectionMarker reportSectionMarker1;
        private GroupFooterBand GroupFooter2;
        private XRChart xrChart1;
        private XRLabel xrLabelItemId;
        private XRLabel xrLabelUnits;
        private XRLabel xrLabel38;
        private XRLabel xrLabel37;
        private XRLabel xrLabel36;
        private XRLabel xrLabel35;
        private XRLabel xrLabel32;
        private XRLabel xrLabel30;
        private XRLabel xrLabel29;
        private XRLabel xrLabel28;
        private XRLabel xrLabel27;
        private XRLabel xrLabel26;
        private XRLabel xrLabel18;
        private XRLabel xrLabel19;
        private XRLabel xrLabel20;
        private XRLabel xrLabel21;
        private XRLabel xrLabel22;
        private XRLabel xrLabel23;
        private XRLabel xrLabel24;
        private XRLabel xrLabelItemName;
        private XRLabel xrLabel4;
        private XRTable xrTableDataQuarterly;
        private XRTableRow xrTableRow13;
        private XRTableCell xrTableCell88;
        private XRTableCell xrTableCell89;
        private XRTableCell xrTableCell90;
        private XRTableCell xrTableCell91;
        private XRTableCell xrTableCell92;
        private XRTableCell xrTableCell93;
        private XRTable xrTableDataMonthly;
        private XRTableRow xrTableRow1;
        private XRTableCell xrLabelUtility;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private XRTableCell xrTableCell11;
        private XRTableCell xrTableCell12;
        private XRTableCell xrTableCell13;
        private XRTableCell xrTableCell14;
        private XRTable xrTableMonthHeaders;
        private XRTableRow xrTableRow7;
        private XRTableCell xrTableCell_Name;
        private XRTableCell xrTableCellM1;
        private XRTableCell xrTableCellM2;
        private XRTableCell xrTableCellM3;
        private XRTableCell xrTableCellM4;
        private XRTableCell xrTableCellM5;
        private XRTableCell xrTableCellM6;
        private XRTableCell xrTableCellM7;
        private XRTableCell xrTableCellM8;
        private XRTableCell xrTableCellM9;
        private XRTableCell xrTableCellM10;
        private XRTableCell xrTableCellM11;
        private XRTableCell xrTableCellM12;
        private XRTableCell xrTableCellMTotal;
        private XRTable xrTableQuarterHeaders;
        private XRTableRow xrTableRow8;
        private XRTableCell xrTableCell85;
        private XRTableCell xrTableCellQ1;
        private XRTableCell xrTableCellQ2;
        private XRTableCell xrTableCellQ3;
        private XRTableCell xrTableCellQ4;
        private XRTableCell xrTableCellQTotal;
        private XRTable xrTableFooterMonthly;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell15;
        private XRTableCell xrTableCell16;
        private XRTableCell xrTableCell17;
        private XRTableCell xrTableCell18;
        private XRTableCell xrTableCell19;
        private XRTableCell xrTableCell20;
        private XRTableCell xrTableCell21;
        private XRTableCell xrTableCell22;
        private XRTableCell xrTableCell23;
        private XRTableCell xrTableCell24;
        private XRTableCell xrTableCell25;
        private XRTableCell xrTableCell26;
        private XRTableCell xrTableCell27;
        private XRTableCell xrTableCell28;
        private XRTable xrTableFooterQuarterly;
        private XRTableRow xrTableRow16;
        private XRTableCell xrTableCell108;
        private XRTableCell xrTableCell109;
        private XRTableCell xrTableCell110;
        private XRTableCell xrTableCell111;
        private XRTableCell xrTableCell112;
        private XRTableCell xrTableCell113;
        private XRTable xrTableDataYearly;
        private XRTableRow xrTableRow20;
        private XRTableCell xrTableCell138;
        private XRTableCell xrTableCell139;
        private XRTableCell xrTableCell140;
        private XRTableCell xrTableCell141;
        private XRTableCell xrTableCell142;
        private XRTableCell xrTableCell143;
        private XRTableCell xrTableCell144;
        private XRTableCell xrTableCell145;
        private XRTableCell xrTableCell146;
        private XRTableCell xrTableCell147;
        private XRTableCell xrTableCell148;
        private XRTableCell xrTableCell149;
        private GroupHeaderBand GroupHeader1;
        private XRLabel xrLabelItemNameYearly;
        private XRLabel xrLabel9;
        private XRLabel xrLabel10;
        private XRLabel xrLabel11;
        private XRLabel xrLabel12;
        private XRLabel xrLabel13;
        private XRLabel xrLabel14;
        private XRLabel xrLabel15;
        private XRLabel xrLabel16;
        private XRLabel xrLabel17;
        private XRLabel xrLabel25;
        private XRLabel xrLabel39;
        private XRLabel xrLabel40;
        private XRLabel xrLabel41;
        private XRLabel xrLabel42;
        private XRLabel xrLabel43;
        private XRLabel xrLabel44;
        private XRLabel xrLabel45;
        private XRLabel xrLabel46;
        private XRLabel xrLabel47;
        private XRChart xrChart2;
        private GroupHeaderBand GroupHeader3;
        private XRTable xrTable1;
        private XRTableRow xrTableRow19;
        private XRTableCell xrTableCell126;
        private XRTableCell xrTableCell127;
        private XRTableCell xrTableCell128;
        private XRTableCell xrTableCell129;
        private XRTableCell xrTableCell130;
        private XRTableCell xrTableCell131;
        private XRTableCell xrTableCell132;
        private XRTableCell xrTableCell133;
        private XRTableCell xrTableCell134;
        private XRTableCell xrTableCell135;
        private XRTableCell xrTableCell136;
        private XRTableCell xrTableCell137;
        private GroupHeaderBand SeparatedReportHeaderYearly;
        private ReportSectionMarker reportSectionMarker2;
        private XRLabel xrLabel6;
        private XRLabel xrItemNameYearly;
        private XRLabel xrLabel3;
        private XRLabel xrLabel1;
        private GroupFooterBand GroupFooter3;
        private GroupFooterBand GroupFooter4;
        private GroupFooterBand GroupFooter5;
        /// <summary>
        /// The defaults describe a January-to-December year until BeforePrint recomputes both
        /// months from the Properties row.
        /// </summary>
        private int _endingMonth = 12;
        private int _startingMonth = 1;

        public TimeAcrossFuelTypesReportTemplate()
        {
            InitializeComponent();

            // Clears the report script's BeforePrint handler name, so no script handler is named
            // for that event.
            Scripts.OnBeforePrint = null;
        }


        private void xrLabel4_EvaluateBinding(object sender, BindingEventArgs e)
        {
            // Replaces the bound year number with text built by GetYearEndingString from it and
            // the ending month derived in BeforePrint. For example, a starting month of 7 gives an
            // ending month of 6.
            e.Value = GetYearEndingString(Convert.ToInt32(e.Value), _endingMonth);
        }

        private void xrLabelItemId_EvaluateBinding(object sender, BindingEventArgs e)
        {
            // A null id leaves the filter at the value set for the previous item.
            if (e.Value == null) return;

            // Unboxing with (long) needs the bound value to be a boxed long; any other numeric
            // type throws InvalidCastException.
            long filterValue = (long)e.Value;
            // The first data filter's column is set in BeforePrint to the chart table's ItemId.
            // Setting its value per group makes xrChart1 plot only the current item's rows.
            xrChart1.SeriesTemplate.DataFilters[0].Value = filterValue;
        }

        private void xrLabel47_EvaluateBinding(object sender, BindingEventArgs e)
        {
            if (e.Value == null) return;

            long filterValue = (long)e.Value;
            // Same per-item filtering as for xrChart1, applied to the yearly chart.
            xrChart2.SeriesTemplate.DataFilters[0].Value = filterValue;
        }

        private void xrLabelUnits_EvaluateBinding(object sender, BindingEventArgs e)
        {
            // Relies on xyDiagram having been assigned in BeforePrint for the active grouping.
            xyDiagram.AxisY.Title.Text = (string)e.Value;
        }

        private void TimeAcrossFuelTypesReportTemplate_BeforePrint(object sender, PrintEventArgs e)
        {
            // The first Properties row is required; an empty Properties table makes Rows[0] throw.
            dataSource = DataSource as Data.Reporting.Reports.TimeAcrossFuelTypesReport.TimeAcrossFuelTypesReportDataSet;
            var row = (Data.Reporting.Reports.TimeAcrossFuelTypesReport.TimeAcrossFuelTypesReportDataSet.PropertiesRow)dataSource.Properties.Rows[0];

            _startingMonth = row.StartingMonth;
            // The report year ends the month before it starts. A start of 4 gives an end of 3, and
            // a start of 1 wraps to 12 rather than 0.
            _endingMonth = _startingMonth == 1 ? 12 : _startingMonth - 1;
            reportTitle = row.ReportTitle;
            separateById = row.SeparateById;
            isCostReport = row.IsCostReport;
            dataGroupBy = (DataGroupBy)row.DataGroupBy;

            // The single header and the two separated headers are mutually exclusive, switched by
            // the same flag.
            ReportHeader.Visible = !separateById;
            SeparatedReportHeaderYearly.Visible = separateById;
            SeparatedReportHeader.Visible = separateById;

            // Looks up the display text for the aggregation level and appends a colon.
            // ResourceManager.GetString returns null for a missing key, which leaves reportLevel
            // as just ":".
            reportLevel = Strings.ResourceManager.GetString(row.AggregationLevel) + ":";

            // Item-name labels are hidden in separated mode, where the name is in the separated
            // title instead. They are also hidden at project level, with the comparison ignoring
            // case.
            xrLabelItemName.Visible = !separateById && !string.Equals(row.AggregationLevel, "Project", StringComparison.InvariantCultureIgnoreCase);
            xrLabelItemNameYearly.Visible = !separateById && !string.Equals(row.AggregationLevel, "Project", StringComparison.InvariantCultureIgnoreCase);
            // Monthly and quarterly share DetailReport1 and xrChart1 and differ only in their
            // tables and chart members. Yearly uses DetailReport2 and xrChart2. Each branch
            // disposes what its grouping doesn't use.
            switch (dataGroupBy)                    
            {
                case DataGroupBy.Monthly:
                    DetailReport2.Dispose();
                    xrTableQuarterHeaders.Dispose();
                    xrTableDataQuarterly.Dispose();
                    xrTableFooterQuarterly.Dispose();
                    // One series per Utility value, with YearMonth as the argument and each point
                    // coloured from the Color column. The filter column here is what
                    // xrLabelItemId_EvaluateBinding fills with the current item id.
                    xrChart1.SeriesDataMember = "ChartTable_Monthly.Utility";
                    xrChart1.SeriesTemplate.ArgumentDataMember = "ChartTable_Monthly.YearMonth";
                    xrChart1.SeriesTemplate.ColorDataMember = "ChartTable_Monthly.Color";
                    xrChart1.SeriesTemplate.ValueDataMembers[0] = "ChartTable_Monthly.DataValue";
                    xrChart1.SeriesTemplate.DataFilters[0].ColumnName = "ChartTable_Monthly.ItemId";
                    xyDiagram = xrChart1.Diagram as XYDiagram;
                    SetAxisLabelAndFormat(xyDiagram.AxisY, row.Units, 0);
                    // Cost reports swap the number format for one with the currency symbol as a
                    // literal prefix. For example, "$" gives "{0:$#,#0}", which shows 1234.5 as
                    // "$1,235".
                    if (isCostReport)
                    {
                        // The thirteen monthly data cells are formatted through their first
                        // binding.
                        foreach (var t in new[] { xrTableCell2, xrTableCell3, xrTableCell4, xrTableCell5, xrTableCell6, xrTableCell7, xrTableCell8, xrTableCell9, xrTableCell10, xrTableCell11, xrTableCell12, xrTableCell13, xrTableCell14 })
                        {
                            t.DataBindings[0].FormatString = "{0:" + ProjectSettings.CurrencySymbol + "#,#0}";
                        }

                        // Footer cells show summaries, so the currency format goes on
                        // Summary.FormatString rather than on a binding.
                        foreach (var t in new[] { xrTableCell16, xrTableCell17, xrTableCell18, xrTableCell19, xrTableCell20, xrTableCell21, xrTableCell22, xrTableCell23, xrTableCell24, xrTableCell25, xrTableCell26, xrTableCell27, xrTableCell28 })
                        {
                            t.Summary.FormatString = "{0:" + ProjectSettings.CurrencySymbol + "#,#0}";
                        }
                    }
                    break;
                case DataGroupBy.Quarterly:
                    DetailReport2.Dispose();
                    xrTableMonthHeaders.Dispose();
                    xrTableDataMonthly.Dispose();
                    xrTableFooterMonthly.Dispose();
                    // Same wiring as monthly, but against ChartTable_Quarterly with YearQuarter as
                    // the argument.
                    xrChart1.SeriesDataMember = "ChartTable_Quarterly.Utility";
                    xrChart1.SeriesTemplate.ArgumentDataMember = "ChartTable_Quarterly.YearQuarter";
                    xrChart1.SeriesTemplate.ColorDataMember = "ChartTable_Quarterly.Color";
                    xrChart1.SeriesTemplate.ValueDataMembers[0] = "ChartTable_Quarterly.DataValue";
                    xrChart1.SeriesTemplate.DataFilters[0].ColumnName = "ChartTable_Quarterly.ItemId";
                    xyDiagram = xrChart1.Diagram as XYDiagram;
                    SetAxisLabelAndFormat(xyDiagram.AxisY, row.Units, 0);
                    if (isCostReport)
                    {
                        // The five quarterly data cells and, below, the five quarterly footer
                        // summary cells take the currency format.
                        foreach (var t in new[] { xrTableCell89, xrTableCell90, xrTableCell91, xrTableCell92, xrTableCell93 })
                        {
                            t.DataBindings[0].FormatString = "{0:" + ProjectSettings.CurrencySymbol + "#,#0}";
                        }

                        foreach (var t in new[] { xrTableCell109, xrTableCell110, xrTableCell111, xrTableCell112, xrTableCell113 })
                        {
                            t.Summary.FormatString = "{0:" + ProjectSettings.CurrencySymbol + "#,#0}";
                        }
                    }
                    break;
                case DataGroupBy.Yearly:
                    // The yearly chart's members are not rebound here; only its diagram is
                    // captured and its Y axis set up.
                    DetailReport1.Dispose();
                    xyDiagram = xrChart2.Diagram as XYDiagram;
                    SetAxisLabelAndFormat(xyDiagram.AxisY, row.Units, 0);
                    if (isCostReport)
                    {
                        // The yearly layout formats eleven data cells and has no footer summaries
                        // to format.
                        foreach (var t in new[] { xrTableCell139, xrTableCell140, xrTableCell141, xrTableCell142, xrTableCell143, xrTableCell144, xrTableCell145, xrTableCell146, xrTableCell147, xrTableCell148, xrTableCell149 })
                        {
                            t.DataBindings[0].FormatString = "{0:" + ProjectSettings.CurrencySymbol + "#,#0}";
                        }
                    }
                    break;
            }
        }

        private void xrLabelItemName_EvaluateBinding(object sender, BindingEventArgs e)
        {
            // Only non-empty names get the prefix, so null or blank values pass through unchanged.
            // For example, level "Building:" and value "North" give "Building:North", with no
            // space.
            if (!string.IsNullOrEmpty(e.Value?.ToString()))
            {
                e.Value = reportLevel + e.Value?.ToString();
            }
        }

        private void xrReportTitleSeparated_EvaluateBinding(object sender, BindingEventArgs e)
        {
            // At project level the project's own name is used, since there is a single item.
            // Otherwise the title takes whatever xrItemName currently shows for this group. The
            // check lowercases the resource text, so it depends on that text containing "project".
            var itemName = reportLevel.ToLower().Contains("project") ? ProjectSettings.Project.Name : xrItemName.Text;
            // Title and level are joined with no separator and a space goes before the name. For
            // example, "Usage", "Site:" and "A" give "UsageSite: A".
            e.Value = $"{reportTitle}{reportLevel} {itemName}";
        }

        private void xrLabel6_EvaluateBinding(object sender, BindingEventArgs e)
        {
            // Yearly counterpart of the separated title, always taking the yearly item-name
            // label's text with no project-level substitution.
            e.Value = $"{reportTitle}{reportLevel} {xrItemNameYearly.Text}";
        }

        private void xrChart1_CustomDrawSeries(object sender, CustomDrawSeriesEventArgs e)
        {
            // Series with no points keep their default legend marker.
            if (e.Series.Points.Count > 0)
            {
                // The casts assume a bar view with rectangle gradient fill; any other view or fill
                // type throws InvalidCastException here.
                var options = (BarDrawOptions)e.LegendDrawOptions;
                // The first point's colour goes into both gradient ends, so the legend swatch is
                // solid and matches the colour bound from the Color column.
                options.Color = e.Series.Points[0].Color;
                ((RectangleGradientFillOptions)options.FillStyle.Options).Color2 = e.Series.Points[0].Color;
            }
        }
    }
}
