namespace Sytebex.UI.Charts.ConcreteCharts
{
    /// <summary>
    /// The chart of a tuning: bills, fitlines and their statistics, as the tuning view binds them.
    /// </summary>
    public class TuningChart : ConcreteChartBase
    {
    }
}
