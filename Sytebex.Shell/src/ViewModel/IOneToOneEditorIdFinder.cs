/*
 * Contract for finding an editor's own id from a given parent object.
 */
namespace Sytebex.Shell.ViewModel
{
    public interface IOneToOneEditorIdFinder
    {
        long DiscoverMyIdThrouParent(object parent);
    }
}
