/*
 * Value type for one tuning chart entry, with the same four fields as ScenarioChartItem.
 */
namespace Sytebex.Shell.ViewModel
{
    public struct TuningChartItem
    {
        public long EntityId;
        public string Name;
        public Sytebex.Data.Model.TuningEquationMemberKind EquationMemberKind;
        public Sytebex.Data.Model.TuningChartKind ChartKind;
    }
}
