/*
 * Declares the handler signature for item check changes, taking ItemCheckChangedEventArgs.
 */
namespace CyriRel.UI.Controls
{
    public delegate void ItemCheckChanged(object sender, ItemCheckChangedEventArgs args);
}
