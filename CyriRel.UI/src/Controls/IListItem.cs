/*
 * Contract for list entries exposing a display name, description and payload value.
 */
namespace CyriRel.UI.Controls
{
    public interface IListItem
    {
        string Name { get; }
        string Description { get; }

        object Value { get; }
    }
    
}
