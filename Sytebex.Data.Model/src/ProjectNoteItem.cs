/*
 * A note entry attached to one project, with its kind fixed by type.
 */
namespace Sytebex.Data.Model
{
    public class ProjectNoteItem : NoteItem, IDataObject
    {
        public virtual Project Project { get; set; }
        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.ProjectNoteItem; }
        }
    }
}
