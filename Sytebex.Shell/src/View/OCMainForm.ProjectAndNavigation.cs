/*
 * Handles saving, save-as (including copies written in older project formats), closing a project,
 * enabling ribbon and backstage controls from license and project state, and routing navigation
 * and editor changes to the editor matching the current state. Work goes out as messages on the
 * Messages.Request and Messages.Validation channels, and replies come back on the same message
 * objects through CallbackIsAllowed, CallbackReasonWhyNot and critical or warning actions. Save
 * requests are bracketed by DataRequest Started and Completed notifications. The save paths share
 * the projectBackupCreated flag, so only the first save in a session can ask for a backup. Closing
 * runs validation, then editor reset, then the save prompts, then the close request, in that
 * order.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GalaSoft.MvvmLight.Messaging;
using Sytebex.BusinessLogic;
using Sytebex.BusinessLogic.Licensing;
using Sytebex.BusinessLogic.Security;
using Sytebex.Data;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Properties;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;
using static Sytebex.Shell.Messages.Event;
using static Sytebex.Shell.Messages.Request;
using static Sytebex.Shell.Messages.Validation;
using Sytebex.BusinessLogic.Licensing;
using Sytebex.Data.Model;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.Delegation;
using DevExpress.XtraBars.Ribbon;
namespace Sytebex.Shell.View
{
    public partial class OCMainForm : RibbonForm
    {
        #region protected

        /// <summary>
        /// Saves the current project, also preparing a backup copy if enabled.
        /// </summary>
        /// <returns>True, if the project was saved.</returns>
        public bool TryToSaveProject()
        {
            // Announces an editor change to no entity type before the save request is built, so
            // the save follows the end of any active editing.
            Messages.Request.EditorChange.Send(new EditorChangeMessage() { EntityType = null });
            // Saves to the current project path. A backup is requested only while
            // projectBackupCreated is still false, so with BackupBeforeSaving on, only the first
            // save in the session asks for one.
            var msg = new SaveProjectMessage()
            {
                PathToFile = ViewModel.ProjectInfo.ProjectPath,
                BackupBeforeSave = Application.Settings.BackupBeforeSaving && !projectBackupCreated
            };
            // Started and Completed bracket the save. The finally block sends Completed even if
            // the save request throws, so the pair stays balanced.
            DataRequest.Send(DataRequest.DataRequestKind.Started);
            try
            {
                Messages.Request.SaveProject.Send(msg);
                // Set after every save that does not throw, even with backups turned off, so later
                // saves in this session never ask for a backup.
                projectBackupCreated = true;
            }
            finally
            {
                DataRequest.Send(DataRequest.DataRequestKind.Completed);
            }

            if (!msg.CallbackIsAllowed)
            {
            }

            // Reached only when the save request did not throw. The method then returns true
            // whatever the callback reported, and an exception skips both the dirty reset and the
            // return.
            Application.Context.ProjectInfo.IsDirty = false;
            return true;
        }

        #endregion

        #region private

        /// <summary>
        /// FileOk handler for the save-as dialog. SaveProjectAs turns off the built-in
        /// OverwritePrompt, so this handler asks its own questions and sets e.Cancel to keep the
        /// dialog open.
        /// </summary>
        void FileOKEvent(object sender, CancelEventArgs e)
        {
            // The direct cast throws for a sender that is not a SaveFileDialog, so the null check
            // below only stops a null sender.
            var dlg = (SaveFileDialog)sender;
            if (dlg == null)
                return;

            // Filter indexes are one-based. Index 1 is the current format and 2 or higher is an
            // older format written as a downgraded copy. A downgraded copy onto the open project's
            // own path is refused outright, with no overwrite question.
            if (dlg.FilterIndex >= 2 && dlg.FileName == ViewModel.ProjectInfo.ProjectPath)
            {
                MessageBox.Show(Strings.CannotCopyFileIntoItselfWarning, Strings.CannotCopyFileIntoItselfTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true; // Yes, they chose to copy onto the current project file. Don't allow this.
            }
            else
            {
                // Any other existing target needs confirmation. OK lets the dialog close and
                // overwrite the file, while Cancel keeps the dialog open for another name.
                if (File.Exists(dlg.FileName))
                {
                    var dialogResult = MessageBox.Show(string.Format(Strings.FileExistsOverwritePromt, Path.GetFileName(dlg.FileName)), Strings.FileExistsOverwriteTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    e.Cancel = dialogResult == DialogResult.Cancel; 
                }
            }
        }

        /// <summary>
        /// Calls the save-file-dialog and saves the current project.
        /// </summary>
        /// <returns>True, if project was saved.</returns>
        bool SaveProjectAs()
        {
            // Announces an editor change to no entity type before the dialog opens, as
            // TryToSaveProject does.
            Messages.Request.EditorChange.Send(new EditorChangeMessage() { EntityType = null });

            var result = false;
            // A new project has no path yet, so the dialog starts in the default data folder.
            // Otherwise it starts in the folder of the current project file.
            var folder = ViewModel.ProjectInfo.IsNewProject ? ViewUtils.GetDefaultDataFolder() : Path.GetDirectoryName(ViewModel.ProjectInfo.ProjectPath);

            // Builds ten filter entries, all with the same extension. The position of each entry
            // decides the format, not its pattern: entry 1 is the current format and entries 2 to
            // 10 are the compatible older formats listed in order.
            string filters = string.Format("{0} (*.{1})|*.{1}", Strings.CyriRel_Project, EXETENSION_NAME);
            filters = filters + string.Format("|{0} (*.{1})|*.{1}", Strings.CyriRel_Comatible_Project_v1_76, EXETENSION_NAME);
            filters = filters + string.Format("|{0} (*.{1})|*.{1}", Strings.CyriRel_Comatible_Project_v2_12, EXETENSION_NAME);
            filters = filters + string.Format("|{0} (*.{1})|*.{1}", Strings.CyriRel_Comatible_Project_v3_0_97, EXETENSION_NAME);
            filters = filters + string.Format("|{0} (*.{1})|*.{1}", Strings.CyriRel_Comatible_Project_v3_1_114, EXETENSION_NAME);
            filters = filters + string.Format("|{0} (*.{1})|*.{1}", Strings.CyriRel_Comatible_Project_v3_2_117, EXETENSION_NAME);
            filters = filters + string.Format("|{0} (*.{1})|*.{1}", Strings.CyriRel_Comatible_Project_v3_3_120, EXETENSION_NAME);
            filters = filters + string.Format("|{0} (*.{1})|*.{1}", Strings.CyriRel_Comatible_Project_v3_4_122, EXETENSION_NAME);
            filters = filters + string.Format("|{0} (*.{1})|*.{1}", Strings.CyriRel_Comatible_Project_v3_5_127, EXETENSION_NAME);
            filters = filters + string.Format("|{0} (*.{1})|*.{1}", Strings.CyriRel_Comatible_Project_v3_6_135, EXETENSION_NAME);

            var dlg = new SaveFileDialog
            {
                InitialDirectory = folder,
                Title = Strings.Save_Project_As_New_File,
                FileName = ViewModel.ProjectInfo.ProjectName,
                Filter = filters,
                OverwritePrompt = false,
            };

            dlg.FileOk += FileOKEvent;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                var filename = dlg.FileName;

                // An older-format entry was chosen. It is saved as a downgraded database copy
                // rather than through the normal save request.
                if (dlg.FilterIndex >= 2)
                {
                    // Nine version codes, one for each older-format filter entry, in the same
                    // order as the filter string.
                    var versionArray = new string[]
                     {
                         "1d76", "2d12", "3d97", "3d114", "3d117", "3d120", "3d122", "3d127", "3d135"
                     };

                    // Maps filter index to array slot by subtracting 2. For example, FilterIndex 2
                    // gives "1d76" and FilterIndex 10 gives "3d135".
                    var version = versionArray[dlg.FilterIndex - 2];

                    var messageResult = XtraMessageBox.Show(Strings.OlderProjectFIleFormatWarning, Strings.Dialog_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                    // Declining the older-format warning returns false straight away, leaving the
                    // dirty flag untouched.
                    if (messageResult != DialogResult.OK)
                        return false;

                    // Runs the copy and downgrade under a loading form. This path does not touch
                    // projectBackupCreated and does not send DataRequest notifications.
                    ViewUtils.DoInLoadingForm(() => Application.DatabaseController.SaveDatabaseCopyAndDowngrade(filename, version), Strings.Saving_Project);
                }
                else
                {
                    // Current-format save to the chosen file, using the same backup rule,
                    // DataRequest bracketing and flag update as TryToSaveProject, but run under a
                    // loading form.
                    var msg = new SaveProjectMessage()
                                  {
                                      PathToFile = filename,
                                      BackupBeforeSave = Application.Settings.BackupBeforeSaving && !projectBackupCreated
                                  };

                    DataRequest.Send(DataRequest.DataRequestKind.Started);
                    try
                    {
                        ViewUtils.DoInLoadingForm(() => Messages.Request.SaveProject.Send(msg), Strings.Saving_Project);
                        projectBackupCreated = true;
                    }
                    finally
                    {
                        DataRequest.Send(DataRequest.DataRequestKind.Completed);
                    }

                    if (!msg.CallbackIsAllowed)
                    {
                    }
                }

                // Both branches count as saved once they finish without throwing. A cancelled
                // dialog leaves result false, so the dirty flag stays as it was.
                result = true;
            }

            if (result)
            {
                Application.Context.ProjectInfo.IsDirty = false;
            }

            return result;
        }

        /// <summary>
        /// Closes the currently opend active project after doing prequisite tasks (like saving current reports). Safe to call when no project is open.
        /// </summary>
        /// <returns>True, if project was closed.</returns>
        public bool CloseProject(bool useSaveAs = true)
        {
            // With no project open there is nothing to save or close, but the cut or copied item
            // is still cleared and the call reports success.
            if (!Application.Context.ProjectInfo.IsProjectOpened)
            {
                Application.Context.GlobalState.CutOrCopiedProjectItem = null;
                return true;
            }

            // In security reset mode the user must confirm first. A No answer returns false before
            // background jobs are cancelled, so the finally block further down never runs for it.
            if (AuthContext.IsSecurityResetModeActive)
            {
                // Turn off project level authentication, we came here because the project was locked and the DB was not accessible.
                var msgResetResult = XtraMessageBox.Show(this,
                    $@"Warning! Password reset is not completed. Project password protection may be deactivated. Close the project anyway?",
                    Strings.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (msgResetResult != DialogResult.Yes)
                {
                    return false;
                }

                // Turns project protection off in the cached settings and stamps the change time
                // in UTC. The settings are then encrypted with the project's database fingerprint
                // and stored through the data editor.
                Sytebex.BusinessLogic.Security.SecurityDto securityDto = CacheManager.SecurityDto;
                {
                    securityDto.IsSecurityEnabled = false;
                    securityDto.UpdatedAtUtc = DateTime.UtcNow;
                }

                string dbFingerprint = CacheManager.ProjectSettings.DbFingerprint;
                var securityEnvelope = SecurityEnvelopeUtils.EncryptSecurityEnvelope(securityDto, dbFingerprint);

                Application.DataEditor.SaveSecuritySettings(securityEnvelope);
                // The cache is reloaded from what was just saved. Marking the project dirty makes
                // the unsaved-changes prompt below appear, so the user can keep the change by
                // saving.
                CacheManager.RefreshSecurityCache();
                Application.Context.ProjectInfo.IsDirty = true;
            }

            var result = false;

            // Background jobs are cancelled for the whole close attempt. The finally block
            // restarts them on every path that ends without closing.
            AsyncJobManagerOperation.Send(AsyncJobManagerOperation.AsyncJobManagerOperationKind.Cancel);

            try
            {
                //bring wiget into default mode
                var beforeMsg = new EditorChangeMessage();
                
                // Asks the active editor to validate before it is left. Close is abandoned if a
                // critical error or a warning asks to stay for further editing.
                Messages.Validation.BeforeEditorChange.Send(beforeMsg);

                if ((beforeMsg.IsCriticatlMessage() && beforeMsg.CriticalErrorAction == NotZeroErrorAction.StopForFurtherEdit) ||
                     beforeMsg.IsWarningMessage() && beforeMsg.WarningAction == NotZeroWarningAction.StopForFutherEdit)
                {
                    return result;
                }
                
                // The same message, now with no entity type, is sent as the editor change request
                // that moves the editor out of its current record.
                beforeMsg.EntityType = null;
                Messages.Request.EditorChange.Send(beforeMsg);

                // Sent as the close request at the end. MessageData is set to "false" only when a
                // new project was not saved through save-as, whether because useSaveAs is false or
                // because the dialog was cancelled or declined.
                var msg = new CallbackMessage();

                if (ViewModel.ProjectInfo.IsNewProject)
                {
                    if (!useSaveAs || !SaveProjectAs())
                        msg.MessageData = "false"; // no, Dialog abort
                }

                // Read once, so the prompt text and the report save below use the same answer.
                bool hasUnsavedReports = reportHolderView1.HasUnsavedReports();

                if (Application.Context.ProjectInfo.IsDirty || hasUnsavedReports)
                {
                    // Picks the prompt text. Dirty with unsaved reports gives the combined text,
                    // dirty alone gives the changes text, and unsaved reports alone gives the
                    // reports text.
                    var messageResult = XtraMessageBox.Show(
                        Application.Context.ProjectInfo.IsDirty ?
                        hasUnsavedReports ? 
                        Strings.Dialog_YouHaveUnsavedChangesAndReports :
                        Strings.Dialog_YouHaveUnsavedChanges
                        : Strings.Dialog_YouHaveUnsavedReports
                            , Strings.Dialog_Warning, MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Warning);

                    // save all opened reports
                    if (hasUnsavedReports && messageResult == DialogResult.Yes)
                    {
                        // Reports are saved before the project, and only on Yes.
                        reportHolderView1.SaveAllOpenReports();
                    }

                    // No closes without saving anything, and Cancel aborts the close and returns
                    // false.
                    if (messageResult != DialogResult.Cancel)
                    {

                        if (messageResult == DialogResult.Yes)
                        {
                            // A project that is still new has no file, so Yes goes through
                            // save-as. Cancelling that dialog aborts the close.
                            if (Application.Context.ProjectInfo.IsNewProject)
                            {
                                if (!SaveProjectAs())
                                    return result;
                            }
                            else
                            {
                                // The close goes on whatever SaveProject reports.
                                SaveProject(); // save no matter if result !
                            }
                        }
                    }
                    else
                    {
                        return result;
                    }
                }

                // this is a workaround to avoid the treelist from "selection changed" confirmation on closing...
                navBarTreeView_ItemChanged(null, null);

                // The close request runs under a loading form and carries the save-as outcome in
                // msg.
                ViewUtils.DoInLoadingForm(() => Messages.Request.CloseProject.Send(msg), Strings.Closing_Project);

                // Clears the remembered report tree selection, the cut or copied project item, and
                // cached authorization, so none of them carry over into the next project.
                reportTreeNodeId = 0L;
                reportTreeNodeType = null;

                Application.Context.GlobalState.CutOrCopiedProjectItem = null;

                AuthManager.ResetAuthCache();

                result = true;

                return result;
            }
            finally
            {
                // result stays false on every early return and on an exception, and then the
                // background jobs cancelled above are started again.
                if (!result)
                {
                    AsyncJobManagerOperation.Send(AsyncJobManagerOperation.AsyncJobManagerOperationKind.Start);
                }
            }
        }

        private void SyncAvailableControlsByLicense(RefreshLicenseMessage msg = null)
        {
            // Reads the license from the registry into the appLicenseData field. If the read
            // fails, licenseActive keeps its previous value, and the controls below follow that
            // value.
            LicenseHelper l = new LicenseHelper(Versioning.VersionInfo.ReleaseDate);
            if (l.ReadLicenseFromRegistry(out appLicenseData))
            {
                ApplicationLicense.Assign(appLicenseData);
                licenseActive = appLicenseData.LicenseState.Equals(LicenseStateEnum.Active);
            }

            // First enables or disables every file, find and backstage control by license alone.
            iSave.Enabled = licenseActive;
            iSaveAs.Enabled = licenseActive;
            iOpen.Enabled = licenseActive;
            iNew.Enabled = licenseActive;
            iFindPanel.Enabled = licenseActive;
            backstageViewButtonNew.Enabled = licenseActive;
            backstageViewButtonClose.Enabled = licenseActive;
            backstageViewButtonSave.Enabled = licenseActive;
            backstageViewButtonSaveAs.Enabled = licenseActive;
            backstageViewButtonOpen.Enabled = licenseActive;
            backstageViewClientControlRecent.Enabled = licenseActive;
            backstageViewTabOptions.Enabled = licenseActive;
            backstageViewTabRecent.Enabled = licenseActive;
            // Without an active license the About tab is selected. With one, the project-state
            // sync runs next and disables the save, close and find controls again when no project
            // is open, so these two steps must run in this order.
            if (!licenseActive)
                backstageViewTabAbout.Selected = true;
            else
                SyncIsProjectOpenedRelatedControls(ViewModel.ProjectInfo.IsProjectOpened);
        }

        /// <summary>
        /// Toggles the controls that need an open project, and shows the editor tabs and navigation
        /// pane only with one.
        /// </summary>
        private void SyncIsProjectOpenedRelatedControls(bool value)
        {
            iSave.Enabled = value;
            iSaveAs.Enabled = value;
            iFindPanel.Enabled = value;
            backstageViewButtonSave.Enabled = value;
            backstageViewButtonSaveAs.Enabled = value;
            backstageViewButtonClose.Enabled = value;
            tabControlMain.Visible = value;
            navBarControlMain.Visible = value;
            backstageViewButtonBack.Enabled = value;

            // The expand and collapse button is hidden in both cases. Page headers are shown only
            // with a project open, and the first tree node gets focus then.
            if (value)
            {
                ribbonControl.ShowExpandCollapseButton = DefaultBoolean.False;
                ribbonControl.ShowPageHeadersMode = ShowPageHeadersMode.Show;
                _treeBundle.FocusFirstNode();
            }
            else
            {
                ribbonControl.ShowExpandCollapseButton = DefaultBoolean.False;
                ribbonControl.ShowPageHeadersMode = ShowPageHeadersMode.Hide;
            }

            // The status bar and ribbon stay visible whether or not a project is open.
            ribbonControl.StatusBar.Visible = true;
            ribbonControl.Show();
        }

        /// <summary>
        /// Restores the active navigation state (group). Call it when you don't want to change the current section, like when the validation from where you come from the navigation, has returned an error.
        /// </summary>
        private void CancelChangeNavigationSection()
        {
            try
            {
                // The flag is true only while the active group is set back. The finally block
                // clears it even when an unknown page throws, so it cannot stay set.
                _ignoreNavBarTreeViewItemChange = true;
                // Selects the nav bar group matching the page recorded in global state. Any other
                // page value throws.
                switch (Application.Context.GlobalState.CurrentPage)
                {
                    case SectionNavigationState.TreeView:
                        navBarControlMain.ActiveGroup = navBarTreeView;
                        break;
                    case SectionNavigationState.ImportExport:
                        navBarControlMain.ActiveGroup = navBarImportExport;
                        break;
                    case SectionNavigationState.Settings:
                        navBarControlMain.ActiveGroup = navBarSettings;
                        break;
                    default:
                        throw new DevelopmentException("Invalid navigation");
                }
            }
            finally
            {
                _ignoreNavBarTreeViewItemChange = false;
            }
        }

        /// <summary>
        /// Opens the given section on the left navigation pane.
        /// </summary>
        private void ChangeNavigationSection(SectionNavigationState sectionNavigationState)
        {
            // Subscribers can refuse the change by leaving CallbackIsAllowed false, optionally
            // giving a reason.
            var msg = new NavigationChangeMessage(sectionNavigationState);
            Messages.Request.NavigationChange.Send(msg);
            if (!msg.CallbackIsAllowed)
            {
                // The reason is shown only when one was given and no subscriber has shown its own
                // dialog. Either way, the nav bar is put back on the current section.
                if (!string.IsNullOrEmpty(msg.CallbackReasonWhyNot) && !msg.IsDiaogWasAlreadyShown)
                {
                    XtraMessageBox.Show(msg.CallbackReasonWhyNot, Strings.Validation_Failed, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                CancelChangeNavigationSection();
            }
        }

        private void MainFormBindingContextChanged(object sender, EventArgs e)
        {
            // Opens the ribbon's application button content whenever the binding context changes.
            ribbonControl.ShowApplicationButtonContentControl();
        }

        private void MainNavigationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Acts only on NavigationState changes, and only when the main tab control has a
            // selected page.
            if (e.PropertyName == "NavigationState" && tabControlMain.SelectedTabPageIndex != -1)
            {
                // The enum's numeric value is used as the tab page index. If that value is past
                // the last nav bar group, it falls back to 0, which selects the first tab.
                var selectIndex = (int)ViewModel.MainNavigation.NavigationState;
                // --- Reroute current Operation if Environment Tab is not visible
                if (selectIndex >= navBarControlMain.Groups.Count)
                {
                    selectIndex = 0;
                }
                tabControlMain.SelectedTabPageIndex = selectIndex;

                switch (ViewModel.MainNavigation.NavigationState)
                {
                    case SectionNavigationState.TreeView:
                        // The tree view section has two groups: group 1 when the reports tree is
                        // shown, otherwise group 0. The import/export section uses group 2 and the
                        // settings section uses group 3.
                        if (_treeBundle.ProjectTreeKind == ProjectTreeKind.ReportsTree)
                        {
                            navBarControlMain.ActiveGroup = navBarControlMain.Groups[1];
                        }
                        else
                        {
                            navBarControlMain.ActiveGroup = navBarControlMain.Groups[0];
                        }
                        break;
                    case SectionNavigationState.ImportExport:
                        navBarControlMain.ActiveGroup = navBarControlMain.Groups[2];
                        break;
                    case SectionNavigationState.Settings:
                        navBarControlMain.ActiveGroup = navBarControlMain.Groups[3];
                        break;
                }
            }
        }

        /// <summary>
        /// Lets the open editor's view models examine a navigation change request through msg
        /// before the section changes. The chosen editor depends on the current editor state.
        /// </summary>
        public void BeforeNavigationChangeTask(NavigationChangeMessage msg)
        {
            switch (ViewModel.Navigation.NavigationState)
            {
                case EditorNavigationState.Project:
                    _projectView.ViewModel.ProjectRecordViewModel.BeforeNavigationChangeTask(msg);
                    break;
                case EditorNavigationState.Site:
                    _siteView.ViewModel.SiteRecordViewModel.BeforeNavigationChangeTask(msg);
                    break;
                case EditorNavigationState.Area:
                    _areaView.ViewModel.AreaRecordViewModel.BeforeNavigationChangeTask(msg);
                    break;
                case EditorNavigationState.Meter:
                    // A meter editor has seven view models, and each one receives the message in
                    // this order.
                    _meterView.meterViewModel.MeterRecordViewModel.BeforeNavigationChangeTask(msg);
                    _meterView.meterViewModel.RateGroupsViewModel.BeforeNavigationChangeTask(msg);
                    _meterView.monthlyMinViewModel.BeforeNavigationChangeTask(msg);
                    _meterView.monthlyMaxViewModel.BeforeNavigationChangeTask(msg);
                    _meterView.baselineEditorViewModel.BeforeNavigationChangeTask(msg);
                    _meterView.postRetrofitEditorViewModel.BeforeNavigationChangeTask(msg);
                    _meterView.year1tuningEditorViewModel.BeforeNavigationChangeTask(msg);
                    break;
                case EditorNavigationState.Variable:
                    _variableView.ViewModel.VariableRecordViewModel.BeforeNavigationChangeTask(msg);
                    break;
                case EditorNavigationState.Weather:
                    _weatherView.ViewModel.WeatherRecordViewModel.BeforeNavigationChangeTask(msg);
                    break;
                case EditorNavigationState.VariableDefinition:
                    _variableDefinitionView.VariableDefinitionViewModel.VariableDefinitionRecordViewModel.
                        BeforeNavigationChangeTask(msg);
                    break;
                case EditorNavigationState.Modification:
                    _modificationView.ViewModel.BeforeNavigationChangeTask(msg);
                    break;
                case EditorNavigationState.Measure:
                    _measureView.ViewModel.BeforeNavigationChangeTask(msg);
                    break;
                case EditorNavigationState.RateGroup:
                    _rateGroupView.ViewModel.BeforeNavigationChangeTask(msg);
                    break;
                case EditorNavigationState.Rate:
                    _rateView.ViewModel.BeforeNavigationChangeTask(msg);
                    break;
                case EditorNavigationState.RateConsumptionItem:
                    _rateConsumptionItemView.ViewModel.BeforeNavigationChangeTask(msg);
                    break;
                case EditorNavigationState.RateDemandItem:
                    _rateDemandItemView.ViewModel.BeforeNavigationChangeTask(msg);
                    break;
                case EditorNavigationState.RatePowerFactorItem:
                    _ratePowerFactorItemView.ViewModel.BeforeNavigationChangeTask(msg);
                    break;
                case EditorNavigationState.RateMaxMinMonthlyItem:
                    _rateMaxMinMonthlyItemView.ViewModel.BeforeNavigationChangeTask(msg);
                    break;
                case EditorNavigationState.VariableCharge:
                    _variableChargeView.ViewModel.BeforeNavigationChangeTask(msg);
                    break;
                // --- ExportView, ImportView are static and do not need to be saved
                case EditorNavigationState.Reports:
                    // --- not yet supported
                    break;
            }
        }

        private void BeforeEditorChangeTask(EditorChangeMessage msg)
        {
            // Same dispatch as BeforeNavigationChangeTask, but for an editor change request. Here
            // the reports state forwards to the report holder instead of doing nothing.
            switch (ViewModel.Navigation.NavigationState)
            {
                case EditorNavigationState.Project:
                    _projectView.ViewModel.ProjectRecordViewModel.BeforeEditorChangeTask(msg);
                    break;
                case EditorNavigationState.Site:
                    _siteView.ViewModel.SiteRecordViewModel.BeforeEditorChangeTask(msg);
                    break;
                case EditorNavigationState.Area:
                    _areaView.ViewModel.AreaRecordViewModel.BeforeEditorChangeTask(msg);
                    break;
                case EditorNavigationState.Meter:
                    _meterView.meterViewModel.MeterRecordViewModel.BeforeEditorChangeTask(msg);
                    _meterView.meterViewModel.RateGroupsViewModel.BeforeEditorChangeTask(msg);
                    _meterView.monthlyMinViewModel.BeforeEditorChangeTask(msg);
                    _meterView.monthlyMaxViewModel.BeforeEditorChangeTask(msg);
                    _meterView.baselineEditorViewModel.BeforeEditorChangeTask(msg);
                    _meterView.postRetrofitEditorViewModel.BeforeEditorChangeTask(msg);
                    _meterView.year1tuningEditorViewModel.BeforeEditorChangeTask(msg);

                    break;
                case EditorNavigationState.Variable:
                    _variableView.ViewModel.VariableRecordViewModel.BeforeEditorChangeTask(msg);
                    break;
                case EditorNavigationState.Weather:
                    _weatherView.ViewModel.WeatherRecordViewModel.BeforeEditorChangeTask(msg);
                    break;
                case EditorNavigationState.VariableDefinition:
                    _variableDefinitionView.VariableDefinitionViewModel.VariableDefinitionRecordViewModel.
                        BeforeEditorChangeTask(msg);
                    break;
                case EditorNavigationState.Modification:
                    _modificationView.ViewModel.BeforeEditorChangeTask(msg);
                    break;
                case EditorNavigationState.Measure:
                    _measureView.ViewModel.BeforeEditorChangeTask(msg);
                    break;
                case EditorNavigationState.RateGroup:
                    _rateGroupView.ViewModel.BeforeEditorChangeTask(msg);
                    break;
                case EditorNavigationState.Rate:
                    _rateView.ViewModel.BeforeEditorChangeTask(msg);
                    break;
                case EditorNavigationState.RateConsumptionItem:
                    _rateConsumptionItemView.ViewModel.BeforeEditorChangeTask(msg);
                    break;
                case EditorNavigationState.RateDemandItem:
                    _rateDemandItemView.ViewModel.BeforeEditorChangeTask(msg);
                    break;
                case EditorNavigationState.RatePowerFactorItem:
                    _ratePowerFactorItemView.ViewModel.BeforeEditorChangeTask(msg);
                    break;
                case EditorNavigationState.RateMaxMinMonthlyItem:
                    _rateMaxMinMonthlyItemView.ViewModel.BeforeEditorChangeTask(msg);
                    break;
                case EditorNavigationState.VariableCharge:
                    _variableChargeView.ViewModel.BeforeEditorChangeTask(msg);
                    break;
                case EditorNavigationState.Reports:
                    reportHolderView1.BeforeEditorChangeTask(msg);
                    break;
            }
        }

        private void EditorChangeTask(EditorChangeMessage msg)
        {
            // Chooses the editor by exact entity type. A type that matches no branch, including
            // null, changes nothing.
            if (msg.EntityType == typeof(Sytebex.Data.Model.Project))
            {
                // Setting the editor state first lets NavigationPropertyChanged select the editor
                // tab. DoEvents then processes pending window messages so the switch is handled
                // before the editor loads the record.
                ViewModel.Navigation.NavigationState = EditorNavigationState.Project;
                System.Windows.Forms.Application.DoEvents();
                _projectView.ViewModel.ProjectRecordViewModel.EditorChangeTask(msg);
                // For the first seven types the record view model is updated before its view. The
                // remaining types are passed only to their view.
                _projectView.EditorChangeTask(msg);
            }
            else if (msg.EntityType == typeof(Site))
            {
                ViewModel.Navigation.NavigationState = EditorNavigationState.Site;
                System.Windows.Forms.Application.DoEvents();
                _siteView.ViewModel.SiteRecordViewModel.EditorChangeTask(msg);
                _siteView.EditorChangeTask(msg);
            }
            else if (msg.EntityType == typeof(Area))
            {
                ViewModel.Navigation.NavigationState = EditorNavigationState.Area;
                System.Windows.Forms.Application.DoEvents();
                _areaView.ViewModel.AreaRecordViewModel.EditorChangeTask(msg);
                _areaView.EditorChangeTask(msg);
            }
            else if (msg.EntityType == typeof(Meter))
            {
                ViewModel.Navigation.NavigationState = EditorNavigationState.Meter;
                System.Windows.Forms.Application.DoEvents();
                _meterView.meterViewModel.MeterRecordViewModel.EditorChangeTask(msg);
                _meterView.EditorChangeTask(msg);
            }
            else if (msg.EntityType == typeof(Variable))
            {
                ViewModel.Navigation.NavigationState = EditorNavigationState.Variable;
                System.Windows.Forms.Application.DoEvents();
                _variableView.ViewModel.VariableRecordViewModel.EditorChangeTask(msg);
                _variableView.EditorChangeTask(msg);
            }
            else if (msg.EntityType == typeof(Weather))
            {
                ViewModel.Navigation.NavigationState = EditorNavigationState.Weather;
                System.Windows.Forms.Application.DoEvents();
                _weatherView.ViewModel.WeatherRecordViewModel.EditorChangeTask(msg);
                _weatherView.EditorChangeTask(msg);
            }
            else if (msg.EntityType == typeof(VariableDefinition))
            {
                ViewModel.Navigation.NavigationState = EditorNavigationState.VariableDefinition;
                System.Windows.Forms.Application.DoEvents();
                _variableDefinitionView.VariableDefinitionViewModel.VariableDefinitionRecordViewModel.EditorChangeTask(
                    msg);
                _variableDefinitionView.EditorChangeTask(msg);
            }
            else if (msg.EntityType == typeof(Modification))
            {
                ViewModel.Navigation.NavigationState = EditorNavigationState.Modification;
                System.Windows.Forms.Application.DoEvents();
                _modificationView.EditorChangeTask(msg);
            }
            else if (msg.EntityType == typeof(Measure))
            {
                ViewModel.Navigation.NavigationState = EditorNavigationState.Measure;
                System.Windows.Forms.Application.DoEvents();
                _measureView.EditorChangeTask(msg);
            }
            else if (msg.EntityType == typeof(RateGroup))
            {
                ViewModel.Navigation.NavigationState = EditorNavigationState.RateGroup;
                System.Windows.Forms.Application.DoEvents();
                _rateGroupView.EditorChangeTask(msg);
            }
            else if (msg.EntityType == typeof(Rate))
            {
                ViewModel.Navigation.NavigationState = EditorNavigationState.Rate;
                System.Windows.Forms.Application.DoEvents();
                _rateView.EditorChangeTask(msg);
            }
            else if (msg.EntityType == typeof(RateConsumptionItem))
            {
                ViewModel.Navigation.NavigationState = EditorNavigationState.RateConsumptionItem;
                System.Windows.Forms.Application.DoEvents();
                _rateConsumptionItemView.EditorChangeTask(msg);
            }
            else if (msg.EntityType == typeof(RateDemandItem))
            {
                ViewModel.Navigation.NavigationState = EditorNavigationState.RateDemandItem;
                System.Windows.Forms.Application.DoEvents();
                _rateDemandItemView.EditorChangeTask(msg);
            }
            else if (msg.EntityType == typeof(RatePowerFactorItem))
            {
                ViewModel.Navigation.NavigationState = EditorNavigationState.RatePowerFactorItem;
                System.Windows.Forms.Application.DoEvents();
                _ratePowerFactorItemView.EditorChangeTask(msg);
            }
            else if (msg.EntityType == typeof(RateMaxMinMonthlyItem))
            {
                ViewModel.Navigation.NavigationState = EditorNavigationState.RateMaxMinMonthlyItem;
                System.Windows.Forms.Application.DoEvents();
                _rateMaxMinMonthlyItemView.EditorChangeTask(msg);
            }
            else if (msg.EntityType == typeof(VariableCharge))
            {
                ViewModel.Navigation.NavigationState = EditorNavigationState.VariableCharge;
                System.Windows.Forms.Application.DoEvents();
                _variableChargeView.EditorChangeTask(msg);
            }
            else if ((msg.EntityType == typeof(ReportFolder)) || (msg.EntityType == typeof(ReportDefinition)) || (msg.EntityType == typeof(ReportSettings)))
            {
                ViewModel.Navigation.NavigationState = EditorNavigationState.Reports;
                System.Windows.Forms.Application.DoEvents();
                reportHolderView1.EditorChangeTask(msg);
            }
        }

        private void NavigationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The editor enum value is used directly as the tab index, so enum order and tab order
            // must match. Nothing happens while the editor tab control has no pages.
            if (e.PropertyName == "NavigationState" && tabControlEditors.TabPages.Count > 0)
            {
                var index = (int)ViewModel.Navigation.NavigationState;
                tabControlEditors.SelectedTabPageIndex = index;
            }
        }

        /// <summary>
        /// Passes through the kind of project tree the tree bundle currently shows.
        /// </summary>
        public ProjectTreeKind ProjectTreeKind
        {
            get { return _treeBundle.ProjectTreeKind; }
        }

        private void ImpExpNavigationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Same mapping as NavigationPropertyChanged, applied to the import/export tab control
            // and its own navigation state.
            if (e.PropertyName == "NavigationState" && tabControlImportExport.TabPages.Count > 0)
            {
                var index = (int)ViewModel.ImpExpNavigation.NavigationState;
                tabControlImportExport.SelectedTabPageIndex = index;
            }
        }

        private void ProjectInfoPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Re-syncs the controls that depend on an open project whenever that state changes,
            // and ignores other properties.
            if (e.PropertyName == "IsProjectOpened")
            {
                SyncIsProjectOpenedRelatedControls(ViewModel.ProjectInfo.IsProjectOpened);
            }
        }

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "WindowText")
            {
                // Keeps the window caption in step with the view model's window text.
                Text = ViewModel.WindowText;
            }
        }

        #endregion
    }
}
