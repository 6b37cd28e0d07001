/*
 * Links project event items to their parent project. The nested Refresher reads a project's event
 * items by project id, replaces the grid collection with one view model per item and signals the
 * project events grid to redraw. Each view model keeps the project's view model as its parent.
 * BeforeSaveRecord relies on that parent to fill in the project on records that still need
 * inserting.
 */
using System.Collections.Generic;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.ViewModel.BindingSupport;

namespace Sytebex.Shell.ViewModel
{
    class ProjectEventItemRecordViewModel : EventsItemRecordViewModel
    {
        public ProjectEventItemRecordViewModel(ProjectEventItemRecord record)
            : base(record)
        {


        }

        protected override void BeforeSaveRecord()
        {
            ProjectEventItemRecord itemRecord = EventItemRecord as ProjectEventItemRecord;
            // A project is attached only when an insert is needed and none is set yet. It carries
            // only the parent's id; for example, parent id 7 gives Project { Id = 7 }.
            if (itemRecord.IsInsertNeeded() && itemRecord.Project == null)
                itemRecord.Project = new Project {Id = ParentRecordViewModel.Record.Id};
        }

        public class Refresher : IChildEditorCollectionRefresher
        {
            public void RefreshChildCollection(object parentEditor, GridBindingList<RecordViewModel> childEditorCollection, System.Threading.CancellationToken token)
            {
                // The direct cast throws InvalidCastException for a parent editor of any other
                // type.
                var parentRecordViewModel = (ProjectRecordViewModel)parentEditor;
                IList<ProjectEventItem> pvEventItems =
                    Application.DataReader.GetProjectEventItemsByProjectId(parentRecordViewModel.Record.Id);
                // The collection is emptied before refilling, so it ends up holding exactly the
                // items read for this project.
                childEditorCollection.Clear();
                foreach (ProjectEventItem projectEventItem in pvEventItems)
                {
                    // The parent is assigned before the domain item is applied, so
                    // BeforeSaveRecord can later read the project id from it.
                    var projectEventItemRecordViewModel =
                        new ProjectEventItemRecordViewModel(new ProjectEventItemRecord())
                        {
                            ParentRecordViewModel = parentRecordViewModel
                        };
                    projectEventItemRecordViewModel.ApplyDomainObjectToRecord(projectEventItem);
                    childEditorCollection.Add(projectEventItemRecordViewModel);
                }
                Messages.Event.DataGridRefresh.Send(new DataGridRefreshMessage { Target = DataGridRefreshMessageTarget.ProjectEventsGrid });
            }
        }
    }
}
