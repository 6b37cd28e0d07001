/*
 * Pairs a clipboard mode with a tree item. The constructor throws DevelopmentException for a null
 * item, while the mode is stored unchecked.
 */
using Sytebex.Shell.Model.Observable;
using Sytebex.Shell.Utils;

namespace Sytebex.Shell.Model.Message
{
  public class ClipboardTreeItemMessage
  {
    public ClipboardTreeItemMessage(ClipboardMode mode, TreeItemWrapper treeItemWrapper)
    {
      if (treeItemWrapper == null) { throw new DevelopmentException("Illegal arguments"); }
      ClipboardMode = mode;
      TreeItemWrapper = treeItemWrapper;
    }
    public ClipboardMode ClipboardMode { get; set; }
    public TreeItemWrapper TreeItemWrapper { get; set; }
  }
}
