/*
 * Value type describing one scenario chart entry: entity id, name, equation member kind and chart
 * kind.
 */
namespace Sytebex.Shell.ViewModel
{
    public struct ScenarioChartItem
    {
        public long EntityId;
        public string Name;
        public Sytebex.Data.Model.TuningEquationMemberKind EquationMemberKind;
        public Sytebex.Data.Model.TuningChartKind ChartKind;
    }
}
