/*
 * Base view model that wraps an AbstractRecord and runs its editor lifecycle: loading or creating
 * a record, saving it and a tree of child editors, and exposing per-property validation state to
 * DevExpress editors. EditorChangeTask loads or creates the record and arms
 * _isSaveMyDataBeforeOthersLoadTheirRequired. Once armed, BeforeEditorChangeTask and
 * BeforeNavigationChangeTask call SaveMyDataBeforeOthersLoadTheir. That method walks the child
 * links to collect editors to save and delete in a RecursiveEditorAccumulator and turns them into
 * IJob lists, asking the user on warnings or critical errors. It sends the jobs and writes the
 * outcome back into the callback message. Subclasses plug in through the virtual lifecycle hooks,
 * AddServerJob and the AddValidationError/AddValidationWarning helpers, which fill ErrorInfos and
 * the form-level ErrorInfo read by GetPropertyError and GetError.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using GalaSoft.MvvmLight;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Data.Services;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel.BindingSupport;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using Environment = System.Environment;

namespace Sytebex.Shell.ViewModel
{
    public abstract partial class RecordViewModel : ObservableObject, IDXDataErrorInfo
	{
        /// <summary>
        /// When false, EditorChangeTask ignores IsCreateNew and falls through to loading
        /// msg.EntityId as an existing record.
        /// </summary>
        public bool CanCreateNewRecords = true;

        private readonly bool _isMain;
        /// <summary>
        /// Set after a successful load or create and cleared by ProjectClosedTask; while false,
        /// BeforeEditorChangeTask, BeforeNavigationChangeTask and CloseProjectTsk do not save
        /// anything.
        /// </summary>
        private bool _isSaveMyDataBeforeOthersLoadTheirRequired;

        /// <summary>
        /// Guards _tokenSources and serializes whole SaveMyDataBeforeOthersLoadTheir runs on this
        /// instance.
        /// </summary>
        private readonly object _syncLock = new object();
        /// <summary>
        /// One source is added per load in EditorChangeTask; CancelTasks cancels every one not
        /// already cancelled.
        /// </summary>
        private readonly IList<CancellationTokenSource> _tokenSources = new List<CancellationTokenSource>();
        /// <summary>
        /// Children queued through AddToParentEditorChildDeletionList; read by
        /// RecursiveSearchOfEditorsToDelete and emptied entry by entry only after the delete jobs
        /// reach the server.
        /// </summary>
        private readonly List<RecordViewModel> _childsEditorsToBeDeleted = new List<RecordViewModel>();

        /// <summary>
        /// Property infos are cached first because CallRaisePropertyChangedForAllRecordProps later
        /// enumerates that cache for this record.
        /// </summary>
        protected RecordViewModel(AbstractRecord record, bool isMain)
        {
            CacheManager.CacheRecordPropertyInfos(record);

            Record = record;
            // The method group binds to the private overload taking PropertyChangedOnUiEventArgs,
            // which forwards the property name to the virtual hook.
            Record.PropertyChangedOnUi += RecordViewModelPropertyChanged;
            BehaviorOnSave = Application.Context.EditorSettings.BehaviorOnSave;
            ServerJobs = new List<IJob>();
            _isMain = isMain;

            // Only the main editor listens for project change and close messages; child editors
            // rely on the main editor's save walk.
            if (isMain)
            {
                Messages.Event.ProjectChanged.Register(this, ProjectChangedTask);
                Messages.Event.ProjectClosed.Register(this, ProjectClosedTask);
            }

            LinksToChildEditors = new List<IRecordViewModeLink>();
            IsVisible = true;
            ErrorInfos = new Dictionary<string, List<ValidationNotification>>();
            ErrorInfo = new ErrorInfo();
        }

		/// <summary>
		/// Saves with a fresh callback message, so no earlier dialog choice is reused; whatever the
		/// save writes back into that message is discarded.
		/// </summary>
		private void CloseProjectTsk(CallbackMessage callbackMessage)
		{
            if (!_isSaveMyDataBeforeOthersLoadTheirRequired || !callbackMessage.CallbackIsAllowed) return;
            CallbackSeverityMessage tmpMsg = new CallbackSeverityMessage();
            SaveMyDataBeforeOthersLoadTheir(tmpMsg);
		}

        public AbstractRecord Record { get; private set; }

        public RecordViewModel ParentRecordViewModel { get; set; }

        public string Name { get; protected set; }

        public BehaviorOnSave BehaviorOnSave { get; set; }

        public bool IsVisible { get; set; }

        public IDictionary<string, List<ValidationNotification>> ErrorInfos { get; private set; }

        public ErrorInfo ErrorInfo { get; private set; }

        /// <summary>
        /// True only while ReloadData runs, including child reloads; reset in a finally block even
        /// when the load is cancelled or throws.
        /// </summary>
        public bool IsReloading { get; set; }

        /// <summary>
        /// Each link pairs a child editor collection with its refresher; the save, delete and
        /// reload walks all recurse through these links in list order.
        /// </summary>
        private List<IRecordViewModeLink> LinksToChildEditors { get; set; }

        /// <summary>
        /// Extra jobs queued by subclasses through AddServerJob; replaced with an empty list after
        /// each reload and after each save attempt by CleanupEditorLists.
        /// </summary>
        private List<IJob> ServerJobs { get; set; }

        #region Additional RecordViewModel Events/Task

        /// <summary>
        /// Called for every UI-side property change raised by Record, with the changed property
        /// name.
        /// </summary>
        protected virtual void RecordViewModelPropertyChanged(object sender, string propertyName)
        {
        }

        /// <summary>
        /// Called on the main editor whenever a ProjectChanged message arrives; the message payload
        /// is not passed on.
        /// </summary>
        protected virtual void ProjectChanged()
        {
        }
        #endregion Additional RecordViewModel Events/Task

        #region Behaviour Template of Lifecycle

        /// <summary>
        /// Receives the object fetched by ReloadData before it is copied into Record.
        /// </summary>
        protected virtual void BeforeDomainObjectApply(object domainObject)
        {
        }

        /// <summary>
        /// Runs after a reload, and for each visible child after that child's own children have
        /// been reloaded.
        /// </summary>
        protected virtual void AfterLoadRecord()
        {
        }

        /// <summary>
        /// First call made on each editor visited by the save walk, before its dirty state is read,
        /// so changes made here can decide whether it is saved.
        /// </summary>
        protected virtual void BeforeLeave()
        {
        }

        /// <summary>
        /// Runs before the editor's pending ServerJobs are copied, so jobs queued here go ahead of
        /// the record's own insert or update job.
        /// </summary>
        protected virtual void BeforeSaveRecord()
        {
        }

        /// <summary>
        /// Jobs added here with AddServerJob are appended after the record's own job in the same
        /// batch.
        /// </summary>
        protected virtual void AfterSaveRecord(object domain)
        {
        }

        /// <summary>
        /// RaiseDeleteTriggersAddDeleteJob calls this and discards the returned string.
        /// </summary>
        protected virtual string BeforeDeleteRecord()
        {
            return null;
        }

        /// <summary>
        /// Runs instead of ValidateBeforeSave when the editor itself needs no save; a critical
        /// error added here aborts the whole save.
        /// </summary>
        protected virtual void ValidateNotDirty(IValidationContext vctx)
        {
        }

        /// <summary>
        /// Also runs on a clean parent when one of its children was marked for save.
        /// </summary>
        protected virtual void ValidateBeforeSave(IValidationContext vctx)
        {
        }

        protected virtual void ValidateBeforeDelete(IValidationContext vctx)
        {
        }

        /// <summary>
        /// Returning null from any of these three factories adds no job for the record, but queued
        /// ServerJobs are still sent.
        /// </summary>
        protected virtual IJob DefineServerJobForInsert(object domain)
        {
            return new SaveJob(domain, PriorityType.Normal);
        }

        protected virtual IJob DefineServerJobForUpdate(object domain)
        {
            return new UpdateJob(domain, PriorityType.Normal);
        }

        protected virtual IJob DefineServerJobForDelete(object domain)
        {
            return new DeleteJob(domain, PriorityType.Normal);
        }

        #endregion Behaviour Template of Lifecycle

        #region Trigger Helpers for Subclasses
        /// <summary>
        /// Link order defines the index expected by GetChildEditorCollectionAtLinkIndex.
        /// </summary>
        public void AddChildEditor(IRecordViewModeLink recordViewModeLink)
        {
            LinksToChildEditors.Add(recordViewModeLink);
        }

        public IList<RecordViewModel> GetChildEditorCollectionAtLinkIndex(int index)
        {
            return LinksToChildEditors[index].CollectionOfChildEditors;
        }

        public void ApplyDomainObjectToRecord(object obj)
        {
            Record.LoadDomainObject(obj);
        }

        /// <summary>
        /// Does nothing for an editor without a parent; adding twice queues the editor twice.
        /// </summary>
        public void AddToParentEditorChildDeletionList()
        {
            if (ParentRecordViewModel != null)
            {
                ParentRecordViewModel._childsEditorsToBeDeleted.Add(this);
            }
        }

        /// <summary>
        /// Requires ParentRecordViewModel to be set; returns false when this editor was not queued.
        /// </summary>
        public bool RemoveFromParentEditorChildDeletionList()
        {
            return ParentRecordViewModel._childsEditorsToBeDeleted.Remove(this);
        }
        #endregion Trigger Helpers for Subclasses

        #region Support Methods
        /// <summary>
        /// The token only reaches the child collection refreshers, so an OperationCanceledException
        /// from them propagates to EditorChangeTask after IsReloading is reset.
        /// </summary>
        private void ReloadData(long id, CancellationToken token)
        {
            IsReloading = true;
            try
            {
                var obj = Application.DataReader.FindById(Record.GetMappedType(), id);
                // An id with no stored object leaves the record, its dirty flag and its children
                // untouched.
                if (obj == null) return;
                BeforeDomainObjectApply(obj);
                Record.LoadDomainObject(obj);
                AfterLoadRecord();
                // Notifications go out before the dirty flag is cleared, so anything marked dirty
                // while loading or notifying is reset to clean.
                CallRaisePropertyChangedForAllRecordProps();
                Record.OverrideDefaultIsDirty(false);
                // Jobs queued against the previously loaded record are dropped.
                ServerJobs = new List<IJob>();
                ReloadChildEditors(token);
            }
            finally
            {
                IsReloading = false;
            }
        }

        protected void CallRaisePropertyChangedForAllRecordProps()
        {
            CallRaisePropertyChangedForAllRecordProps("");
        }

        /// <summary>
        /// The Begin and End marker names bracket one notification per cached property; the only
        /// caller passes an empty prefix, so plain property names are raised.
        /// </summary>
        private void CallRaisePropertyChangedForAllRecordProps(string prefix)
        {
            Record.RaisePropertyChangedOnViewModel("PropertyChangeEvents_Begin");
            foreach (var property in CacheManager.GetCachedPropertyInfos(Record))
            {
                Record.RaisePropertyChangedOnViewModel(prefix + property.Name);
            }
            Record.RaisePropertyChangedOnViewModel("PropertyChangeEvents_End");
        }

        /// <summary>
        /// Public entry to the MvvmLight RaisePropertyChanged so other code can notify bindings on
        /// this view model.
        /// </summary>
        public void CallRaisePropertyChanged(string propertyName)
        {
            RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// Either the record supplies an unsaved domain object, which is saved here and then
        /// loaded, or the record creates and saves one itself and returns its id and name; the
        /// project tree then receives a create-node message with both.
        /// </summary>
        private void CreateNewData(EditorChangeMessage msg)
        {
            string name;
            long id;
            var obj = Record.GetNewDomainObject(msg.ParentEntityType, msg.ParentEntityId,
                msg.Parameter);
            if (obj == null)
            {
                var itemInfo = Record.CreateAndSaveNewDomainObject(msg.ParentEntityId);
                id = itemInfo.ItemId;
                name = itemInfo.ItemName;
            }
            else
            {
                var errmsg = Application.DataEditor.SaveEntity(obj);
                // A non-empty error string from SaveEntity aborts creation before the record is
                // loaded or the tree is notified.
                if (!string.IsNullOrEmpty(errmsg))
                {
                    throw new DevelopmentException(errmsg);
                }
                Record.LoadDomainObject(obj);
                name = Record.GetDefaultName();
                id = Record.Id;
            }
            Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeCreateNodeMessage(
                id,
                msg.EntityType,
                name,
                msg.ParentEntityId,
                msg.ParentEntityType,
                this));
        }

        /// <summary>
        /// Builds the save list depth-first, parent before children, so each parent's jobs are
        /// queued ahead of its children's.
        /// </summary>
        private void RecursiveSearchOfEditorsToSave(RecursiveEditorAccumulator editors)
        {
            BeforeLeave();
            // && binds tighter than ||, so a record is saved when dirty, or when it needs an
            // insert and this is not the main editor; a clean main record that still needs an
            // insert is not saved.
            var isParentShouldBeSaved = Record.IsDirty || Record.IsInsertNeeded() && !_isMain;

            if (isParentShouldBeSaved)
            {
                switch (BehaviorOnSave)
                {
                    // SilentSave and SaveDialog behave the same here; SilentUndo calls UndoData
                    // and leaves this editor out of the save list; any other value throws.
                    case BehaviorOnSave.SilentSave: 
                        ValidateAndMarkToBeSaved(editors); 
                        break;
                    case BehaviorOnSave.SilentUndo: 
                        UndoData(); 
                        break;
                    case BehaviorOnSave.SaveDialog:
                        ValidateAndMarkToBeSaved(editors);
                        break;
                    default:
                        throw new DevelopmentException("Unknown BehaviorOnSave");
                }
            }
            else // parent do not need to be saved 
            {
                // The accumulator serves as the validation context, so errors added here are
                // counted in IsCriticalErrorAdded.
                ValidateNotDirty(editors);
                if (editors.IsCriticalErrorAdded) throw new CriticalValidationException(editors);
            }

            // The list size before visiting children shows whether any child was added; for
            // example 0 before and 2 after means the clean parent must now pass
            // ValidateBeforeSave.
            int firstCount = editors.EditorsToSave.Count;
            // Only visible children are visited for saving.
            PassActionToChildEditors(editors, RecursionAction.Save);

            if (!isParentShouldBeSaved && firstCount < editors.EditorsToSave.Count)
            {
                // Some Child Editor widen the scope - so parent should be checked now
                ValidateBeforeSave(editors);
                if (editors.IsCriticalErrorAdded) throw new CriticalValidationException(editors);
            }


        }

        private void RecursiveSearchOfEditorsToDelete(RecursiveEditorAccumulator editors)
        {
            // Only editors explicitly queued through AddToParentEditorChildDeletionList are marked
            // for deletion. A parent with an empty list still walks its other children, so nested
            // queues are collected.
            if (_childsEditorsToBeDeleted.Count == 0 && LinksToChildEditors.Count == 0) return;

            // Search All childs for subsidiary childs for deletion
            foreach (var childToBeDeleted in _childsEditorsToBeDeleted)
            {
                // Exclude Items not saved at Database. Therefoe Operation is "Undo"
                if (childToBeDeleted.Record.IsIdAssigned()) 
                {
                    // Records without an assigned id get no delete job, but their own queued
                    // children are still searched.
                    childToBeDeleted.ValidateAndMarkToBeDeleted(editors);  
                }
                childToBeDeleted.RecursiveSearchOfEditorsToDelete(editors);
            }
            // Search All still non-deleted childs 
            PassActionToChildEditors(editors, RecursionAction.Delete);
        }

        /// <summary>
        /// A message for another entity type cancels this editor's pending loads; the entity id is
        /// not compared here.
        /// </summary>
        public void EditorChangeTask(EditorChangeMessage msg)
        {
            if (Record.GetMappedType() != msg.EntityType)
            {
                CancelTasks();
                return;
            }

            if (msg.IsCreateNew && CanCreateNewRecords)
            {
                // Create New 
                ViewUtils.DoInLoadingForm(
                    () => CreateNewData(msg),
                    "Creating New Record", true);
                // Arms the save-before-leave check only after creation succeeded, since an
                // exception from CreateNewData skips this line.
                _isSaveMyDataBeforeOthersLoadTheirRequired = true;
                return;
            }

            // Existing - try to load!
            var completed = true;
            Global.Measure(() =>
            {
                // A fresh token source per load lets CancelTasks cancel this load when another
                // entity type is selected.
                var token = AddCancellationTokenSource().Token;
                try
                {
                    ReloadData(msg.EntityId, token);
                    // Not reached when the load is cancelled, so a cancelled load does not arm the
                    // save check.
                    _isSaveMyDataBeforeOthersLoadTheirRequired = true;
                }
                catch (OperationCanceledException)
                {
                    // The label lambda reads this flag, producing text such as "Task {Name}
                    // (False)" for a cancelled load.
                    completed = false;
                }
            }, () => string.Format("Task {0} ({1})", Name, completed));
        }

        /// <summary>
        /// Runs under _syncLock so the list is not changed while it is enumerated.
        /// </summary>
        private void CancelTasks()
        {
            lock (_syncLock)
            {
                foreach (var s in _tokenSources)
                {
                    if (s.IsCancellationRequested)
                    {
                        continue;
                    }
                    // Cancel(true) throws on the first exception from a registered callback, which
                    // stops cancelling the remaining sources.
                    s.Cancel(true);
                }
            }
        }

        /// <summary>
        /// The source is created outside the lock; only the list insertion is guarded.
        /// </summary>
        private CancellationTokenSource AddCancellationTokenSource()
        {
            var tokenSourceObj = new CancellationTokenSource();
            lock (_syncLock)
            {
                _tokenSources.Add(tokenSourceObj);
            }
            return tokenSourceObj;
        }

        private void ProjectChangedTask(string dummy)
        {
            ProjectChanged();
        }

        /// <summary>
        /// After a project closes, no save is attempted until a later load or create arms the flag
        /// again.
        /// </summary>
        private void ProjectClosedTask(string obj)
        {
            _isSaveMyDataBeforeOthersLoadTheirRequired = false;
        }

        public void BeforeNavigationChangeTask(NavigationChangeMessage msg)
        {
            // Saves only when moving from the tree view page to another page, the save check is
            // armed, and the sender still allows callbacks.
            if (Application.Context.GlobalState.CurrentPage == SectionNavigationState.TreeView 
                && msg.NewNavigationState != SectionNavigationState.TreeView 
                && _isSaveMyDataBeforeOthersLoadTheirRequired
                && msg.CallbackIsAllowed)
            {
                SaveMyDataBeforeOthersLoadTheir(msg);
            }
        }

        /// <summary>
        /// Same save trigger as navigation, without the page checks.
        /// </summary>
        public void BeforeEditorChangeTask(EditorChangeMessage msg)
        {
            if (_isSaveMyDataBeforeOthersLoadTheirRequired
                && msg.CallbackIsAllowed)
            {
                SaveMyDataBeforeOthersLoadTheir(msg);
            }
        }

        /// <summary>
        /// Jobs added before the save walk go ahead of the record's own job; jobs added inside
        /// AfterSaveRecord go after it.
        /// </summary>
        protected void AddServerJob(IJob serverJob)
        {
            ServerJobs.Add(serverJob);
        }

        /// <summary>
        /// Order matters: save candidates are collected and turned into jobs before delete
        /// candidates, so save jobs precede delete jobs in the batch sent to the server.
        /// </summary>
        private void SaveMyDataBeforeOthersLoadTheir(CallbackSeverityMessage msg)
        {
            lock (_syncLock)
            {
                var accumulatedJobs = new List<IJob>();
                var editors = new RecursiveEditorAccumulator();

                // Stays null when no warnings exist, which lets the jobs go out without a dialog.
                NotZeroWarningAction? actionForWarning = null;

                try
                {
                    RecursiveSearchOfEditorsToSave(editors);
                    AddSaveEditorsToServerJobsRaiseTriggers(editors.EditorsToSave, accumulatedJobs);
                    RecursiveSearchOfEditorsToDelete(editors);
                    AddDeleteEditorsToServerJobsRaiseTriggers(editors, accumulatedJobs);

                    actionForWarning = ProcessUserActionForPossibleWarnings(editors, msg);

                    // DontSaveAnything and StopForFutherEdit both skip sending; only the absence
                    // of warnings or SaveAnyway sends.
                    if (!actionForWarning.HasValue ||
                        actionForWarning.Value == NotZeroWarningAction.SaveAnyway)
                    {
                        SendJobsToServerAndCleanupEditors(accumulatedJobs, editors);
                    }
                }
                catch (CriticalValidationException)
                {
                    ProcessUserActionForPossibleError(editors, msg);
                }
                catch (DatabaseTransactionalWorkerException ex)
                {
                    // Keeps the text before the first ": [", for example "Insert failed: [detail]"
                    // becomes "Insert failed"; without that marker the whole message is used.
                    var indexOf = ex.Message.IndexOf(": [");
                    var message = indexOf >= 0 ? ex.Message.Substring(0, indexOf) : ex.Message;
                    editors.AddErrorToContext(message);
                    ProcessUserActionForPossibleError(editors, msg);
                }
                finally
                {
                    // Runs on every path, so ServerJobs are cleared even when the user cancels or
                    // the server rejects the batch.
                    CleanupEditorLists(editors);
                    FillCallBackMessage(msg, editors, actionForWarning);
                    // Each editor in the save list gets an update-node message with its current id
                    // and name, whether or not its jobs were sent.
                    if (editors.EditorsToSave.Count > 0)
                    {
                        foreach (var recordViewModel in editors.EditorsToSave)
                        {
                            Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeUpdateNodeDataMessage(recordViewModel.Record.Id, recordViewModel.Record.GetMappedType(), recordViewModel.Name, recordViewModel));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the user's decision back to the sender: CallbackIsAllowed false means the caller
        /// should keep the user on this editor.
        /// </summary>
        private void FillCallBackMessage(CallbackSeverityMessage msg, RecursiveEditorAccumulator editors, NotZeroWarningAction? actionForWarning)
        {
            if (editors.IsCriticalErrorAdded)
            {
                // This second call does not show a new dialog when msg.IsCriticatlMessage() and
                // IsDiaogWasAlreadyShown both hold; the first call set Severity Critical and that
                // flag.
                var action = ProcessUserActionForPossibleError(editors, msg);
                // Discard (OK) allows the caller to proceed; Cancel blocks it. The save and delete
                // counts are left unset on this path.
                msg.CallbackIsAllowed = !action.HasValue || action.Value == NotZeroErrorAction.DontSaveAnything;
                return;
            }
            else
            {
                // Only StopForFutherEdit blocks the caller; declining to save still lets it
                // proceed.
                msg.CallbackIsAllowed = !actionForWarning.HasValue ||
                                        actionForWarning.Value == NotZeroWarningAction.SaveAnyway ||
                                        actionForWarning.Value == NotZeroWarningAction.DontSaveAnything;
            }

            // These count editors in the lists, not jobs, and are filled even when the user chose
            // not to save.
            msg.SaveJobsPerformed = editors.EditorsToSave.Count;
            msg.DeleteJobsPerformed = editors.EditorsToDelete.Count;

            if (editors.EditorsToSave.Count > 0)
            {
                msg.SavedObjects = editors.EditorsToSave;
            }
        }

        /// <summary>
        /// Returns null when there are no warnings; otherwise asks once per message and remembers
        /// the answer on msg so repeated calls reuse it.
        /// </summary>
        private NotZeroWarningAction? ProcessUserActionForPossibleWarnings(RecursiveEditorAccumulator editors,
            CallbackSeverityMessage msg)
        {
            if (editors.WarningMessages.Count > 0)
            {
                // A message that already carried a shown warning dialog returns the earlier choice
                // without asking again.
                if (msg.IsWarningMessage() && msg.IsDiaogWasAlreadyShown)
                {
                    return msg.WarningAction;
                }

                var result =
                    XtraMessageBox.Show("There are " + editors.WarningMessages.Count +
                        " warning(s) on this form. Do you want to save changes anyway?",
                        "Warning", MessageBoxButtons.YesNoCancel);
                msg.Severity = EditorValidationSeverity.Warning;
                msg.IsDiaogWasAlreadyShown = true;
                // Yes sends the jobs, No proceeds without saving, Cancel keeps the user editing;
                // any other result gives null, which the caller treats like no warnings.
                switch (result)
                {
                    case DialogResult.Cancel:
                        msg.WarningAction = NotZeroWarningAction.StopForFutherEdit;
                        return NotZeroWarningAction.StopForFutherEdit;
                    case DialogResult.No:
                        msg.WarningAction = NotZeroWarningAction.DontSaveAnything;
                        return NotZeroWarningAction.DontSaveAnything;
                    case DialogResult.Yes:
                        msg.WarningAction = NotZeroWarningAction.SaveAnyway;
                        return NotZeroWarningAction.SaveAnyway;
                    default:
                        return null;
                }
            }
            return null;
        }


        /// <summary>
        /// Returns null when no critical error was collected; otherwise shows the error dialog once
        /// per message and stores the choice on msg.
        /// </summary>
        private NotZeroErrorAction? ProcessUserActionForPossibleError(RecursiveEditorAccumulator editors, CallbackSeverityMessage msg)
        {
            if (!editors.IsCriticalErrorAdded) return null;
            if (msg.IsCriticatlMessage() && msg.IsDiaogWasAlreadyShown)
            {
                return msg.CriticalErrorAction;
            }

            // Provide Localizator with modified captions
            var savedLocalizor = Localizer.Active;
            // Swaps in ExtendedLocalizer only while the dialog is open, so the OK and Cancel
            // buttons carry the relabelled texts.
            Localizer.Active = new ExtendedLocalizer();
            
            var message = editors.CriticalErrorMessage;
            // Falls back to a generic text when no critical message was collected, such as when
            // the accumulator has no message.
            if (string.IsNullOrEmpty(message)) message = "The Record cannot be saved.";
            message += Environment.NewLine + "Press 'Discard Changes and Proceed' to reverse recent changes, if possible. Or, press 'Cancel and Continue Editing' to manually remove duplicate rows.";

            var result =
                XtraMessageBox.Show(message, "Validation Error", MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Hand);
            msg.Severity = EditorValidationSeverity.Critical;
            msg.IsDiaogWasAlreadyShown = true;

            // Return back original Localizer object
            Localizer.Active = savedLocalizor;

            // OK maps to discarding the changes and proceeding, Cancel to staying on the form; any
            // other result gives null.
            switch (result)
            {
                case DialogResult.OK:
                    msg.CriticalErrorAction = NotZeroErrorAction.DontSaveAnything;
                    return NotZeroErrorAction.DontSaveAnything;
                case DialogResult.Cancel:
                    msg.CriticalErrorAction = NotZeroErrorAction.StopForFurtherEdit;
                    return NotZeroErrorAction.StopForFurtherEdit;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Special non-localizator that modifies texts on MessageBox buttons.
        /// </summary>
        private class ExtendedLocalizer : Localizer
        {
            /// <summary>
            /// Only the OK and Cancel captions are replaced; every other string id falls back to
            /// the base localizer.
            /// </summary>
            public override string GetLocalizedString(StringId id)
            {
                switch (id)
                {
                    case StringId.XtraMessageBoxOkButtonText:
                        return " Discard Changes and Proceed ";
                    case StringId.XtraMessageBoxCancelButtonText:
                        return " Cancel and Continue Editing ";
                    default:
                        return base.GetLocalizedString(id);
                }
            }
        }


        /// <summary>
        /// The throw unwinds the whole recursive walk to SaveMyDataBeforeOthersLoadTheir, so one
        /// critical error stops all saving.
        /// </summary>
        private void ValidateAndMarkToBeSaved(RecursiveEditorAccumulator editors)
        {
            ValidateBeforeSave(editors);
            if (editors.IsCriticalErrorAdded) throw new CriticalValidationException(editors);
            editors.EditorsToSave.Add(this);
        }

        /// <summary>
        /// Same rule as for saving: a critical error from delete validation aborts the walk before
        /// this editor is listed.
        /// </summary>
        private void ValidateAndMarkToBeDeleted(RecursiveEditorAccumulator editors)
        {
            ValidateBeforeDelete(editors);
            if (editors.IsCriticalErrorAdded) throw new CriticalValidationException(editors);
            editors.EditorsToDelete.Add(this);
        }

        /// <summary>
        /// Jobs are appended in save-list order, keeping parents ahead of their children.
        /// </summary>
        private void AddSaveEditorsToServerJobsRaiseTriggers(List<RecordViewModel> editorsToSave, List<IJob> accumulatedJobs)
        {
            foreach (var viewModel in editorsToSave)
            {
                viewModel.RaiseSaveTriggersAddSaveJob(accumulatedJobs);
            }
        }

        private void AddDeleteEditorsToServerJobsRaiseTriggers(RecursiveEditorAccumulator vctx, List<IJob> accumulatedJobs)
        {
            foreach (var viewModel in vctx.EditorsToDelete)
            {
                viewModel.RaiseDeleteTriggersAddDeleteJob(accumulatedJobs);
            }
        }

        /// <summary>
        /// With no jobs, dirty flags stay set and deletion queues stay unchanged.
        /// </summary>
        private void SendJobsToServerAndCleanupEditors(List<IJob> accumulatedJobs, RecursiveEditorAccumulator editors)
        {
            if (accumulatedJobs.Count == 0)
            {
                return;
            }
            ViewUtils.DoInLoadingForm(() =>
            {
                Application.DataEditor.SendJobsToServer(accumulatedJobs);
                // The clean-up runs only after SendJobsToServer returns, so saved records are
                // marked clean and deleted editors leave their parents' queues only after the
                // server accepted the batch.
                foreach (var viewModel in editors.EditorsToSave)
                {
                    viewModel.Record.OverrideDefaultIsDirty(false);
                }
                foreach (var viewModel in editors.EditorsToDelete)
                {
                    if (viewModel.ParentRecordViewModel != null)
                    {
                        viewModel.RemoveFromParentEditorChildDeletionList();
                    }
                }
            });
        }

        /// <summary>
        /// Every editor touched by the walk loses its queued ServerJobs, whatever the outcome of
        /// the save.
        /// </summary>
        private void CleanupEditorLists(RecursiveEditorAccumulator editors)
        {
            foreach (var viewModel in editors.EditorsToSave)
            {
                viewModel.ServerJobs = new List<IJob>();
            }
            foreach (var viewModel in editors.EditorsToDelete)
            {
                viewModel.ServerJobs = new List<IJob>();
            }
        }

        /// <summary>
        /// Per-editor batch order: jobs queued before the save, then the insert or update job, then
        /// jobs queued by AfterSaveRecord.
        /// </summary>
        private void RaiseSaveTriggersAddSaveJob(List<IJob> accumulatedJobs)
        {
            BeforeSaveRecord();
            accumulatedJobs.AddRange(ServerJobs);
            IJob job = null;
            var domain = Record.ProduceDomainFromMe();
            // Insert is checked first, so a new record that is also dirty gets an insert job
            // rather than an update.
            if (Record.IsInsertNeeded())
            {
                job = DefineServerJobForInsert(domain);
                if (job != null)
                {
                    accumulatedJobs.Add(job);
                }
            }
            else if (Record.IsDirty)
            {
                job = DefineServerJobForUpdate(domain);
                if (job != null)
                {
                    accumulatedJobs.Add(job);
                }
            }
            else
            {
                // Reached only when the record needs neither insert nor update by the time its
                // jobs are built.
                throw new DevelopmentException("Wrong state");
            }
            // Counted after the earlier AddRange, so only jobs added during AfterSaveRecord are
            // appended next; for example 2 queued before and 3 after appends only ServerJobs[2].
            var prevCount = ServerJobs.Count;
            AfterSaveRecord(domain);
            if (ServerJobs.Count > prevCount)
            {
                for (var i = prevCount; i < ServerJobs.Count; i++)
                {
                    accumulatedJobs.Add(ServerJobs[i]);
                }
            }
        }

        /// <summary>
        /// Pending ServerJobs go ahead of the delete job; unlike saving, there is no after-hook.
        /// </summary>
        private void RaiseDeleteTriggersAddDeleteJob(List<IJob> accumulatedJobs)
        {
            BeforeDeleteRecord();
            accumulatedJobs.AddRange(ServerJobs);
            var domain = Record.ProduceDomainFromMe();
            var job = DefineServerJobForDelete(domain);
            if (job != null)
            {
                accumulatedJobs.Add(job);
            }
        }

        enum RecursionAction
        {
            Save,
            Delete
        }

        /// <summary>
        /// The save walk skips invisible children, while the delete walk visits every child in
        /// every link.
        /// </summary>
        private void PassActionToChildEditors(RecursiveEditorAccumulator editors, RecursionAction actionType)
        {
            foreach (var linksToChildEditor in LinksToChildEditors)
            {
                foreach (var childEditor in linksToChildEditor.CollectionOfChildEditors)
                {
                    if (childEditor.IsVisible && actionType == RecursionAction.Save)
                    {
                        childEditor.RecursiveSearchOfEditorsToSave(editors);
                    }
                    if (actionType == RecursionAction.Delete)
                    {
                        childEditor.RecursiveSearchOfEditorsToDelete(editors);
                    }
                }
            }
        }

        /// <summary>
        /// Called by RecursiveSearchOfEditorsToSave for SilentUndo in place of marking the editor
        /// for save.
        /// </summary>
        protected void UndoData()
        {
        }

        /// <summary>
        /// Refreshes each link's collection with list-change events muted, then restores them and
        /// resets bindings so bound grids rebuild once per link.
        /// </summary>
        private void ReloadChildEditors(CancellationToken token)
        {
            foreach (var linksToChildEditor in LinksToChildEditors)
            {
                linksToChildEditor.CollectionOfChildEditors.RaiseListChangedEvents = false;
                linksToChildEditor.CollectionRefresher.RefreshChildCollection(this, linksToChildEditor.CollectionOfChildEditors, token);
                foreach (var childEditor in linksToChildEditor.CollectionOfChildEditors)
                {
                    // Invisible children are neither re-parented nor reloaded.
                    if (!childEditor.IsVisible) continue;
                    childEditor.ParentRecordViewModel = this;
                    // Grandchildren are reloaded before the child's AfterLoadRecord, so that hook
                    // sees its own children already loaded.
                    childEditor.ReloadChildEditors(token);
                    childEditor.AfterLoadRecord();
                }
                linksToChildEditor.CollectionOfChildEditors.RaiseListChangedEvents = true;
                linksToChildEditor.CollectionOfChildEditors.ResetBindings();
            }
        }

		#endregion Support Methods

        #region Validation support

        /// <summary>
        /// Adapts the PropertyChangedOnUi event arguments to the virtual hook that takes just the
        /// name.
        /// </summary>
        private void RecordViewModelPropertyChanged(object sender, PropertyChangedOnUiEventArgs args)
        {
            RecordViewModelPropertyChanged(sender, args.PropertyName);
        }

        /// <summary>
        /// Maps a notification's severity to the DevExpress error type; a missing or other severity
        /// throws.
        /// </summary>
        private void ApplyValidationErrorToErrorInfo(ValidationNotification error, ErrorInfo info)
        {
            info.ErrorText = error.ShortErrorMessage;
            if (error.Severity.HasValue && error.Severity.Value == EditorValidationSeverity.Critical)
            {
                info.ErrorType = ErrorType.Critical;
            } else if (error.Severity.HasValue && error.Severity.Value == EditorValidationSeverity.Warning)
            {
                info.ErrorType = ErrorType.Warning;
            }
            else throw new DevelopmentException("Wrong state");
        }

        /// <summary>
        /// Clears every property entry and the form-level error shown through GetError.
        /// </summary>
        public void ClearErrors()
        {
            ErrorInfos.Clear();
            ErrorInfo.ErrorText = "";
            ErrorInfo.ErrorType = ErrorType.None;
        }

        /// <summary>
        /// Accepts a notification whose severity is null or Critical; the dialog message goes to
        /// the validation context, which makes the context report a critical error.
        /// </summary>
        public void AddValidationError(string propertyName, ValidationNotification validationError, IValidationContext vctx)
        {
            if (validationError.Severity != null && validationError.Severity != EditorValidationSeverity.Critical)
            {
                throw new DevelopmentException("Wrong ValidationError state.");
            }
            AddItemToErrorInfos(propertyName, validationError);
            ErrorInfo.ErrorText = validationError.ShortErrorMessage;
            ErrorInfo.ErrorType = ErrorType.Critical;
            if (vctx != null) vctx.AddErrorToContext(validationError.DialogErrorMessage);
        }

        /// <summary>
        /// Accepts a notification whose severity is null or Warning; only the short message is
        /// passed to the context as a warning.
        /// </summary>
        public void AddValidationWarning(string propertyName, ValidationNotification validationError, IValidationContext vctx)
        {
            if (validationError.Severity != null && validationError.Severity != EditorValidationSeverity.Warning)
            {
                throw new DevelopmentException("Wrong ValidationError state.");
            }
            AddItemToErrorInfos(propertyName, validationError);
            ErrorInfo.ErrorText = validationError.ShortErrorMessage;
            ErrorInfo.ErrorType = ErrorType.Warning;
            if (vctx != null) vctx.AddWarningToContext(validationError.ShortErrorMessage);
        }

        /// <summary>
        /// Entries are appended, so the same notification added twice is listed twice.
        /// </summary>
        private void AddItemToErrorInfos(string propertyName, ValidationNotification validationError)
        {
            if (!ErrorInfos.ContainsKey(propertyName))
            {
                ErrorInfos.Add(propertyName, new List<ValidationNotification> { validationError });
            }
            else
            {
                ErrorInfos[propertyName].Add(validationError);
            }
        }

        /// <summary>
        /// Removing the last entry for this property also resets the form-level ErrorInfo, even if
        /// other properties still have entries; the empty list stays in the dictionary.
        /// </summary>
        public void RemoveValidationErrorForPropertyOfType(string propertyName, EditorValidationType type)
        {
            if (ErrorInfos.ContainsKey(propertyName))
            {
                var rec = ErrorInfos[propertyName];
                rec.RemoveAll(x => x.Type == type);
                if (rec.Count == 0)
                {
                    ErrorInfo.ErrorText = "";
                    ErrorInfo.ErrorType = ErrorType.None;
                }
            }
        }

        /// <summary>
        /// Scans the property's list for the first entry with the given type; an unknown property
        /// returns false.
        /// </summary>
        public bool DoesExistErrorForPropertyOfType(string propertyName, EditorValidationType type)
        {
            if (ErrorInfos.ContainsKey(propertyName))
            {
                var rec = ErrorInfos[propertyName];
                foreach (var validationNotification in rec)
                {
                    if (validationNotification.Type == type) return true;
                }
            }
            return false;
        }

		/// <summary>
		/// DevExpress asks for each property's error here; unknown properties and empty lists leave
		/// info unchanged.
		/// </summary>
		public void GetPropertyError(string propertyName, ErrorInfo info)
		{
		    if (!ErrorInfos.ContainsKey(propertyName)) return;
            var errorCollection = ErrorInfos[propertyName];
            if (errorCollection.Count == 0) return;
		    if (errorCollection.Count == 1)
		    {
                ApplyValidationErrorToErrorInfo(errorCollection[0], info);
				return;
		    }
            // The first critical entry wins; otherwise the last entry does. For example [Warning
            // A, Critical B, Warning C] shows B, and [Warning A, Warning B] shows B.
            ValidationNotification message = null;
            // Prefer critical errors first. If none, then the latest warning.
            foreach (var warn in errorCollection)
            {
                if (warn.Severity.Value == EditorValidationSeverity.Critical)
                {
                    message = warn;
                    break;
                }
                message = warn;
            }
            ApplyValidationErrorToErrorInfo(message, info);
		}

        /// <summary>
        /// Reports the form-level error, which holds the most recently added error or warning until
        /// cleared.
        /// </summary>
        public void GetError(ErrorInfo info)
        {
            info.ErrorText = ErrorInfo.ErrorText;
            info.ErrorType = ErrorInfo.ErrorType;
        }
        #endregion Record Validation
    }

    /// <summary>
    /// Pairs a child editor collection with the refresher that reloads it; both are fixed at
    /// construction.
    /// </summary>
    public class RecordViewModeLink : IRecordViewModeLink
    {
        /// <summary>
        /// ReloadChildEditors uses this list's RaiseListChangedEvents and ResetBindings to batch
        /// grid updates during a reload.
        /// </summary>
        public GridBindingList<RecordViewModel> CollectionOfChildEditors { get;  }
        public IChildEditorCollectionRefresher CollectionRefresher { get; }
        public RecordViewModeLink(IChildEditorCollectionRefresher collectionRefresher, GridBindingList<RecordViewModel> collectionOfChildEditors)
        {
            CollectionOfChildEditors = collectionOfChildEditors;
            CollectionRefresher = collectionRefresher;
        }
    }
}
