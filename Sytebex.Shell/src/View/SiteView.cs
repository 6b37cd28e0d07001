/*
 * Editor view for one site, built on WinForms and DevExpress controls. The constructor creates a
 * SiteViewModel, builds the controls, prepares the events grid and binds the editors to the view
 * model's SiteRecord through a binding proxy. It then applies the current app settings and
 * subscribes to settings and access-level changes. When EditorChangeTask gets a Site message, it
 * loads the charts for the entity, shows or hides the TMY picker and events tab by the project's
 * baseline method, re-applies rights and posts status text. The events grid adds row menu items,
 * blocks Delete outside cell editing, and opens an actions dialog from its Apply column that can
 * remove an event.
 */
using System;
using System.Windows.Forms;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.Security;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.BindingSupport;
using Sytebex.Shell.Utils;
using System.Collections.Generic;
using DevExpress.XtraCharts;
using DevExpress.Data;
using DevExpress.XtraEditors;
using Sytebex.UI.ChartPages;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Sytebex.UI.Infrastructure.Binding;
using Sytebex.Shell.Properties;
using DevExpress.XtraEditors.Controls;
using Sytebex.Data.Infrastructure;
using DevExpress.XtraTab;


namespace Sytebex.Shell.View
{

    /// <summary>
    /// Editor for a single site. The details tab, the charts tab and the events grid all work on
    /// SiteViewModel. Every editor becomes read-only unless the user is an administrator.
    /// </summary>
    public class SiteView : BaseView
    {
        /// <summary>
        /// Wraps the events grid view. PopupMenuShowing uses it to add items to row menus.
        /// </summary>
        readonly GridControlContextMenu _eventsContextMenu;
        readonly GridViewShortKeyHandler _eventsShortKeyHandler;

        public SiteView()
        {
            // ViewModel must be assigned before BindToViewModel runs, because that method reads
            // SiteRecordViewModel and SiteEvents from it.
            this.EditorType = EditorNavigationState.Site;
            this.ViewModel = new SiteViewModel();
            this.InitializeComponent();
            
            // Users append event records through the new-item row at the bottom. Its row handle is
            // negative, which RepositoryItemButtonEdit1_ButtonClick checks for and skips.
            this._eventsGridView.NewItemRowText = "Click here to add new record";
            this._eventsGridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;

            //prepare context menu
            this._eventsContextMenu = new GridControlContextMenu(this._eventsGridView);
            this._eventsShortKeyHandler = new GridViewShortKeyHandler(this._eventsGridView, false);

            //register events on grid view for context menu and get rid of defult one
            this._eventsGridView.PopupMenuShowing += _eventsGridView_PopupMenuShowing;
            // MouseDown lets one click on the Apply column reach its button. See
            // _eventsGridView_MouseDown.
            this._eventsGridView.MouseDown += _eventsGridView_MouseDown;

            // The key hook is on the grid control rather than the view. The handler finds the
            // focused view from the sender to check whether a cell editor is open.
            this.gridSiteEvents.ProcessGridKey += gridControl_ProcessGridKey;

            //set default sorting order
            this.eventsGridColumnDate.SortOrder = ColumnSortOrder.Ascending;
                
            // This must run after InitializeComponent, because the bindings and column field names
            // need the controls to exist.
            this.BindToViewModel();
            Shell.Messages.Event.AppSettingsChanged.Register(this, AppSettingsChangedTask);
            // The current settings are applied once here. The registration above only handles
            // later changes.
            AppSettingsChangedTask(null);
            // Rights are re-applied whenever the access level changes while the view is open.
            AuthContext.AccessLevelChanged += OnAccessLevelChanged;
        }

        /// <summary>
        /// The level argument is not used. SetEditingEnabled reads AuthContext.IsAdministrator
        /// itself.
        /// </summary>
        private void OnAccessLevelChanged(AccessLevel level)
        {
            SetEditingEnabled();
        }

