/*
 * Sets up the per-item chart and the yearly table headers of a fuel-type report as its bands
 * print. The chart handler picks the monthly, quarterly or yearly chart table by dataGroupBy and
 * reads the current item's rows. It sets the X axis range from the smallest to the largest period
 * index and, for months and quarters, rebuilds the custom axis labels. It then rounds the Y axis
 * maximum up to a multiple of a grid step. The yearly group header caps the year columns at ten
 * and stores the count in lastYearIndex, which the cell binding handler reads to blank later
 * columns, so the header must print before those cells bind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Reports.TimeAcrossFuelTypesReport;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.TimeAcrossFuelTypesReport {
    public partial class TimeAcrossFuelTypesReportTemplate : ReportTemplate {
        private void xrChart1_BeforePrint(object sender, PrintEventArgs e) {
            switch (dataGroupBy) {
                case DataGroupBy.Monthly:
                    var yearMonths = new List<int>();
                    var currentItemId = DetailReport1.GetCurrentColumnValue("ItemId");
                    // Only the rows for the ItemId of DetailReport1's current row are used; the
                    // quarterly branch uses the same band, the yearly branch uses DetailReport2.
                    foreach (DataRow row in dataSource.ChartTable_Monthly.Select(string.Format("ItemId={0}", currentItemId))) {
                        var report = (TimeAcrossFuelTypesReportDataSet.ChartTable_MonthlyRow)row;
                        yearMonths.Add(report.YearMonth);
                    }
                    // With no rows both bounds stay 0, the loop guard below skips labelling, and
                    // the axis range becomes 0 to 0.
                    var minYearMonth = yearMonths.Count > 0 ? yearMonths.Min() : 0;
                    var maxYearMonth = yearMonths.Count > 0 ? yearMonths.Max() : 0;
                    var culture = Strings.Culture ?? CultureInfo.CurrentCulture;
                    var xrTableCellsMonth = new[] { xrTableCellM1, xrTableCellM2, xrTableCellM3, xrTableCellM4, xrTableCellM5, xrTableCellM6, xrTableCellM7, xrTableCellM8, xrTableCellM9, xrTableCellM10, xrTableCellM11, xrTableCellM12 };
                    // Labels are cleared first because the same chart prints again for each item
                    // and would otherwise keep the previous item's labels.
                    xyDiagram.AxisX.CustomLabels.Clear();
                    for (var month = minYearMonth; yearMonths.Count > 0 && month <= maxYearMonth; month++) {
                        // Splits the month index into a 1 to 12 month and a year part, e.g. 24205
                        // gives month 1 and (24204 / 12) % 100 = 17, so the label name is the
                        // abbreviated January name followed by "-17".
                        var actualMonth = (month - 1) % 12 + 1;
                        var monthName = culture.DateTimeFormat.GetAbbreviatedMonthName(actualMonth) ;
                        // Rotates the twelve header cells so that _startingMonth lands in the
                        // first cell: with _startingMonth 4, month 4 goes to cell 0 and month 3 to
                        // cell 11. Spans longer than a year write the same name into the same cell
                        // again.
                        xrTableCellsMonth[(12 - _startingMonth + actualMonth) % 12].Text = monthName;
                        var customAxisLabel = new CustomAxisLabel { AxisValue = month, Name = string.Format("{0}-{1:00}", monthName, (month - 1) / 12 % 100) };
                        xyDiagram.AxisX.CustomLabels.Add(customAxisLabel);
                    }
                    xyDiagram.AxisX.Visibility = DefaultBoolean.False;
                    xyDiagram.AxisX.WholeRange.SetMinMaxValues(minYearMonth, maxYearMonth);
                    xyDiagram.AxisX.VisualRange.SetMinMaxValues(minYearMonth, maxYearMonth);
                    break;
                case DataGroupBy.Quarterly:
                    var rows = dataSource.ChartTable_Quarterly.Select(string.Format("ItemId={0}", DetailReport1.GetCurrentColumnValue("ItemId")));
                    var yearQuarters = new List<int>();
                    foreach (DataRow row in rows) {
                        var report = (TimeAcrossFuelTypesReportDataSet.ChartTable_QuarterlyRow)row;
                        if (!yearQuarters.Contains(report.YearQuarter)) {
                            yearQuarters.Add(report.YearQuarter);
                        }
                    }
                    var minQuarter = 0;
                    var maxQuarter = 0;
                    if (yearQuarters.Count > 0) {
                        // Widens the range to whole years: quarter indexes 8070 to 8071 become
                        // 8069 to 8072, labelled "2017-I" to "2017-IV".
                        minQuarter = ((yearQuarters.Min() - 1) / 4) * 4 + 1;
                        maxQuarter = ((yearQuarters.Max() - 1) / 4) * 4 + 4;
                        // Here labels are cleared only when rows exist, so an item with no rows
                        // keeps whatever labels were set before.
                        xyDiagram.AxisX.CustomLabels.Clear();
                        for (var quarter = minQuarter; quarter <= maxQuarter; quarter++) {
                            var actualQuarter = (quarter - 1) % 4 + 1;
                            var year = (quarter - 1) / 4;
                            var customAxisLabel = new CustomAxisLabel { AxisValue = quarter, Name = string.Format("{0}-{1}", year, actualQuarter == 4 ? "IV" : (actualQuarter == 3 ? "III" : (actualQuarter == 2 ? "II" : (actualQuarter == 1 ? "I" : "?")))) };
                            xyDiagram.AxisX.CustomLabels.Add(customAxisLabel);
                        }
                    }
                    xyDiagram.AxisX.Visibility = DefaultBoolean.False;
                    xyDiagram.AxisX.WholeRange.SetMinMaxValues(minQuarter, maxQuarter);
                    xyDiagram.AxisX.VisualRange.SetMinMaxValues(minQuarter, maxQuarter);
                    break;
                case DataGroupBy.Yearly:
                    var yearRow = dataSource.ChartTable_Yearly.Select(string.Format("ItemId={0}", DetailReport2.GetCurrentColumnValue("ItemId")));
                    var years = new List<int>();
                    foreach (DataRow row in yearRow) {
                        var report = (TimeAcrossFuelTypesReportDataSet.ChartTable_YearlyRow)row;
                        if (!years.Contains(report.Year)) {
                            years.Add(report.Year);
                        }
                    }
                    var minYear = 0;
                    var maxYear = 0;
                    if (years.Count > 0) {
                        minYear = years.Min();
                        maxYear = years.Max();
                        // Yearly mode clears the labels and adds none, so the axis keeps its plain
                        // numeric values.
                        xyDiagram.AxisX.CustomLabels.Clear();
                    }
                    xyDiagram.AxisX.Visibility = DefaultBoolean.False;
                    xyDiagram.AxisX.WholeRange.SetMinMaxValues(minYear, maxYear);
                    xyDiagram.AxisX.VisualRange.SetMinMaxValues(minYear, maxYear);
                    break;
            }

            //Set DataMargins
            xyDiagram.AxisY.WholeRange.Auto = true;
            xyDiagram.AxisY.WholeRange.AutoSideMargins = false;
            xyDiagram.AxisY.WholeRange.SideMarginsValue = 0;

            // MaxValueInternal is the maximum the auto range computed from the series data; values
            // of 1 or less keep the automatic range and grid.
            var yMaxValue = xyDiagram.AxisY.WholeRange.MaxValueInternal;
            if (yMaxValue > 1) {
                // Example: a maximum of 437 gives Round(43.7) = 44, its two digits give exponent
                // 10, and 4.4 rounds to 4, so the grid step is 40. Math.Round rounds halves to
                // even here.
                var baseGridValue = Math.Max(1, Math.Round(yMaxValue / 10, 0));
                var baseStrValue = baseGridValue.ToString("#0");
                var exponent = Math.Pow(10, baseStrValue.Length - 1);
                baseGridValue = Math.Round(baseGridValue / exponent, 0) * exponent;
                var yWholeRangeMaxValue = baseGridValue * 10;
                // Steps the top up until it sits more than 0.6 grid steps above the data: 400 and
                // 440 are not above 437 + 24, so the loop stops at 480.
                while (yWholeRangeMaxValue <= yMaxValue + baseGridValue * 0.6)
                    yWholeRangeMaxValue += baseGridValue;
                xyDiagram.AxisY.WholeRange.MaxValue = yWholeRangeMaxValue;

                //set GridSpacing
                xyDiagram.AxisY.NumericScaleOptions.GridSpacing = baseGridValue;
            }
        }
        private void GroupHeader3_BeforePrint(object sender, PrintEventArgs e) {
            var tableGroupHeader = ((DataRowView)DetailReport2.GetCurrentRow()).Row as TimeAcrossFuelTypesReportDataSet.Details_YearlyRow;

            var minYear = tableGroupHeader.StartYear;
            var maxYear = tableGroupHeader.EndYear;
            // Example: StartYear 2005 and EndYear 2020 span 16 years, so only 2005 to 2014 are
            // shown and lastYearIndex becomes 10. A span of 2018 to 2020 gives 3 and leaves the
            // last seven header cells empty.
            if ((maxYear - minYear + 1) > 10) {
                maxYear = minYear + 9;
            }
            lastYearIndex = (maxYear - minYear) + 1;

            var xrTableCellsHeaderYears = new[] { xrTableCell127, xrTableCell128, xrTableCell129, xrTableCell130, xrTableCell131, xrTableCell132, xrTableCell133, xrTableCell134, xrTableCell135, xrTableCell136 };

            for (var i = 0; i < 10; i++) {
                var year = minYear + i;
                xrTableCellsHeaderYears[i].Text = year <= maxYear ? year.ToString() : string.Empty;
            }

            // The Total header appears only when the row's Total column is not null.
            xrTableCell137.Text = tableGroupHeader.IsTotalNull() ? null : "Total";
        }

        /// <summary>
        /// Each bound cell's Tag holds its column number as text. int.Parse throws if it does not.
        /// Values in columns past lastYearIndex are replaced with null so they line up with the
        /// blank header cells.
        /// </summary>
        private void xrTableCell139_EvaluateBinding(object sender, BindingEventArgs e) {
            var tableCell = (XRTableCell)sender;
            if (tableCell == null)
                return;

            var tag = tableCell.Tag;

            if(int.Parse(tag.ToString()) > lastYearIndex)
                e.Value = null;
        }

        /// <summary>
        /// Disposes the components container when disposing explicitly, then the base report.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
