/*
 * An event entry attached to one project, with its kind fixed by type.
 */
namespace Sytebex.Data.Model
{
    public class ProjectEventItem : EventItem, IDataObject
    {
        public virtual Project Project { get; set; }
        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.ProjectEventItem; }
        }
    }
}
