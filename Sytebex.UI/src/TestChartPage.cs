/*
 * Fills the page's chart controls with random sample data. Bind checks each control in
 * flowLayoutPanel1 by exact type: comparison charts get GetData's two-series set and the pie chart
 * gets GetData2's single series.
 */
using System;
using System.Windows.Forms;
using Sytebex.UI.Charts;
using Sytebex.UI.Charts.ConcreteCharts;

namespace Sytebex.UI {
    public partial class TestChartPage : UserControl {
        public TestChartPage() {
            InitializeComponent();
        }

        public void Bind() {
            // Each control in the panel must implement IChart, since the foreach casts it.
            foreach(IChart chart in flowLayoutPanel1.Controls) {
                Type t = chart.GetType();
                // Exact type match, so subclasses and other chart types get no data here.
                if(t == typeof(ComparisonChart)) {
                    chart.Chart.BindData(GetData());
                }
                if (t == typeof(PieChart)) {
                    ((PieChart)chart).Chart.BindData(GetData2());
                }
            }
        }

        /// <summary>
        /// One shared instance avoids close calls reseeding alike and repeating values.
        /// </summary>
        private static readonly Random _random = new Random();

        public ChartData GetData() {
			var chartConfiguration = new ChartData(){Title = "Comparison of Actual kBtu/Sq.Ft."};
			chartConfiguration.ChartAreasData.Add(new ChartAreaData(){Name = "ChartArea", AxisYTitle = "kBtu", AxisY2Title = "kBtu/Sq.Ft."});
			var seriesData = new SeriesData(){Name = "Series1", Title = "kBtu"};
			// Both series share the labels "Site 1" to "Site 25"; values fall in [0, 1000) here
			// and [0, 7) below.
			for(int i=1; i <= 25; i++) {
				seriesData.DataPoints.Add(new DataPoint<string, double>(String.Format("Site {0}", i), _random.NextDouble() * 1000));
			}		
			chartConfiguration.DataSeries.Add(seriesData);
			var seriesData2 = new SeriesData(){Name = "Series2", Title = " kBtu/Sq.Ft."};
			for(int i=1; i <= 25; i++) {
				seriesData2.DataPoints.Add(new DataPoint<string, double>(String.Format("Site {0}", i), _random.NextDouble() * 7));
			}		
			chartConfiguration.DataSeries.Add(seriesData2);

			return chartConfiguration;
        }

        public ChartData GetData2() {
            var chartConfiguration = new ChartData() { Title = "Total kBtu by Utility Type" };
            var seriesData = new SeriesData() { Name = "Series1", Title = "kBtu" };
            // Five points, "Utility 1" to "Utility 5", each in [0, 1000).
            for (int i = 1; i <= 5; i++) {
                seriesData.DataPoints.Add(new DataPoint<string, double>(String.Format("Utility {0}", i), _random.NextDouble() * 1000));
            }
            chartConfiguration.DataSeries.Add(seriesData);
            return chartConfiguration;
        }
    }
}
