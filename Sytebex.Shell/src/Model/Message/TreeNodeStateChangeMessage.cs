/*
 * Carries a tree node and a change mode, plus a view model held in a public field.
 */
using Sytebex.Shell.Model.Observable;

namespace Sytebex.Shell.Model.Message
{
  public class TreeNodeStateChangeMessage
  {
    public object ViewModel;

    public TreeItemWrapper Node { get; set; }
    public ChangeMode Mode{ get; set; }  
  }
}
