/*
 * Edits meter note records as children of a meter editor. The nested refresher rebuilds the child
 * collection from the data reader and gives each new view model the meter editor as its parent. It
 * then tells the meter notes grid to redraw. Before a save, a note that is still unsaved and has
 * no meter is linked to the parent's record id.
 */
using System.Threading;

using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.ViewModel.BindingSupport;

namespace Sytebex.Shell.ViewModel {

  internal class MeterNoteItemRecordViewModel : NotesItemRecordViewModel {

    public MeterNoteItemRecordViewModel( MeterNoteItemRecord record ) : base( record ) {}

    protected override void BeforeSaveRecord() {
      var record = NoteItemRecord as MeterNoteItemRecord;

      // Only records that still need an insert and have no meter get a stub that carries just the
      // parent's id, so existing links stay as they are.
      if (record.IsInsertNeeded() && record.Meter == null) record.Meter = new Sytebex.Data.Model.Meter { Id = ParentRecordViewModel.Record.Id };
    }

    public class Refresher : IChildEditorCollectionRefresher {

      public void RefreshChildCollection( object parentEditor, GridBindingList<RecordViewModel> childEditorCollection, CancellationToken token ) {
        var viewModel = ( MeterRecordViewModel )parentEditor;
        var meterNoteItems = Application.DataReader.GetMeterNoteItemsByProjectId( viewModel.Record.Id );
        // Clearing first means a repeat refresh replaces the rows and does not add duplicates.
        childEditorCollection.Clear();
        foreach ( var noteItem in meterNoteItems ) {
          var recordViewModel = new MeterNoteItemRecordViewModel( new MeterNoteItemRecord() ) { ParentRecordViewModel = viewModel };
          recordViewModel.ApplyDomainObjectToRecord( noteItem );

          childEditorCollection.Add( recordViewModel );
        }

        // The message is sent once, after the whole collection is rebuilt.
        Messages.Event.DataGridRefresh.Send( new DataGridRefreshMessage { Target = DataGridRefreshMessageTarget.MeterNotesGrid } );
      }

    }

  }

}
