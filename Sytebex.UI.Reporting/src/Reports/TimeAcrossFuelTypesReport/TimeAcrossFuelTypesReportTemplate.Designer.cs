using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraCharts;
using DevExpress.XtraReports.UI;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.TimeAcrossFuelTypesReport
{
    /// <summary>
    /// Time across fuel types report: the title, header, date range and units, then the monthly or
    /// quarterly layout (for each item its name and chart, for each year its heading, the column
    /// headers, a row for each utility and the sums) or the yearly layout (for each item its name,
    /// chart, year headings and a row for each utility over the years). The report's BeforePrint
    /// keeps the layout the grouping asks for and disposes the others.
    /// </summary>
    public partial class TimeAcrossFuelTypesReportTemplate
    {
        private static XRTableCell Cell(string text = null)
        {
            return new XRTableCell { Text = text ?? string.Empty };
        }

        private static XRTableCell Cell(string dataMember, string format)
        {
            var cell = new XRTableCell();
            cell.DataBindings.Add(new XRBinding("Text", null, dataMember, format));
            return cell;
        }

        private static XRTableCell Sum(string dataMember)
        {
            var cell = Cell(dataMember, "{0:n0}");
            cell.Summary.Running = SummaryRunning.Group;
            cell.Summary.Func = SummaryFunc.Sum;
            cell.Summary.FormatString = "{0:n0}";
            return cell;
        }

        private static XRTable Table(XRTableRow row, params XRTableCell[] cells)
        {
            row.Cells.AddRange(cells);
            var table = new XRTable { LocationFloat = new PointFloat(0F, 0F), SizeF = new SizeF(TemplateParts.PrintableWidth, TemplateParts.LineHeight) };
            table.Rows.Add(row);
            return table;
        }

        private XRChart Chart(string table, string argument)
        {
            var chart = new XRChart { LocationFloat = new PointFloat(0F, 46F), SizeF = new SizeF(TemplateParts.PrintableWidth, 250F), Diagram = new XYDiagram() };
            chart.SeriesDataMember = table + ".Utility";
            chart.SeriesTemplate.ArgumentDataMember = table + "." + argument;
            chart.SeriesTemplate.ColorDataMember = table + ".Color";
            chart.SeriesTemplate.ValueDataMembers[0] = table + ".DataValue";
            chart.SeriesTemplate.DataFilters.Add(new DataFilter(table + ".ItemId", "System.Int64", DataFilterCondition.Equal, 0L));
            chart.BeforePrint += new PrintEventHandler(xrChart1_BeforePrint);
            chart.CustomDrawSeries += new CustomDrawSeriesEventHandler(xrChart1_CustomDrawSeries);
            return chart;
        }

        private void InitializeComponent()
        {
            timeAcrossFuelTypesReportDataSet1 = new Data.Reporting.Reports.TimeAcrossFuelTypesReport.TimeAcrossFuelTypesReportDataSet();
            xrControlStyle1 = new XRControlStyle { Name = "xrControlStyle1" };
            xrControlStyle2 = new XRControlStyle { Name = "xrControlStyle2" };
            TopMargin = new TopMarginBand { HeightF = 23F };
            BottomMargin = new BottomMarginBand { HeightF = 35F };
            Detail = new DetailBand { HeightF = 0F };

            // ReportHeader: shown when the items are not separated
            xrReportTitle = TemplateParts.Label("Properties.ReportTitle", 0F);
            xrLabel31 = TemplateParts.Label("Properties.Header", 23F);
            xrLabel2 = TemplateParts.Label("Properties.SubHeader", 46F);
            xrLabel33 = TemplateParts.Label("Properties.DateRange", 69F);
            xrLabelUnits = TemplateParts.Label("Properties.Units", 92F);
            xrLabelUnits.EvaluateBinding += new BindingEventHandler(xrLabelUnits_EvaluateBinding);
            ReportHeader = TemplateParts.Band<ReportHeaderBand>(xrReportTitle, xrLabel31, xrLabel2, xrLabel33, xrLabelUnits);

            // DetailReport1: the monthly and quarterly layouts over Details
            reportSectionMarker1 = new ReportSectionMarker { LocationFloat = new PointFloat(0F, 0F), SizeF = new SizeF(0.1F, 0.1F) };
            reportSectionMarker1.DataBindings.Add(new XRBinding("Text", null, "Details.ItemName"));
            xrItemName = TemplateParts.Label("Details.ItemName", 1F);
            xrReportTitleSeparated = TemplateParts.Label("Details.ItemName", 24F);
            xrReportTitleSeparated.EvaluateBinding += new BindingEventHandler(xrReportTitleSeparated_EvaluateBinding);
            SeparatedReportHeader = TemplateParts.GroupHeader(new[] { "ItemId" }, reportSectionMarker1, xrItemName, xrReportTitleSeparated);
            SeparatedReportHeader.Level = 3;
            SeparatedReportHeader.PageBreak = PageBreak.BeforeBandExceptFirstEntry;

            xrLabelItemName = TemplateParts.Label("Details.ItemName", 0F);
            xrLabelItemName.EvaluateBinding += new BindingEventHandler(xrLabelItemName_EvaluateBinding);
            xrLabelItemId = new XRLabel { LocationFloat = new PointFloat(0F, 23F), SizeF = new SizeF(0.1F, 0.1F) };
            xrLabelItemId.DataBindings.Add(new XRBinding("Tag", null, "Details.ItemId"));
            xrLabelItemId.EvaluateBinding += new BindingEventHandler(xrLabelItemId_EvaluateBinding);
            xrChart1 = Chart("ChartTable_Monthly", "YearMonth");
            GroupHeader4 = TemplateParts.GroupHeader(new[] { "ItemId" }, xrLabelItemName, xrLabelItemId, xrChart1);
            GroupHeader4.Level = 2;

            xrLabel4 = TemplateParts.Label("Details.Year", 0F);
            xrLabel4.EvaluateBinding += new BindingEventHandler(xrLabel4_EvaluateBinding);
            GroupHeader_Year = TemplateParts.GroupHeader(new[] { "Year" }, xrLabel4);
            GroupHeader_Year.Level = 1;

            xrTableCell_Name = Cell();
            xrTableCellM1 = Cell("Jan");
            xrTableCellM2 = Cell("Feb");
            xrTableCellM3 = Cell("Mar");
            xrTableCellM4 = Cell("Apr");
            xrTableCellM5 = Cell("May");
            xrTableCellM6 = Cell("Jun");
            xrTableCellM7 = Cell("Jul");
            xrTableCellM8 = Cell("Aug");
            xrTableCellM9 = Cell("Sep");
            xrTableCellM10 = Cell("Oct");
            xrTableCellM11 = Cell("Nov");
            xrTableCellM12 = Cell("Dec");
            xrTableCellMTotal = Cell("Total");
            xrTableRow7 = new XRTableRow();
            xrTableMonthHeaders = Table(xrTableRow7, xrTableCell_Name, xrTableCellM1, xrTableCellM2, xrTableCellM3, xrTableCellM4, xrTableCellM5, xrTableCellM6,
                xrTableCellM7, xrTableCellM8, xrTableCellM9, xrTableCellM10, xrTableCellM11, xrTableCellM12, xrTableCellMTotal);
            xrTableCell85 = Cell();
            xrTableCellQ1 = Cell("Q1");
            xrTableCellQ2 = Cell("Q2");
            xrTableCellQ3 = Cell("Q3");
            xrTableCellQ4 = Cell("Q4");
            xrTableCellQTotal = Cell("Total");
            xrTableRow8 = new XRTableRow();
            xrTableQuarterHeaders = Table(xrTableRow8, xrTableCell85, xrTableCellQ1, xrTableCellQ2, xrTableCellQ3, xrTableCellQ4, xrTableCellQTotal);
            xrTableQuarterHeaders.TopF = 23F;
            GroupHeader2 = TemplateParts.GroupHeader(new[] { "Year" }, xrTableMonthHeaders, xrTableQuarterHeaders);
            GroupHeader2.Level = 0;

            xrLabelUtility = Cell("Details.Utility", "");
            xrTableCell2 = Cell("Details.Jan", "{0:n0}");
            xrTableCell3 = Cell("Details.Feb", "{0:n0}");
            xrTableCell4 = Cell("Details.Mar", "{0:n0}");
            xrTableCell5 = Cell("Details.Apr", "{0:n0}");
            xrTableCell6 = Cell("Details.May", "{0:n0}");
            xrTableCell7 = Cell("Details.Jun", "{0:n0}");
            xrTableCell8 = Cell("Details.Jul", "{0:n0}");
            xrTableCell9 = Cell("Details.Aug", "{0:n0}");
            xrTableCell10 = Cell("Details.Sep", "{0:n0}");
            xrTableCell11 = Cell("Details.Oct", "{0:n0}");
            xrTableCell12 = Cell("Details.Nov", "{0:n0}");
            xrTableCell13 = Cell("Details.Dec", "{0:n0}");
            xrTableCell14 = Cell("Details.Total", "{0:n0}");
            xrTableRow1 = new XRTableRow();
            xrTableDataMonthly = Table(xrTableRow1, xrLabelUtility, xrTableCell2, xrTableCell3, xrTableCell4, xrTableCell5, xrTableCell6, xrTableCell7,
                xrTableCell8, xrTableCell9, xrTableCell10, xrTableCell11, xrTableCell12, xrTableCell13, xrTableCell14);
            xrTableCell88 = Cell("Details.Utility", "");
            xrTableCell89 = Cell("Details.Quarter1", "{0:n0}");
            xrTableCell90 = Cell("Details.Quarter2", "{0:n0}");
            xrTableCell91 = Cell("Details.Quarter3", "{0:n0}");
            xrTableCell92 = Cell("Details.Quarter4", "{0:n0}");
            xrTableCell93 = Cell("Details.Total", "{0:n0}");
            xrTableRow13 = new XRTableRow();
            xrTableDataQuarterly = Table(xrTableRow13, xrTableCell88, xrTableCell89, xrTableCell90, xrTableCell91, xrTableCell92, xrTableCell93);
            xrTableDataQuarterly.TopF = 23F;
            Detail1 = TemplateParts.Band<DetailBand>(xrTableDataMonthly, xrTableDataQuarterly);

            xrTableCell15 = Cell("Total");
            xrTableCell16 = Sum("Details.Jan");
            xrTableCell17 = Sum("Details.Feb");
            xrTableCell18 = Sum("Details.Mar");
            xrTableCell19 = Sum("Details.Apr");
            xrTableCell20 = Sum("Details.May");
            xrTableCell21 = Sum("Details.Jun");
            xrTableCell22 = Sum("Details.Jul");
            xrTableCell23 = Sum("Details.Aug");
            xrTableCell24 = Sum("Details.Sep");
            xrTableCell25 = Sum("Details.Oct");
            xrTableCell26 = Sum("Details.Nov");
            xrTableCell27 = Sum("Details.Dec");
            xrTableCell28 = Sum("Details.Total");
            xrTableRow2 = new XRTableRow();
            xrTableFooterMonthly = Table(xrTableRow2, xrTableCell15, xrTableCell16, xrTableCell17, xrTableCell18, xrTableCell19, xrTableCell20, xrTableCell21,
                xrTableCell22, xrTableCell23, xrTableCell24, xrTableCell25, xrTableCell26, xrTableCell27, xrTableCell28);
            xrTableCell108 = Cell("Total");
            xrTableCell109 = Sum("Details.Quarter1");
            xrTableCell110 = Sum("Details.Quarter2");
            xrTableCell111 = Sum("Details.Quarter3");
            xrTableCell112 = Sum("Details.Quarter4");
            xrTableCell113 = Sum("Details.Total");
            xrTableRow16 = new XRTableRow();
            xrTableFooterQuarterly = Table(xrTableRow16, xrTableCell108, xrTableCell109, xrTableCell110, xrTableCell111, xrTableCell112, xrTableCell113);
            xrTableFooterQuarterly.TopF = 23F;
            GroupFooter1 = TemplateParts.Band<GroupFooterBand>(xrTableFooterMonthly, xrTableFooterQuarterly);
            GroupFooter1.Level = 0;
            GroupFooter2 = new GroupFooterBand { Level = 2 };
            DetailReport1 = TemplateParts.DetailReport("Details", 0, SeparatedReportHeader, GroupHeader4, GroupHeader_Year, GroupHeader2, Detail1, GroupFooter1, GroupFooter2);

            // DetailReport2: the yearly layout over Details_Yearly
            reportSectionMarker2 = new ReportSectionMarker { LocationFloat = new PointFloat(0F, 0F), SizeF = new SizeF(0.1F, 0.1F) };
            reportSectionMarker2.DataBindings.Add(new XRBinding("Text", null, "Details_Yearly.ItemName"));
            xrItemNameYearly = TemplateParts.Label("Details_Yearly.ItemName", 1F);
            xrLabel6 = TemplateParts.Label("Details_Yearly.ItemName", 24F);
            xrLabel6.EvaluateBinding += new BindingEventHandler(xrLabel6_EvaluateBinding);
            SeparatedReportHeaderYearly = TemplateParts.GroupHeader(new[] { "ItemId" }, reportSectionMarker2, xrItemNameYearly, xrLabel6);
            SeparatedReportHeaderYearly.Level = 2;
            SeparatedReportHeaderYearly.PageBreak = PageBreak.BeforeBandExceptFirstEntry;

            xrLabelItemNameYearly = TemplateParts.Label("Details_Yearly.ItemName", 0F);
            xrLabelItemNameYearly.EvaluateBinding += new BindingEventHandler(xrLabelItemName_EvaluateBinding);
            xrLabel47 = new XRLabel { LocationFloat = new PointFloat(0F, 23F), SizeF = new SizeF(0.1F, 0.1F) };
            xrLabel47.DataBindings.Add(new XRBinding("Tag", null, "Details_Yearly.ItemId"));
            xrLabel47.EvaluateBinding += new BindingEventHandler(xrLabel47_EvaluateBinding);
            xrChart2 = Chart("ChartTable_Yearly", "Year");
            GroupHeader1 = TemplateParts.GroupHeader(new[] { "ItemId" }, xrLabelItemNameYearly, xrLabel47, xrChart2);
            GroupHeader1.Level = 1;

            xrTableCell126 = Cell();
            xrTableCell127 = Cell();
            xrTableCell128 = Cell();
            xrTableCell129 = Cell();
            xrTableCell130 = Cell();
            xrTableCell131 = Cell();
            xrTableCell132 = Cell();
            xrTableCell133 = Cell();
            xrTableCell134 = Cell();
            xrTableCell135 = Cell();
            xrTableCell136 = Cell();
            xrTableCell137 = Cell();
            xrTableRow19 = new XRTableRow();
            xrTable1 = Table(xrTableRow19, xrTableCell126, xrTableCell127, xrTableCell128, xrTableCell129, xrTableCell130, xrTableCell131, xrTableCell132,
                xrTableCell133, xrTableCell134, xrTableCell135, xrTableCell136, xrTableCell137);
            GroupHeader3 = TemplateParts.GroupHeader(new[] { "ItemId" }, xrTable1);
            GroupHeader3.Level = 0;
            GroupHeader3.BeforePrint += new PrintEventHandler(GroupHeader3_BeforePrint);

            xrTableCell138 = Cell("Details_Yearly.Utility", "");
            var yearCells = new XRTableCell[10];
            for (var i = 0; i < 10; i++)
            {
                yearCells[i] = Cell("Details_Yearly.Year" + (i + 1), "{0:n0}");
                // The tag is the year's place, which xrTableCell139_EvaluateBinding compares
                // with the number of years shown.
                yearCells[i].Tag = (i + 1).ToString();
                yearCells[i].EvaluateBinding += new BindingEventHandler(xrTableCell139_EvaluateBinding);
            }
            xrTableCell139 = yearCells[0];
            xrTableCell140 = yearCells[1];
            xrTableCell141 = yearCells[2];
            xrTableCell142 = yearCells[3];
            xrTableCell143 = yearCells[4];
            xrTableCell144 = yearCells[5];
            xrTableCell145 = yearCells[6];
            xrTableCell146 = yearCells[7];
            xrTableCell147 = yearCells[8];
            xrTableCell148 = yearCells[9];
            xrTableCell149 = Cell("Details_Yearly.Total", "{0:n0}");
            xrTableRow20 = new XRTableRow();
            xrTableDataYearly = Table(xrTableRow20, xrTableCell138, xrTableCell139, xrTableCell140, xrTableCell141, xrTableCell142, xrTableCell143, xrTableCell144,
                xrTableCell145, xrTableCell146, xrTableCell147, xrTableCell148, xrTableCell149);
            Detail2 = TemplateParts.Band<DetailBand>(xrTableDataYearly);
            GroupFooter3 = new GroupFooterBand { Level = 0 };
            GroupFooter4 = new GroupFooterBand { Level = 1 };
            GroupFooter5 = new GroupFooterBand { Level = 2 };
            DetailReport2 = TemplateParts.DetailReport("Details_Yearly", 1, SeparatedReportHeaderYearly, GroupHeader1, GroupHeader3, Detail2, GroupFooter3, GroupFooter4, GroupFooter5);

            // Controls of the layout that print nothing of their own.
            xrLabel1 = new XRLabel();
            xrLabel3 = new XRLabel();
            xrLabel9 = new XRLabel();
            xrLabel10 = new XRLabel();
            xrLabel11 = new XRLabel();
            xrLabel12 = new XRLabel();
            xrLabel13 = new XRLabel();
            xrLabel14 = new XRLabel();
            xrLabel15 = new XRLabel();
            xrLabel16 = new XRLabel();
            xrLabel17 = new XRLabel();
            xrLabel18 = new XRLabel();
            xrLabel19 = new XRLabel();
            xrLabel20 = new XRLabel();
            xrLabel21 = new XRLabel();
            xrLabel22 = new XRLabel();
            xrLabel23 = new XRLabel();
            xrLabel24 = new XRLabel();
            xrLabel25 = new XRLabel();
            xrLabel26 = new XRLabel();
            xrLabel27 = new XRLabel();
            xrLabel28 = new XRLabel();
            xrLabel29 = new XRLabel();
            xrLabel30 = new XRLabel();
            xrLabel32 = new XRLabel();
            xrLabel34 = new XRLabel();
            xrLabel35 = new XRLabel();
            xrLabel36 = new XRLabel();
            xrLabel37 = new XRLabel();
            xrLabel38 = new XRLabel();
            xrLabel39 = new XRLabel();
            xrLabel40 = new XRLabel();
            xrLabel41 = new XRLabel();
            xrLabel42 = new XRLabel();
            xrLabel43 = new XRLabel();
            xrLabel44 = new XRLabel();
            xrLabel45 = new XRLabel();
            xrLabel46 = new XRLabel();

            Bands.AddRange(new Band[] { TopMargin, ReportHeader, Detail, DetailReport1, DetailReport2, BottomMargin });
            StyleSheet.AddRange(new[] { xrControlStyle1, xrControlStyle2 });
            BeforePrint += new PrintEventHandler(TimeAcrossFuelTypesReportTemplate_BeforePrint);
            DataMember = "Properties";
            DataSource = timeAcrossFuelTypesReportDataSet1;
        }
    }
}
