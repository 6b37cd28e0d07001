/*
 * Edits adjustment rows that belong to a variable editor. The view model keeps a typed record
 * reference, ignores property-change notifications, and before inserting an adjustment that has no
 * variable it links the adjustment to the parent record's id. The nested refresher reloads all
 * adjustments for the parent variable's id and replaces the child collection with view models
 * parented to that editor. It then signals the variable adjustment grid to redraw.
 */
using System.Threading;

using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.ViewModel.BindingSupport;

namespace Sytebex.Shell.ViewModel {
  public class VariableAdjustmentRecordViewModel : RecordViewModel {

    public VariableAdjustmentRecordViewModel( VariableAdjustmentRecord record ) : base( record, false ) {
      Name = "VariableAdjustmentEditor";

      VariableAdjustmentRecord = record;
    }

    VariableAdjustmentRecord VariableAdjustmentRecord { get; set; }

    protected override void BeforeSaveRecord() {
      // The link is set only on insert and only when no variable is set, so an existing link is
      // kept.
      if (VariableAdjustmentRecord.IsInsertNeeded() && VariableAdjustmentRecord.Variable == null)
        VariableAdjustmentRecord.Variable = new Sytebex.Data.Model.Variable { Id = ParentRecordViewModel.Record.Id };
    }

    /// <summary>
    /// The empty override replaces the base handling, so changes to adjustment properties cause no
    /// extra reaction here.
    /// </summary>
    protected override void RecordViewModelPropertyChanged( object sender, string propertyName ) { }

    public class Refresher : IChildEditorCollectionRefresher {
      public void RefreshChildCollection(object parentEditor, GridBindingList<RecordViewModel> childEditorCollection, CancellationToken token) {
        long id = 0;
        // The cast requires the parent editor to be a variable view model; any other type throws
        // an invalid cast exception.
        id = ((VariableRecordViewModel)parentEditor).Record.Id;
       
        var adjustments = Application.DataReader.GetVariableAdjustmentsByVariableId(id);
        childEditorCollection.Clear();
        foreach (var noteItem in adjustments)
        {
          // Every child gets the same parent editor, which the save step later reads for the
          // variable id.
          var recordViewModel = new VariableAdjustmentRecordViewModel(new VariableAdjustmentRecord()) { ParentRecordViewModel = ( RecordViewModel )parentEditor };
          recordViewModel.ApplyDomainObjectToRecord(noteItem);
          childEditorCollection.Add(recordViewModel);
        }

        Messages.Event.DataGridRefresh.Send(new DataGridRefreshMessage { Target = DataGridRefreshMessageTarget.VariableAdjustmentGrid });
      }
  }
}
}