        /// <summary>
        /// The message is never read, so the constructor can call this with null. All four lookups
        /// get the same flag from Application.Settings.
        /// </summary>
        private void AppSettingsChangedTask(AppSettingsChangedMessage msg)
        {
            this._country.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
            this._state.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
            this._weather.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
            this._weatherTMY.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;

        }

        /// <summary>
        /// Only the constructor sets this. Every binding made in BindToViewModel points at this
        /// instance, so assigning another one later would leave the controls bound to the old one.
        /// </summary>
        public SiteViewModel ViewModel 
        {
            get;
            private set;
        }

        private void BindToViewModel()
        {
            // Editors bind to the proxy by property name rather than to SiteRecord directly. Using
            // nameof keeps each name in step with the SiteRecord property it refers to.
            VmBindingProxy vmBinding = new VmBindingProxy();
            vmBinding.AddFromType<SiteRecord>(this.ViewModel.SiteRecordViewModel.SiteRecord);

            this._name.DataBindings.Add("EditValue", vmBinding, nameof(SiteRecord.Name));
            this._description.DataBindings.Add("EditValue", vmBinding, nameof(SiteRecord.Description));
            // The title is bound to Name, so it follows edits to the name box.
            this._title.DataBindings.Add("Text", vmBinding, nameof(SiteRecord.Name));

            // Each lookup takes its item list from SiteRecordViewModel and writes the chosen value
            // into the named SiteRecord property through the proxy.
            ViewUtils.BindComboBox(this._country, vmBinding, this.ViewModel.SiteRecordViewModel.AllCountries, nameof(SiteRecord.Country));
            ViewUtils.BindComboBox(this._state, vmBinding, this.ViewModel.SiteRecordViewModel.StatesByCountry, nameof(SiteRecord.State));
            ViewUtils.BindComboBox(this._weather, vmBinding, this.ViewModel.SiteRecordViewModel.WeatherLocations, nameof(SiteRecord.Weather));
            ViewUtils.BindComboBox(this._weatherTMY, vmBinding, this.ViewModel.SiteRecordViewModel.WeatherLocationsTMY, nameof(SiteRecord.WeatherTMY));
            // CurrentFloorArea lives on SiteRecordViewModel, not on SiteRecord. It therefore binds
            // directly rather than through the proxy.
            this._currentFloorArea.DataBindings.Add(AsyncBindingHelper.GetWeakBinding(this._currentFloorArea, "EditValue", this.ViewModel.SiteRecordViewModel, nameof(SiteRecordViewModel.CurrentFloorArea)));

            // Each descriptor name must match the FieldName given to its column, or that column
            // stays empty. The descriptors are added before DataSource is set so the grid finds
            // them when it binds.
            this.ViewModel.SiteEvents.AddPropertyDescriptor<SiteEventItemRecord, DateTime>(nameof(SiteEventItemRecord.Date), x => (SiteEventItemRecord)x.Record, x => x.Date);
            this.eventsGridColumnDate.FieldName = nameof(SiteEventItemRecord.Date);
            this.ViewModel.SiteEvents.AddPropertyDescriptor<SiteEventItemRecord, string>(nameof(SiteEventItemRecord.UserName), x => (SiteEventItemRecord)x.Record, x => x.UserName);
            this.eventsGridColumnUser.FieldName = nameof(SiteEventItemRecord.UserName);
            this.ViewModel.SiteEvents.AddPropertyDescriptor<SiteEventItemRecord, string>(nameof(SiteEventItemRecord.Note), x => (SiteEventItemRecord)x.Record, x => x.Note);
            this.eventsGridColumnNote.FieldName = nameof(SiteEventItemRecord.Note);
            this.ViewModel.SiteEvents.AddPropertyDescriptor<SiteEventItemRecord, string>(nameof(SiteEventItemRecord.Description), x => (SiteEventItemRecord)x.Record, x => x.Description);
            this.eventsGridColumnDescription.FieldName = nameof(SiteEventItemRecord.Description);

            this.gridSiteEvents.DataSource = this.ViewModel.SiteEvents;

            // This is called last, after every editor is bound and the grid has its data source.
            Application.WinFormsContainer.SiteControl.Initialize(this);
        }

