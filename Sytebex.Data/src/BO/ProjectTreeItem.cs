/*
 * Represents one tree node with a type, id, name and free-form tag; Children starts empty and can
 * be filled but not replaced.
 */
using System;
using System.Collections.Generic;

namespace Sytebex.Data.BO
{
    public class ProjectTreeItem
    {

        public Type ItemType { get; set; }

        public long ItemId { get; set; }

        public String ItemName { get; set; }

        public object Tag { get; set; }

        public IList<ProjectTreeItem> Children { get; } = new List<ProjectTreeItem>();
    }
}
