/*
 * Tree expand or collapse modes: normal, or auto-collapse the other nodes.
 */
namespace Sytebex.Shell
{
    public enum ExpandCollpaseTreeMessageMode
    {
        Normal,
        AutoCollapseOthers,
    }
}
