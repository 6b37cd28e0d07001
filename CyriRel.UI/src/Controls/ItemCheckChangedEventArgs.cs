using System;

namespace CyriRel.UI.Controls
{
    /// <summary>
    /// Event data for a check-state change of an item in an item list.
    /// </summary>
    public class ItemCheckChangedEventArgs : EventArgs
    {
        public ITreeListItem Item { get; set; }
        public bool IsChecked { get; set; }
    }
}
