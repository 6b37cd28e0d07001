/*
 * Wraps a notes item record in a record view model named "NoteItems", keeping a typed reference
 * for subclasses.
 */
using Sytebex.Shell.Model.Record;

namespace Sytebex.Shell.ViewModel {

  internal class NotesItemRecordViewModel : RecordViewModel {

    protected NotesItemRecord NoteItemRecord { get; set; }

    public NotesItemRecordViewModel( NotesItemRecord record ) : base( record, false ) {
      Name = "NoteItems";

      NoteItemRecord = record;
    }

  }

}
