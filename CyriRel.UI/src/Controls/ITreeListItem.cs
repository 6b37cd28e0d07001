/*
 * Tree node contract giving a parent, children, name, description and payload value.
 */
using System.Collections.Generic;

namespace CyriRel.UI.Controls
{
    public interface ITreeListItem
    {
        ITreeListItem Parent { get; }

        IEnumerable<ITreeListItem> Children { get; }

        string  Name { get; }
        string Description { get; }

        object Value { get; }
    }
}
