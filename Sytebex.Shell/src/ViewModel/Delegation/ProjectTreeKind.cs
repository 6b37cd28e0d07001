/*
 * Project tree kinds: main tree, list view, weather, reports, variable definitions or rates.
 */
namespace Sytebex.Shell.ViewModel.Delegation
{
    public enum ProjectTreeKind
    {
        ProjectTree,
        ListView,
        WeatherItems,
        ReportsTree,
        VariableDefinitionItems,
        Rates
    }
}
