namespace Sytebex.UI.Charts.ConcreteCharts
{
    /// <summary>
    /// A table chart: one value an item, as the table chart data gives them.
    /// </summary>
    public class TableChart : ConcreteChartBase
    {
    }
}
