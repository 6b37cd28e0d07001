/*
 * Gives a meter's event items the same edit-and-refresh behaviour as the other event-item view
 * models, plus its own Save. The nested Refresher loads the meter's items and wraps each one with
 * a link to the meter's view model. It then asks the meter events grid to redraw. Save runs
 * BeforeSaveRecord to attach the meter, turns the record into a domain entity and stores it
 * through the data editor. When the stored entity has a positive id, Save copies it back into the
 * record.
 */
using System.Collections.Generic;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.ViewModel.BindingSupport;

namespace Sytebex.Shell.ViewModel
{
    class MeterEventItemRecordViewModel : EventsItemRecordViewModel
    {
        public MeterEventItemRecordViewModel(MeterEventItemRecord record)
            : base(record)
        {

            
        }

        public MeterEventItemRecord MeterEventItemRecord
        {
            get { return EventItemRecord as MeterEventItemRecord; }
        }

        public void Save()
        {
            BeforeSaveRecord();

            MeterEventItem eventItem = MeterEventItemRecord.ProduceDomainFromMe() as MeterEventItem;
            Application.DataEditor.SaveEntity(eventItem);
            // A positive Id is taken as a stored entity. Copying it back lets the record pick up
            // whatever SaveEntity set on the entity.
            if (eventItem.Id > 0)
            {
                MeterEventItemRecord.ApplyDomainObjectToMe(eventItem);
            }
        }

        protected override void BeforeSaveRecord()
        {
            MeterEventItemRecord itemRecord = EventItemRecord as MeterEventItemRecord;
            // Unlike the area, project and site versions, there is no IsInsertNeeded check here.
            // Any save of a record without a meter attaches one built from the parent's id.
            if (itemRecord.Meter == null)
                itemRecord.Meter = new Meter {Id = ParentRecordViewModel.Record.Id};
        }

        public class Refresher : IChildEditorCollectionRefresher
        {
            public void RefreshChildCollection(object parentEditor, GridBindingList<RecordViewModel> childEditorCollection, System.Threading.CancellationToken token)
            {
                // The cast throws InvalidCastException unless the parent editor is a
                // MeterRecordViewModel.
                var parentRecordViewModel = (MeterRecordViewModel) parentEditor;
                IList<MeterEventItem> meterEventItems =
                    Application.DataReader.GetMeterEventItemsByMeterId(parentRecordViewModel.Record.Id);
                childEditorCollection.Clear();
                foreach (MeterEventItem meterEventItem in meterEventItems)
                {
                    // The parent link is set before applying the item, because BeforeSaveRecord
                    // reads the meter id through it.
                    var meterEventItemRecordViewModel =
                        new MeterEventItemRecordViewModel(new MeterEventItemRecord())
                            {
                                ParentRecordViewModel = parentRecordViewModel
                            };
                    meterEventItemRecordViewModel.ApplyDomainObjectToRecord(meterEventItem);
                    childEditorCollection.Add(meterEventItemRecordViewModel);
                }
                Messages.Event.DataGridRefresh.Send(new DataGridRefreshMessage { Target = DataGridRefreshMessageTarget.MeterEventsGrid });
            }
        }
        }
    }
