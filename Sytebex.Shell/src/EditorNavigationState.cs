/*
 * Editor navigation states, one per project entity or rate item kind, plus None.
 */
namespace Sytebex.Shell
{
    public enum EditorNavigationState
    {
        None,
        Project,
        Site,
        Area,
        Meter,
        Variable,
        Weather,
        VariableDefinition,
        Modification,
        Measure,
        Reports,
        RateGroup,
        Rate,
        RateConsumptionItem,
        RateDemandItem,
        RatePowerFactorItem,
        RateMaxMinMonthlyItem,
        VariableCharge
    }
}
