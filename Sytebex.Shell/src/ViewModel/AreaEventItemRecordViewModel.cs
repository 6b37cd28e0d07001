/*
 * Links area event items to their parent area in the editor. The nested Refresher reloads an
 * area's event items through the data reader and wraps each one in a view model that points back
 * to the area's view model. It then asks the area events grid to redraw. BeforeSaveRecord later
 * uses that back-link to attach the area to records that still need inserting.
 */
using System.Collections.Generic;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.ViewModel.BindingSupport;

namespace Sytebex.Shell.ViewModel
{
    class AreaEventItemRecordViewModel : EventsItemRecordViewModel
    {
        public AreaEventItemRecordViewModel(AreaEventItemRecord record)
            : base(record)
        {


        }

        protected override void BeforeSaveRecord()
        {
            AreaEventItemRecord itemRecord = EventItemRecord as AreaEventItemRecord;
            // Only records that still need inserting and have no area yet get one. The new Area
            // carries just the parent's id, so a parent with id 42 gives Area { Id = 42 }.
            if (itemRecord.IsInsertNeeded() && itemRecord.Area == null)
                itemRecord.Area = new Area { Id = ParentRecordViewModel.Record.Id };
        }

        public class Refresher : IChildEditorCollectionRefresher
        {
            public void RefreshChildCollection(object parentEditor, GridBindingList<RecordViewModel> childEditorCollection, System.Threading.CancellationToken token)
            {
                // The direct cast throws InvalidCastException if the parent editor is not an
                // AreaRecordViewModel.
                var parentRecordViewModel = (AreaRecordViewModel)parentEditor;
                IList<AreaEventItem> areaEventItems =
                    Application.DataReader.GetAreaEventItemsByAreaId(parentRecordViewModel.Record.Id);
                // Clearing first leaves the grid with only the items read for this area, so no
                // rows remain from the previous parent.
                childEditorCollection.Clear();
                foreach (AreaEventItem areaEventItem in areaEventItems)
                {
                    // The parent link is set before the item is applied, so a later
                    // BeforeSaveRecord can read the area's id from it.
                    var areaEventItemRecordViewModel =
                        new AreaEventItemRecordViewModel(new AreaEventItemRecord())
                        {
                            ParentRecordViewModel = parentRecordViewModel
                        };
                    areaEventItemRecordViewModel.ApplyDomainObjectToRecord(areaEventItem);
                    childEditorCollection.Add(areaEventItemRecordViewModel);
                }
                Messages.Event.DataGridRefresh.Send(new DataGridRefreshMessage { Target = DataGridRefreshMessageTarget.AreaEventsGrid });
            }
        }
    }
}
