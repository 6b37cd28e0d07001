/*
 * Edits project note records as children of a project editor. The nested refresher loads the
 * project's note items through the data reader and clears the child collection. It adds one view
 * model per item, each filled from the domain object and pointing back to the project editor. It
 * then asks the project notes grid to redraw. Before a save, an unsaved note without a project is
 * tied to the parent's record id.
 */
using System.Threading;

using DevExpress.XtraEditors;

using Sytebex.Data;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.ViewModel.BindingSupport;

namespace Sytebex.Shell.ViewModel {

  internal class ProjectNoteItemRecordViewModel : NotesItemRecordViewModel {

    public ProjectNoteItemRecordViewModel( ProjectNoteItemRecord record ) : base( record ) {}

    protected override void BeforeSaveRecord() {
      var record = NoteItemRecord as ProjectNoteItemRecord;

      // The project stub carries only the parent's id, and notes that already have a project are
      // not changed.
      if ( record.IsInsertNeeded() && record.Project == null ) record.Project = new Sytebex.Data.Model.Project { Id = ParentRecordViewModel.Record.Id };
    }

    public class Refresher : IChildEditorCollectionRefresher {

      public void RefreshChildCollection( object parentEditor, GridBindingList<RecordViewModel> childEditorCollection, CancellationToken token ) {
        var viewModel = ( ProjectRecordViewModel )parentEditor;
        var projectNoteItems = Application.DataReader.GetProjectNoteItemsByProjectId( viewModel.Record.Id );
        // Clearing before refilling stops rows from piling up when the refresh runs more than
        // once.
        childEditorCollection.Clear();
        foreach (var noteItem in projectNoteItems) {
          var recordViewModel = new ProjectNoteItemRecordViewModel( new ProjectNoteItemRecord() ) { ParentRecordViewModel = viewModel };
          recordViewModel.ApplyDomainObjectToRecord(noteItem);

          childEditorCollection.Add(recordViewModel);
        }

        Messages.Event.DataGridRefresh.Send( new DataGridRefreshMessage { Target = DataGridRefreshMessageTarget.ProjectNotesGrid } );
      }
      
    }
  }
}
