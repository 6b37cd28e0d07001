/*
 * Links site event items to their parent site in the editor. The nested Refresher reads a site's
 * event items by site id and rebuilds the grid collection with one view model per item, each
 * pointing back to the site's view model. It then signals the site events grid to redraw.
 * BeforeSaveRecord uses that back-link to give the site to records that still need inserting.
 */
using System.Collections.Generic;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.ViewModel.BindingSupport;

namespace Sytebex.Shell.ViewModel
{
    class SiteEventItemRecordViewModel : EventsItemRecordViewModel
    {
        public SiteEventItemRecordViewModel(SiteEventItemRecord record)
            : base(record)
        {


        }

        protected override void BeforeSaveRecord()
        {
            SiteEventItemRecord itemRecord = EventItemRecord as SiteEventItemRecord;
            // A site is attached only when an insert is needed and none is set yet. It holds only
            // the parent's id; for example, parent id 3 gives Site { Id = 3 }.
            if (itemRecord.IsInsertNeeded() && itemRecord.Site == null)
                itemRecord.Site = new Site {Id = ParentRecordViewModel.Record.Id};
        }

        public class Refresher : IChildEditorCollectionRefresher
        {
            public void RefreshChildCollection(object parentEditor, GridBindingList<RecordViewModel> childEditorCollection, System.Threading.CancellationToken token)
            {
                // The cast throws InvalidCastException unless the parent editor is a
                // SiteRecordViewModel.
                var parentRecordViewModel = (SiteRecordViewModel) parentEditor;
                IList<SiteEventItem> siteEventItems =
                    Application.DataReader.GetSiteEventItemsBySiteId(parentRecordViewModel.Record.Id);
                // Clearing first leaves only this site's items in the collection.
                childEditorCollection.Clear();
                foreach (SiteEventItem siteEventItem in siteEventItems)
                {
                    // The parent is set before applying the item, so BeforeSaveRecord can take the
                    // site id from it later.
                    var siteEventItemRecordViewModel =
                        new SiteEventItemRecordViewModel(new SiteEventItemRecord())
                            {
                                ParentRecordViewModel = parentRecordViewModel
                            };
                    siteEventItemRecordViewModel.ApplyDomainObjectToRecord(siteEventItem);
                    childEditorCollection.Add(siteEventItemRecordViewModel);
                }
                Messages.Event.DataGridRefresh.Send(new DataGridRefreshMessage{Target = DataGridRefreshMessageTarget.SiteEventsGrid});
            }
        }
    }
}