        public void EditorChangeTask(EditorChangeMessage msg)
        {
            // Messages for any other entity type are ignored.
            if (msg.EntityType == typeof(Site))
            {
                // The normalization method is set before LoadCharts, so the project's current
                // setting is in place when the charts for msg.EntityId load.
                this._chartsControl.NormalizationMethod = CacheManager.ProjectSettings.NormalizationMethod;

                this._chartsControl.LoadCharts(msg.EntityId);
                // The TMY station picker and its label appear only for the PreAndPostRetrofit (TMY) baseline. The
                // events tab appears only for the PreRetrofit baseline.
                this._weatherTMY.Visible = (CacheManager.ProjectSettings.BaselineMethod == BaselineMethod.PreAndPostRetrofit);
                // The two conditions exclude each other. For example, PreAndPostRetrofit shows the
                // TMY picker and label and hides the events tab, and PreRetrofit does the reverse.
                // Any other baseline method hides all three.
                this.xtraTabPageEvents.PageVisible = (CacheManager.ProjectSettings.BaselineMethod == BaselineMethod.PreRetrofit);
                this.lblTMY.Visible = CacheManager.ProjectSettings.BaselineMethod == BaselineMethod.PreAndPostRetrofit;
                // Rights are re-checked on every load, not only at construction.
                this.SetEditingEnabled();
                // The status text fills a three-parameter resource string with the entity label,
                // the site name as it is at this moment, and the elapsed seconds taken from the
                // message.
                Messages.Request.SetStatusBarText.Send(new SetStatusBarTextMessage { StatusText = string.Format(Properties.Resources.param0_param1_loaded_in_param2_seconds, Properties.Resources.StatusText_Site, this.ViewModel.SiteRecordViewModel.SiteRecord.Name, msg.ElapsedSeconds) });
            }
        }

        /// <summary>
        /// The constructor does not call this. Rights first apply on the first Site
        /// EditorChangeTask or the first access-level change, and until then the editors keep their
        /// designer state.
        /// </summary>
        public void SetEditingEnabled()
        {
            // The flag is read once, so every editor below is switched from the same value.
            bool isAdmin = AuthContext.IsAdministrator;

            this._name.ReadOnly = !isAdmin;
            this._description.ReadOnly = !isAdmin;

            this._country.ReadOnly = !isAdmin;
            this._state.ReadOnly = !isAdmin;
            this._currentFloorArea.ReadOnly = !isAdmin;
            this._weather.ReadOnly = !isAdmin;
            // This picker is disabled rather than made read-only, unlike the other editors.
            this._weatherTMY.Enabled = isAdmin;

            this._eventsGridView.OptionsBehavior.ReadOnly = !isAdmin;
            
        }

        #region Grid event handlers
        private void _eventsGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Custom items are added to row menus only. Other grid menus keep their default
            // contents.
            if (e.MenuType == GridMenuType.Row)
            {
                this._eventsContextMenu.CreatelMenuItems(e.Menu, GridMenuType.Row);
            }
        }

        private void gridControl_ProcessGridKey(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            //suppress [Delete] key when grid is not in edit cell mode
            DevExpress.XtraGrid.Views.Grid.GridView view = (sender as BaseGridControl).FocusedView as GridView;
            if (e.KeyData == Keys.Delete && !view.IsEditing)
            {
                // Marking the key handled stops the grid from processing it any further. Inside an
                // open cell editor the key is left alone and edits the text.
                e.Handled = true;
            }
        }

        #endregion

