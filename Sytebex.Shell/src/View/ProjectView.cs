/*
 * Drives the project editor: five tabs for project details, utility units, charts, notes and
 * events, fed from a ProjectViewModel. The constructor builds the view model, then the designer
 * controls, then the data bindings, and only then the per-row statistics arrays, so each step
 * finds what it needs already in place. Two message subscriptions feed the view: app-settings
 * changes update the dropdown mouse-wheel option, and async processing start/finish blanks and
 * then recalculates the portfolio statistics rows. Administrator status from AuthContext decides,
 * through SetEditingEnabled, whether every editor and grid can be edited. The two unit grids share
 * handlers, and their focused-row highlight flag records which of them was used last.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Data;
using Sytebex.Data.Message;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;

namespace Sytebex.Shell.View
{
    public partial class ProjectView : BaseView
    {
        /// <summary>
        /// Row context menu for the notes grid; gridViewNotes_PopupMenuShowing fills it in only for
        /// row menus.
        /// </summary>
        private readonly GridControlContextMenu _contextMenu;
        /// <summary>
        /// Keeps the notes view's keyboard handler alive for the life of the form; nothing else in
        /// this class reads it.
        /// </summary>
        private readonly GridViewShortKeyHandler _shortKeyHandler;
        private readonly GridControlContextMenu _eventsContextMenu;
        private readonly GridViewShortKeyHandler _eventsShortKeyHandler;

        public ProjectView()
        {
            // Set before InitializeComponent, and ViewModel is created here because
            // BindToViewModel reads its record and lists.
            EditorType = EditorNavigationState.Project;
            ViewModel = new ProjectViewModel();
            InitializeComponent();
            // The new-item row is turned on here rather than in the designer, so both the notes
            // and events grids show a clickable add row at the bottom.
            gridViewNotes.NewItemRowText = "Click here to add new record";
            gridViewNotes.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            _contextMenu = new GridControlContextMenu(gridViewNotes);
            _shortKeyHandler = new GridViewShortKeyHandler(gridViewNotes, false);
            // Notes are kept in ascending date order; the events grid does the same below.
            gridColumnDate.SortOrder = ColumnSortOrder.Ascending;

            gridViewEvents.NewItemRowText = "Click here to add new record";
            gridViewEvents.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            _eventsContextMenu = new GridControlContextMenu(gridViewEvents);
            _eventsShortKeyHandler = new GridViewShortKeyHandler(gridViewEvents, false);
            // Event grid handlers are attached here rather than in the designer; the Delete-key
            // filter goes only on the events grid.
            gridViewEvents.PopupMenuShowing += _eventsGridView_PopupMenuShowing;
            gridViewEvents.MouseDown += new MouseEventHandler(gridViewEvents_MouseDown);
            gridProjectEvents.ProcessGridKey += gridControl_ProcessGridKey;
            eventGridColumnDate.SortOrder = ColumnSortOrder.Ascending;

            // Must follow InitializeComponent, because it binds designer-created editors and grids
            // to view-model data.
            BindToViewModel();
            Messages.Event.AppSettingsChanged.Register(this, AppSettingsChangedTask);
            // Processing messages are handled through BeginInvoke in UpdateProcessingInfo, so the
            // statistics arrays below are built before any queued update runs.
            Data.Messages.Event.AssyncProcessingInfo.Register(this, UpdateProcessingInfo);
            // Called once with null so the dropdowns take the current setting at startup, before
            // any change message arrives.
            AppSettingsChangedTask(null);

            //resetting focused unit cell closes the corresponding editor 
            gridViewConsumptionUnits.FocusedColumn = null;
            gridViewDemandUnits.FocusedColumn = null;

            // Index i in each of these five arrays is designer row i+1, so the same i touches one
            // whole statistics row; the arrays must keep the same order and length (ten).
            PortfolioName = new[]
            {
                PortfolioName1, PortfolioName2, PortfolioName3, PortfolioName4, PortfolioName5, PortfolioName6,
                PortfolioName7, PortfolioName8, PortfolioName9, PortfolioName10
            };

            PortfolioCvrmse = new[]
            {
                PortfolioCvrmse1, PortfolioCvrmse2, PortfolioCvrmse3, PortfolioCvrmse4, PortfolioCvrmse5, PortfolioCvrmse6,
                PortfolioCvrmse7, PortfolioCvrmse8, PortfolioCvrmse9, PortfolioCvrmse10
            };

            // The R2 values live in controls named PortfolioRi*; the icons go the same way.
            PortfolioR2 = new[]
            {
                PortfolioRi1, PortfolioRi2, PortfolioRi3, PortfolioRi4, PortfolioRi5, PortfolioRi6, PortfolioRi7, PortfolioRi8,
                PortfolioRi9, PortfolioRi10
            };

            PortfolioIconCvrmse = new[]
            {
                PortfolioIconCvrmse1, PortfolioIconCvrmse2, PortfolioIconCvrmse3, PortfolioIconCvrmse4, PortfolioIconCvrmse5, PortfolioIconCvrmse6,
                PortfolioIconCvrmse7, PortfolioIconCvrmse8, PortfolioIconCvrmse9, PortfolioIconCvrmse10
            };

            PortfolioIconR2 = new[]
            {
                PortfolioIconRi1, PortfolioIconRi2, PortfolioIconRi3, PortfolioIconRi4, PortfolioIconRi5, PortfolioIconRi6, PortfolioIconRi7, PortfolioIconRi8,
                PortfolioIconRi9, PortfolioIconRi10
            };
            // Editing rights are re-evaluated whenever the access level changes, not only when a
            // project loads.
            Sytebex.Shell.Security.AuthContext.AccessLevelChanged += OnAccessLevelChanged;
        }


        private void OnAccessLevelChanged(AccessLevel level)
        {
            SetEditingEnabled();
        }

        /// <summary>
        /// The message argument is unused, which is why the constructor can call it with null.
        /// </summary>
        void AppSettingsChangedTask(AppSettingsChangedMessage msg)
        {
            _country.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
            _state.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        }

        public ProjectViewModel ViewModel
        {
            get;
            private set;
        }

        private void BindToViewModel()
        {
            // One proxy wraps the project record, so every simple editor below binds to the same
            // source and updates the same record.
            var projectBindingProxy = new ViewModel.BindingSupport.VmBindingProxy();
            projectBindingProxy.AddFromType<Model.Record.ProjectRecord>(ViewModel.ProjectRecordViewModel.ProjectRecord);
            _name.DataBindings.Add("EditValue", projectBindingProxy, "Name");
            _description.DataBindings.Add("EditValue", projectBindingProxy, "Description");
            _owner.DataBindings.Add("EditValue", projectBindingProxy, "Owner");
            // The title label shares the Name binding, so it follows edits made in the name box.
            _title.DataBindings.Add("Text", projectBindingProxy, "Name");

            // Country and state lookups are bound through the shared helper with their item lists;
            // the state list comes from StatesByCountry.
            ViewUtils.BindComboBox(_country, projectBindingProxy, ViewModel.ProjectRecordViewModel.AllCountries, "Country");
            ViewUtils.BindComboBox(_state, projectBindingProxy, ViewModel.ProjectRecordViewModel.StatesByCountry, "State");

            _startDate.DataBindings.Add("EditValue", projectBindingProxy, "StartDate");
            _endDate.DataBindings.Add("EditValue", projectBindingProxy, "EndDate");

            var gridUtilityBindingList = ViewModel.ProjectUtilities;
            // Descriptor names must match the FieldName values set on the designer columns
            // ("Utility", "Name", "ConsumptionUnit", "DemandUnit"), or the grid columns stay
            // empty.
            gridUtilityBindingList.AddPropertyDescriptor<Utility>("Utility", x => x.Utility);
            gridUtilityBindingList.AddPropertyDescriptor("Name", (UtilityGridItem x) => x.Name);
            gridUtilityBindingList.AddPropertyDescriptor("ConsumptionUnit", (UtilityGridItem x) => x.ConsumptionUnit);
            gridUtilityBindingList.AddPropertyDescriptor("DemandUnit", (UtilityGridItem x) => x.DemandUnit);
            gridProjectUtilities.DataSource = gridUtilityBindingList;

            // Both unit grids expose the same six fields, matching the designer column FieldNames
            // of each grid.
            var gridConsumptionUnitBindingList = ViewModel.UtilityConsumptionUnits;
            gridConsumptionUnitBindingList.AddPropertyDescriptor("Unit", (UnitGridItem x) => x.Unit);
            gridConsumptionUnitBindingList.AddPropertyDescriptor("Include", (UnitGridItem x) => x.Include);
            gridConsumptionUnitBindingList.AddPropertyDescriptor("Name", (UnitGridItem x) => x.Name);
            gridConsumptionUnitBindingList.AddPropertyDescriptor("Symbol", (UnitGridItem x) => x.Symbol);
            gridConsumptionUnitBindingList.AddPropertyDescriptor("Decimals", (UnitGridItem x) => x.Decimals);
            gridConsumptionUnitBindingList.AddPropertyDescriptor("DisplayFormat", (UnitGridItem x) => x.DisplayFormat);
            gridConsmptionUnits.DataSource = gridConsumptionUnitBindingList;

            var gridDemandUnitBindingList = ViewModel.UtilityDemandUnits;
            gridDemandUnitBindingList.AddPropertyDescriptor("Unit", (UnitGridItem x) => x.Unit);
            gridDemandUnitBindingList.AddPropertyDescriptor("Include", (UnitGridItem x) => x.Include);
            gridDemandUnitBindingList.AddPropertyDescriptor("Name", (UnitGridItem x) => x.Name);
            gridDemandUnitBindingList.AddPropertyDescriptor("Symbol", (UnitGridItem x) => x.Symbol);
            gridDemandUnitBindingList.AddPropertyDescriptor("Decimals", (UnitGridItem x) => x.Decimals);
            gridDemandUnitBindingList.AddPropertyDescriptor("DisplayFormat", (UnitGridItem x) => x.DisplayFormat);
            gridDemandUnits.DataSource = gridDemandUnitBindingList;

            var gridNotesBindingList = ViewModel.ProjectNotes;
            // Note columns read through the wrapped record; the designer set no FieldName on them,
            // so each name is assigned here right after its descriptor.
            gridNotesBindingList.AddPropertyDescriptor<Model.Record.ProjectNoteItemRecord, DateTime>("Date", x => (Model.Record.ProjectNoteItemRecord)x.Record, x => x.Date);
            gridColumnDate.FieldName = "Date";
            gridNotesBindingList.AddPropertyDescriptor<Model.Record.ProjectNoteItemRecord, string>("UserName", x => (Model.Record.ProjectNoteItemRecord)x.Record, x => x.UserName);
            gridColumnUser.FieldName = "UserName";
            gridNotesBindingList.AddPropertyDescriptor<Model.Record.ProjectNoteItemRecord, string>("Note", x => (Model.Record.ProjectNoteItemRecord)x.Record, x => x.Note);
            gridColumnNote.FieldName = "Note";
            gridProjectNotes.DataSource = gridNotesBindingList;
            Sytebex.Shell.Application.WinFormsContainer.ProjectNotesControl.Initialize(this);

            var gridEventsBindingList = ViewModel.ProjectEvents;
            gridEventsBindingList.AddPropertyDescriptor<Model.Record.ProjectEventItemRecord, DateTime>("Date", x => (Model.Record.ProjectEventItemRecord)x.Record, x => x.Date);
            eventGridColumnDate.FieldName = "Date";
            gridEventsBindingList.AddPropertyDescriptor<Model.Record.ProjectEventItemRecord, string>("UserName", x => (Model.Record.ProjectEventItemRecord)x.Record, x => x.UserName);
            eventGridColumnUser.FieldName = "UserName";
            gridEventsBindingList.AddPropertyDescriptor<Model.Record.ProjectEventItemRecord, string>("Note", x => (Model.Record.ProjectEventItemRecord)x.Record, x => x.Note);
            eventGridColumnNote.FieldName = "Note";
            gridEventsBindingList.AddPropertyDescriptor<Model.Record.ProjectEventItemRecord, string>("Description", x => (Model.Record.ProjectEventItemRecord)x.Record, x => x.Description);
            eventGridColumnDescription.FieldName = "Description";
            // This is the same list object as gridEventsBindingList, so the descriptors added
            // above apply to it.
            gridProjectEvents.DataSource = ViewModel.ProjectEvents;
            Sytebex.Shell.Application.WinFormsContainer.ProjectEventsControl.Initialize(this);
        }


        /// <summary>
        /// Reacts only to messages for a Project entity; other editor changes are ignored.
        /// </summary>
        public void EditorChangeTask(EditorChangeMessage msg)
        {
            if (msg.EntityType == typeof(Project))
            {
                // The normalization method is set before LoadCharts so the charts are built with
                // the project setting.
                _chartsControl.NormalizationMethod = CacheManager.ProjectSettings.NormalizationMethod;
                _chartsControl.LoadCharts(msg.EntityId);
                ViewModel.RefreshProjectUtilities();
                // Passes false so the statistics refresh even when the view does not hold focus,
                // since it has only just been loaded.
                RefreshPortfolioStatistics(false);
                
                //tweaks
                xtraTabPageEvents.PageVisible = CacheManager.ProjectSettings.BaselineMethod == BaselineMethod.PreRetrofit;

                // Runs after the units are refreshed, so the edit button and grid options follow
                // the current rights for the new data.
                SetEditingEnabled();
                Messages.Request.SetStatusBarText.Send(new SetStatusBarTextMessage()
                {
                    StatusText = string.Format(Shell.Properties.Resources.param0_param1_loaded_in_param2_seconds, Shell.Properties.Resources.StatusText_Project, ViewModel.ProjectRecordViewModel.ProjectRecord.Name, msg.ElapsedSeconds)
                });
            }
        }

        public void SetEditingEnabled()
        {
            // Only administrators may edit; each editor is set read-only and each grid both
            // ReadOnly and non-Editable, so cells cannot be opened at all.
            bool isEditingAllowed = AuthContext.IsAdministrator;
            _name.ReadOnly = !isEditingAllowed;
            _owner.ReadOnly = !isEditingAllowed;
            _description.ReadOnly = !isEditingAllowed;
            _country.ReadOnly = !isEditingAllowed;
            _state.ReadOnly = !isEditingAllowed;
            _startDate.ReadOnly = !isEditingAllowed;
            _endDate.ReadOnly = !isEditingAllowed;
            addNewUnit.Enabled = isEditingAllowed;
            // The focusedUnitGridItem setter can later narrow this, enabling the edit button only
            // for a focused custom unit.
            editSelectedUnit.Enabled = isEditingAllowed;

            gridViewProjectUtilities.OptionsBehavior.ReadOnly = !isEditingAllowed;
            gridViewProjectUtilities.OptionsBehavior.Editable = isEditingAllowed;
            gridViewConsumptionUnits.OptionsBehavior.ReadOnly = !isEditingAllowed;
            gridViewConsumptionUnits.OptionsBehavior.Editable = isEditingAllowed;
            gridViewDemandUnits.OptionsBehavior.ReadOnly = !isEditingAllowed;
            gridViewDemandUnits.OptionsBehavior.Editable = isEditingAllowed;
            gridViewNotes.OptionsBehavior.ReadOnly = !isEditingAllowed;
            gridViewNotes.OptionsBehavior.Editable = isEditingAllowed;

            gridViewEvents.OptionsBehavior.ReadOnly = !isEditingAllowed;
            gridViewEvents.OptionsBehavior.Editable = isEditingAllowed;
        }
        #region Statistcs of project performances
        /// <summary>
        /// Start blanks the statistics and finish recalculates them; BeginInvoke queues each step
        /// onto the control's thread instead of running it on the caller's.
        /// </summary>
        private void UpdateProcessingInfo(AssyncProcessingInfoMessage msg)
        {
            if (msg.ProcessingStatus == ProcessingState.Started)
            {
                BeginInvoke(new Action(() =>
                {
                    ClearStatisticValues();
                }));
            }
            else if (msg.ProcessingStatus == ProcessingState.Finished)
            {
                BeginInvoke(new Action(() =>
                {
                    // Uses the default skipIfNotFocused = true, so a finished calculation
                    // refreshes the rows only while this view holds focus.
                    RefreshPortfolioStatistics();
                }));
            }
        }

        /// <summary>
        /// Refresh Portfolio statistics in view.
        /// </summary>
        /// <param name="skipIfNotFocused">true if should skip refreshing if is not focused (use true when refreshing from calculations).</param>
        private void RefreshPortfolioStatistics(bool skipIfNotFocused = true)
        {
            // Stops if the form is already disposed or there is no data reader to calculate from.
            if (IsDisposed || Application.DataReader == null)
            {
                return;
            }
            if (skipIfNotFocused && !ContainsFocus)
            {
                return;
            }

            // Statistics fill rows in the order returned; for example three results fill slots 0
            // to 2, and the loop below hides slots 3 to 9.
            var portfolioStatistics = Application.DataReader.CalculatePortfolioStatistics();
            int i = 0;
            foreach (var statistic in portfolioStatistics)
            {
                SetPortfolioStatistics(i, statistic);
                i++;
            }

            // Carries on from where the first loop stopped, passing null so each unused row is
            // hidden.
            for (; i < PortfolioName.Length; i++)
            {
                SetPortfolioStatistics(i, null);
            }
        }

        /// <summary>
        /// A null statistic hides all five controls of row i; otherwise it fills and shows them.
        /// </summary>
        private void SetPortfolioStatistics(int i, PortfolioStatistic statistic)
        {
            if (statistic == null)
            {
                PortfolioName[i].Visible = false;
                PortfolioCvrmse[i].Visible = false;
                PortfolioIconCvrmse[i].Visible = false;
                PortfolioR2[i].Visible = false;
                PortfolioIconR2[i].Visible = false;
            }
            else
            {
                // A statistic with no utility is labelled with the all-meters text; otherwise the
                // utility name gets the meters suffix.
                PortfolioName[i].Text = statistic.Utility == null ? Shell.Resources.Strings.AllMeters : statistic.Utility.Name + Shell.Resources.Strings.Meters;
                PortfolioName[i].Visible = true;
                // "p2" gives a percentage with two decimals (0.1234 shows as about 12.34 %), and
                // "n3" below gives R2 three decimals (0.87654 shows as 0.877).
                PortfolioCvrmse[i].Text = statistic.CVRMSE.ToString("p2");
                PortfolioCvrmse[i].Visible = true;
                PortfolioR2[i].Text = statistic.R2.ToString("n3");
                PortfolioR2[i].Visible = true;
                // The icon shows OK when the validator accepts the value against the project's
                // tuning preference, and Cancel otherwise; R2 is checked the same way below.
                PortfolioIconCvrmse[i].EditValue = TuningValidator.IsCvrmseAcceptable(statistic.CVRMSE, CacheManager.ProjectSettings.TuningPrefCvrmse) ? Shell.Properties.Resources.OK : Shell.Properties.Resources.Cancel;
                PortfolioIconCvrmse[i].Visible = true;
                PortfolioIconR2[i].EditValue = TuningValidator.IsR2Acceptable(statistic.R2, CacheManager.ProjectSettings.TuningPrefR2, false) ? Shell.Properties.Resources.OK : Shell.Properties.Resources.Cancel;
                PortfolioIconR2[i].Visible = true;
            }
        }

        /// <summary>
        /// Replaces values with dashes and hides the icons while a calculation runs, but leaves the
        /// row names and their visibility as they were.
        /// </summary>
        private void ClearStatisticValues()
        {
            //Accuracy statistics
            foreach (var c in PortfolioCvrmse)
            {
                c.Text = "------";
            }
            foreach (var c in PortfolioR2)
            {
                c.Text = "------";
            }
            foreach (var c in PortfolioIconCvrmse)
            {
                c.Visible = false;
            }
            foreach (var c in PortfolioIconR2)
            {
                c.Visible = false;
            }
        }
        #endregion

        #region Notes grid related events routine                

        private void gridViewNotes_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == GridMenuType.Row)
            {
                _contextMenu.CreatelMenuItems(e.Menu, GridMenuType.Row);
            }
        }

        private void _eventsGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == GridMenuType.Row)
            {
                _eventsContextMenu.CreatelMenuItems(e.Menu, GridMenuType.Row);
            }
        }

        private void gridControl_ProcessGridKey(object sender, KeyEventArgs e)
        {
            // Attached only to the events grid; the Delete key is swallowed unless a cell editor
            // is open, so Delete edits text in a cell but does not act on the row.
            GridView gridView = (sender as BaseGridControl).FocusedView as GridView;
            if (e.KeyData == Keys.Delete && !gridView.IsEditing)
            {
                e.Handled = true;
            }
        }
        #endregion

        #region Switching tabs
        private void xtraTabControlProject_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Each tab switch sends a fresh, empty editor-change request.
            Messages.Request.EditorChange.Send(new EditorChangeMessage());
        }
        #endregion
        #region tweak for null on empty date
        private void _startDate_EditValueChanged(object sender, EventArgs e)
        {
            // Year 1 is the year of DateTime.MinValue; when the editor reports it, the record gets
            // a fixed start date and is marked dirty so the change is saved.
            if (_startDate.DateTime.Year == 1)
            {
                ViewModel.ProjectRecordViewModel.ProjectRecord.StartDate = new DateTime(2017, 1, 1);
                ViewModel.ProjectRecordViewModel.ProjectRecord.OverrideDefaultIsDirty(true);
                // Both the record and the project context are flagged, because the value was
                // written to the record directly rather than through the binding.
                Application.Context.ProjectInfo.IsDirty = true;
            }
        }

        private void _endDate_EditValueChanged(object sender, EventArgs e)
        {
            if (_endDate.DateTime.Year == 1)
            {
                // Mirrors the start-date handling with a fixed end date.
                ViewModel.ProjectRecordViewModel.ProjectRecord.EndDate = new DateTime(2026, 12, 31);
                ViewModel.ProjectRecordViewModel.ProjectRecord.OverrideDefaultIsDirty(true);
                Application.Context.ProjectInfo.IsDirty = true;
            }
        }
        #endregion
        #region Utilities grid
        private void gridViewProjectUtilities_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Unit cells hold Unit objects, so the grid shows each unit's Name instead of the
            // object's default text.
            if (e.Column.FieldName == "ConsumptionUnit" || e.Column.FieldName == "DemandUnit")
            {
                e.DisplayText = (e.Value as Unit).Name;
            }
        }      

        /// <summary>
        /// Each utility row has its own unit lists, so the shared lookup editors are pointed at the
        /// focused row's lists whenever focus moves.
        /// </summary>
        private void gridViewProjectUtilities_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        { 
            if (!gridViewProjectUtilities.IsValidRowHandle(e.FocusedRowHandle))
            {
                return;
            }

            var gridItem = gridViewProjectUtilities.GetRow(e.FocusedRowHandle) as UtilityGridItem;

            _consumptionLookUpEdit.DataSource = gridItem.ConsumptionUnits;
            // The dropdown is capped at ten rows; 14 units show 10 rows with scrolling, while 3
            // units show 3.
            _consumptionLookUpEdit.DropDownRows = Math.Min(gridItem.ConsumptionUnits.Count, 10);
            // Popups are sized from the column width minus 3, so a 120-pixel column gives a
            // 117-pixel popup.
            _consumptionLookUpEdit.PopupWidth = gridColConsumptionUnit.Width - 3;
            _demandLookUpEdit.DataSource = gridItem.DemandUnits;
            _demandLookUpEdit.DropDownRows = Math.Min(gridItem.DemandUnits.Count, 10);
            _demandLookUpEdit.PopupWidth = gridColDemandUnit.Width - 3;
            // Refreshes the consumption and demand unit grids for the newly focused utility.
            ViewModel.ResetUtilityUnits(gridItem);
        }

        /// <summary>
        /// Keeps the popup width in step when the user resizes one of the two unit columns.
        /// </summary>
        private void gridViewProjectUtilities_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            if (e.Column.FieldName == "ConsumptionUnit")
            {
                _consumptionLookUpEdit.PopupWidth = gridColConsumptionUnit.Width - 3;
            }
            else if (e.Column.FieldName == "DemandUnit")
            {
                _demandLookUpEdit.PopupWidth = gridColDemandUnit.Width - 3;

            }
        }
        #endregion

        #region Grids Leave & Tab behavior
        /// <summary>
        /// Wired both to GridControl.Leave and to GridView.LostFocus, so the sender may be either
        /// type; anything else is ignored.
        /// </summary>
        private void gridUnits_Leave(object sender, EventArgs e)
        {
            var gridControl = sender as GridControl;
            var gridView = (gridControl != null ? gridControl.MainView as GridView :
                                (sender.GetType() == typeof(GridView) ? sender as GridView : null));
            if (gridView == null)
            {
                return;
            }

            // Closes the editor first so a pending cell value reaches the item before Save runs.
            gridView.CloseEditor();
            var gridItem = gridView.GetFocusedRow() as UnitGridItem;
            if (gridItem != null)
            {
                gridItem.Save();
            }

            // Clearing the focused column closes any open editor and removes the focused-cell look
            // until the grid is entered again.
            gridView.FocusedColumn = null;
        }

        private void gridViewUnits_BeforeLeaveRow(object sender, RowAllowEventArgs e)
        {
            // Saves the row being left, so edits are stored on every row change and not only when
            // the grid loses focus.
            var gridItem = (sender as GridView).GetRow(e.RowHandle) as UnitGridItem;
            if (gridItem != null)
            {
                gridItem.Save();
            }
        }       

        /// <summary>
        /// Recomputes the row count just before the popup opens, with the same ten-row cap as the
        /// focus handler.
        /// </summary>
        private void _consumptionLookUpEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            var gridItem = gridViewProjectUtilities.GetRow(gridViewProjectUtilities.FocusedRowHandle) as UtilityGridItem;
            _consumptionLookUpEdit.DropDownRows = Math.Min(gridItem.ConsumptionUnits.Count, 10);
        }

        private void _demandLookUpEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            var gridItem = gridViewProjectUtilities.GetRow(gridViewProjectUtilities.FocusedRowHandle) as UtilityGridItem;
            _demandLookUpEdit.DropDownRows = Math.Min(gridItem.DemandUnits.Count, 10);
        }

        /// <summary>
        /// Ctrl+Tab moves to the next tab and Ctrl+Shift+Tab to the previous, wrapping at both
        /// ends; it is also wired to the grids so they cannot swallow the key.
        /// </summary>
        private void xtraTabControlProject_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Tab)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                var pageCount = xtraTabControlProject.TabPages.Count;
                var nextTabIndex = xtraTabControlProject.SelectedTabPageIndex + (e.Shift ? -1 : 1);
                // With five pages, index 0 plus Shift gives -1, which wraps to 4, and index 4
                // forward gives 5, which wraps to 0.
                if (nextTabIndex == -1)
                {
                    nextTabIndex = pageCount - 1;
                }
                else if (nextTabIndex == pageCount)
                {
                    nextTabIndex = 0;
                }
                // Focuses the tab control first so that keyboard focus leaves the grid it came
                // from.
                this.xtraTabControlProject.Select();
                this.xtraTabControlProject.SelectedTabPageIndex = nextTabIndex;
            }
        }

        private void xtraTabControlProject_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Marking Ctrl+Tab as an input key lets the KeyDown handler above receive it instead
            // of normal focus movement.
            if (e.Control && e.KeyCode == Keys.Tab)
            {
                e.IsInputKey = true;
            }
        }

        #endregion

        #region Events page

        private void RepositoryItemButtonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Negative handles, such as the new-item row, have no record behind them.
            if (gridViewEvents.FocusedRowHandle < 0)
            {
                return;
            }
            // The view is sorted by date, so the view row handle is turned into a data-source
            // index before the view-model list is read.
            int index = gridViewEvents.ViewRowHandleToDataSourceIndex(gridViewEvents.FocusedRowHandle);
            if (index < 0 || index >= ViewModel.ProjectEvents.Count)
            {
                return;
            }

            var rec = ViewModel.ProjectEvents[index] as ProjectEventItemRecordViewModel;
            var projectEventItemRecord = rec.Record as Model.Record.ProjectEventItemRecord;
            FormEventActions eventActionsForm = new FormEventActions();
            eventActionsForm.Init(projectEventItemRecord.ProduceDomainFromMe() as ProjectEventItem);
            // The event is removed only when the dialog returns OK and the user chose to delete
            // it.
            if (eventActionsForm.ShowDialog() == DialogResult.OK && eventActionsForm.DeleteEvent)
            {
                ViewModel.ProjectEvents.Remove(rec);
            }

        }
        private void gridViewEvents_MouseDown(object sender, MouseEventArgs e)
        {
            var hitInfo = gridViewEvents.CalcHitInfo(e.Location);
            // A click on the Apply column focuses that cell, then opens its button editor later
            // through BeginInvoke, after the grid has finished with this mouse event, so one click
            // reaches the button.
            if (hitInfo.InRowCell && hitInfo.Column == eventGridColumnApply)
            {
                gridViewEvents.FocusedRowHandle = hitInfo.RowHandle;
                gridViewEvents.FocusedColumn = hitInfo.Column;
                BeginInvoke(new Action(() =>
                {
                    gridViewEvents.ShowEditorByMouse();
                }));
            }
        }

        private void _lookUpEdit_CloseUp(object sender, CloseUpEventArgs e)
        {
            // Only a normal close, such as picking an item, keeps the value; cancel and other
            // close modes drop it.
            e.AcceptValue = e.CloseMode == PopupCloseMode.Normal;
        }

        private void _lookUpEdit_Closed(object sender, ClosedEventArgs e)
        {
            if (e.CloseMode == PopupCloseMode.Normal)
            {
                // Posting at once writes the chosen unit into the row without waiting for the cell
                // to lose focus.
                gridViewProjectUtilities.PostEditor();
            }
        }

        #endregion

        #region Add New unit
        private void addNewUnit_Click(object sender, EventArgs e)
        {
            var rowHandle = gridViewProjectUtilities.FocusedRowHandle;
            var gridItem = gridViewProjectUtilities.GetRow(gridViewProjectUtilities.FocusedRowHandle) as UtilityGridItem;
            if (gridItem == null)
            {
                return;
            }
            var utility = gridItem.Utility;
            if (utility == null)
            {
                return;
            }
            // The demand grid's focused-row highlight shows it was used last (see
            // gridViewUnits_GotFocus), so a new unit is Power when it is set and Energy otherwise.
            var unitType = gridViewDemandUnits.OptionsSelection.EnableAppearanceFocusedRow ? UnitType.Power : UnitType.Energy;
            CustomUnitForm customUnitForm = new CustomUnitForm(utility, unitType, null);
            if (customUnitForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The refresh runs inside BeginUpdate/EndUpdate, and try/finally makes sure updates
            // resume even if the refresh throws; the focused row is set again by its saved handle.
            gridViewProjectUtilities.BeginUpdate();
            try
            {
                ViewModel.RefreshProjectUtilities();
                gridViewProjectUtilities.FocusedRowHandle = rowHandle;
            }
            finally
            {
                gridViewProjectUtilities.EndUpdate();
            }
            // The row is looked up again because the refresh rebuilt the list and replaced the old
            // item.
            gridItem = gridViewProjectUtilities.GetRow(gridViewProjectUtilities.FocusedRowHandle) as UtilityGridItem;
            if (gridItem != null)
            {
                ViewModel.ResetUtilityUnits(gridItem);
            }
        }
        #endregion

        #region Edit selected unit
        /// <summary>
        /// Holds the unit row last focused in either unit grid; the setter keeps the edit button in
        /// step with it.
        /// </summary>
        private UnitGridItem _focusedUnitGridItem;
        private UnitGridItem focusedUnitGridItem
        {
            get { return _focusedUnitGridItem; }
            set
            {
                _focusedUnitGridItem = value;
                // Editing needs an administrator and a focused unit that is a custom unit;
                // built-in units leave the button disabled.
                editSelectedUnit.Enabled = AuthContext.IsAdministrator && _focusedUnitGridItem != null && _focusedUnitGridItem.Unit.IsCustomUnit;
            }
        }

        private void gridViewUnits_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            var gridView = sender as GridView;
            focusedUnitGridItem = gridView.GetRow(e.FocusedRowHandle) as UnitGridItem;
        }

        private void gridViewUnits_GotFocus(object sender, EventArgs e) //DemandUnits satisfies both conditions on init - gotfocus is fired last
        {
            var focusedGrid = sender as GridView;
            // Only the grid that got focus keeps its focused-row highlight; that flag is what
            // marks the active units grid for the add and edit handlers.
            var otherGrid = focusedGrid == gridViewConsumptionUnits ? gridViewDemandUnits : gridViewConsumptionUnits;
            focusedGrid.OptionsSelection.EnableAppearanceFocusedRow = true;
            otherGrid.OptionsSelection.EnableAppearanceFocusedRow = false;
            var args = new FocusedRowChangedEventArgs(focusedGrid.FocusedRowHandle, focusedGrid.FocusedRowHandle);
            // Replays the focused-row handler so the focused unit follows the grid just entered,
            // even if its focused row did not change.
            gridViewUnits_FocusedRowChanged(focusedGrid, args);
        }

        private void gridViewUnits_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            var gridView = sender as GridView;
            // The focused-cell look is kept only on the editable Symbol and Decimals columns.
            gridView.OptionsSelection.EnableAppearanceFocusedCell = e.FocusedColumn != null && (e.FocusedColumn.FieldName == "Symbol" || e.FocusedColumn.FieldName == "Decimals");
        }

        private void editSelectedUnit_Click(object sender, EventArgs e)
        {
            var rowHandle = gridViewProjectUtilities.FocusedRowHandle;
            var gridItem = gridViewProjectUtilities.GetRow(rowHandle) as UtilityGridItem;
            if (gridItem == null)
            {
                return;
            }
            var utility = gridItem.Utility;
            if (utility == null)
            {
                return;
            }
            // Stops if neither units grid is marked as the active one, since no focused unit can
            // then be trusted.
            if (!gridViewConsumptionUnits.OptionsSelection.EnableAppearanceFocusedRow && !gridViewDemandUnits.OptionsSelection.EnableAppearanceFocusedRow)
            {
                return;
            }
            var unit = focusedUnitGridItem?.Unit;
            if (unit == null)
            {
                return;
            }
            // An existing unit keeps its own unit type, unlike adding, where the type comes from
            // the active grid.
            var unitType = unit.UnitType;
            CustomUnitForm customUnitForm = new CustomUnitForm(utility, unitType, unit);
            if (customUnitForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            gridViewProjectUtilities.BeginUpdate();
            ViewModel.RefreshProjectUtilities();
            // After the refresh the item is read again at the saved handle and its units are
            // reset, then focus is put back on that row.
            gridItem = gridViewProjectUtilities.GetRow(rowHandle) as UtilityGridItem;
            ViewModel.ResetUtilityUnits(gridItem);
            gridViewProjectUtilities.FocusedRowHandle = rowHandle;
            gridViewProjectUtilities.EndUpdate();
        }
        #endregion
    }
}
