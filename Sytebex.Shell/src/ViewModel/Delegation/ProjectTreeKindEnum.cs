/*
 * Defines six named kinds, numbered 0 to 5 in declaration order.
 */
namespace Sytebex.Shell.ViewModel.Delegation
{
    public enum ProjectTreeKindEnum
    {
        /// <summary>
        /// As value zero, ProjectTree is the enum's default value.
        /// </summary>
        ProjectTree,
        ListView,
        WeatherItems,
        ReportsTree,
        VariableDefinitionItems,
        Rates
    }
}
