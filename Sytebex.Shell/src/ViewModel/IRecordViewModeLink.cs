/*
 * Contracts linking a record view model to its collection of child editors and to a refresher that
 * repopulates that collection for a parent editor, given a cancellation token.
 */
using Sytebex.Shell.ViewModel.BindingSupport;
using System.Threading;

namespace Sytebex.Shell.ViewModel
{
    public interface IChildEditorCollectionRefresher
    {
        void RefreshChildCollection(object parentEditor, GridBindingList<RecordViewModel> childEditorCollection, CancellationToken token);
    }

    public interface IRecordViewModeLink
    {
        GridBindingList<RecordViewModel> CollectionOfChildEditors { get; }

        IChildEditorCollectionRefresher CollectionRefresher { get; }
    }
}
