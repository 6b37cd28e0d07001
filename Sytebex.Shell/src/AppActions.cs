/*
 * Choices offered after non-zero warnings or errors, and on save; errors have no save-anyway
 * choice.
 */
namespace Sytebex.Shell
{
    public enum NotZeroWarningAction
    {
        SaveAnyway,
        DontSaveAnything,
        StopForFutherEdit
    }
    public enum NotZeroErrorAction
    {
        DontSaveAnything,
        StopForFurtherEdit
    }
    public enum BehaviorOnSave
    {
        SilentSave,
        SilentUndo,
        SaveDialog
    }
}
