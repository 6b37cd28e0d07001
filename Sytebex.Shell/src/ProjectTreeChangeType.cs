/*
 * Kinds of project tree change, from node rename, create and delete to refreshes and data updates.
 */
namespace Sytebex.Shell
{
    public enum ProjectTreeChangeType
    {
        RenameNode,
        CreateNode,
        DeleteNode,
        DeleteSelectedNodes,
        RefreshReportGroupReports,
        SiteWeatherNode,
        SiteWeatherNodeTMY,
        SelectNode,
        UpdateDataObject,
        UpdateNodeData,
    }
}