        #region form event handlers
        private void xtraTabControlSite_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Every tab switch posts an EditorChange request with a new message whose fields are
            // not set.
            Shell.Messages.Request.EditorChange.Send(new EditorChangeMessage());
        }

        private void xtraTabControlSite_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Tab and Ctrl+Shift+Tab both match here, and Shift only sets the direction.
            if (e.Control && e.KeyCode == Keys.Tab)
            {
                // SuppressKeyPress also stops the KeyPress event, so the tab control does no
                // default handling of its own.
                e.Handled = true;
                e.SuppressKeyPress = true;

                // The index wraps at both ends. With 3 pages, Ctrl+Shift+Tab on page 0 gives -1,
                // which becomes 2. Ctrl+Tab on page 2 gives 3, which becomes 0.
                int count = this.xtraTabControlSite.TabPages.Count;
                int newIndex = this.xtraTabControlSite.SelectedTabPageIndex + (e.Shift ? -1 : 1);
                if (newIndex == -1)
                {
                    newIndex = count - 1;
                }
                else if (newIndex == count)
                {
                    newIndex = 0;
                }

                // Focus is kept on the tab control so that repeated Ctrl+Tab presses keep arriving
                // here.
                this.xtraTabControlSite.Select();
                this.xtraTabControlSite.SelectedTabPageIndex = newIndex;
            }
        }

        private void xtraTabControlSite_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Tab)
            {
                // Ctrl+Tab is marked as an input key so it reaches KeyDown. Otherwise it is used
                // for focus navigation and never gets there.
                e.IsInputKey = true;
            }
        }

        #endregion

        /// <summary>
        /// The handler works on the focused row, not the clicked one. It depends on
        /// _eventsGridView_MouseDown having moved focus to the clicked row first.
        /// </summary>
        private void RepositoryItemButtonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // A negative handle means the new-item row or a group row. Neither has an event record
            // behind it.
            if (this._eventsGridView.FocusedRowHandle < 0)
            {
                return;
            }

            // Rows are sorted by Date, so a row handle's position differs from the item's index in
            // SiteEvents. The handle must be converted before indexing the list.
            int rowIndex = this._eventsGridView.ViewRowHandleToDataSourceIndex(this._eventsGridView.FocusedRowHandle);
            // Any index outside 0 to Count-1 returns without doing anything, so a handle that maps
            // to no list item never reaches the indexer.
            if (rowIndex < 0 || rowIndex >= this.ViewModel.SiteEvents.Count)
            {
                return;
            }

            var siteEventItemVM = this.ViewModel.SiteEvents[rowIndex] as SiteEventItemRecordViewModel;
            var itemRecord = siteEventItemVM.Record as SiteEventItemRecord;

            FormEventActions actionsForm = new FormEventActions();
            // The dialog gets a domain SiteEventItem produced from the record, not the grid's
            // record object.
            actionsForm.Init(itemRecord.ProduceDomainFromMe() as SiteEventItem);

            // ShowDialog blocks until the dialog closes, so the result and DeleteEvent are read
            // after the user finishes.
            var result = actionsForm.ShowDialog();
            if(result == System.Windows.Forms.DialogResult.OK && actionsForm.DeleteEvent)
            {
                // The event is removed from the grid only when the dialog closes with OK and asks
                // for a delete.
                this.ViewModel.SiteEvents.Remove(siteEventItemVM);
            }

        }

        private void _eventsGridView_MouseDown(object sender, MouseEventArgs e)
        {
            // This maps the click point to a row handle and column, so the code can tell whether
            // the click landed in an Apply cell.
            GridHitInfo hitInfo = _eventsGridView.CalcHitInfo(e.Location);

            // This only applies to the Apply column. Other cells keep the default behaviour, where
            // the first click focuses the cell and the next one opens the editor.
            if (hitInfo.InRowCell && hitInfo.Column == this.eventGridColumnApply)
            {
                this._eventsGridView.FocusedRowHandle = hitInfo.RowHandle;
                this._eventsGridView.FocusedColumn = hitInfo.Column;
                // The editor opens after this mouse-down finishes, so the grid first applies the
                // new focused row and column. One click on the Apply cell then reaches its button,
                // although the grid is set to show editors only on cells that already have focus.
                this.BeginInvoke(new Action(() => this._eventsGridView.ShowEditorByMouse()));
            }
        }

        #region Designer

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.LabelControl _title;
        private DevExpress.XtraEditors.PanelControl panelControlTitle;
        private DevExpress.XtraEditors.LabelControl labelControlTitle;
        private DevExpress.XtraTab.XtraTabControl xtraTabControlSite;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageSiteDetails;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageCharts;
        private DevExpress.XtraEditors.LabelControl labelControlState;
        private DevExpress.XtraEditors.LabelControl labelControlCountry;
        private DevExpress.XtraEditors.LabelControl labelControlDescription;
        private DevExpress.XtraEditors.LabelControl labelControlName;
        private DevExpress.XtraEditors.TextEdit _name;
        private DevExpress.XtraEditors.MemoEdit _description;
        private DevExpress.XtraEditors.LookUpEdit _country;
        private DevExpress.XtraEditors.LookUpEdit _state;
        private DevExpress.XtraEditors.LookUpEdit _weather;
        private DevExpress.XtraEditors.LabelControl labelControlWeather;
        public DevExpress.XtraEditors.TextEdit _currentFloorArea;
        public DevExpress.XtraEditors.LabelControl labelControlCurrentFloorArea;
        private Sytebex.UI.ChartPages.SiteChartPage _chartsControl;
        /// <summary>
        /// This is visible only under the PreAndPostRetrofit baseline. For non-administrators it is
        /// disabled instead of made read-only.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit _weatherTMY;
        private DevExpress.XtraEditors.LabelControl lblTMY;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageEvents;
        private BaseGridControl gridSiteEvents;
        /// <summary>
        /// This is the main and only view of gridSiteEvents. Its editors open only on a mouse-down
        /// over a cell that already has focus.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView _eventsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn eventsGridColumnDate;
        private DevExpress.XtraGrid.Columns.GridColumn eventsGridColumnUser;
        private DevExpress.XtraGrid.Columns.GridColumn eventsGridColumnNote;
        private DevExpress.XtraGrid.Columns.GridColumn eventsGridColumnDescription;
        /// <summary>
        /// This column has no FieldName and shows only the button editor. That button's click runs
        /// RepositoryItemButtonEdit1_ButtonClick.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn eventGridColumnApply;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;

        /// <summary>
        /// Designer components are disposed only when disposing is true. The call then passes on to
        /// BaseView.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, then sets their properties between BeginInit or SuspendLayout and
        /// the matching EndInit or ResumeLayout calls, so each control applies its settings
        /// together. Texts, sizes and positions mostly come from the resource file through
        /// ApplyResources. The tab control gets three pages in the order details, charts and
        /// events, the same indexes the Ctrl+Tab handler cycles through.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SiteView));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this._title = new DevExpress.XtraEditors.LabelControl();
            this.panelControlTitle = new DevExpress.XtraEditors.PanelControl();
            this.labelControlTitle = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabControlSite = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageSiteDetails = new DevExpress.XtraTab.XtraTabPage();
            this._weatherTMY = new DevExpress.XtraEditors.LookUpEdit();
            this.lblTMY = new DevExpress.XtraEditors.LabelControl();
            this._weather = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControlWeather = new DevExpress.XtraEditors.LabelControl();
            this._currentFloorArea = new DevExpress.XtraEditors.TextEdit();
            this.labelControlCurrentFloorArea = new DevExpress.XtraEditors.LabelControl();
            this._state = new DevExpress.XtraEditors.LookUpEdit();
            this._country = new DevExpress.XtraEditors.LookUpEdit();
            this._description = new DevExpress.XtraEditors.MemoEdit();
            this._name = new DevExpress.XtraEditors.TextEdit();
            this.labelControlState = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCountry = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDescription = new DevExpress.XtraEditors.LabelControl();
            this.labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPageCharts = new DevExpress.XtraTab.XtraTabPage();
            this._chartsControl = new Sytebex.UI.ChartPages.SiteChartPage();
            this.xtraTabPageEvents = new DevExpress.XtraTab.XtraTabPage();
            this.gridSiteEvents = new BaseGridControl();
            this._eventsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.eventGridColumnApply = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.eventsGridColumnDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.eventsGridColumnUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.eventsGridColumnNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.eventsGridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTitle)).BeginInit();
            this.panelControlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlSite)).BeginInit();
            this.xtraTabControlSite.SuspendLayout();
            this.xtraTabPageSiteDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._weatherTMY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._weather.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._currentFloorArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._state.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._country.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._description.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._name.Properties)).BeginInit();
            this.xtraTabPageCharts.SuspendLayout();
            this.xtraTabPageEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSiteEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._eventsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // _title
            // 
            this._title.Appearance.FontSizeDelta = ((int)(resources.GetObject("_title.Appearance.FontSizeDelta")));
            this._title.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_title.Appearance.FontStyleDelta")));
            resources.ApplyResources(this._title, "_title");
            this._title.Name = "_title";
            // 
            // panelControlTitle
            // 
            this.panelControlTitle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlTitle.Controls.Add(this.labelControlTitle);
            this.panelControlTitle.Controls.Add(this._title);
            resources.ApplyResources(this.panelControlTitle, "panelControlTitle");
            this.panelControlTitle.Name = "panelControlTitle";
            // 
            // labelControlTitle
            // 
            this.labelControlTitle.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControlTitle.Appearance.FontSizeDelta")));
            this.labelControlTitle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControlTitle.Appearance.FontStyleDelta")));
            resources.ApplyResources(this.labelControlTitle, "labelControlTitle");
            this.labelControlTitle.Name = "labelControlTitle";
            // 
            // xtraTabControlSite
            // 
            resources.ApplyResources(this.xtraTabControlSite, "xtraTabControlSite");
            this.xtraTabControlSite.Name = "xtraTabControlSite";
            this.xtraTabControlSite.SelectedTabPage = this.xtraTabPageSiteDetails;
            this.xtraTabControlSite.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageSiteDetails,
            this.xtraTabPageCharts,
            this.xtraTabPageEvents});
            this.xtraTabControlSite.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControlSite_SelectedPageChanged);
            this.xtraTabControlSite.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtraTabControlSite_KeyDown);
            this.xtraTabControlSite.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.xtraTabControlSite_PreviewKeyDown);
            // 
            // xtraTabPageSiteDetails
            // 
            this.xtraTabPageSiteDetails.Controls.Add(this._weatherTMY);
            this.xtraTabPageSiteDetails.Controls.Add(this.lblTMY);
            this.xtraTabPageSiteDetails.Controls.Add(this._weather);
            this.xtraTabPageSiteDetails.Controls.Add(this.labelControlWeather);
            this.xtraTabPageSiteDetails.Controls.Add(this._currentFloorArea);
            this.xtraTabPageSiteDetails.Controls.Add(this.labelControlCurrentFloorArea);
            this.xtraTabPageSiteDetails.Controls.Add(this._state);
            this.xtraTabPageSiteDetails.Controls.Add(this._country);
            this.xtraTabPageSiteDetails.Controls.Add(this._description);
            this.xtraTabPageSiteDetails.Controls.Add(this._name);
            this.xtraTabPageSiteDetails.Controls.Add(this.labelControlState);
            this.xtraTabPageSiteDetails.Controls.Add(this.labelControlCountry);
            this.xtraTabPageSiteDetails.Controls.Add(this.labelControlDescription);
            this.xtraTabPageSiteDetails.Controls.Add(this.labelControlName);
            this.xtraTabPageSiteDetails.Name = "xtraTabPageSiteDetails";
            resources.ApplyResources(this.xtraTabPageSiteDetails, "xtraTabPageSiteDetails");
            // 
            // _weatherTMY
            // 
            resources.ApplyResources(this._weatherTMY, "_weatherTMY");
            this._weatherTMY.Name = "_weatherTMY";
            this._weatherTMY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_weatherTMY.Properties.Buttons"))))});
            this._weatherTMY.Properties.UseDropDownRowsAsMaxCount = true;
            // 
            // lblTMY
            // 
            resources.ApplyResources(this.lblTMY, "lblTMY");
            this.lblTMY.Name = "lblTMY";
            // 
            // _weather
            // 
            resources.ApplyResources(this._weather, "_weather");
            this._weather.Name = "_weather";
            this._weather.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_weather.Properties.Buttons"))))});
            this._weather.Properties.UseDropDownRowsAsMaxCount = true;
            // 
            // labelControlWeather
            // 
            resources.ApplyResources(this.labelControlWeather, "labelControlWeather");
            this.labelControlWeather.Name = "labelControlWeather";
            // 
            // _currentFloorArea
            // 
            resources.ApplyResources(this._currentFloorArea, "_currentFloorArea");
            this._currentFloorArea.Name = "_currentFloorArea";
            // 
            // labelControlCurrentFloorArea
            // 
            resources.ApplyResources(this.labelControlCurrentFloorArea, "labelControlCurrentFloorArea");
            this.labelControlCurrentFloorArea.Name = "labelControlCurrentFloorArea";
            // 
            // _state
            // 
            resources.ApplyResources(this._state, "_state");
            this._state.Name = "_state";
            this._state.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_state.Properties.Buttons"))))});
            // 
            // _country
            // 
            resources.ApplyResources(this._country, "_country");
            this._country.Name = "_country";
            this._country.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_country.Properties.Buttons"))))});
            // 
            // _description
            // 
            resources.ApplyResources(this._description, "_description");
            this._description.Name = "_description";
            // 
            // _name
            // 
            resources.ApplyResources(this._name, "_name");
            this._name.Name = "_name";
            // 
            // labelControlState
            // 
            resources.ApplyResources(this.labelControlState, "labelControlState");
            this.labelControlState.Name = "labelControlState";
            // 
            // labelControlCountry
            // 
            resources.ApplyResources(this.labelControlCountry, "labelControlCountry");
            this.labelControlCountry.Name = "labelControlCountry";
            // 
            // labelControlDescription
            // 
            resources.ApplyResources(this.labelControlDescription, "labelControlDescription");
            this.labelControlDescription.Name = "labelControlDescription";
            // 
            // labelControlName
            // 
            resources.ApplyResources(this.labelControlName, "labelControlName");
            this.labelControlName.Name = "labelControlName";
            // 
            // xtraTabPageCharts
            // 
            this.xtraTabPageCharts.Controls.Add(this._chartsControl);
            this.xtraTabPageCharts.Name = "xtraTabPageCharts";
            resources.ApplyResources(this.xtraTabPageCharts, "xtraTabPageCharts");
            // 
            // _chartsControl
            // 
            resources.ApplyResources(this._chartsControl, "_chartsControl");
            this._chartsControl.Id = ((long)(0));
            this._chartsControl.Name = "_chartsControl";
            this._chartsControl.NormalizationMethod = default(Sytebex.Data.Model.NormalizationMethod);
            // 
            // xtraTabPageEvents
            // 
            this.xtraTabPageEvents.Controls.Add(this.gridSiteEvents);
            this.xtraTabPageEvents.Name = "xtraTabPageEvents";
            resources.ApplyResources(this.xtraTabPageEvents, "xtraTabPageEvents");
            // 
            // gridSiteEvents
            // 
            resources.ApplyResources(this.gridSiteEvents, "gridSiteEvents");
            this.gridSiteEvents.IsViewUpdating = false;
            this.gridSiteEvents.MainView = this._eventsGridView;
            this.gridSiteEvents.Name = "gridSiteEvents";
            this.gridSiteEvents.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1,
            this.repositoryItemDateEdit1});
            this.gridSiteEvents.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._eventsGridView});
            // 
            // _eventsGridView
            // 
            this._eventsGridView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("_eventsGridView.Appearance.EvenRow.BackColor")));
            this._eventsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.eventGridColumnApply,
            this.eventsGridColumnDate,
            this.eventsGridColumnUser,
            this.eventsGridColumnNote,
            this.eventsGridColumnDescription});
            this._eventsGridView.GridControl = this.gridSiteEvents;
            this._eventsGridView.Name = "_eventsGridView";
            this._eventsGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this._eventsGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this._eventsGridView.OptionsCustomization.AllowColumnMoving = false;
            this._eventsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this._eventsGridView.OptionsNavigation.AutoFocusNewRow = true;
            this._eventsGridView.OptionsSelection.MultiSelect = true;
            this._eventsGridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this._eventsGridView.OptionsView.ColumnAutoWidth = false;
            this._eventsGridView.OptionsView.EnableAppearanceEvenRow = true;
            this._eventsGridView.OptionsView.ShowGroupPanel = false;
            // 
            // eventGridColumnApply
            // 
            this.eventGridColumnApply.ColumnEdit = this.repositoryItemButtonEdit1;
            this.eventGridColumnApply.Name = "eventGridColumnApply";
            this.eventGridColumnApply.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            resources.ApplyResources(this.eventGridColumnApply, "eventGridColumnApply");
            // 
            // repositoryItemButtonEdit1
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit1.Buttons"))), resources.GetString("repositoryItemButtonEdit1.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonEdit1.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemButtonEdit1.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemButtonEdit1.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, resources.GetString("repositoryItemButtonEdit1.Buttons8"), resources.GetObject("repositoryItemButtonEdit1.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonEdit1.Buttons10"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons11"))))});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RepositoryItemButtonEdit1_ButtonClick);
            // 
            // eventsGridColumnDate
            // 
            resources.ApplyResources(this.eventsGridColumnDate, "eventsGridColumnDate");
            this.eventsGridColumnDate.Name = "eventsGridColumnDate";
            this.eventsGridColumnDate.OptionsColumn.AllowShowHide = false;
            this.eventsGridColumnDate.OptionsColumn.FixedWidth = true;
            // 
            // eventsGridColumnUser
            // 
            resources.ApplyResources(this.eventsGridColumnUser, "eventsGridColumnUser");
            this.eventsGridColumnUser.Name = "eventsGridColumnUser";
            this.eventsGridColumnUser.OptionsColumn.AllowShowHide = false;
            this.eventsGridColumnUser.OptionsColumn.FixedWidth = true;
            // 
            // eventsGridColumnNote
            // 
            resources.ApplyResources(this.eventsGridColumnNote, "eventsGridColumnNote");
            this.eventsGridColumnNote.Name = "eventsGridColumnNote";
            this.eventsGridColumnNote.OptionsColumn.AllowShowHide = false;
            // 
            // eventsGridColumnDescription
            // 
            resources.ApplyResources(this.eventsGridColumnDescription, "eventsGridColumnDescription");
            this.eventsGridColumnDescription.Name = "eventsGridColumnDescription";
            this.eventsGridColumnDescription.OptionsColumn.AllowShowHide = false;
            // 
            // repositoryItemDateEdit1
            // 
            resources.ApplyResources(this.repositoryItemDateEdit1, "repositoryItemDateEdit1");
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.Buttons"))))});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Buttons"))))});
            this.repositoryItemDateEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit1.Mask.MaskType")));
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // SiteView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.xtraTabControlSite);
            this.Controls.Add(this.panelControlTitle);
            this.DoubleBuffered = true;
            this.Name = "SiteView";
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTitle)).EndInit();
            this.panelControlTitle.ResumeLayout(false);
            this.panelControlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlSite)).EndInit();
            this.xtraTabControlSite.ResumeLayout(false);
            this.xtraTabPageSiteDetails.ResumeLayout(false);
            this.xtraTabPageSiteDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._weatherTMY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._weather.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._currentFloorArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._state.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._country.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._description.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._name.Properties)).EndInit();
            this.xtraTabPageCharts.ResumeLayout(false);
            this.xtraTabPageEvents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSiteEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._eventsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
