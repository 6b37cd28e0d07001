/*
 * Names which data grid a refresh message targets, one member per grid kind.
 */
namespace Sytebex.Shell
{
    public enum DataGridRefreshMessageTarget
    {
        BillsGrid,
        AreaHistoryItemGrid,
        VariableAdjustmentGrid,
        VariableRegisterGrid,
        WeatherHistoryGrid,
        ModificationGrid,
        ProjectNotesGrid,
        MeterNotesGrid,
        ProjectEventsGrid,
        SiteEventsGrid,
        AreaEventsGrid,
        MeterEventsGrid,
    }
}
