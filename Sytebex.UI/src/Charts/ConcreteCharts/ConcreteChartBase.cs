using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Sytebex.UI.Charts.ConcreteCharts
{
    /// <summary>
    /// A user control holding one SytebexChart that fills it. The concrete charts derive from it, so
    /// a ChartHolder binds their data through IChart.Chart.
    /// </summary>
    public class ConcreteChartBase : XtraUserControl, IChart
    {
        public ConcreteChartBase()
        {
            Chart = new SytebexChart { Dock = DockStyle.Fill, Name = "Chart" };
            Controls.Add(Chart);
        }

        public SytebexChart Chart { get; private set; }
    }
}
