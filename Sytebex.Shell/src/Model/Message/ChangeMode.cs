/*
 * Kinds of change a message can report; the fixed numeric values stay stable even if members are
 * reordered.
 */
namespace Sytebex.Shell.Model.Message
{
    public enum ChangeMode
    {
        ExpandedCollapsed = 0,
        Selected = 1,
        NodeAddedDeleted = 2,
        NameChanged = 3,
        BeginUpdate = 4,
        EndUpdate = 5,
        StateChanged = 6,
        OrderChanged = 7
    }
}
