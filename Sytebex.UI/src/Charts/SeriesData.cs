/*
 * Describes one chart series independently of DevExpress objects. SytebexChart.BindData turns each
 * instance into a Series and matches it by Name.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraCharts;

namespace Sytebex.UI.Charts
{
	public class SeriesData
	{
		public SeriesData()
		{
			DataPoints = new List<IDataPoint>();
			ViewType = ViewType.Line;
			ValueAsPercent = false;
			ShowLegend = true;
			DashStyle = DashStyle.Solid;
			// Transparent marks that no color was chosen, so the chart keeps its default.
			Color = Color.Transparent;
		}

		public string Name { get; set; }

		public string Title { get; set; }

		public bool ShowLegend { get; set; }

		public string ValueFormat { get; set; }

		public ViewType ViewType { get; set; }

		public DashStyle DashStyle { get; set; }

		public Color Color { get; set; }

		public IList<IDataPoint> DataPoints { get; set; }

		public bool ValueAsPercent { get; set; }

		public object Tag { get; set; }
	}
}
