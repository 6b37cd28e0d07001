namespace Sytebex.UI.Charts.ConcreteCharts
{
    /// <summary>
    /// A stacked area chart: one area a utility, month by month.
    /// </summary>
    public class AreaStackedChart : ConcreteChartBase
    {
    }
}
