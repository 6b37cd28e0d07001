using DevExpress.XtraCharts;
using Sytebex.UI.Infrastructure.Resources;

namespace Sytebex.UI.Charts.ConcreteCharts
{
    /// <summary>
    /// A pie chart: its data comes as one bar series a slice, shown as a pie once shown; the chart
    /// kind button switches between the pie and the bars.
    /// </summary>
    public class PieChart : SwitchableChartBase
    {
        public PieChart()
            : base(ViewType.Bar, ViewType.Pie, Strings.Pie_Chart)
        {
        }

        public void SwitchToPieView()
        {
            if (!IsSwitched)
                SwitchChartKind();
        }
    }
}
