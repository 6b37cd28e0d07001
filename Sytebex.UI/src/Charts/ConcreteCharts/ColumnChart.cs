using DevExpress.XtraCharts;

namespace Sytebex.UI.Charts.ConcreteCharts
{
    /// <summary>
    /// A column chart: its series are bars, which the chart kind button shows as lines.
    /// </summary>
    public class ColumnChart : SwitchableChartBase
    {
        public ColumnChart()
            : base(ViewType.Bar, ViewType.Line, "Line Chart")
        {
            // Charts copied from this one give their bars a gradient fill through the template.
            Chart.SeriesTemplate.ViewType = ViewType.Bar;
        }
    }
}
