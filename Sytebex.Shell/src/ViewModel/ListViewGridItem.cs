/*
 * Holds one row of a list grid: an entity's id, type, name and description, plus an optional
 * parent reference and account number. When no parent or account is given, Parent_Id defaults to
 * -1 and ParentType, ParentName and Account default to null.
 */
using System;

namespace Sytebex.Shell.ViewModel
{
    public class ListViewGridItem
    {
        public ListViewGridItem(long entityId, Type entityType, string name, string description, long parentId = -1, Type parentType = null, string parentName = null, string account = null)
        {
            Id = entityId;
            EntityType = entityType;
            Name = name;
            Description = description;
            Account = account;
            Parent_Id = parentId;
            ParentType = parentType;
            ParentName = parentName;
        }

        public long Id { get; set; }
        public Type EntityType { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
		public string Account { get; set; }
        public long Parent_Id { get; set; }
        public Type ParentType { get; set; }
        public string ParentName { get; set; }
    }
}
