/*
 * Extends BindingList with bulk add and replace operations that avoid per-item change
 * notifications. It also adds events raised before an item is removed and when a restore is
 * requested.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Sytebex.UI.Infrastructure.Binding
{
    public class ExtendedBindingList<T> : BindingList<T>
    {
        public ExtendedBindingList()
        {
        }

        public ExtendedBindingList(IEnumerable<T> items)
        {
            Reset(items);
        }

        public void Add(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Per-item ListChanged events are suppressed during Clear and Add, and the previous
        /// setting is then restored. A single reset is raised only if events were enabled to begin
        /// with.
        /// </summary>
        public void Reset(IEnumerable<T> items)
        {
            bool raiseListChangedEvents = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            Clear();
            Add(items);
            RaiseListChangedEvents = raiseListChangedEvents;
            if (raiseListChangedEvents)
            {
                ResetBindings();
            }
        }

        /// <summary>
        /// Same as Reset(items), but whether a reset is raised depends only on resetBindings, even
        /// when list events were switched off before the call.
        /// </summary>
        public void Reset(IEnumerable<T> items, bool resetBindings)
        {
            bool raiseListChangedEvents = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            Clear();
            Add(items);
            RaiseListChangedEvents = raiseListChangedEvents;

            if (resetBindings)
            {
                ResetBindings();
            }
        }


        public event RemovingEventHandler RemovingItem;

        protected void OnRemoving(RemovingEventHandlerArgs args)
        {
            RemovingEventHandler handler = RemovingItem;
            if (handler != null) handler(this, args);
        }

        protected override void RemoveItem(int index)
        {
            // Raised before removal, so handlers can still read the item at Index.
            OnRemoving(new RemovingEventHandlerArgs() { Index = index });
            base.RemoveItem(index);
        }

        public event RestoringEventHandler RestoringItem;

        protected void OnRestoring(RestoringEventHandlerArgs args)
        {
            RestoringEventHandler handler = RestoringItem;
            if (handler != null) handler(this, args);
        }

        /// <summary>
        /// Only raises RestoringItem; the list contents are not changed here.
        /// </summary>
        public virtual void RestoreItem(int index, object item)
        {
            OnRestoring(new RestoringEventHandlerArgs() { Index = index, Item = item });
        }
    }

    public delegate void RemovingEventHandler(object sender, RemovingEventHandlerArgs args);

    public delegate void RestoringEventHandler(object sender, RestoringEventHandlerArgs args);

    public class RemovingEventHandlerArgs
    {
        public int Index { get; set; }
    }

    public class RestoringEventHandlerArgs
    {
        public int Index { get; set; }
        public object Item { get; set; }
    }
}
