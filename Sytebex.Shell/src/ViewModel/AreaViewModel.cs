/*
 * Backs an area editing screen with an AreaRecordViewModel built on a new AreaRecord and two grid
 * lists, one for history items and one for events. Each list is registered with that editor as a
 * child editor through a RecordViewModeLink with its own Refresher. The grids' events drive each
 * row's lifecycle. New rows get default values and the area editor as their parent. Removed rows
 * go onto the parent's deletion list, and restored rows leave that list and are put back at their
 * old index.
 */
using System;
using System.ComponentModel;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.Properties;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel.BindingSupport;
using Sytebex.UI.Infrastructure.Binding;

namespace Sytebex.Shell.ViewModel
{
    public class AreaViewModel
    {
        public AreaRecordViewModel AreaRecordViewModel { get; set; }

        public GridBindingList<RecordViewModel> AreaHistoryItemEditors { get; set; }
        public GridBindingList<RecordViewModel> AreaEvents { get; set; }

        public AreaViewModel()
        {
            // The area editor must exist before either link is built, because both lists are
            // attached to it as child editors and every new row points back to it as its parent.
            AreaRecordViewModel = new AreaRecordViewModel(new AreaRecord());

            AreaHistoryItemEditors = new GridBindingList<RecordViewModel>();

            // The handlers are subscribed before the link is created, so any row the grid adds,
            // removes or restores from then on passes through them.
            AreaHistoryItemEditors.AddingNew += AreaHistoryItemEditors_AddingNew;
            AreaHistoryItemEditors.RemovingItem += AreaHistoryItemEditors_RemovingItem;
            AreaHistoryItemEditors.RestoringItem += AreaHistoryItemEditors_RestoringItem;

            var areaHistoryItemEditorsLink = new RecordViewModeLink(new AreaHistoryItemRecordViewModel.Refresher(), AreaHistoryItemEditors);

            AreaRecordViewModel.AddChildEditor(areaHistoryItemEditorsLink);

            AreaEvents = new GridBindingList<RecordViewModel>();

            AreaEvents.AddingNew += EventsAddingNewEventHandler;
            AreaEvents.RemovingItem += EventsRemovingItemHandler;
            AreaEvents.RestoringItem += EventsRestoringItemHandler;

            var areaEventsLink = new RecordViewModeLink(new AreaEventItemRecordViewModel.Refresher(), AreaEvents);

            AreaRecordViewModel.AddChildEditor(areaEventsLink);
        }

        /// <summary>
        /// Supplies the object for a new grid row. The record starts with the date from
        /// SmallUtils.GetYear1900 as its EffectiveDate, and the editor is parented to the area
        /// editor before the grid receives it.
        /// </summary>
        private void AreaHistoryItemEditors_AddingNew(object sender, AddingNewEventArgs e)
        {
            var newItem = new AreaHistoryItemRecord() { EffectiveDate = SmallUtils.GetYear1900() };

            var newItemEditor = new AreaHistoryItemRecordViewModel(newItem);
            newItemEditor.ParentRecordViewModel = AreaRecordViewModel;

            e.NewObject = newItemEditor;
        }
        /// <summary>
        /// Reads the row at e.Index, so this depends on the event being raised while the row is
        /// still in the list. The row is only queued on the parent's deletion list here; nothing is
        /// deleted from storage.
        /// </summary>
        private void AreaHistoryItemEditors_RemovingItem(object sender, RemovingEventHandlerArgs e)
        {
            var item = AreaHistoryItemEditors[e.Index];
            item.AddToParentEditorChildDeletionList();
        }
        /// <summary>
        /// Undoes a removal by taking the row off the parent's deletion list. The handler itself
        /// inserts the row at e.Index, returning it to the position it had before.
        /// </summary>
        private void AreaHistoryItemEditors_RestoringItem(object sender, RestoringEventHandlerArgs e)
        {
            var item = e.Item as AreaHistoryItemRecordViewModel;

            item.RemoveFromParentEditorChildDeletionList();
            AreaHistoryItemEditors.Insert(e.Index, item);
        }

        /// <summary>
        /// New event rows are tied to the area currently being edited by looking it up through its
        /// Id, and are stamped with today's date and the current Windows user name.
        /// </summary>
        private void EventsAddingNewEventHandler(object sender, AddingNewEventArgs e)
        {
            var newItem = new AreaEventItemRecord
            {
                Area = Application.DataReader.GetAreaById(AreaRecordViewModel.AreaRecord.Id),
                Date = DateTime.Today,
                UserName = Environment.UserName
            };

            var newItemEditor = new AreaEventItemRecordViewModel(newItem);
            newItemEditor.ParentRecordViewModel = AreaRecordViewModel;

            e.NewObject = newItemEditor;
        }
        /// <summary>
        /// Works the same way as the history removal: the event row is queued for deletion on the
        /// parent instead of being dropped outright.
        /// </summary>
        private void EventsRemovingItemHandler(object sender, RemovingEventHandlerArgs e)
        {
            var item = AreaEvents[e.Index];
            item.AddToParentEditorChildDeletionList();
        }
        /// <summary>
        /// Reverses the event removal and reinserts the row at its previous index.
        /// </summary>
        private void EventsRestoringItemHandler(object sender, RestoringEventHandlerArgs e)
        {
            var item = e.Item as AreaEventItemRecordViewModel;

            item.RemoveFromParentEditorChildDeletionList();
            AreaEvents.Insert(e.Index, item);
        }
    }
}
