/*
 * A DevExpress chart control that renders a ChartData model. BindData copies the title, the
 * per-area axis settings and the series into the control inside BeginInit/EndInit and
 * SuspendLayout/ResumeLayout scopes, rebuilding every series on each call. The constructor hooks
 * custom-draw events that forward to ChartUtils. Two view subclasses change the crosshair polygon
 * size for line and point series once BindData registers them with the series view factory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Charts.Native;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;
using Sytebex.UI.Charts.Data;

namespace Sytebex.UI.Charts
{
	public class SytebexChart : ChartControl, IChartDataBindable
	{
		/// <summary>
		/// Holds the data from the most recent BindData call and is null until the first bind.
		/// </summary>
		public ChartData chartData;

		public SytebexChart()
		{
			ApplyCustomization(this);
			chartData = null;
		}

		public void BindData(ChartData data)
		{
			chartData = data;
			BeginInit();

			// diagram;
			var diagram = Diagram as XYDiagram ?? new XYDiagram();
			((ISupportInitialize) diagram).BeginInit();

			// chart;
			SuspendLayout();

			// title;
			if (Titles.Count == 0)
			{
				Titles.Add(new ChartTitle());
			}
			Titles[0].WordWrap = true;
			Titles[0].MaxLineCount = 5;
			Titles[0].Text = data.Title;
			Titles[0].Font = data.TitleFont;
			// Base pattern for crosshair values: a cost chart with symbol $ gives "${V:n0}", and a
			// non-cost chart gives "{V:n0}"; the :n0 part is later swapped for a series'
			// ValueFormat.
			var valueNumericFormat = (data.IsCost ? data.CurrencySymbol : string.Empty) + "{V:n0}";

			// Every area writes to the same single diagram, so when there are several areas the
			// settings of the last one stand.
			foreach (ChartAreaData chartAreaData in data.ChartAreasData)
			{
				// axis-x;
				diagram.AxisX.Title.Visibility = DefaultBoolean.False;
				if (chartAreaData.AxisXTitle != null)
				{
					diagram.AxisX.Title.Visibility = DefaultBoolean.True;
					diagram.AxisX.Title.Text = chartAreaData.AxisXTitle;
					diagram.AxisX.Title.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point);
				}

				// axis-y;
				diagram.AxisY.Title.Visibility = DefaultBoolean.False;
				if (chartAreaData.AxisYTitle != null)
				{
					diagram.AxisY.Title.Visibility = DefaultBoolean.True;
					diagram.AxisY.Title.Text = chartAreaData.AxisYTitle;
					diagram.AxisY.Title.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point);
				}

				// axes y2;
				if (chartAreaData.AxisY2Title != null)
				{
					if (diagram.SecondaryAxesY.Count == 0)
					{
						diagram.SecondaryAxesY.Add(new SecondaryAxisY());
					}
					diagram.SecondaryAxesY[0].Visibility = DefaultBoolean.True;
					diagram.SecondaryAxesY[0].Title.Visibility = DefaultBoolean.True;
					diagram.SecondaryAxesY[0].Title.Text = chartAreaData.AxisY2Title;
					diagram.SecondaryAxesY[0].Title.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point);
				}
				else
				{
					// Without a y2 title, an existing secondary axis keeps its own visibility but
					// hides its title.
					if (diagram.SecondaryAxesY.Count > 0)
					{
						diagram.SecondaryAxesY[0].Title.Visibility = DefaultBoolean.False;
					}
				}

				// axis-y custom formatting;
				if (chartAreaData.AxisYLabelFormat != null)
				{
					if (chartAreaData.AxisYLabelFormat.Equals("C"))
					{
						diagram.AxisY.Label.TextPattern = "{V:C" + chartAreaData.AxisYLabelPrecision + "}";
					}
					else
					{
						// Builds a grouped pattern with fixed decimals: precision 2 gives
						// "{V:#,#.00}" and precision 0 gives "{V:#,#}", while format C with
						// precision 2 gives "{V:C2}".
						diagram.AxisY.Label.TextPattern = "{V:#,#";
						if (chartAreaData.AxisYLabelPrecision > 0)
						{
							diagram.AxisY.Label.TextPattern += ".";
							for (var i = 0; i < chartAreaData.AxisYLabelPrecision; i++)
							{
								diagram.AxisY.Label.TextPattern += "0";
							}
						}
						diagram.AxisY.Label.TextPattern += "}";
					}
				}
				// The y2 format applies only when a secondary axis already exists, for example
				// after an area with AxisY2Title has added one.
				if (chartAreaData.AxisY2LabelFormat != null && diagram.SecondaryAxesY.Count > 0)
				{
					if (chartAreaData.AxisY2LabelFormat.Equals("C"))
					{
						diagram.SecondaryAxesY[0].Label.TextPattern = "{V:C" + chartAreaData.AxisY2LabelPrecision + "}";
					}
					else
					{
						diagram.SecondaryAxesY[0].Label.TextPattern = "{V:#,#";
						if (chartAreaData.AxisY2LabelPrecision > 0)
						{
							diagram.SecondaryAxesY[0].Label.TextPattern += ".";
							for (var i = 0; i < chartAreaData.AxisY2LabelPrecision; i++)
							{
								diagram.SecondaryAxesY[0].Label.TextPattern += "0";
							}
						}
						diagram.SecondaryAxesY[0].Label.TextPattern += "}";
					}
				}

				// axis-x custom labels;
				diagram.AxisX.CustomLabels.Clear();
				// The existing custom labels were cleared just above, so labels from an earlier
				// bind do not accumulate.
				if (chartAreaData.AxisXCustomLabels.Count > 0)
				{
					foreach (var customLabel in chartAreaData.AxisXCustomLabels)
					{
						diagram.AxisX.CustomLabels.Add(new CustomAxisLabel(customLabel.Name, customLabel.AxisValue));
					}
				}

				// axis-y custom labels;
				diagram.AxisY.CustomLabels.Clear();
				if (chartAreaData.AxisYCustomLabels.Count > 0)
				{
					foreach (var customLabel in chartAreaData.AxisYCustomLabels)
					{
						diagram.AxisY.CustomLabels.Add(new CustomAxisLabel(customLabel.Name, customLabel.AxisValue));
					}
				}

				// axis-x label settings;
				if (chartAreaData.AxisXLabelSettings != null)
				{
					diagram.AxisX.Label.ResolveOverlappingOptions.AllowHide = chartAreaData.AxisXLabelSettings.AllowHide;
					diagram.AxisX.Label.ResolveOverlappingOptions.AllowRotate = chartAreaData.AxisXLabelSettings.AllowRotate;
					diagram.AxisX.Label.ResolveOverlappingOptions.AllowStagger = chartAreaData.AxisXLabelSettings.AllowStagger;
					diagram.AxisX.Label.Angle = chartAreaData.AxisXLabelSettings.Angle;
				}
			}

			// The configured diagram is installed only when the current one is missing or is
			// already an XYDiagram; any other diagram type stays in place, and the newly
			// configured one is dropped.
			if (Diagram == null || Diagram is XYDiagram)
			{
				Diagram = diagram;
			}

			// The factory is called statically, so swapping the Line and Point views for these
			// subclasses reaches every series created afterwards, not just this chart's.
			SeriesViewFactory.UnregisterSeriesView(ViewType.Line);
			SeriesViewFactory.RegisterSeriesView(ViewType.Line, new SytebexLineSeriesView());

			SeriesViewFactory.UnregisterSeriesView(ViewType.Point);
			SeriesViewFactory.RegisterSeriesView(ViewType.Point, new SytebexPointSeriesView());

			// All series are dropped here, so the Series[name] lookup below finds an existing
			// series only when data holds duplicate names; in that case the later entry reuses the
			// first series and replaces its points.
			Series.Clear();

			foreach (var dataSeries in data.DataSeries)
			{
				if (Series[dataSeries.Name] == null)
				{
					var series = new Series(dataSeries.Name, dataSeries.ViewType);
					Series.Add(series);
				}

				var series1 = Series[dataSeries.Name];
				series1.Tag = dataSeries.Tag; 
				series1.LegendText = dataSeries.Title;
				series1.ShowInLegend = dataSeries.ShowLegend;
				series1.ChangeView(dataSeries.ViewType);

				// These casts depend on ChangeView having just set the matching view type.
				if (dataSeries.ViewType == ViewType.Line)
				{
					((LineSeriesView) series1.View).LineStyle.DashStyle = dataSeries.DashStyle;
				}
				else if (dataSeries.ViewType == ViewType.Bar)
				{
					((BarSeriesView) series1.View).FillStyle.FillMode = FillMode.Gradient;
					((RectangleGradientFillOptions)((BarSeriesView)series1.View).FillStyle.Options).GradientMode = RectangleGradientMode.RightToLeft;
				}

				// Transparent, the SeriesData default, means the chart keeps its own color; each
				// point's color below follows the same rule.
				if (dataSeries.Color != Color.Transparent)
				{
					series1.View.Color = dataSeries.Color;
				}

				IList<IDataPoint> dataPoints = dataSeries.DataPoints;
				series1.Points.Clear();
				if (dataPoints.Count > 0)
				{
					foreach (var dataPoint in dataPoints)
					{
						var seriesPoint = new SeriesPoint(dataPoint.X, dataPoint.Y);
						if ((Color) dataPoint.Color != Color.Transparent)
							{
							seriesPoint.Color = (Color) dataPoint.Color;
							}
						seriesPoint.Tag = dataPoint.Tag;
						series1.Points.Add(seriesPoint);
					}
				}

				// For example, legend text Gas on a cost chart with $ and ValueFormat n2 gives
				// "Gas: ${V:n2}"; only the ":n0" text is replaced.
				series1.CrosshairLabelPattern = series1.LegendText + ": " +  (string.IsNullOrEmpty(dataSeries.ValueFormat) ? valueNumericFormat : valueNumericFormat.Replace(":n0", ":" + dataSeries.ValueFormat));
				// Percent labels take precedence over cost formatting, and the pie branch matches
				// the exact Pie3DSeriesLabel type only, appending the share of the total after the
				// value.
				if (dataSeries.ValueAsPercent)
				{
					series1.Label.TextPattern = "{VP:0.00%}";
				}
				else if (data.IsCost)
				{
					if (series1.Label.GetType() == typeof(Pie3DSeriesLabel))
					{
						series1.Label.TextPattern = "{V:C0}({VP:0.##%})";
					}
					else
					{
						series1.Label.TextPattern = "{V:C0}";
					}
				}
				else
				{
					if (series1.Label.GetType() == typeof(Pie3DSeriesLabel))
					{
						series1.Label.TextPattern = "{V:#,#}({VP:0.##%})";
					}
					else
					{
						series1.Label.TextPattern = "{V:#,#}";
					}
				}
			}

			// Walks backward so that RemoveAt does not shift indices still to be visited, and
			// removes any series whose name is absent from data.
			for (var i = Series.Count - 1; i >= 0; i--)
			{
				Series s = Series[i];
				if (data.DataSeries.All(ds => ds.Name != s.Name))
				{
					Series.RemoveAt(i);
				}
			}

			ResumeLayout();

			((ISupportInitialize) diagram).EndInit();
			EndInit();
		}

		public void ApplyCustomization(SytebexChart chart)
		{
			// Each call subscribes the draw handlers again; the constructor calls it once.
			chart.DoubleBuffered = true;
			chart.BorderOptions.Color = SystemColors.ActiveCaption;
			chart.BorderOptions.Thickness = 1;
			chart.CustomDrawSeries += this.Chart_CustomDrawSeries;
			chart.CustomDrawSeriesPoint += this.Chart_CustomDrawSeriesPoint;
		}

		private void Chart_CustomDrawSeries(object sender, CustomDrawSeriesEventArgs e)
		{
			ChartUtils.CustomDrawSeries(sender, e);
		}

		private void Chart_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
		{
			ChartUtils.CustomDrawSeriesPoint(sender, e);
		}
	}

	public class SytebexPointSeriesView : PointSeriesView
	{
		/// <summary>
		/// Registered by BindData for Point series, this returns the base crosshair polygon size
		/// less one.
		/// </summary>
		protected override int CalculateCrosshairPolygonSize(XYDiagramMappingBase diagramMapping, RefinedPoint refinedPoint)
		{
			return base.CalculateCrosshairPolygonSize(diagramMapping, refinedPoint) - 1;
		}
	}

	public class SytebexLineSeriesView : LineSeriesView
	{
		/// <summary>
		/// Registered by BindData for Line series, this returns the base crosshair polygon size
		/// less three.
		/// </summary>
		protected override int CalculateCrosshairPolygonSize(XYDiagramMappingBase diagramMapping, RefinedPoint refinedPoint)
		{
			return base.CalculateCrosshairPolygonSize(diagramMapping, refinedPoint) - 3;
		}
	}
}
