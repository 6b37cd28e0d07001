/*
 * Draws the scenario chart and handles the events of the chart, the bill-range editors and the
 * data grid in this part of ScenarioView. DrawChart binds the view model's chart data, styles the
 * series, builds X-axis labels and bar widths from the first data series, and adds event and
 * modification annotations; the events and zero-actuals checkboxes redraw through it. The CUSUM
 * checkbox and the month-markers checkbox share state: turning CUSUM on stores and clears the
 * markers choice, and turning it off restores it. The chart can be copied to the clipboard or
 * saved as BMP, and the bottom panel keeps a stored share of the view's height across resizes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Charts.Native;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Data.Model;
using Sytebex.Data.Model.Enums;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;
using Sytebex.UI.Charts;
using Sytebex.UI.Charts.ConcreteCharts;
using Sytebex.UI.Infrastructure.Utils;

namespace Sytebex.Shell.View
{
	public partial class ScenarioView : BaseView
	{
		private void DrawChart()
		{
			colorSettings = Application.DataReader.GetColorSettings(ColorItemType.Scenario);
			_scenarioChart.Chart.BindData(ViewModel.ChartViewModel.Data);

			// Установить видимость лэйблов для серии
			var series = _scenarioChart.Chart.Series["Actual"];
			if (series != null)
			{
				// Labels show only when markers are wanted and CUSUM is off, the same rule
				// chkShowMonthMarkers_CheckedChanged applies.
				if (chkShowMonthMarkers.Checked && !_cusum.Checked)
					series.LabelsVisibility = DefaultBoolean.True;
				else
					series.LabelsVisibility = DefaultBoolean.False;
				// With CUSUM on, the overlap mode is left as it was set by an earlier redraw.
				if (!_cusum.Checked)
					series.Label.ResolveOverlappingMode = ResolveOverlappingMode.JustifyAllAroundPoint;
				series.Label.ResolveOverlappingMinIndent = 5;
				series.Label.BackColor = Color.Transparent;
				series.Label.Border.Visibility = DefaultBoolean.False;
			}

			var points = _scenarioChart.Chart.Series.Where(x => x.SeriesView is PointSeriesView).Select(y => y.SeriesView as PointSeriesView);
			if (points != null) foreach (var point in points) point.PointMarkerOptions.Kind = MarkerKind.Square;
			var bars = _scenarioChart.Chart.Series.Where(x => x.SeriesView is BarSeriesView).Select(y => y.SeriesView as BarSeriesView);
			if (bars != null) foreach (var bar in bars) bar.FillStyle.FillMode = FillMode.Solid;

			var diagram = (XYDiagram)_scenarioChart.Chart.Diagram;
			if (diagram != null)
			{
				var xAxis = diagram.AxisX;
				xAxis.CustomLabels.Clear();
				DevExpress.Charts.Native.ISeries series1 = _scenarioChart.Chart.Series.FirstOrDefault();
				SeriesData source = ViewModel.ChartViewModel.Data.DataSeries.FirstOrDefault();

				if (series1 != null && source != null && source.DataPoints.Count > 0)
				{
					IDataPoint first = source.DataPoints.FirstOrDefault();
					IDataPoint last = source.DataPoints.LastOrDefault();
					// Each data point's Tag must hold a DateTime, or these casts throw.
					DateTime dateTime1 = (DateTime)first.Tag;
					DateTime dateTime2 = (DateTime)last.Tag;
					// Average days per chart point: a span of 330 days over 12 points gives 27.5,
					// so labels use "MMM yyyy"; under 15 days per point they use the short date
					// pattern.
					double num = dateTime2.Subtract(dateTime1).TotalDays / series1.Points.Count();
					if (ViewModel.ChartKind.ChartKind == TuningChartKind.Time)
					{
						xAxis.Tickmarks.MinorVisible = false;
						xAxis.Label.ResolveOverlappingOptions.AllowHide = true;
						xAxis.Label.ResolveOverlappingOptions.AllowRotate = true;
						xAxis.Label.ResolveOverlappingOptions.AllowStagger = false;
						var lablePattern = num < 15d ? "d" : "MMM yyyy";
						foreach (IDataPoint point in source.DataPoints)
							xAxis.CustomLabels.Add(new CustomAxisLabel(((DateTime)point.Tag).ToString(lablePattern), point.X));
					}

					// num is reused as axis units per point, and each bar gets 80% of it: a range
					// of 12 over 12 points gives width 0.8.
					num = (xAxis.WholeRange.MaxValueInternal - xAxis.WholeRange.MinValueInternal) / series1.Points.Count();
					if (bars != null)
					{
						foreach (var bar in bars)
							bar.BarWidth = num - num * 0.2;
					}
				}

				// Annotations are cleared on every redraw so toggling the checkboxes does not
				// stack duplicates.
				diagram.DefaultPane.Annotations.Clear();
				if (ViewModel.ChartKind.ChartKind == TuningChartKind.Time)
				{
					// One counter numbers both lists, so after 3 events the first modification is
					// numbered 4.
					var anNumber = 0;
					if (chkShowEvents.Checked)
					{
						foreach (var e in ViewModel.meter.EventItems.Distinct())
						{
							anNumber++;
							ChartUtils.CreateAnnotation(e.Date, e.Note, anNumber, diagram);
						}
					}

					if (chkShowModifications.Checked)
					{
						// Only pre-retrofit modifications flagged to add an event on the meter are
						// annotated.
						var modifications = Application.DataReader.GetModifications(ViewModel.MeterId).Where(x => x.AddEventOnMeter && x.TuningType == TuningType.PreRetrofit)
							.ToList();
						foreach (var p in modifications)
						{
							anNumber++;
							ChartUtils.CreateAnnotation(p.StartDate, p.Name, anNumber, diagram);
						}
					}
				}
			}

			_scenarioChart.Chart.Refresh();
		}

		/// <summary>
		/// Rejects a bill count outside the valid range. With 24 bills and start 5, the maximum is
		/// 20 normally and 19 under CUSUM; the minimum is 1 under CUSUM, otherwise the tuning
		/// minimum.
		/// </summary>
		private void _scenNumOfBills_EditValueChanging(object sender, ChangingEventArgs e)
		{
			var val = Convert.ToInt32(e.NewValue);
			int minVal = _viewModel.IsCusum ? 1 : TuningConstants.MinimumBillsToTune;
			var maxVal = _viewModel.RegisterBillCount - _viewModel.StartBillNumber + (_viewModel.IsCusum ? 0 : 1);
			if (val < minVal || val > maxVal)
				e.Cancel = true;
		}

		/// <summary>
		/// Mirrors the count check so start plus count stays within the bills: with 24 bills and a
		/// count of 12, the start may be at most 13, or 12 under CUSUM.
		/// </summary>
		private void _startBillNumber_EditValueChanging(object sender, ChangingEventArgs e)
		{
			var val = Convert.ToInt32(e.NewValue);
			var maxVal = _viewModel.RegisterBillCount - _viewModel.ScenarioNumOfBills + (_viewModel.IsCusum ? 0 : 1);
			if (val < 1 || val > maxVal)
				e.Cancel = true;
		}

		private void _gridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			if (e.MenuType == GridMenuType.Row)
				_contextMenu.CreatelMenuItems(e.Menu, GridMenuType.Row);
		}

		private void chkShowMonthMarkers_CheckedChanged(object sender, EventArgs e)
		{
			var series = _scenarioChart.Chart.Series["Actual"];
			if (series != null)
			{
				if (chkShowMonthMarkers.Checked && !_cusum.Checked)
					series.LabelsVisibility = DefaultBoolean.True;
				else
					series.LabelsVisibility = DefaultBoolean.False;
			}
		}

		private void _cusum_CheckedChanged(object sender, EventArgs e)
		{
			// The markers choice is saved before clearing it so unchecking CUSUM can restore it.
			if (_cusum.Checked)
			{
				// сохраняю состояние по грани
				savedShowMonthMarkers = chkShowMonthMarkers.Checked;
				chkShowMonthMarkers.Checked = false;
			}
			else
				chkShowMonthMarkers.Checked = savedShowMonthMarkers;

			// Markers stay disabled under CUSUM so they cannot be switched back on while labels
			// are suppressed.
			chkShowMonthMarkers.Enabled = !_cusum.Checked;
		}

		private void gridView1_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) _gridView.ClearSelection();
		}

		private void _grid_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Marking Ctrl+Tab as an input key lets it reach the grid's key handler instead of
			// moving focus.
			if (e.Control && e.KeyCode == Keys.Tab)
			{
				e.IsInputKey = true;
			}
		}

		private void _grid_ProcessGridKey(object sender, KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == Keys.Tab)
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
				// Asks for the next tab page, or the previous one when Shift is held.
				Messages.Request.NextTabPage.Send(new NextTabPageMessage(GetType(), !e.Shift));
			}
		}

		private void _gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// The flag is reset at once so only the first focus change after a chart click is
			// affected; a single selected cell then moves to the focused row in the focused
			// column.
			if (isGridRowFocusedByChart)
			{
				isGridRowFocusedByChart = false;
				if (_gridView.GetSelectedCells().Count() == 1)
				{
					_gridView.ClearSelection();
					_gridView.SelectCell(e.FocusedRowHandle, _gridView.FocusedColumn);
				}
			}
		}

		private void _chartVisible_CheckedChanged(object sender, EventArgs e)
		{
			labelXaxis.Visible =_chartVisible.Checked;
			_axisType.Visible = _chartVisible.Checked;
			_cusum.Visible = _chartVisible.Checked;
			chkShowEvents.Visible = _chartVisible.Checked;
			chkShowModifications.Visible = _chartVisible.Checked;
			chkShowMonthMarkers.Visible = _chartVisible.Checked;
			chkHideZeroActuals.Visible = _chartVisible.Checked;
			panelBottom.Visible = _chartVisible.Checked;
			splitterControl1.Visible = _chartVisible.Checked;
			// The top panel gets a 3-pixel bottom padding only while the chart area is shown.
			panelTop.Padding = new Padding {Bottom = _chartVisible.Checked ? 3 : 0};
		}

		private void _scenarioChart_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				popupMenuScenarioChart.ShowPopup(_scenarioChart.PointToScreen(e.Location));
		}

		private Bitmap GetBitmapChart()
		{
			// The 1x1 bitmap is replaced once the export succeeds; if the export throws, the
			// exception leaves after the stream is closed.
			var bitmap = new Bitmap(1, 1, PixelFormat.Format24bppRgb);
			var ms = new MemoryStream();
			try
			{
				_scenarioChart.Chart.ExportToImage(ms, ImageFormat.Bmp);
				ms.Seek(0, SeekOrigin.Begin);
				// Bitmap keeps reading from its source stream, so a copy is taken before that
				// stream is closed in finally.
				using (var image = new Bitmap(ms))
					bitmap = new Bitmap(image);
			}
			finally
			{
				ms.Close();
			}

			return bitmap;
		}

		private void barSubItemCTC_BMP_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The clipboard is cleared first; on any failure an error text is copied in place of
			// the image.
			ThreadUtils.ClearClipBoard();

			try
			{
				ThreadUtils.CopyToClipBoard(GetBitmapChart());
			}
			catch
			{
				ThreadUtils.CopyToClipBoard("An error occurred while copying to the buffer");
			}
		}

		private void barButtonItemSTF_ItemClick(object sender, ItemClickEventArgs e)
		{
			// AddExtension is false, so the file name is used exactly as entered.
			var dlg = new SaveFileDialog
			{
				InitialDirectory = ChartUtils.GetDefaultDataFolder(),
				DefaultExt = "bmp",
				AddExtension = false,
				Filter = "BMP (*.bmp)|*.bmp",
				RestoreDirectory = true,
				Title = "Save file as..."
			};
			if (dlg.ShowDialog() != DialogResult.OK)
				return;
			_scenarioChart.Chart.ExportToImage(dlg.FileName, ImageFormat.Bmp);
		}

		private void ScenarioView_Resize(object sender, EventArgs e)
		{
			// The stored fraction is the share of height above the bottom panel: height 600 and
			// 0.4 give a 360-pixel bottom panel.
			var bottomHeight = (int) Math.Round(Height * splitterPositionPercent);
			panelBottom.Height = Height - bottomHeight;
		}

		private void splitterControl1_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// Inverse of the resize step: (600 - 360) / 600 stores 0.4.
			splitterPositionPercent = (double) (Height - panelBottom.Height)/Height;
		}

		private void _touPeriod_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
		{
			if (ViewModel == null)
				return;
			// The period text is blanked while the TOU type is still its default value.
			if (ViewModel.TouType == default(TouType))
				e.DisplayText = string.Empty;
		}

		private void chkShowEvents_CheckedChanged(object sender, EventArgs e)
		{
			DrawChart();
		}

		private void chkHideZeroActuals_CheckedChanged(object sender, EventArgs e)
		{
			// The checkbox hides zero actuals, so the visibility flag is its inverse before
			// redrawing.
			ViewModel.IsZeroActualsVisible = !chkHideZeroActuals.Checked;
			DrawChart();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			// Disposes designer-created components only on explicit disposal, not during
			// finalization.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
