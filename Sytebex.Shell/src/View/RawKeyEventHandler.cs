/*
 * Delegate signature for raw key event handlers receiving RawKeyEventArgs.
 */
namespace Sytebex.Shell.View
{
    public delegate void RawKeyEventHandler(object sender, RawKeyEventArgs args);
}
