// ListViewIndex: the positions of the project tree's "only show" list (TreeBundle's comboOnlyShow), written from its users.
namespace Sytebex.Shell.View
{
    /// <summary>
    /// Each value is the index of the item type in comboOnlyShow; Undefined is the combo's "no
    /// selection" index.
    /// </summary>
    public enum ListViewIndex
    {
        Undefined = -1,
        Sites = 0,
        Areas = 1,
        Meters = 2,
        Mods = 3,
        Meas = 4,
        Variables = 5,
        Weather = 6
    }
}
