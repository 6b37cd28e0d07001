/*
 * Wraps an events item record in a record view model named "EventItems", keeping a typed reference
 * for subclasses.
 */
using Sytebex.Shell.Model.Record;

namespace Sytebex.Shell.ViewModel {

  internal class EventsItemRecordViewModel : RecordViewModel {

    protected EventsItemRecord EventItemRecord { get; set; }

    public EventsItemRecordViewModel( EventsItemRecord record ) : base( record, false ) {
      Name = "EventItems";

      EventItemRecord = record;
    }

  }

}
