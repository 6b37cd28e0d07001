using DevExpress.XtraTreeList;
using GalaSoft.MvvmLight;
using Sytebex.Shell.Model.Message;
using System;
using System.Collections.ObjectModel;
// ReSharper disable once RedundantUsingDirective
using System.ComponentModel;
using System.Linq.Expressions;

namespace Sytebex.Shell.Model.Observable
{
  /// <summary>
  /// Node of the project tree. Set raises PropertyChanged only when the value actually changes.
  /// </summary>
  public class TreeItemWrapper : ObservableObject, TreeList.IVirtualTreeListData
  {
    public object DataObject { get; set; }
    /// <summary>
    /// Used only for the root, which has no id, type, name or parent.
    /// </summary>
    private TreeItemWrapper()
    {
      Children = new ObservableCollection<TreeItemWrapper>();
      Tag = null;
    }

    public TreeItemWrapper(long itemId, Type itemType, string name, TreeItemWrapper parent, object tag = null) : this()
    {
      this.ItemId = itemId;
      this.ItemType = itemType;
      this.Name = name;
      this.Parent = parent;
      this.Tag = tag;
    }

    public TreeItemWrapper Parent { get; set; }
    public Type ItemType { get; set; }
    public long ItemId { get; set; }
    public int ImageIndex { get; set; }
    public bool IsDragAndDropDisabled { get; set; }

    public object Tag { get; set; }

        public object TreeViewModel;

    private ObservableCollection<TreeItemWrapper> _children;

    public ObservableCollection<TreeItemWrapper> Children
    {
      get { return _children; }
      set
      {
        Set(() => Children, ref _children, value);
      }
    }

    private string _name;

    public string Name
    {
      get { return _name; }
      set
      {
        Set(() => Name, ref _name, value);
      }
    }

    private bool _isExpanded;

    public bool IsExpanded
    {
      get { return _isExpanded; }
      set
      {
        // The state-change message is sent only when the value really changes.
        if (Set(() => IsExpanded, ref _isExpanded, value))
        {
          Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage
          {
            Node = this,
            Mode = ChangeMode.ExpandedCollapsed,
            // Pass shell-tab specific CyriRel view model as param to target a
            // correct view reference when more than one Project/Files/Device tree are opened
            ViewModel = this.TreeViewModel
          });
        }
      }
    }

    /// <summary>
    /// Updates the field without PropertyChanged or a TreeNodeStateChange message, so syncing from
    /// the control does not send the change back out.
    /// </summary>
    public void InternalSyncIsExpanded(bool value)
    {
      _isExpanded = value;
    }

    private bool _isSelected;

    // Handles selection of tree view items.
    // Note: do not try to set "OptionTree.FocusedNode = null" in order to 
    // clear selection of subject items because it does not work at all!
    public bool IsSelected
    {
      get { return _isSelected; }
      set
      {
        if (Set(() => IsSelected, ref _isSelected, value))
        {
          if (value == true)
          {
            // Only selecting sends the Selected message. The auto-expand and auto-collapse steps
            // below run on deselection too.
            Application.Context.GlobalState.CurrentProjectItem = this;
            Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage
            {
              Node = this,
              Mode = ChangeMode.Selected,
              ViewModel = this.TreeViewModel
            });
          }


          // Project nodes are excluded from auto-expand.
          if (Application.Context.VisualSettings.IsAutoExpandOnSelection
              && ItemType != typeof(Data.Model.Project))
          {
            Messages.Event.ExpandCollapseProjectTree.Send(
              new ExpandCollpaseTreeMessage(false, true, null));
          }

          if (Application.Context.VisualSettings.IsAutoCollapseOthers)
          {
            // Drag and drop is held off while the auto-collapse message is dispatched.
            IsDragAndDropDisabled = true;
            Messages.Event.ExpandCollapseProjectTree.Send(
              ExpandCollpaseTreeMessage.MakeAutoCollpaseOthersMessage());
            IsDragAndDropDisabled = false;
          }
        }
      }
    }

    public static TreeItemWrapper CreateRootInstance()
    {
      return new TreeItemWrapper();
    }

    void TreeList.IVirtualTreeListData.VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
    {
      // Hands the tree the live collection, not a copy.
      info.Children = this.Children;
    }

    // Provides the data to paint; it should be implemented only for a hierarchy's root
    void TreeList.IVirtualTreeListData.VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
    {
      // Only Name is supplied, whatever column is asked for.
      info.CellData = this.Name;
    }

    // Implemented for the sake of the explicit interface implementation compliance
    void TreeList.IVirtualTreeListData.VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
    {
    }
  }
}
