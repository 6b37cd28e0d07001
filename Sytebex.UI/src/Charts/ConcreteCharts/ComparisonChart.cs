namespace Sytebex.UI.Charts.ConcreteCharts
{
    /// <summary>
    /// A comparison chart: items side by side, on a primary and a secondary axis.
    /// </summary>
    public class ComparisonChart : ConcreteChartBase
    {
    }
}
