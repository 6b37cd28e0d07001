/*
 * Sections the user can navigate to: tree view, import/export or settings.
 */
namespace Sytebex.Shell
{
    public enum SectionNavigationState
    {
        TreeView,
        ImportExport,
        Settings,
    }
}
