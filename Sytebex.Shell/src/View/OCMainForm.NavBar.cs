/*
 * Handles the main window's navigation pane, ribbon and backstage commands, status bar, startup
 * and shutdown, and the saving and restoring of the left splitter layout. When a pane section
 * changes, each handler returns early while _ignoreNavBarTreeViewItemChange is set. Otherwise it
 * may first ask AuthManager.Demand for a higher access level, then calls ChangeNavigationSection
 * and SetNavBarExpandable. Sub-link handlers collapse the pane and switch _treeBundle to another
 * view mode, with the left width taken from the registry. reportTreeNodeId and reportTreeNodeType
 * carry the last report node across a trip out of and back into the reports section. MainForm_Load
 * covers the form and suspends control updates, and MainForm_Shown undoes both.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Observable;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.Delegation;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraNavBar;
using DevExpress.Utils;
using Sytebex.Shell.View.Tools;
using Sytebex.UI.Infrastructure.Utils;
using Sytebex.BusinessLogic.Licensing;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.BusinessLogic.Extensions;
using System.Linq;
using Sytebex.Data;
using Sytebex.Data.Message;
using Sytebex.Data.Model;
using System.IO;
using DevExpress.XtraTab;
using Sytebex.Shell.Security;
using Sytebex.Shell.Resources;

namespace Sytebex.Shell.View
{
    public partial class OCMainForm : RibbonForm
    {
        /// <summary>
        /// Before leaving the reports tree for the project tree, the current report node's type and
        /// id are stored so that navBarReporting_ItemChanged can select the same node again later.
        /// </summary>
        void navBarTreeView_ItemChanged(object sender, EventArgs e)
        {
            // This flag is set to true in FormMain_FormClosing once the close is not cancelled, so
            // section changes raised while the form tears down do nothing.
            if (!_ignoreNavBarTreeViewItemChange)
            {
                if (_treeBundle.ProjectTreeKind == ProjectTreeKind.ReportsTree)
                {
                    // If the record is not a TreeItemWrapper, the cast yields null and the values
                    // stored earlier stay as they were.
                    var nodeData = _treeBundle._treeBundleList.GetDataRecordByNode(_treeBundle.CurentNode) as TreeItemWrapper;
                    if (nodeData != null)
                    {
                        reportTreeNodeType = nodeData.ItemType; reportTreeNodeId = nodeData.ItemId;
                    }
                    _treeBundle.SetViewMode(ProjectTreeKind.ProjectTree);
                    
                }
                ChangeNavigationSection(SectionNavigationState.TreeView);
                SetNavBarExpandable(true);
                
            }
        }

        /// <summary>
        /// The remembered node is selected again only when its id is positive and its type is
        /// ReportDefinition or ReportSettings. For example, after leaving the reports tree on
        /// ReportDefinition 7, selectTreeNode is true and a select-node message for 7 is sent. With
        /// id 0, as set by ActivateMainTreeView, only the view mode changes.
        /// </summary>
        void navBarReporting_ItemChanged(object sender, EventArgs e)
        {
            if (!_ignoreNavBarTreeViewItemChange)
            {
                var selectTreeNode =
                    reportTreeNodeId > 0 &&
                    (reportTreeNodeType == typeof(ReportDefinition) ||
                     reportTreeNodeType == typeof(ReportSettings));
             
                // The view model's flag stays set through the view-mode switch and the select
                // messages. It is cleared at the end whether or not a node was selected.
                reportHolderView1.ViewModel.IgnoreUpdatingTreeMessages = selectTreeNode;
                _treeBundle.SetViewMode(ProjectTreeKind.ReportsTree);
              
                ChangeNavigationSection(SectionNavigationState.TreeView);
                SetNavBarExpandable(false);
                // Expansion is turned off just above, so the pane is also forced closed here.
                // Otherwise it could stay open with no expand button.
                navBarControlMain.OptionsNavPane.NavPaneState = NavPaneState.Collapsed;
                if (selectTreeNode)
                {
                    // The select-node message goes first, then the editor is switched to the
                    // reports state, and only then is a "Report" property change raised so that it
                    // sees the newly selected node.
                    Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeSelectNodeMessage(reportTreeNodeId, reportTreeNodeType, this));
                    Messages.Request.EditorNavigationStateChange.Send(new EditorNavigationStateChangeMessage(EditorNavigationState.Reports));
                    reportHolderView1.ViewModel.CallRaisePropertyChanged("Report");
                }
                reportHolderView1.ViewModel.IgnoreUpdatingTreeMessages = false;
            }
        }

        void navBarImportExport_ItemChanged(object sender, EventArgs e)
        {
            if (!_ignoreNavBarTreeViewItemChange)
            {
                // Users below Operator are asked to authenticate through Demand with a message
                // naming the current user. If Demand refuses, the pane selection is reverted and
                // the section stays as it was.
                if (!AuthContext.IsOperatorOrAbove)
                {
                    string message = String.Format(Strings.ImportExportAccessByUser__, user_name);
                    if (!AuthManager.Demand(AccessLevel.Operator, this, message))
                    {
                        CancelChangeNavigationSection();
                        return;
                    }
                }
                ChangeNavigationSection(SectionNavigationState.ImportExport);
                SetNavBarExpandable(true);
            }
        }

        private void navBarSettings_ItemChanged(object sender, EventArgs e)
        {
            if (!_ignoreNavBarTreeViewItemChange)
            {
                // Only Administrator passes without a prompt. If Demand refuses,
                // CancelChangeNavigationSection reverts the selection before anything else
                // changes.
                if (!AuthContext.IsAdministrator)
                {
                    string message = String.Format(Strings.OpenProjectSettingsByUser__, user_name);
                    if (!AuthManager.Demand(AccessLevel.Administrator, this, message))
                    {
                        CancelChangeNavigationSection();
                        return;
                    }
                }
                ChangeNavigationSection(SectionNavigationState.Settings);
                SetNavBarExpandable(false);
                navBarControlMain.OptionsNavPane.NavPaneState = NavPaneState.Collapsed;
            }
        }

        /// <summary>
        /// Repeats the layout steps of the settings handler without its Demand check, then tells
        /// the settings control to show its security tab.
        /// </summary>
        private void SelectSecurityTab()
        {
            ChangeNavigationSection(SectionNavigationState.Settings);
            SetNavBarExpandable(false);
            navBarControlMain.OptionsNavPane.NavPaneState = NavPaneState.Collapsed;
            userControlSettings1.SelectSecurityTab();
        }

        private void SecurityResetModeChanged()
        {
            // While security reset mode is active, both the navigation pane and the ribbon are
            // disabled so the user cannot leave the current screen.
            bool enabled = !AuthContext.IsSecurityResetModeActive;
            navBarControlMain.Enabled = enabled;
            ribbonControl.Enabled = enabled;
        }

        /// <summary>
        /// isNavPopupEnable is read in navBarControlMain_MouseDown. When it is false, a click on
        /// the caption of the collapsed pane is swallowed, so the pane cannot pop out.
        /// </summary>
        private void SetNavBarExpandable(bool isExpandable)
        {
            navBarControlMain.OptionsNavPane.ShowExpandButton = isExpandable;
            isNavPopupEnable = isExpandable;
        }

        /// <summary>
        /// The list view stores a width ratio relative to panelTreeView, and every other tree kind
        /// stores an absolute pixel width. splitterControl1_SplitterMoved writes both values.
        /// </summary>
        void SetTreeSplitterPosition(ProjectTreeKind treeKind)
        {
            double newSize;
            object obj = null;

            if (treeKind == ProjectTreeKind.ListView)
            {
                obj = SmallUtils.GetRegistryValue("MainForm_ListView_LeftPanel_WidthRatio");
                // A stored ratio of 0.25 is applied as is. A missing value, text that does not
                // parse, or a ratio of zero or less falls back to 0.3.
                if (obj != null && double.TryParse(obj.ToString(), out newSize) && newSize > 0)
                {
                    SetWidthByRatio(panelLeft, panelTreeView, (double)newSize);
                }
                else
                {
                    SetWidthByRatio(panelLeft, panelTreeView, 0.3);
                }
            }
            else
            {
                obj = SmallUtils.GetRegistryValue("MainForm_TreeView_LeftPanel_Width");
                // A stored width below 5 pixels is treated as invalid and replaced by
                // defaulTreetWidth. A value such as 240.7 is truncated to 240 by the cast.
                if (obj != null && double.TryParse(obj.ToString(), out newSize) && newSize >= 5)
                {
                    panelLeft.Width = (int)newSize;
                }
                else
                {
                    panelLeft.Width = defaulTreetWidth;
                }
            }
        }

        private void navBarSubTreeView_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // The pane is collapsed and pending window messages are processed before the splitter
            // and tree mode change, so the close is handled first.
            NavBarCollapse();
            System.Windows.Forms.Application.DoEvents();
            SetTreeSplitterPosition(ProjectTreeKind.ProjectTree);
            _treeBundle.SetViewMode(ProjectTreeKind.ProjectTree);
            Refresh();
        }


        public void SetWeatherEditMode()
        {
            // Selects the third link of navBarTreeView so the pane shows weather as current even
            // when this is called from outside the pane. The index depends on the order of the
            // links in that group.
            navBarControlMain.SelectedLink = navBarTreeView.ItemLinks[2];
            NavBarCollapse();
            System.Windows.Forms.Application.DoEvents();
            SetTreeSplitterPosition(ProjectTreeKind.WeatherItems);
            _treeBundle.SetViewMode(ProjectTreeKind.WeatherItems);
            Refresh();
            
        }
        private void navBarSubWeather_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            SetWeatherEditMode();
        }

        public void SetVariableDefinitionMode()
        {
            // Index 3 is the variable definitions link, and it relies on the same link order as
            // SetWeatherEditMode.
            navBarControlMain.SelectedLink = navBarTreeView.ItemLinks[3];
            NavBarCollapse();
            System.Windows.Forms.Application.DoEvents();
            SetTreeSplitterPosition(ProjectTreeKind.VariableDefinitionItems);
            _treeBundle.SetViewMode(ProjectTreeKind.VariableDefinitionItems);
            Refresh();
           
        }
        private void navBarSubVariables_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            SetVariableDefinitionMode();
        }
        public void SetRatesMode()
        {
            // Index 4 is the rates link in the same group.
            navBarControlMain.SelectedLink = navBarTreeView.ItemLinks[4];
            NavBarCollapse();
            System.Windows.Forms.Application.DoEvents();
            SetTreeSplitterPosition(ProjectTreeKind.Rates);
            _treeBundle.SetViewMode(ProjectTreeKind.Rates);
            Refresh();
            
        }

        private void navBarRates_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            SetRatesMode();
        }

        /// <summary>
        /// Each import/export sub-link asks the import/export view to switch pages through a
        /// message, then closes the pane popup.
        /// </summary>
        private void navBarSubImportMt1_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.ImportMt1);
            NavBarCollapse();
        }

        private void navBarSubImportCsv_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.ImportCsv);
            NavBarCollapse();
        }

        private void navBarSubExportMt1_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.ExportMt1);
            NavBarCollapse();
        }

        private void navBarSubExportCsv_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.ExportCsv);
            NavBarCollapse();
        }

        private void navBarSubBillTemplate_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.ManageTemplates);
            NavBarCollapse();
        }

        /// <summary>
        /// If the popup form of the collapsed pane is open, it is closed first. The pane state
        /// alone does not close it.
        /// </summary>
        private void NavBarCollapse()
        {
            if (navBarControlMain.NavPaneForm != null)
            {
                navBarControlMain.NavPaneForm.Close();
            }
            navBarControlMain.OptionsNavPane.NavPaneState = NavPaneState.Collapsed;
        }

        /// <summary>
        /// BeginInvoke runs the command after the ribbon has finished handling the click, not
        /// inside the click handler.
        /// </summary>
        private void iNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            BeginInvoke(new Action(() => { NewProject(null); }));
        }

        private void iOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            BeginInvoke(new Action(() => { OpenProject(); }));
        }

        private void iSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            BeginInvoke(new Action(() => { SaveProject(); }));
        }

        private void iSaveAs_ItemClick(object sender, ItemClickEventArgs e)
        {
            BeginInvoke(new Action(() => { SaveProjectAs(); }));
        }

        private void iExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        private void backstageViewButtonNew_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            BeginInvoke(new Action(() => { NewProject(null); }));
        }

        private void backstageViewButtonOpen_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            BeginInvoke(new Action(() => { OpenProject(); }));
        }

        /// <summary>
        /// Saving runs at once. The backstage view is hidden only when SaveProject returns true, so
        /// a failed or cancelled save leaves it open.
        /// </summary>
        private void backstageViewButtonSave_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            if (SaveProject())
                HideApplicationButtonContentControl();
        }

        private void backstageViewButtonSaveAs_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            if (SaveProjectAs())
                HideApplicationButtonContentControl();
        }

        private void backstageViewButtonItemClose_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            BeginInvoke(new Action(() => { CloseProject(true); }));
        }

        private void backstageViewButtonExit_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            Close();
        }

        #region Import Export simple buttons

        /// <summary>
        /// These buttons send the same requests as the pane's sub-links but leave the pane state
        /// unchanged.
        /// </summary>
        private void simpleButtonImportMt1_Click(object sender, EventArgs e)
        {
            Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.ImportMt1);
        }

        private void simpleButtonImportWeather_Click(object sender, EventArgs e)
        {
            Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.ImportWeather);
        }

        private void simpleButtonImportCsv_Click(object sender, EventArgs e)
        {
            Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.ImportCsv);
        }

        private void simpleButtonExportMt1_Click(object sender, EventArgs e)
        {
            Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.ExportMt1);
        }

        private void simpleButtonExportToCsv_Click(object sender, EventArgs e)
        {
            Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.ExportCsv);
        }

        private void simpleButtonManageTemplates_Click(object sender, EventArgs e)
        {
            Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.ManageTemplates);
        }

        private void simpleButtonCustomDataExport_Click(object sender, EventArgs e)
        {
            Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.CustomDataExport);
        }

        private void simpleButtonImportRateGroups_Click(object sender, EventArgs e)
        {
            Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.ImportRates);
        }

        #endregion



        /// <summary>
        /// MainForm_Load attaches this to every quick-access toolbar item. It validates the focused
        /// editor and, when that editor sits directly in a GridControl, posts its value to the
        /// grid's main view so a pending cell edit is committed.
        /// </summary>
        void item_ItemClick(object sender, ItemClickEventArgs e)
        {
            BaseEdit iVEdit = ViewUtils.GetBaseEdit(ViewUtils.FindFocusedControl(this));
            if (iVEdit != null)
            {
                iVEdit.DoValidate();
                var grid = iVEdit.Parent as GridControl;
                if (grid != null)
                {
                    grid.MainView.PostEditor();
                }
            }
        }

        void MainForm_Load(object sender, EventArgs e)
        {
            // panelCover hides the form while it is built, and control updates are suspended.
            // MainForm_Shown removes the cover and ends the update, so the two handlers must run
            // as a pair.
            panelCover.BringToFront();
            ViewUtils.BeginControlUpdate(this);
            foreach (BarItemLink iItemLink in ribbonControl.Toolbar.ItemLinks.Cast<BarItemLink>())
            {
                iItemLink.Item.ItemClick += item_ItemClick;
            }

            navBarControlMain.OptionsNavPane.NavPaneState = NavPaneState.Collapsed;
            isNavPopupEnable = true;

            // With an active license, at most one project is opened: the file given at startup,
            // else a new project, else the last project if settings ask for it. Without a license,
            // nothing is opened.
            if (licenseActive)
            {
                if (_openExistingFileMode)
                    OpenFile(_openfileName);
                else if (_newProjectMode)
                    NewProject(null);
                else
                    OpenLastProjectIfNeeded();
            }

            ribbonStatusBar.Show();

            Messages.Request.SetStatusBarText.Send(new SetStatusBarTextMessage() { StatusText = Properties.Resources.StatusText_ProgramStarted });
            ribbonControl.ApplicationButtonDropDownControl = backstageViewControl;
            // If no project ended up open, the backstage view is shown so the user can create or
            // open one.
            if (!Application.Context.ProjectInfo.IsProjectOpened)
            {
                ribbonControl.ShowApplicationButtonContentControl();
            }
        }

        void MainForm_Shown(object sender, EventArgs e)
        {
            // Setting TopMost on and off again raises the window above others before it is
            // activated.
            TopMost = true;
            TopMost = false;
            Activate();
            panelCover.SendToBack();
            panelCover.Visible = false;
            ViewUtils.EndControlUpdate(this);
            // The license error is shown only after the cover is removed and updates have resumed,
            // so the dialog appears over a drawn window.
            if(!licenseActive)
            {
                XtraMessageBox.Show(Strings.YourlicenseIneligibleForThisVersion, "License Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            _treeBundle.Select();
            setBarStatusWorkingWidth();
        }

        void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Window state and bounds are saved before the project is closed, so they are kept
            // even if the close is cancelled. Bounds are stored only when the window is not
            // maximized.
            Application.Settings.MainWindowMaximized = (WindowState == FormWindowState.Maximized);

            if (!Application.Settings.MainWindowMaximized)
                Application.Settings.MainWindowBounds = Bounds;

            Application.Settings.Save();
            // The close is cancelled only when a project is open and CloseProject(false) returns
            // false. With no project open, closing always proceeds.
            e.Cancel = Application.Context.ProjectInfo.IsProjectOpened && !CloseProject(false);
            if (!e.Cancel)
            {
                _ignoreNavBarTreeViewItemChange = true;
            }
        }

        void OpenLastProjectIfNeeded()
        {
            // Runs only when the setting is on and a last project path is recorded.
            if (Application.Settings.OpenLastProjectOnStartup && !String.IsNullOrEmpty(Application.Settings.LastProject))
            {
                string fileName = Application.Settings.LastProject;
                // A path ending in either InPlaceExt suffix has its last two characters removed
                // before the file check. useInPlace is true only for the suffix at index 1.
                bool useInPlace = fileName.EndsWith(RecentViewModel.InPlaceExt[1]);
                if (useInPlace || fileName.EndsWith(RecentViewModel.InPlaceExt[0]))
                    fileName = fileName.Remove(fileName.Length - 2);
                if (string.IsNullOrEmpty(fileName) || !System.IO.File.Exists(fileName))
                    return;
                LoadCreateProjectMessage msg1 = new LoadCreateProjectMessage();
                msg1.IsNew = false;
                msg1.FilePath = fileName;
                msg1.IsOpenInPlace = useInPlace;
                // If CheckLastModified returns false, nothing is opened.
                if (!CheckLastModified(fileName))
                    return;
                OpenProjectMessage msg = SendOpenProjectMessage(fileName, useInPlace);
                // A refusal that carries an exception is shown to the user and ends the attempt. A
                // refusal without one, while projectVersionMissmatchMessage is set, leads to one
                // downgrade attempt and, if that succeeds, a single resend.
                if (!msg.CallbackIsAllowed && msg.CallbackException != null)
                {
                    XtraMessageBox.Show(msg.CallbackReasonWhyNot, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!msg.CallbackIsAllowed && projectVersionMissmatchMessage != null)
                {
                    if (TryToDowngradeProject(fileName))
                    {
                        msg = SendOpenProjectMessage(fileName, useInPlace);
                    }
                }
            }
        }

        /// <summary>
        /// The send runs inside the loading form and resets projectBackupCreated before the
        /// request. When it is allowed, the backstage view is hidden. Callers read the callback
        /// fields of the returned message to learn the outcome.
        /// </summary>
        private OpenProjectMessage SendOpenProjectMessage(string filename, bool openInPlace = false)
        {
            OpenProjectMessage msg = new OpenProjectMessage()
            {
                PathToFile = filename,
                IsOpenInPlace = openInPlace,
            };
            ViewUtils.DoInLoadingForm(() =>
            {
                System.Windows.Forms.Application.DoEvents();
                projectBackupCreated = false;
                Messages.Request.OpenProject.Send(msg);
                if (msg.CallbackIsAllowed) HideApplicationButtonContentControl();
            }, Strings.Opening_Project);
            return msg;
        }


        void RestoreWindowPosition()
        {
            if (Application.Settings.RestoreMainWindowBounds)
            {
                if (Application.Settings.MainWindowMaximized)
                    WindowState = FormWindowState.Maximized;
                else
                {
                    WindowState = FormWindowState.Normal;
                    Rectangle b = Application.Settings.MainWindowBounds;
                    //make sure the window is on the virtual screen
                    if (b.X >= -4 && b.Y >= -4 && b.Width > 100 && b.Height > 100)
                        Bounds = b;
                }
            }
            Refresh();
        }

        void SetStatusBarMessage(string inMessage)
        {
            barStatusText.Caption = inMessage;
        }

        public void UpdateStatusBar(SetStatusBarTextMessage msg)
        {
            // Status text may be requested from other threads, so the caption is always set
            // through BeginInvoke on the form's thread.
            BeginInvoke(new Action(() => SetStatusBarMessage(msg.StatusText)));
        }

        public void SetStatusBarAccessLevel(AccessLevel level)
        {
            // A null SecurityDto makes the comparison false, which shows "security disabled". With
            // security on, any level other than Administrator or Operator is shown as read-only.
            if (CacheManager.SecurityDto?.IsSecurityEnabled == true)
            {
                string levelStr =
                    level == AccessLevel.Administrator ? Strings.Administrator :
                    level == AccessLevel.Operator ? Strings.Operator :
                    Strings.ReadOnly;
                barAccessLevel.Caption = Strings.AccessLevel__ + levelStr;
            }
            else
            {
                barAccessLevel.Caption = Strings.SecurityDisabled;
            }
        }

        void UpdateProcessingInfo(ProcessingState status, int jobsCount)
        {
            // Only Finished clears the indicator. Every other state shows the database icon and
            // the queue length formatted into StatusMessage_Working.
            if (status == ProcessingState.Finished)
            {
                barBackProcessStatus.Glyph = null;
                barBackProcessStatus.Caption = String.Empty;
            }
            else
            {
                barBackProcessStatus.Glyph = global::Sytebex.Shell.Properties.Resources.database_16x16;
                barBackProcessStatus.Caption = String.Format(Strings.StatusMessage_Working, jobsCount);
            }
        }

        void ApplicationUpdateReady(ApplicationUpdateReadyMessage msg)
        {
            // The message may arrive off the UI thread. The prompt is then marshalled with
            // BeginInvoke, and otherwise it runs directly.
            if (InvokeRequired)
                BeginInvoke(new Action(ProcessApplicationUpdateMessage));
            else
                ProcessApplicationUpdateMessage();
        }

        void ProcessApplicationUpdateMessage()
        {
            // Without an active license, the update is ignored. When the user picks OK, the
            // updater is launched and the application exits.
            if (licenseActive && XtraMessageBox.Show(Strings.UpdateAvailablePrompt,
                                        Strings.UpdateIsAvailable,
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                updateManager.LaunchUpdateAndExit();
                }
            }

        void UpdateProcessingInfo(AssyncProcessingInfoMessage msg)
        {
            // The message overload always defers to the UI thread and unpacks status and queue
            // length for the overload above.
            BeginInvoke(new Action(() => UpdateProcessingInfo(msg.ProcessingStatus, msg.JobsInQueue)));
        }

        public void ActivateMainTreeView()
        {
           
            // Clearing the remembered report node sets id 0, so the next switch to reporting does
            // not try to select a node again.
            _treeBundle.SetViewMode(ProjectTreeKind.ProjectTree);

            reportTreeNodeId = 0;
            reportTreeNodeType = null;
        }

        private void navBarControlMain_MouseDown(object sender, MouseEventArgs e)
        {
            NavBarControl control = sender as NavBarControl;
            NavBarHitInfo hitInfo = control.CalcHitInfo(e.Location);
            // Marks the mouse-down as handled only when the pane is collapsed, the click hits its
            // caption, and expansion is turned off by SetNavBarExpandable(false).
            if (control.OptionsNavPane.NavPaneState == NavPaneState.Collapsed &&
                hitInfo.HitTest == NavBarHitTest.Caption && !isNavPopupEnable)
            {
                ((DXMouseEventArgs)e).Handled = true;
            }
        }

        private void barButtonItemrecalculateAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            RecalculateAll();
            // The project is marked dirty after every recalculation, whether or not any meter
            // changed.
            Application.Context.ProjectInfo.IsDirty = true;
        }

        private void RecalculateAllStartDates()
        {
            foreach (Meter meter in Application.DataReader.GetAllMeters())
            {
                RecalculateStartDates(meter);
            }
        }

        private void RecalculateStartDates(Meter meter)
        {
            // The meter's bills are loaded once and used both to check the first start date and to
            // apply it.
            IList<Bill> bills = Application.DataReader.GetBillsByMeterId(meter.Id);

            // check first bill start date
            if (!BillRegisterHelpers.ValidateFirstBillStartDate(meter.FirstBillDate, bills))
            {
                // When the stored first bill date fails validation, it is recomputed from the
                // bills. If no date can be computed, DateTime.MinValue is used. The project is
                // marked dirty only when SaveEntity returns null.
                meter.FirstBillDate = BillRegisterHelpers.CalculateFirstBillStartDate(bills) ?? DateTime.MinValue;
                if (Application.DataEditor.SaveEntity(meter) == null)
                {
                    Application.Context.ProjectInfo.IsDirty = true;
                }
            }

            // Only the bills that ApplyFirstBillStartDate returns are saved, and the project is
            // marked dirty only if there is at least one.
            var modifiedBills = BillRegisterHelpers.ApplyFirstBillStartDate(meter.FirstBillDate, bills);

            foreach (var bill in modifiedBills)
            {
                Application.DataEditor.SaveEntity(bill);
            }
            if (modifiedBills.Count > 0)
            {
                Application.Context.ProjectInfo.IsDirty = true;
            }
        }

        public void RecalculateAllMeters()
        {
            Application.DataEditor.RecalculateMeters();
        }

        private void RecalculateAll()
        {
            ViewUtils.DoInLoadingForm(() =>
            {
                RecalculateAllMeters();
            }, "Recalculating All Meters ...");
        }

        private void iFindPanel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The find panel is shown or hidden to match the toggle button's Down state.
            _treeBundle.ShowFindPanel(iFindPanel.Down);
        }

        private void navBarSubListView_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            NavBarCollapse();
            SetTreeSplitterPosition(ProjectTreeKind.ListView);
            _treeBundle.SetViewMode(ProjectTreeKind.ListView);
            Refresh();
        }

        private void backstageViewButtonBack_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            HideApplicationButtonContentControl();
        }

        private void tabControlMain_KeyDown(object sender, KeyEventArgs e)
        {
            //disable switching of main tabs 
            if ((e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                && !e.Alt && !e.Control)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            if (e.Control && e.KeyCode == Keys.Tab)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }
        private void tabControlEditors_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Tab is swallowed so it does not cycle the editor tabs.
            if (e.Control && e.KeyCode == Keys.Tab)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }
   
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Tab pressed while the tree has focus moves focus into the selected editor page.
            // Shift+Tab passes false for forward and searches backwards.
            if (e.KeyCode == Keys.Tab
                && !e.Control && ActiveControl == _treeBundle)
            {
                tabControlEditors.SelectedTabPage.SelectNextControl(null, !e.Shift, true, true, false);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void MainForm_Activated(object sender, EventArgs e)
        {
            // While the fade form is up, it and any running license import tool window are brought
            // back to the front.
            if (ViewUtils.isFadeFormVisible)
            {
                ViewUtils.FadeForm.BringToFront();
                if (LicenseHelper.isLicenseImportingToolRunning && LicenseHelper.LicenseImportingToolProcessHandle != null)
                {
                    ThreadUtils.BringMainWindowToFront(LicenseHelper.LicenseImportingToolProcessHandle);
                }
            }
            // Pairs with OCMainForm_Deactivate: the report keyboard listener is resumed only if
            // the report view holds focus.
            if (reportHolderView1 != null && reportHolderView1.ContainsFocus)
            {
                reportHolderView1.KeyboardListener.Resume();
            }
        }

        private void splitterControl1_SplitterMoving(object sender, SplitterEventArgs e)
        {
            // While dragging, the status cell width follows the splitter position e.X from the
            // main tab control's left edge.
            barBackProcessStatus.Width = tabControlMain.Left + e.X;
        }

        private void setBarStatusWorkingWidth()
        {
            // Uses the same formula as the drag handler but takes the finished panel width. It is
            // called on Shown and whenever panelLeft resizes.
            barBackProcessStatus.Width = tabControlMain.Left + panelLeft.Width;
        }

        private double GetWidthRatio(Control control, Control container)
        {
            // For example, a 300-pixel panel in a 1000-pixel container gives 0.3, the value
            // SetTreeSplitterPosition reads back for the list view.
            return (double)control.Width / container.Width;
        }

        private void splitterControl1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Nothing is saved during initialization. The list view stores a ratio and every other
            // mode stores pixels, matching the two keys read in SetTreeSplitterPosition.
            if (isInitializing) return;
            if (ProjectTreeKind == ProjectTreeKind.ListView)
            {
                SmallUtils.SaveToRegistry("MainForm_ListView_LeftPanel_WidthRatio", GetWidthRatio(panelLeft, panelTreeView));
            }
            else
            {
                SmallUtils.SaveToRegistry("MainForm_TreeView_LeftPanel_Width", panelLeft.Width);
            }
        }

        private void panelTreeView_SizeChanged(object sender, EventArgs e)
        {
            // Any resize of the tree panel area reapplies the saved proportions.
            RestoreLayoutProportions();
        }

        private void panelLeft_SizeChanged(object sender, EventArgs e)
        {
            setBarStatusWorkingWidth();
        }

        private void OCMainForm_Deactivate(object sender, EventArgs e)
        {
            if (reportHolderView1 != null)
            {
                reportHolderView1.KeyboardListener.Pause();
            }
        }

        private void barButtonItemRecalculateAllBillStartDates_ItemClick(object sender, ItemClickEventArgs e)
        {
            ViewUtils.DoInLoadingForm(() =>
            {
                RecalculateAllStartDates();
            }, "Recalculate Bill Start Dates for All Meters ...");
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, and base.Dispose always runs
            // afterwards.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
