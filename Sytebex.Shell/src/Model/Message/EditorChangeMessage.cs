/*
 * Names an entity, and optionally its parent, by id and type, with a create-new flag and a free
 * parameter; it also inherits the timing and severity fields.
 */
using System;
using Sytebex.Shell.Model.Observable;

namespace Sytebex.Shell.Model.Message
{
  /// <summary>
  /// Editor change message
  /// a message to express the fact that
  /// new editor document should be loaded
  /// </summary>
  public class EditorChangeMessage : CallbackSeverityMessage
  {
    public long EntityId { get; set; }
    public Type EntityType { get; set; }
    public long ParentEntityId { get; set; }
    public Type ParentEntityType { get; set; }
    public bool IsCreateNew { get; set; }
    public object Parameter { get; set; }
    public static EditorChangeMessage CreateFromTreeItemWrapper(TreeItemWrapper node)
    {
      // A null node gives an empty message: ids are 0, types are null and IsCreateNew is false.
      if (node == null) return new EditorChangeMessage(); 

      var ret = new EditorChangeMessage
      {
        EntityType = node.ItemType,
        EntityId = node.ItemId,
      };

      // A node without a parent leaves the parent id at 0 and the parent type null.
      if (node.Parent != null)
      {
        ret.ParentEntityType = node.Parent.ItemType;
        ret.ParentEntityId = node.Parent.ItemId;
      }

      return ret;
    }
  }
}
