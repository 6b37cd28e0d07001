/*
 * Edits one area history item as a child of an area editor. Before an item that is still to be
 * inserted is saved, it gets an area built only from the id of the parent editor's record. The
 * nested Refresher rebuilds an area's list of these child editors. It reads the items stored for
 * that area, clears the list, wraps each item in a new editor whose parent is the area editor, and
 * then asks the history grid to redraw.
 */
using System.Threading;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.ViewModel.BindingSupport;

namespace Sytebex.Shell.ViewModel
{
    public class AreaHistoryItemRecordViewModel : RecordViewModel
    {
        public AreaHistoryItemRecordViewModel(Model.Record.AreaHistoryItemRecord record) : base(record, false)
        {
            Name = "AreaHistoryItemEditor";
            AreaHistoryItemRecord = record;
        }

        private Model.Record.AreaHistoryItemRecord AreaHistoryItemRecord { get; set; }

        protected override void BeforeSaveRecord()
        {
            // Only new items with no area are linked. ParentRecordViewModel must already be set
            // here, as the Refresher does, or the Id lookup fails.
            if (AreaHistoryItemRecord.IsInsertNeeded() && AreaHistoryItemRecord.Area == null)
                AreaHistoryItemRecord.Area = new Area { Id = ParentRecordViewModel.Record.Id };
        }

        public System.DateTime EffectiveDate
        {
            get { return AreaHistoryItemRecord.EffectiveDate; }
        }

        public class Refresher : IChildEditorCollectionRefresher
        {
            public void RefreshChildCollection(object parentEditor, GridBindingList<RecordViewModel> childEditorCollection, CancellationToken token)
            {
                // A parent of any other editor type throws InvalidCastException.
                var areaEditor = (AreaRecordViewModel)parentEditor;
                var areaHistoryItems = Application.DataReader.GetAreaHistoryItemsByAreaId(areaEditor.Record.Id);

                childEditorCollection.Clear();

                foreach (var areaHistoryItem in areaHistoryItems)
                {
                    // The parent is set before the domain object is applied, so a later save can
                    // link the item to this area.
                    var childEditor = new AreaHistoryItemRecordViewModel(new Model.Record.AreaHistoryItemRecord())
                                      {
                                          ParentRecordViewModel = areaEditor
                                      };
                    childEditor.ApplyDomainObjectToRecord(areaHistoryItem);
                    childEditorCollection.Add(childEditor);
                }

                Messages.Event.DataGridRefresh.Send(new DataGridRefreshMessage { Target = DataGridRefreshMessageTarget.AreaHistoryItemGrid });
            }
        }
    }
}
