/*
 * Holds the current page, the selected tree item and the cut or copied item with its mode. These
 * are plain auto-properties, so changing them raises no notification.
 */
using GalaSoft.MvvmLight;
using Sytebex.Shell.Model.Observable;

namespace Sytebex.Shell.Model.Context
{
    public class GlobalState : ObservableObject
    {
        public SectionNavigationState CurrentPage { get; set; }

        public TreeItemWrapper CurrentProjectItem { get; set; } 
        public TreeItemWrapper CutOrCopiedProjectItem { get; set; }
        public ClipboardMode? ClipboardMode { get; set; }
    }
}
