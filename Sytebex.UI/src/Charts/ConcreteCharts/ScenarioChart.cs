namespace Sytebex.UI.Charts.ConcreteCharts
{
    /// <summary>
    /// The chart of a scenario, as the scenario view binds it.
    /// </summary>
    public class ScenarioChart : ConcreteChartBase
    {
    }
}
