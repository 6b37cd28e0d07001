/*
 * Prints a DevExpress report over the Details table of a NormalizedSavingsReportDataSet, with
 * Details rows grouped by RowId. ReportHeader_BeforePrint fills the twelve month column headings
 * and the matching chart axis labels from the culture. The Units binding copies its text into the
 * Y-axis title. Before each group header prints, GroupHeader1_BeforePrint refills ChartTable and
 * ChartTable_Diff from ChartTable_ALL, so the chart draws only that group's rows. Each detail row
 * then sets its cell formats by unit and its colour and border by its difference flag, which it
 * shares with the next row through isPriorRowDiff.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using Sytebex.Data.Reporting.Reports.NormalizedSavingsReport;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace Sytebex.UI.Reporting.Reports.NormalizedSavingsReport
{
	/// <summary>
	/// Report that prints one chart and a monthly table per RowId group.
	/// </summary>
	public class NormalizedSavingsReportTemplate : ReportTemplate
	{
		/// <summary>
		/// Difference state of the previously printed detail row.
		/// </summary>
		private bool isPriorRowDiff;
		private IContainer components;
		private DetailBand Detail;
		private TopMarginBand TopMargin;
		private BottomMarginBand BottomMargin;
		private ReportHeaderBand ReportHeader;
		private XRLabel xrLabelTitle;
		private XRChart xrChart1;
		private GroupHeaderBand GroupHeader1;
		private GroupFooterBand GroupFooter1;
		/// <summary>
		/// xrLabelM1 to xrLabelM12 are the month column headings in GroupHeader2, and
		/// ReportHeader_BeforePrint sets their text, overriding any designer text.
		/// </summary>
		private XRLabel xrLabelM9;
		private XRLabel xrLabelM8;
		private XRLabel xrLabelM7;
		private XRLabel xrLabelM10;
		private XRLabel xrLabel3;
		private XRLabel xrLabelM12;
		private XRLabel xrLabelM11;
		private XRLabel xrLabelM2;
		private XRLabel xrLabelM1;
		private XRLabel xrLabelM3;
		private XRLabel xrLabelM6;
		private XRLabel xrLabelM5;
		private XRLabel xrLabelM4;
		private XRLabel xrLabel5;
		private XRControlStyle xrControlStyle1;
		private XRControlStyle xrControlStyle2;
		/// <summary>
		/// InitializeComponent makes this the default DataSource, but the handlers read DataSource,
		/// so they use whatever data set a caller assigns later.
		/// </summary>
		private NormalizedSavingsReportDataSet baselineActualDataSet1;
		/// <summary>
		/// Only control in ReportHeader, and its EvaluateBinding handler is what sets the chart's
		/// Y-axis title.
		/// </summary>
		private XRLabel xrLabelUnits;
		/// <summary>
		/// Bound to Details.Warning and allowed to shrink, so a group with an empty warning takes
		/// less height.
		/// </summary>
		private XRLabel xrLabelWarn;
		/// <summary>
		/// Single-row table in the Detail band, bound to the item name, twelve months and Total of
		/// each Details row.
		/// </summary>
		private XRTable xrTable1;
		private XRTableRow xrTableRow1;
		private XRTableCell xrLabelItemName;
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
		private XRLine xrLine2;
		/// <summary>
		/// Column-heading band that groups on the same RowId field as GroupHeader1; it repeats on
		/// every page and is kept with the first detail row.
		/// </summary>
		private GroupHeaderBand GroupHeader2;
		private XRLabel xrLabel20;
		private XRLabel xrLabel19;
		private XRLabel xrLabel18;
		private XRLabel xrLabel17;
		private XRLabel xrLabel16;
		private XRLabel xrLabel15;
		private XRLabel xrLabel14;
		private XRLabel xrLabel13;
		private XRLabel xrLabel12;
		private XRLabel xrLabel11;
		private XRLabel xrLabel10;
		private XRLabel xrLabel9;
		private XRLabel xrLabel8;
		private XRLabel xrLabel7;
		private XRLabel xrLabel6;
		private XRLabel xrLabel2;
		private XRLabel xrLabel1;
		private XRLabel xrLabel21;

		public NormalizedSavingsReportTemplate()
		{
			InitializeComponent();
			// InitializeComponent assigns a script handler to OnBeforePrint, and clearing it
			// afterwards keeps that script from running. If this line ran before
			// InitializeComponent, the designer value would win.
			Scripts.OnBeforePrint = null;
		}

		private void ReportHeader_BeforePrint(object sender, PrintEventArgs e)
		{
			// InitializeComponent sets an XYDiagram on the chart, so this cast holds for the
			// designer setup.
			var diagram = (XYDiagram)xrChart1.Diagram;
			var ds = DataSource as NormalizedSavingsReportDataSet;
			var properties = ds.Properties[0];
			
			diagram.AxisY.Title.Visibility = DefaultBoolean.True;

			// Strings.Culture may be null, in which case the current culture names the months.
			var culture = Strings.Culture ?? CultureInfo.CurrentCulture;
			// The array order must match the month index below, so index 0 is January and index 11
			// is December.
			var labels = new XRLabel[12] { xrLabelM1, xrLabelM2, xrLabelM3, xrLabelM4, xrLabelM5, xrLabelM6, xrLabelM7, xrLabelM8, xrLabelM9, xrLabelM10, xrLabelM11, xrLabelM12 };
			((XYDiagram)xrChart1.Diagram).AxisX.CustomLabels.Clear();
			// Months 1 to 12 fill labels 0 to 11 and become axis values that match the numeric
			// Month argument.
			for (var name_index = 1; name_index <= 12; name_index++)
			{
				// Month numbers start at 1 here, so for en-US, 1 gives "Jan".
				var monthName = culture.DateTimeFormat.GetAbbreviatedMonthName(name_index);
				labels[name_index - 1].Text = monthName;

				((XYDiagram)xrChart1.Diagram).AxisX.CustomLabels.Add(new CustomAxisLabel { Name = monthName, AxisValue = name_index });
			}

			diagram.AxisX.Visibility = DefaultBoolean.True;
		}

		/// <summary>
		/// Runs when Properties.Units is bound, and the bound value must be a string for the cast
		/// to succeed.
		/// </summary>
		private void xrLabelUnits_EvaluateBinding(object sender, BindingEventArgs e)
		{
			((XYDiagram)xrChart1.Diagram).AxisY.Title.Text = (string)e.Value;
		}

		/// <summary>
		/// Runs once per RowId group before its header, which holds the chart, prints.
		/// </summary>
		private void GroupHeader1_BeforePrint(object sender, PrintEventArgs e)
		{
			var ds = DataSource as NormalizedSavingsReportDataSet;
			// The current row is the group's first Details row, so its Unit and RowId stand for
			// the whole group.
			var details = (GetCurrentRow() as DataRowView).Row as NormalizedSavingsReportDataSet.DetailsRow;
			var diagram = (XYDiagram)xrChart1.Diagram;

			// Setup Y Axis Labels
			SetAxisLabelAndFormat(diagram.AxisY, details.Unit, 0);

			// Clear Table
			ds.ChartTable.Clear();
			// Both chart tables are refilled for every group, so each chart shows only its own
			// group's data.
			ds.ChartTable_Diff.Clear();

			// Diff is blue
			var blue = xrChart1.Series["Normalized Savings"].View.Color.ToArgb();

			// Populate Chart Table
			foreach (NormalizedSavingsReportDataSet.ChartTable_ALLRow row in ds.ChartTable_ALL.Rows)
			{
				// Only rows of the current group are copied. Savings rows go to ChartTable_Diff,
				// which feeds the bar series, and take the bar view's colour. All other items go
				// to ChartTable, where the series template draws one line per ItemName.
				if (row.GroupId == details.RowId)
					if (row.ItemName == Strings.NormalizedSavings)
						ds.ChartTable_Diff.AddChartTable_DiffRow(row.ItemId, row.ItemName, row.Month, row.DataValue, row.GroupId, blue);
					else
						ds.ChartTable.AddChartTableRow(row.ItemId, row.ItemName, row.Month, row.DataValue, row.GroupId, row.Color);
			}
		}

		/// <summary>
		/// Runs for each detail row before its table prints.
		/// </summary>
		private void xrTable1_BeforePrint(object sender, PrintEventArgs e)
		{
			var details = (GetCurrentRow() as DataRowView).Row as NormalizedSavingsReportDataSet.DetailsRow;
			var isDiffRow = details.IsDifferenceRow;
			// Difference rows print in medium blue and all other rows print in black.
			xrTable1.ForeColor = isDiffRow ? Color.MediumBlue : Color.Black;
			// Only the first difference row after a non-difference row gets a top border; later
			// difference rows and ordinary rows print without one. The flag carries over from the
			// previous detail row, so this relies on rows printing in order.
			if (!isPriorRowDiff && isDiffRow)
				xrTable1.Borders = BorderSide.Top;
			else
				xrTable1.Borders = BorderSide.None;

			// The field is never reset between groups, so a group's first row is compared with the
			// last row of the group before it.
			isPriorRowDiff = isDiffRow;
		}

		/// <summary>
		/// Hands every series draw to the shared Utils helper.
		/// </summary>
		private void xrChart1_CustomDrawSeries(object sender, CustomDrawSeriesEventArgs e)
		{
			Infrastructure.Utils.CustomDrawSeries(sender, e);
		}

		/// <summary>
		/// Attached to the twelve month cells and the Total cell, and replaces their designer
		/// format "{0:n0}" for each row.
		/// </summary>
		private void xrTableCell_EvaluateBinding(object sender, BindingEventArgs e)
		{
			var details = (GetCurrentRow() as DataRowView).Row as NormalizedSavingsReportDataSet.DetailsRow;
			// The unit is read from the current Details row, so each row can print in its own
			// format.
			var unit = details.Unit;
			// Percent values are fractions, so 0.125 prints as 12.5%. Other units get a prefix
			// only when they equal the currency symbol: 1234.4 with "$" prints as "$1,234", and
			// with any other unit as "1,234".
			if (unit == "%")
				e.Binding.FormatString = "{0:#,#0.0%}";
			else
			{
				// The match must be exact, so a unit that only contains the currency symbol still
				// prints as a bare number.
				if (unit != ProjectSettings.CurrencySymbol)
					unit = string.Empty;
				e.Binding.FormatString = "{0:" + unit + "#,#0}";
			}
		}

		#region designer
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only when disposing is true and it is not null, and the base
			// report is disposed in every case.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(NormalizedSavingsReportTemplate));
			var xyDiagram1 = new XYDiagram();
			var series1 = new Series();
			var sideBySideBarSeriesView1 = new SideBySideBarSeriesView();
			var pointSeriesLabel1 = new PointSeriesLabel();
			var lineSeriesView1 = new LineSeriesView();
			Detail = new DetailBand();
			xrTable1 = new XRTable();
			xrTableRow1 = new XRTableRow();
			xrLabelItemName = new XRTableCell();
			xrTableCell2 = new XRTableCell();
			xrTableCell3 = new XRTableCell();
			xrTableCell4 = new XRTableCell();
			xrTableCell5 = new XRTableCell();
			xrTableCell6 = new XRTableCell();
			xrTableCell7 = new XRTableCell();
			xrTableCell8 = new XRTableCell();
			xrTableCell9 = new XRTableCell();
			xrTableCell10 = new XRTableCell();
			xrTableCell11 = new XRTableCell();
			xrTableCell12 = new XRTableCell();
			xrTableCell13 = new XRTableCell();
			xrTableCell14 = new XRTableCell();
			TopMargin = new TopMarginBand();
			BottomMargin = new BottomMarginBand();
			ReportHeader = new ReportHeaderBand();
			xrLabelUnits = new XRLabel();
			xrLabelTitle = new XRLabel();
			xrChart1 = new XRChart();
			GroupHeader1 = new GroupHeaderBand();
			xrLabel21 = new XRLabel();
			xrLabel20 = new XRLabel();
			xrLabel19 = new XRLabel();
			xrLabel18 = new XRLabel();
			xrLabel17 = new XRLabel();
			xrLabel16 = new XRLabel();
			xrLabel15 = new XRLabel();
			xrLabel14 = new XRLabel();
			xrLabel13 = new XRLabel();
			xrLabel12 = new XRLabel();
			xrLabel11 = new XRLabel();
			xrLabel10 = new XRLabel();
			xrLabel9 = new XRLabel();
			xrLabel8 = new XRLabel();
			xrLabel7 = new XRLabel();
			xrLabel6 = new XRLabel();
			xrLabel2 = new XRLabel();
			xrLabel1 = new XRLabel();
			xrLabelWarn = new XRLabel();
			xrLabel5 = new XRLabel();
			xrLabelM9 = new XRLabel();
			xrLabelM8 = new XRLabel();
			xrLabelM7 = new XRLabel();
			xrLabelM10 = new XRLabel();
			xrLabel3 = new XRLabel();
			xrLabelM12 = new XRLabel();
			xrLabelM11 = new XRLabel();
			xrLabelM2 = new XRLabel();
			xrLabelM1 = new XRLabel();
			xrLabelM3 = new XRLabel();
			xrLabelM6 = new XRLabel();
			xrLabelM5 = new XRLabel();
			xrLabelM4 = new XRLabel();
			GroupFooter1 = new GroupFooterBand();
			xrLine2 = new XRLine();
			xrControlStyle1 = new XRControlStyle();
			xrControlStyle2 = new XRControlStyle();
			baselineActualDataSet1 = new NormalizedSavingsReportDataSet();
			GroupHeader2 = new GroupHeaderBand();
			((ISupportInitialize)(xrTable1)).BeginInit();
			((ISupportInitialize)(xrChart1)).BeginInit();
			((ISupportInitialize)(xyDiagram1)).BeginInit();
			((ISupportInitialize)(series1)).BeginInit();
			((ISupportInitialize)(sideBySideBarSeriesView1)).BeginInit();
			((ISupportInitialize)(pointSeriesLabel1)).BeginInit();
			((ISupportInitialize)(lineSeriesView1)).BeginInit();
			((ISupportInitialize)(baselineActualDataSet1)).BeginInit();
			((ISupportInitialize)(this)).BeginInit();
			// 
			// Detail
			// 
			Detail.Controls.AddRange(new XRControl[] {
            this.xrTable1});
			resources.ApplyResources(Detail, "Detail");
			Detail.Name = "Detail";
			// 
			// xrTable1
			// 
			resources.ApplyResources(xrTable1, "xrTable1");
			xrTable1.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
			xrTable1.Name = "xrTable1";
			xrTable1.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow1});
			xrTable1.StylePriority.UseBackColor = false;
			xrTable1.StylePriority.UseBorderColor = false;
			xrTable1.StylePriority.UseBorders = false;
			xrTable1.StylePriority.UseFont = false;
			xrTable1.StylePriority.UseTextAlignment = false;
			xrTable1.BeforePrint += new PrintEventHandler(xrTable1_BeforePrint);
			// 
			// xrTableRow1
			// 
			xrTableRow1.Cells.AddRange(new XRTableCell[] {
            this.xrLabelItemName,
            this.xrTableCell2,
            this.xrTableCell3,
            this.xrTableCell4,
            this.xrTableCell5,
            this.xrTableCell6,
            this.xrTableCell7,
            this.xrTableCell8,
            this.xrTableCell9,
            this.xrTableCell10,
            this.xrTableCell11,
            this.xrTableCell12,
            this.xrTableCell13,
            this.xrTableCell14});
			resources.ApplyResources(xrTableRow1, "xrTableRow1");
			xrTableRow1.Name = "xrTableRow1";
			// 
			// xrLabelItemName
			// 
			xrLabelItemName.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Details.ItemName")});
			resources.ApplyResources(xrLabelItemName, "xrLabelItemName");
			xrLabelItemName.Name = "xrLabelItemName";
			xrLabelItemName.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabelItemName.StylePriority.UsePadding = false;
			xrLabelItemName.StylePriority.UseTextAlignment = false;
			// 
			// xrTableCell2
			// 
			xrTableCell2.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Details.Jan", "{0:n0}")});
			resources.ApplyResources(xrTableCell2, "xrTableCell2");
			xrTableCell2.Name = "xrTableCell2";
			xrTableCell2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrTableCell2.StylePriority.UsePadding = false;
			xrTableCell2.StylePriority.UseTextAlignment = false;
			xrTableCell2.EvaluateBinding += new BindingEventHandler(xrTableCell_EvaluateBinding);
			// 
			// xrTableCell3
			// 
			xrTableCell3.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Details.Feb", "{0:n0}")});
			resources.ApplyResources(xrTableCell3, "xrTableCell3");
			xrTableCell3.Name = "xrTableCell3";
			xrTableCell3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrTableCell3.StylePriority.UsePadding = false;
			xrTableCell3.StylePriority.UseTextAlignment = false;
			xrTableCell3.EvaluateBinding += new BindingEventHandler(xrTableCell_EvaluateBinding);
			// 
			// xrTableCell4
			// 
			xrTableCell4.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Details.Mar", "{0:n0}")});
			resources.ApplyResources(xrTableCell4, "xrTableCell4");
			xrTableCell4.Name = "xrTableCell4";
			xrTableCell4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrTableCell4.StylePriority.UsePadding = false;
			xrTableCell4.StylePriority.UseTextAlignment = false;
			xrTableCell4.EvaluateBinding += new BindingEventHandler(xrTableCell_EvaluateBinding);
			// 
			// xrTableCell5
			// 
			xrTableCell5.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Details.Apr", "{0:n0}")});
			resources.ApplyResources(xrTableCell5, "xrTableCell5");
			xrTableCell5.Name = "xrTableCell5";
			xrTableCell5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrTableCell5.StylePriority.UsePadding = false;
			xrTableCell5.StylePriority.UseTextAlignment = false;
			xrTableCell5.EvaluateBinding += new BindingEventHandler(xrTableCell_EvaluateBinding);
			// 
			// xrTableCell6
			// 
			xrTableCell6.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Details.May", "{0:n0}")});
			resources.ApplyResources(xrTableCell6, "xrTableCell6");
			xrTableCell6.Name = "xrTableCell6";
			xrTableCell6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrTableCell6.StylePriority.UsePadding = false;
			xrTableCell6.StylePriority.UseTextAlignment = false;
			xrTableCell6.EvaluateBinding += new BindingEventHandler(xrTableCell_EvaluateBinding);
			// 
			// xrTableCell7
			// 
			xrTableCell7.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Details.Jun", "{0:n0}")});
			resources.ApplyResources(xrTableCell7, "xrTableCell7");
			xrTableCell7.Name = "xrTableCell7";
			xrTableCell7.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrTableCell7.StylePriority.UsePadding = false;
			xrTableCell7.StylePriority.UseTextAlignment = false;
			xrTableCell7.EvaluateBinding += new BindingEventHandler(xrTableCell_EvaluateBinding);
			// 
			// xrTableCell8
			// 
			xrTableCell8.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Details.Jul", "{0:n0}")});
			resources.ApplyResources(xrTableCell8, "xrTableCell8");
			xrTableCell8.Name = "xrTableCell8";
			xrTableCell8.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrTableCell8.StylePriority.UsePadding = false;
			xrTableCell8.StylePriority.UseTextAlignment = false;
			xrTableCell8.EvaluateBinding += new BindingEventHandler(xrTableCell_EvaluateBinding);
			// 
			// xrTableCell9
			// 
			xrTableCell9.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Details.Aug", "{0:n0}")});
			resources.ApplyResources(xrTableCell9, "xrTableCell9");
			xrTableCell9.Name = "xrTableCell9";
			xrTableCell9.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrTableCell9.StylePriority.UsePadding = false;
			xrTableCell9.StylePriority.UseTextAlignment = false;
			xrTableCell9.EvaluateBinding += new BindingEventHandler(xrTableCell_EvaluateBinding);
			// 
			// xrTableCell10
			// 
			xrTableCell10.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Details.Sep", "{0:n0}")});
			resources.ApplyResources(xrTableCell10, "xrTableCell10");
			xrTableCell10.Name = "xrTableCell10";
			xrTableCell10.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrTableCell10.StylePriority.UsePadding = false;
			xrTableCell10.StylePriority.UseTextAlignment = false;
			xrTableCell10.EvaluateBinding += new BindingEventHandler(xrTableCell_EvaluateBinding);
			// 
			// xrTableCell11
			// 
			xrTableCell11.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Details.Oct", "{0:n0}")});
			resources.ApplyResources(xrTableCell11, "xrTableCell11");
			xrTableCell11.Name = "xrTableCell11";
			xrTableCell11.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrTableCell11.StylePriority.UsePadding = false;
			xrTableCell11.StylePriority.UseTextAlignment = false;
			xrTableCell11.EvaluateBinding += new BindingEventHandler(xrTableCell_EvaluateBinding);
			// 
			// xrTableCell12
			// 
			xrTableCell12.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Details.Nov", "{0:n0}")});
			resources.ApplyResources(xrTableCell12, "xrTableCell12");
			xrTableCell12.Name = "xrTableCell12";
			xrTableCell12.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrTableCell12.StylePriority.UsePadding = false;
			xrTableCell12.StylePriority.UseTextAlignment = false;
			xrTableCell12.EvaluateBinding += new BindingEventHandler(xrTableCell_EvaluateBinding);
			// 
			// xrTableCell13
			// 
			xrTableCell13.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Details.Dec", "{0:n0}")});
			resources.ApplyResources(xrTableCell13, "xrTableCell13");
			xrTableCell13.Name = "xrTableCell13";
			xrTableCell13.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrTableCell13.StylePriority.UsePadding = false;
			xrTableCell13.StylePriority.UseTextAlignment = false;
			xrTableCell13.EvaluateBinding += new BindingEventHandler(xrTableCell_EvaluateBinding);
			// 
			// xrTableCell14
			// 
			xrTableCell14.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Details.Total", "{0:n0}")});
			resources.ApplyResources(xrTableCell14, "xrTableCell14");
			xrTableCell14.Name = "xrTableCell14";
			xrTableCell14.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrTableCell14.StylePriority.UsePadding = false;
			xrTableCell14.StylePriority.UseTextAlignment = false;
			xrTableCell14.EvaluateBinding += new BindingEventHandler(xrTableCell_EvaluateBinding);
			// 
			// TopMargin
			// 
			resources.ApplyResources(TopMargin, "TopMargin");
			TopMargin.Name = "TopMargin";
			// 
			// BottomMargin
			// 
			resources.ApplyResources(BottomMargin, "BottomMargin");
			BottomMargin.Name = "BottomMargin";
			// 
			// ReportHeader
			// 
			ReportHeader.Controls.AddRange(new XRControl[] {
            this.xrLabelUnits});
			resources.ApplyResources(ReportHeader, "ReportHeader");
			ReportHeader.Name = "ReportHeader";
			ReportHeader.BeforePrint += new PrintEventHandler(ReportHeader_BeforePrint);
			// 
			// xrLabelUnits
			// 
			xrLabelUnits.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Properties.Units")});
			resources.ApplyResources(xrLabelUnits, "xrLabelUnits");
			xrLabelUnits.Name = "xrLabelUnits";
			xrLabelUnits.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabelUnits.StylePriority.UseTextAlignment = false;
			xrLabelUnits.EvaluateBinding += new BindingEventHandler(xrLabelUnits_EvaluateBinding);
			// 
			// xrLabelTitle
			// 
			xrLabelTitle.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Details.GroupTitle")});
			resources.ApplyResources(xrLabelTitle, "xrLabelTitle");
			xrLabelTitle.Multiline = true;
			xrLabelTitle.Name = "xrLabelTitle";
			xrLabelTitle.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabelTitle.StylePriority.UseFont = false;
			xrLabelTitle.StylePriority.UseTextAlignment = false;
			// 
			// xrChart1
			// 
			resources.ApplyResources(xrChart1, "xrChart1");
			xrChart1.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.None)));
			xrChart1.Name = "xrChart1";
			xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
			xyDiagram1.AxisY.Title.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font")));
			xyDiagram1.AxisY.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
			xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
			xyDiagram1.DefaultPane.BackColor = System.Drawing.Color.Transparent;
			xyDiagram1.DefaultPane.EnableAxisXScrolling = DevExpress.Utils.DefaultBoolean.False;
			xyDiagram1.DefaultPane.EnableAxisXZooming = DevExpress.Utils.DefaultBoolean.False;
			xyDiagram1.DefaultPane.EnableAxisYScrolling = DevExpress.Utils.DefaultBoolean.False;
			xyDiagram1.DefaultPane.EnableAxisYZooming = DevExpress.Utils.DefaultBoolean.False;
			xyDiagram1.Margins.Left = 85;
			xyDiagram1.Margins.Right = 40;
			xyDiagram1.Margins.Top = 2;
			xrChart1.Diagram = xyDiagram1;
			xrChart1.Legend.AlignmentHorizontal = ((DevExpress.XtraCharts.LegendAlignmentHorizontal)(resources.GetObject("xrChart1.Legend.AlignmentHorizontal")));
			xrChart1.Legend.AlignmentVertical = ((DevExpress.XtraCharts.LegendAlignmentVertical)(resources.GetObject("xrChart1.Legend.AlignmentVertical")));
			xrChart1.Legend.BackColor = System.Drawing.Color.Transparent;
			xrChart1.Legend.Border.Visibility = DevExpress.Utils.DefaultBoolean.False;
			xrChart1.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
			xrChart1.Legend.Margins.Bottom = 2;
			xrChart1.Legend.Margins.Left = 2;
			xrChart1.Legend.Margins.Right = 40;
			xrChart1.Legend.Margins.Top = 2;
			xrChart1.SeriesDataMember = "ChartTable.ItemName";
			series1.ArgumentDataMember = "ChartTable_Diff.Month";
			series1.ColorDataMember = "ChartTable_Diff.Color";
			series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
			resources.ApplyResources(series1, "series1");
			series1.ValueDataMembersSerializable = "ChartTable_Diff.DataValue";
			sideBySideBarSeriesView1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(179)))), ((int)(((byte)(226)))));
			sideBySideBarSeriesView1.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
			sideBySideBarSeriesView1.Shadow.Color = System.Drawing.Color.DimGray;
			series1.View = sideBySideBarSeriesView1;
			xrChart1.SeriesSerializable = new Series[] {
        series1};
			xrChart1.SeriesTemplate.ArgumentDataMember = "ChartTable.Month";
			xrChart1.SeriesTemplate.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
			xrChart1.SeriesTemplate.ColorDataMember = "ChartTable.Color";
			pointSeriesLabel1.LineVisibility = DevExpress.Utils.DefaultBoolean.True;
			xrChart1.SeriesTemplate.Label = pointSeriesLabel1;
			xrChart1.SeriesTemplate.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
			xrChart1.SeriesTemplate.SeriesPointsSorting = DevExpress.XtraCharts.SortingMode.Ascending;
			xrChart1.SeriesTemplate.ValueDataMembersSerializable = "ChartTable.DataValue";
			xrChart1.SeriesTemplate.View = lineSeriesView1;
			xrChart1.StylePriority.UseBackColor = false;
			xrChart1.StylePriority.UsePadding = false;
			xrChart1.CustomDrawSeries += new CustomDrawSeriesEventHandler(xrChart1_CustomDrawSeries);
			// 
			// GroupHeader1
			// 
			GroupHeader1.Controls.AddRange(new XRControl[] {
            this.xrLabel21,
            this.xrLabel20,
            this.xrLabel19,
            this.xrLabel18,
            this.xrLabel17,
            this.xrLabel16,
            this.xrLabel15,
            this.xrLabel14,
            this.xrLabel13,
            this.xrLabel12,
            this.xrLabel11,
            this.xrLabel10,
            this.xrLabel9,
            this.xrLabel8,
            this.xrLabel7,
            this.xrLabel6,
            this.xrLabel2,
            this.xrLabel1,
            this.xrLabelTitle,
            this.xrChart1,
            this.xrLabelWarn});
			resources.ApplyResources(GroupHeader1, "GroupHeader1");
			GroupHeader1.GroupFields.AddRange(new GroupField[] {
            new GroupField("RowId", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
			GroupHeader1.KeepTogether = true;
			GroupHeader1.Level = 1;
			GroupHeader1.Name = "GroupHeader1";
			GroupHeader1.BeforePrint += new PrintEventHandler(GroupHeader1_BeforePrint);
			// 
			// xrLabel21
			// 
			resources.ApplyResources(xrLabel21, "xrLabel21");
			xrLabel21.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.None)));
			xrLabel21.Name = "xrLabel21";
			xrLabel21.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel21.StyleName = "xrControlStyle1";
			xrLabel21.StylePriority.UseBorderColor = false;
			xrLabel21.StylePriority.UseBorders = false;
			xrLabel21.StylePriority.UsePadding = false;
			xrLabel21.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel20
			// 
			resources.ApplyResources(xrLabel20, "xrLabel20");
			xrLabel20.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.None)));
			xrLabel20.Name = "xrLabel20";
			xrLabel20.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel20.StyleName = "xrControlStyle1";
			xrLabel20.StylePriority.UseBorderColor = false;
			xrLabel20.StylePriority.UseBorders = false;
			xrLabel20.StylePriority.UsePadding = false;
			xrLabel20.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel19
			// 
			resources.ApplyResources(xrLabel19, "xrLabel19");
			xrLabel19.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.None)));
			xrLabel19.Name = "xrLabel19";
			xrLabel19.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel19.StyleName = "xrControlStyle1";
			xrLabel19.StylePriority.UseBorderColor = false;
			xrLabel19.StylePriority.UseBorders = false;
			xrLabel19.StylePriority.UsePadding = false;
			xrLabel19.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel18
			// 
			resources.ApplyResources(xrLabel18, "xrLabel18");
			xrLabel18.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.None)));
			xrLabel18.Name = "xrLabel18";
			xrLabel18.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel18.StyleName = "xrControlStyle1";
			xrLabel18.StylePriority.UseBorderColor = false;
			xrLabel18.StylePriority.UseBorders = false;
			xrLabel18.StylePriority.UsePadding = false;
			xrLabel18.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel17
			// 
			resources.ApplyResources(xrLabel17, "xrLabel17");
			xrLabel17.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.None)));
			xrLabel17.Name = "xrLabel17";
			xrLabel17.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel17.StyleName = "xrControlStyle1";
			xrLabel17.StylePriority.UseBorderColor = false;
			xrLabel17.StylePriority.UseBorders = false;
			xrLabel17.StylePriority.UsePadding = false;
			xrLabel17.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel16
			// 
			resources.ApplyResources(xrLabel16, "xrLabel16");
			xrLabel16.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.None)));
			xrLabel16.Name = "xrLabel16";
			xrLabel16.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel16.StyleName = "xrControlStyle1";
			xrLabel16.StylePriority.UseBorderColor = false;
			xrLabel16.StylePriority.UseBorders = false;
			xrLabel16.StylePriority.UsePadding = false;
			xrLabel16.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel15
			// 
			resources.ApplyResources(xrLabel15, "xrLabel15");
			xrLabel15.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.None)));
			xrLabel15.Name = "xrLabel15";
			xrLabel15.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel15.StyleName = "xrControlStyle1";
			xrLabel15.StylePriority.UseBorderColor = false;
			xrLabel15.StylePriority.UseBorders = false;
			xrLabel15.StylePriority.UsePadding = false;
			xrLabel15.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel14
			// 
			resources.ApplyResources(xrLabel14, "xrLabel14");
			xrLabel14.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.None)));
			xrLabel14.Name = "xrLabel14";
			xrLabel14.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel14.StyleName = "xrControlStyle1";
			xrLabel14.StylePriority.UseBorderColor = false;
			xrLabel14.StylePriority.UseBorders = false;
			xrLabel14.StylePriority.UsePadding = false;
			xrLabel14.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel13
			// 
			resources.ApplyResources(xrLabel13, "xrLabel13");
			xrLabel13.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.None)));
			xrLabel13.Name = "xrLabel13";
			xrLabel13.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel13.StyleName = "xrControlStyle1";
			xrLabel13.StylePriority.UseBorderColor = false;
			xrLabel13.StylePriority.UseBorders = false;
			xrLabel13.StylePriority.UsePadding = false;
			xrLabel13.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel12
			// 
			resources.ApplyResources(xrLabel12, "xrLabel12");
			xrLabel12.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.None)));
			xrLabel12.Name = "xrLabel12";
			xrLabel12.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel12.StyleName = "xrControlStyle1";
			xrLabel12.StylePriority.UseBorderColor = false;
			xrLabel12.StylePriority.UseBorders = false;
			xrLabel12.StylePriority.UsePadding = false;
			xrLabel12.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel11
			// 
			resources.ApplyResources(xrLabel11, "xrLabel11");
			xrLabel11.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.None)));
			xrLabel11.Name = "xrLabel11";
			xrLabel11.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel11.StyleName = "xrControlStyle1";
			xrLabel11.StylePriority.UseBorderColor = false;
			xrLabel11.StylePriority.UseBorders = false;
			xrLabel11.StylePriority.UsePadding = false;
			xrLabel11.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel10
			// 
			resources.ApplyResources(xrLabel10, "xrLabel10");
			xrLabel10.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.None)));
			xrLabel10.Name = "xrLabel10";
			xrLabel10.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel10.StyleName = "xrControlStyle1";
			xrLabel10.StylePriority.UseBorderColor = false;
			xrLabel10.StylePriority.UseBorders = false;
			xrLabel10.StylePriority.UsePadding = false;
			xrLabel10.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel9
			// 
			resources.ApplyResources(xrLabel9, "xrLabel9");
			xrLabel9.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.None)));
			xrLabel9.Name = "xrLabel9";
			xrLabel9.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel9.StyleName = "xrControlStyle1";
			xrLabel9.StylePriority.UseBorderColor = false;
			xrLabel9.StylePriority.UseBorders = false;
			xrLabel9.StylePriority.UsePadding = false;
			xrLabel9.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel8
			// 
			resources.ApplyResources(xrLabel8, "xrLabel8");
			xrLabel8.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.None)));
			xrLabel8.Name = "xrLabel8";
			xrLabel8.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel8.StyleName = "xrControlStyle1";
			xrLabel8.StylePriority.UseBorderColor = false;
			xrLabel8.StylePriority.UseBorders = false;
			xrLabel8.StylePriority.UsePadding = false;
			xrLabel8.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel7
			// 
			resources.ApplyResources(xrLabel7, "xrLabel7");
			xrLabel7.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.None)));
			xrLabel7.Name = "xrLabel7";
			xrLabel7.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel7.StyleName = "xrControlStyle1";
			xrLabel7.StylePriority.UseBorderColor = false;
			xrLabel7.StylePriority.UseBorders = false;
			xrLabel7.StylePriority.UsePadding = false;
			xrLabel7.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel6
			// 
			resources.ApplyResources(xrLabel6, "xrLabel6");
			xrLabel6.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.None)));
			xrLabel6.Name = "xrLabel6";
			xrLabel6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel6.StyleName = "xrControlStyle1";
			xrLabel6.StylePriority.UseBorderColor = false;
			xrLabel6.StylePriority.UseBorders = false;
			xrLabel6.StylePriority.UsePadding = false;
			xrLabel6.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel2
			// 
			resources.ApplyResources(xrLabel2, "xrLabel2");
			xrLabel2.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.None)));
			xrLabel2.Name = "xrLabel2";
			xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel2.StyleName = "xrControlStyle1";
			xrLabel2.StylePriority.UseBorderColor = false;
			xrLabel2.StylePriority.UseBorders = false;
			xrLabel2.StylePriority.UsePadding = false;
			xrLabel2.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel1
			// 
			resources.ApplyResources(xrLabel1, "xrLabel1");
			xrLabel1.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.None)));
			xrLabel1.Name = "xrLabel1";
			xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel1.StyleName = "xrControlStyle1";
			xrLabel1.StylePriority.UseBorderColor = false;
			xrLabel1.StylePriority.UseBorders = false;
			xrLabel1.StylePriority.UsePadding = false;
			xrLabel1.StylePriority.UseTextAlignment = false;
			// 
			// xrLabelWarn
			// 
			resources.ApplyResources(xrLabelWarn, "xrLabelWarn");
			xrLabelWarn.CanShrink = true;
			xrLabelWarn.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Details.Warning")});
			xrLabelWarn.Multiline = true;
			xrLabelWarn.Name = "xrLabelWarn";
			xrLabelWarn.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabelWarn.StylePriority.UseBackColor = false;
			xrLabelWarn.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel5
			// 
			xrLabel5.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
			resources.ApplyResources(xrLabel5, "xrLabel5");
			xrLabel5.Name = "xrLabel5";
			xrLabel5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel5.StyleName = "xrControlStyle1";
			xrLabel5.StylePriority.UseBorders = false;
			xrLabel5.StylePriority.UsePadding = false;
			xrLabel5.StylePriority.UseTextAlignment = false;
			// 
			// xrLabelM9
			// 
			xrLabelM9.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
			resources.ApplyResources(xrLabelM9, "xrLabelM9");
			xrLabelM9.Name = "xrLabelM9";
			xrLabelM9.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabelM9.StyleName = "xrControlStyle1";
			xrLabelM9.StylePriority.UseBorders = false;
			xrLabelM9.StylePriority.UsePadding = false;
			xrLabelM9.StylePriority.UseTextAlignment = false;
			// 
			// xrLabelM8
			// 
			xrLabelM8.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
			resources.ApplyResources(xrLabelM8, "xrLabelM8");
			xrLabelM8.Name = "xrLabelM8";
			xrLabelM8.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabelM8.StyleName = "xrControlStyle1";
			xrLabelM8.StylePriority.UseBorders = false;
			xrLabelM8.StylePriority.UsePadding = false;
			xrLabelM8.StylePriority.UseTextAlignment = false;
			// 
			// xrLabelM7
			// 
			xrLabelM7.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
			resources.ApplyResources(xrLabelM7, "xrLabelM7");
			xrLabelM7.Name = "xrLabelM7";
			xrLabelM7.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabelM7.StyleName = "xrControlStyle1";
			xrLabelM7.StylePriority.UseBorders = false;
			xrLabelM7.StylePriority.UsePadding = false;
			xrLabelM7.StylePriority.UseTextAlignment = false;
			// 
			// xrLabelM10
			// 
			xrLabelM10.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
			resources.ApplyResources(xrLabelM10, "xrLabelM10");
			xrLabelM10.Name = "xrLabelM10";
			xrLabelM10.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabelM10.StyleName = "xrControlStyle1";
			xrLabelM10.StylePriority.UseBorders = false;
			xrLabelM10.StylePriority.UsePadding = false;
			xrLabelM10.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel3
			// 
			xrLabel3.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
			resources.ApplyResources(xrLabel3, "xrLabel3");
			xrLabel3.Name = "xrLabel3";
			xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel3.StyleName = "xrControlStyle1";
			xrLabel3.StylePriority.UseBorders = false;
			xrLabel3.StylePriority.UsePadding = false;
			xrLabel3.StylePriority.UseTextAlignment = false;
			// 
			// xrLabelM12
			// 
			xrLabelM12.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
			resources.ApplyResources(xrLabelM12, "xrLabelM12");
			xrLabelM12.Name = "xrLabelM12";
			xrLabelM12.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabelM12.StyleName = "xrControlStyle1";
			xrLabelM12.StylePriority.UseBorders = false;
			xrLabelM12.StylePriority.UsePadding = false;
			xrLabelM12.StylePriority.UseTextAlignment = false;
			// 
			// xrLabelM11
			// 
			xrLabelM11.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
			resources.ApplyResources(xrLabelM11, "xrLabelM11");
			xrLabelM11.Name = "xrLabelM11";
			xrLabelM11.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabelM11.StyleName = "xrControlStyle1";
			xrLabelM11.StylePriority.UseBorders = false;
			xrLabelM11.StylePriority.UsePadding = false;
			xrLabelM11.StylePriority.UseTextAlignment = false;
			// 
			// xrLabelM2
			// 
			xrLabelM2.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
			resources.ApplyResources(xrLabelM2, "xrLabelM2");
			xrLabelM2.Name = "xrLabelM2";
			xrLabelM2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabelM2.StyleName = "xrControlStyle1";
			xrLabelM2.StylePriority.UseBorders = false;
			xrLabelM2.StylePriority.UsePadding = false;
			xrLabelM2.StylePriority.UseTextAlignment = false;
			// 
			// xrLabelM1
			// 
			xrLabelM1.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
			resources.ApplyResources(xrLabelM1, "xrLabelM1");
			xrLabelM1.Name = "xrLabelM1";
			xrLabelM1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabelM1.StyleName = "xrControlStyle1";
			xrLabelM1.StylePriority.UseBorders = false;
			xrLabelM1.StylePriority.UsePadding = false;
			xrLabelM1.StylePriority.UseTextAlignment = false;
			// 
			// xrLabelM3
			// 
			xrLabelM3.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
			resources.ApplyResources(xrLabelM3, "xrLabelM3");
			xrLabelM3.Name = "xrLabelM3";
			xrLabelM3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabelM3.StyleName = "xrControlStyle1";
			xrLabelM3.StylePriority.UseBorders = false;
			xrLabelM3.StylePriority.UsePadding = false;
			xrLabelM3.StylePriority.UseTextAlignment = false;
			// 
			// xrLabelM6
			// 
			xrLabelM6.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
			resources.ApplyResources(xrLabelM6, "xrLabelM6");
			xrLabelM6.Name = "xrLabelM6";
			xrLabelM6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabelM6.StyleName = "xrControlStyle1";
			xrLabelM6.StylePriority.UseBorders = false;
			xrLabelM6.StylePriority.UsePadding = false;
			xrLabelM6.StylePriority.UseTextAlignment = false;
			// 
			// xrLabelM5
			// 
			xrLabelM5.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
			resources.ApplyResources(xrLabelM5, "xrLabelM5");
			xrLabelM5.Name = "xrLabelM5";
			xrLabelM5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabelM5.StyleName = "xrControlStyle1";
			xrLabelM5.StylePriority.UseBorders = false;
			xrLabelM5.StylePriority.UsePadding = false;
			xrLabelM5.StylePriority.UseTextAlignment = false;
			// 
			// xrLabelM4
			// 
			xrLabelM4.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
			resources.ApplyResources(xrLabelM4, "xrLabelM4");
			xrLabelM4.Name = "xrLabelM4";
			xrLabelM4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabelM4.StyleName = "xrControlStyle1";
			xrLabelM4.StylePriority.UseBorders = false;
			xrLabelM4.StylePriority.UsePadding = false;
			xrLabelM4.StylePriority.UseTextAlignment = false;
			// 
			// GroupFooter1
			// 
			GroupFooter1.Controls.AddRange(new XRControl[] {
            this.xrLine2});
			resources.ApplyResources(GroupFooter1, "GroupFooter1");
			GroupFooter1.Level = 1;
			GroupFooter1.Name = "GroupFooter1";
			// 
			// xrLine2
			// 
			resources.ApplyResources(xrLine2, "xrLine2");
			xrLine2.Name = "xrLine2";
			// 
			// xrControlStyle1
			// 
			xrControlStyle1.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			xrControlStyle1.Name = "xrControlStyle1";
			xrControlStyle1.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
			// 
			// xrControlStyle2
			// 
			xrControlStyle2.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			xrControlStyle2.Name = "xrControlStyle2";
			xrControlStyle2.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
			xrControlStyle2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			// 
			// baselineActualDataSet1
			// 
			baselineActualDataSet1.DataSetName = "BaselineActualDataSet";
			baselineActualDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// GroupHeader2
			// 
			GroupHeader2.Controls.AddRange(new XRControl[] {
            this.xrLabel5,
            this.xrLabelM5,
            this.xrLabelM6,
            this.xrLabelM3,
            this.xrLabelM1,
            this.xrLabelM2,
            this.xrLabelM11,
            this.xrLabelM12,
            this.xrLabel3,
            this.xrLabelM10,
            this.xrLabelM7,
            this.xrLabelM8,
            this.xrLabelM9,
            this.xrLabelM4});
			resources.ApplyResources(GroupHeader2, "GroupHeader2");
			GroupHeader2.GroupFields.AddRange(new GroupField[] {
            new GroupField("RowId", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
			GroupHeader2.GroupUnion = DevExpress.XtraReports.UI.GroupUnion.WithFirstDetail;
			GroupHeader2.KeepTogether = true;
			GroupHeader2.Name = "GroupHeader2";
			GroupHeader2.RepeatEveryPage = true;
			// 
			// NormalizedSavingsReportTemplate
			// 
			Bands.AddRange(new Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.ReportHeader,
            this.GroupHeader1,
            this.GroupFooter1,
            this.GroupHeader2});
			DataMember = "Details";
			DataSource = baselineActualDataSet1;
			resources.ApplyResources(this, "$this");
			Scripts.OnBeforePrint = "BaselineActualTemplate_BeforePrint";
			ScriptsSource = resources.GetString("$this.ScriptsSource");
			StyleSheet.AddRange(new XRControlStyle[] {
            this.xrControlStyle1,
            this.xrControlStyle2});
			Version = "18.1";
			((ISupportInitialize)(xrTable1)).EndInit();
			((ISupportInitialize)(xyDiagram1)).EndInit();
			((ISupportInitialize)(sideBySideBarSeriesView1)).EndInit();
			((ISupportInitialize)(series1)).EndInit();
			((ISupportInitialize)(pointSeriesLabel1)).EndInit();
			((ISupportInitialize)(lineSeriesView1)).EndInit();
			((ISupportInitialize)(xrChart1)).EndInit();
			((ISupportInitialize)(baselineActualDataSet1)).EndInit();
			((ISupportInitialize)(this)).EndInit();

		}

		#endregion
	}
}
