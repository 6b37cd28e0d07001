/*
 * Edits one area entity on three tabs. The details tab holds name, description, country and state
 * editors above a history grid, the charts tab holds an area chart page, and the events tab holds
 * an events grid. The constructor builds the view model before InitializeComponent, then
 * configures both grids, then binds controls and grid columns to the view model's record and
 * lists. After that it applies app settings and access rights. EditorChangeTask reloads charts,
 * shows or hides the events tab, re-applies read-only state and posts a status message for the
 * loaded area. Key handlers add Ctrl+Tab page cycling, and the events grid's button column opens a
 * dialog that can remove the event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.BindingSupport;
using Sytebex.UI.ChartPages;

namespace Sytebex.Shell.View
{
  /// <summary>
  /// Summary description for AreaView.
  /// </summary>
  public class AreaView : BaseView
  {
    public AreaView()
    {
      base.EditorType = EditorNavigationState.Area;

      // Created before InitializeComponent and BindToViewModel, both of which rely on it being
      // set; BindToViewModel reads its record and item lists.
      ViewModel = new AreaViewModel();

      Messages.Event.DataGridRefresh.Register(this, DataGridRefreshTask);
      // The grid views and columns below exist only after InitializeComponent.
      InitializeComponent();

      // Changing the new item row display text
      this.gridViewHistory.NewItemRowText = "Click here to add new record";
      // Changing the new item row position
      this.gridViewHistory.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;

      // These helpers are attached to the history view and kept in readonly fields, so they are
      // assigned only here and last as long as the view.
      _contextMenu = new GridControlContextMenu(this.gridViewHistory);
      _shortKeyHandler = new GridViewShortKeyHandler(this.gridViewHistory, false);;

      this.gridViewHistory.PopupMenuShowing += this.gridViewHistory_PopupMenuShowing;
      // Ascending order by effective date is required by gridViewHistory_ShownEditor, which treats
      // the second-to-last row as the latest record.
      this.gridColumnEffectiveDate.SortOrder = ColumnSortOrder.Ascending;

      // Changing the new item row display text
      this._eventsGridView.NewItemRowText = "Click here to add new record";
      // Changing the new item row position
      this._eventsGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;

      // Same setup as the history grid, but with separate helper instances bound to the events
      // view.
      _eventsContextMenu = new GridControlContextMenu(this._eventsGridView);
      _eventsShortKeyHandler = new GridViewShortKeyHandler(this._eventsGridView, false);

      this._eventsGridView.PopupMenuShowing += this._eventsGridView_PopupMenuShowing;

      // Drives single-click behaviour in the Apply column; see _eventsGridView_MouseDown.
      _eventsGridView.MouseDown += _eventsGridView_MouseDown;

      // Delete suppression is wired only to the events grid. The history grid's ProcessGridKey
      // goes to the tab-switching handler instead.
      this.gridAreaEvents.ProcessGridKey += this.gridControl_ProcessGridKey;
      this.eventsGridColumnDate.SortOrder = ColumnSortOrder.Ascending;
      // Binding runs after both grids are configured, since it sets column field names and data
      // sources.
      BindToViewModel();

      Messages.Event.AppSettingsChanged.Register(this, AppSettingsChangedTask);
      // Called once with no message so current settings apply before any change arrives. The
      // message itself is never read.
      AppSettingsChangedTask(null);

      gridControlAreaHistory.ResetUndoRedoHelper();

      // Editing rights are re-evaluated whenever the access level changes at runtime.
      AuthContext.AccessLevelChanged += OnAccessLevelChanged;
    }

    #region Private Methods

    #region Message reveivers

    /// <summary>
    /// One application setting controls mouse-wheel scrolling for both lookup editors.
    /// </summary>
    private void AppSettingsChangedTask(AppSettingsChangedMessage msg)
    {
      _country.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
      _state.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
    }

    /// <summary>
    /// The new level is not read; SetEditingEnabled asks AuthContext directly whether the user is
    /// an administrator.
    /// </summary>
    private void OnAccessLevelChanged(AccessLevel level)
    {
      SetEditingEnabled();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Assigned once in the constructor and never replaced, so bindings made against it stay valid.
    /// </summary>
    public AreaViewModel ViewModel{ get; private set; }

    #endregion

    #region Utility

    /// <summary>
    /// Scalar fields bind through a proxy, while grid columns bind through property descriptors
    /// added to the view model's bindable lists.
    /// </summary>
    private void BindToViewModel()
    {
       var proxy = new VmBindingProxy();
       // Controls bind to the proxy by property name rather than to the record directly.
       proxy.AddFromType<AreaRecord>(ViewModel.AreaRecordViewModel.AreaRecord);

       this._name.DataBindings.Add("EditValue", proxy, "Name");
       this._description.DataBindings.Add("EditValue", proxy, "Description");
       // The title label follows the same Name value as the name editor.
       this._title.DataBindings.Add("Text", proxy, "Name");

       // The state list comes from StatesByCountry, so the state choices are supplied by the view
       // model rather than filtered here.
       ViewUtils.BindComboBox(this._country, proxy, ViewModel.AreaRecordViewModel.AllCountries, "Country");
       ViewUtils.BindComboBox(this._state, proxy, ViewModel.AreaRecordViewModel.StatesByCountry, "State");

       // Every descriptor below casts the item's Record to AreaHistoryItemRecord, so any item
       // holding another record type throws InvalidCastException when the grid reads it.
       GridBindingList<RecordViewModel> modelItems = ViewModel.AreaHistoryItemEditors;

       // Each descriptor exposes one record property as a grid field. The column's FieldName must
       // match the descriptor name exactly or the column stays empty.
       modelItems.AddPropertyDescriptor<AreaHistoryItemRecord, DateTime>("EffectiveDate", x => ((AreaHistoryItemRecord) (x.Record)), x => x.EffectiveDate);
       this.gridColumnEffectiveDate.FieldName = "EffectiveDate";

       modelItems.AddPropertyDescriptor<AreaHistoryItemRecord, double>("SquareArea", x => ((AreaHistoryItemRecord) (x.Record)), x => x.SquareArea);
       this.gridColumnSquareArea.FieldName = "SquareArea";

       modelItems.AddPropertyDescriptor<AreaHistoryItemRecord, double>("PercentConditioned", x => ((AreaHistoryItemRecord) (x.Record)), x => x.PercentConditioned);
       this.gridColumnPercentConditioned.FieldName = "PercentConditioned";

       modelItems.AddPropertyDescriptor<AreaHistoryItemRecord, double>("PercentHeated", x => ((AreaHistoryItemRecord) (x.Record)), x => x.PercentHeated);
       this.gridColumnPercentHeated.FieldName = "PercentHeated";

       modelItems.AddPropertyDescriptor<AreaHistoryItemRecord, double>("WeeklyOperatingHours", x => ((AreaHistoryItemRecord) (x.Record)), x => x.WeeklyOperatingHours);
       this.gridColumnWeeklyOperationHours.FieldName = "WeeklyOperatingHours";

       modelItems.AddPropertyDescriptor<AreaHistoryItemRecord, double>("WorkersOnMainShift", x => ((AreaHistoryItemRecord) (x.Record)), x => x.WorkersOnMainShift);
       this.gridColumnWorkersOnMainShift.FieldName = "WorkersOnMainShift";

       modelItems.AddPropertyDescriptor<AreaHistoryItemRecord, double>("NumberOfPc", x => ((AreaHistoryItemRecord) (x.Record)), x => x.NumberOfPc);
       this.gridColumnNumberOfPC.FieldName = "NumberOfPc";

       modelItems.AddPropertyDescriptor<AreaHistoryItemRecord, string>("Comment", x => ((AreaHistoryItemRecord) (x.Record)), x => x.Comment);
       this.gridColumnComment.FieldName = "Comment";

       // The data source is assigned only after all descriptors are registered, so the grid sees
       // every field when it binds.
       this.gridControlAreaHistory.DataSource = modelItems;

       // Same pattern for events: each item's Record is cast to AreaEventItemRecord.
       ViewModel.AreaEvents.AddPropertyDescriptor<AreaEventItemRecord, DateTime>("Date", x => ((AreaEventItemRecord)(x.Record)), x => x.Date);
       this.eventsGridColumnDate.FieldName = "Date";

       ViewModel.AreaEvents.AddPropertyDescriptor<AreaEventItemRecord, string>("UserName", x => ((AreaEventItemRecord)(x.Record)), x => x.UserName);
       this.eventsGridColumnUser.FieldName = "UserName";

       ViewModel.AreaEvents.AddPropertyDescriptor<AreaEventItemRecord, string>("Note", x => ((AreaEventItemRecord)(x.Record)), x => x.Note);
       this.eventsGridColumnNote.FieldName = "Note";

       ViewModel.AreaEvents.AddPropertyDescriptor<AreaEventItemRecord, string>("Description", x => ((AreaEventItemRecord)(x.Record)), x => x.Description);
       this.eventsGridColumnDescription.FieldName = "Description";

       this.gridAreaEvents.DataSource = ViewModel.AreaEvents;

      // Runs last so the container receives a view whose bindings are complete.
      Application.WinFormsContainer.AreaControl.Initialize(this);
    }
    #endregion

    #endregion

    #region Event handlers
    private void _eventsGridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
      if (e.MenuType == GridMenuType.Row)
      {
        // Only row menus get the custom items. Other menu types keep the grid's defaults.
        _eventsContextMenu.CreatelMenuItems(e.Menu, e.MenuType);
      }
    }

    /// <summary>
    /// The sender is expected to be a BaseGridControl whose focused view is a GridView, since both
    /// casts are dereferenced without a null check.
    /// </summary>
    private void gridControl_ProcessGridKey(object sender, KeyEventArgs e)
    {
      BaseGridControl control = sender as BaseGridControl;
      GridView view = control.FocusedView as GridView;

      // Disable delete key press
      if (e.KeyData == Keys.Delete && !(view).IsEditing)
      {
        // Cancel key event
        e.Handled = true;
      }
    }

    /// <summary>
    /// Row menus in the history grid get the custom items, and other menu types keep the grid's
    /// defaults.
    /// </summary>
    private void gridViewHistory_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
      if (e.MenuType == GridMenuType.Row)
      {
        _contextMenu.CreatelMenuItems(e.Menu, e.MenuType);
      }      
    }

    private void DataGridRefreshTask(DataGridRefreshMessage msg)
    {
      var proj = msg.Target;
    }

    /// <summary>
    /// Public entry point for editor-change messages.
    /// </summary>
    public void EditorChangeTask(EditorChangeMessage msg)
    {
      // Messages for other entity types are ignored.
      if (msg.EntityType == typeof(Area))
      {
        // The normalization method is set before LoadCharts so the charts are built with the
        // project's current setting.
        _chartsControl.NormalizationMethod = CacheManager.ProjectSettings.NormalizationMethod;
        _chartsControl.LoadCharts(msg.EntityId);
        // The Events page is shown only when the project's baseline method is PreRetrofit.
        xtraTabPageEvents.PageVisible = CacheManager.ProjectSettings.BaselineMethod == BaselineMethod.PreRetrofit;
        // Read-only state is re-applied on every load, not only when the access level changes.
        SetEditingEnabled();

        // The resource template receives the area type label, the area name and the elapsed
        // seconds from the message.
        Messages.Request.SetStatusBarText.Send(
          new SetStatusBarTextMessage
            {
              StatusText = string.Format(Properties.Resources.param0_param1_loaded_in_param2_seconds, Properties.Resources.StatusText_Area, this.ViewModel.AreaRecordViewModel.AreaRecord.Name, msg.ElapsedSeconds)
            });
      }
    }

    /// <summary>
    /// Public so callers outside the view can re-apply editing rights.
    /// </summary>
    public void SetEditingEnabled()
    {
      // Only administrators can edit. Both ReadOnly and Editable are set on the grids so that
      // neither option alone leaves cells editable.
      bool readOnly = !AuthContext.IsAdministrator;

      _name.ReadOnly = readOnly;
      _description.ReadOnly = readOnly;
      _country.ReadOnly = readOnly;
      _state.ReadOnly = readOnly;
      this.gridViewHistory.OptionsBehavior.ReadOnly = readOnly;
      this.gridViewHistory.OptionsBehavior.Editable = !readOnly;

      _eventsGridView.OptionsBehavior.ReadOnly = readOnly;
      _eventsGridView.OptionsBehavior.Editable = !readOnly;
    }

    /// <summary>
    /// Pre-fills the date editor when it opens in the effective date column. It expects the active
    /// editor to be a DateEdit.
    /// </summary>
    private void gridViewHistory_ShownEditor(object sender, System.EventArgs e)
    {
      //if effectivedate column then set done date
      if (((ColumnView) sender).FocusedColumn != this.gridColumnEffectiveDate) return;

      // Today's date with the time stripped is the fallback when no other default applies.
      var effectiveDate = DateTime.Now.Date;
      ColumnView cv = sender as ColumnView;

      // A single row means only the new item row exists. The default is then FirstDate when it is
      // set, and otherwise stays today's date.
      if (cv.RowCount == 1)
      {
        if (this.ViewModel.AreaRecordViewModel.FirstDate != null)
        {
          effectiveDate = (DateTime)this.ViewModel.AreaRecordViewModel.FirstDate;
        }
      }
      else
      {
        // Because the history is sorted ascending by effective date, the row at RowCount - 2 is
        // the latest record before the new item row. The default is that record's date plus one
        // year, so a last record on 1 March of one year proposes 1 March of the next.
        effectiveDate = ((AreaHistoryItemRecordViewModel) cv.GetRow(cv.RowCount - 2)).EffectiveDate.AddYears(1);
      }

      (((ColumnView)sender).ActiveEditor as DateEdit).DateTime = effectiveDate;
    }

    private void xtraTabControlArea_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
    {
      // Switching tabs sends an EditorChange request that carries no entity.
      Messages.Request.EditorChange.Send(new EditorChangeMessage());
    }

    /// <summary>
    /// This handler is also attached to the history grid's ProcessGridKey, so Ctrl+Tab switches
    /// pages while that grid has focus.
    /// </summary>
    private void xtraTabControlArea_KeyDown(object sender, KeyEventArgs e)
    {
      // The sender may be the tab control or the history grid, because both KeyDown and the grid's
      // ProcessGridKey route here.
      if (e.Control && e.KeyCode == Keys.Tab)
      {
        // Marking the key handled and suppressed stops Tab from also moving focus to the next
        // control.
        e.Handled = true;
        e.SuppressKeyPress = true;

        int pgCount = this.xtraTabControlArea.TabPages.Count;
        // Ctrl+Tab steps forward and Ctrl+Shift+Tab steps back, wrapping at both ends. With three
        // pages, going back from index 0 gives -1, which becomes 2, and going forward from 2 gives
        // 3, which becomes 0.
        int index = this.xtraTabControlArea.SelectedTabPageIndex + (e.Shift ? -1 : 1);
        
        if (index == -1)
        {
          index = pgCount - 1;
        }
        else if (index == pgCount)
        {
          index = 0;
        }

        // Focus moves to the tab control before the page changes, so it leaves a grid that may
        // have had focus.
        this.xtraTabControlArea.Select();
        this.xtraTabControlArea.SelectedTabPageIndex = index;
      }
    }

    private void xtraTabControlArea_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      if (e.Control && e.KeyCode == Keys.Tab)
      {
        // Without this, Ctrl+Tab is treated as a navigation key and never reaches KeyDown.
        e.IsInputKey = true;
      }
    }

    /// <summary>
    /// Handles the button shown in every row of the events grid's Apply column.
    /// </summary>
    private void RepositoryItemButtonEdit1_ButtonClick(
      object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      // A negative handle is not a data row, so there is no event to act on.
      if (_eventsGridView.FocusedRowHandle < 0) return;

      // View handles follow the grid's sort order, so they must be mapped back to the list index
      // before indexing AreaEvents.
      var index = _eventsGridView.ViewRowHandleToDataSourceIndex(_eventsGridView.FocusedRowHandle);
      // Guards against handles that map outside the bound list before indexing it.
      if (index < 0 || index >= ViewModel.AreaEvents.Count) return;

      var item = ViewModel.AreaEvents[index] as AreaEventItemRecordViewModel;
      var itemRecord = item.Record as AreaEventItemRecord;
      // The dialog works on a domain AreaEventItem produced from the record, not on the grid's
      // view-model item.
      var ev = itemRecord.ProduceDomainFromMe() as Data.Model.AreaEventItem;

      var f = new FormEventActions();
      f.Init(ev);
      // The event is removed only when the dialog returns OK and also asks for deletion.
      if (f.ShowDialog() == DialogResult.OK && f.DeleteEvent)
      {
        // Removing the item from the list the grid is bound to drops its row from the events grid.
        ViewModel.AreaEvents.Remove(item);
      }
    }

    private void _eventsGridView_MouseDown(object sender, MouseEventArgs e)
    {
      // Converts the click point into a row, column and area so clicks outside the Apply cells are
      // ignored.
      GridHitInfo info = _eventsGridView.CalcHitInfo(e.Location);

      // A click in the Apply column focuses that cell first.
      if (info.InRowCell && info.Column == this.eventGridColumnApply)
      {
        _eventsGridView.FocusedRowHandle = info.RowHandle;
        _eventsGridView.FocusedColumn = info.Column;
        // The editor is shown after the grid finishes its own mouse-down handling, so a single
        // click reaches the button.
        BeginInvoke(new Action(() => { _eventsGridView.ShowEditorByMouse(); }));
      }
    }
    #endregion

    #region Designer Stuff

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Disposing is true only when called through Dispose(). Components is null when the designer
      // created no container, hence the check.
      if(disposing)
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
		
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreaView));
        DevExpress.Utils.SerializableAppearanceObject editorButtonImageOptions1 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject editorButtonImageOptions2 = new DevExpress.Utils.SerializableAppearanceObject();
        this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
        this._title = new DevExpress.XtraEditors.LabelControl();
        this.panelControlTitle = new DevExpress.XtraEditors.PanelControl();
        this.labelControlTitle = new DevExpress.XtraEditors.LabelControl();
        this.xtraTabControlArea = new DevExpress.XtraTab.XtraTabControl();
        this.xtraTabPageAreaDetails = new DevExpress.XtraTab.XtraTabPage();
        this.gridControlAreaHistory = new Sytebex.Shell.View.BaseGridControl();
        this.gridViewHistory = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.gridColumnEffectiveDate = new DevExpress.XtraGrid.Columns.GridColumn();
        this.gridColumnSquareArea = new DevExpress.XtraGrid.Columns.GridColumn();
        this.gridColumnPercentConditioned = new DevExpress.XtraGrid.Columns.GridColumn();
        this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.gridColumnPercentHeated = new DevExpress.XtraGrid.Columns.GridColumn();
        this.gridColumnWeeklyOperationHours = new DevExpress.XtraGrid.Columns.GridColumn();
        this.gridColumnWorkersOnMainShift = new DevExpress.XtraGrid.Columns.GridColumn();
        this.gridColumnNumberOfPC = new DevExpress.XtraGrid.Columns.GridColumn();
        this.gridColumnComment = new DevExpress.XtraGrid.Columns.GridColumn();
        this._state = new DevExpress.XtraEditors.LookUpEdit();
        this._country = new DevExpress.XtraEditors.LookUpEdit();
        this._description = new DevExpress.XtraEditors.MemoEdit();
        this._name = new DevExpress.XtraEditors.TextEdit();
        this.labelControlState = new DevExpress.XtraEditors.LabelControl();
        this.labelControlCountry = new DevExpress.XtraEditors.LabelControl();
        this.labelControlDescription = new DevExpress.XtraEditors.LabelControl();
        this.labelControlName = new DevExpress.XtraEditors.LabelControl();
        this.xtraTabPageCharts = new DevExpress.XtraTab.XtraTabPage();
        this._chartsControl = new Sytebex.UI.ChartPages.AreaChartPage();
        this.xtraTabPageEvents = new DevExpress.XtraTab.XtraTabPage();
        this.gridAreaEvents = new Sytebex.Shell.View.BaseGridControl();
        this._eventsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.eventGridColumnApply = new DevExpress.XtraGrid.Columns.GridColumn();
        this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        this.eventsGridColumnDate = new DevExpress.XtraGrid.Columns.GridColumn();
        this.eventsGridColumnUser = new DevExpress.XtraGrid.Columns.GridColumn();
        this.eventsGridColumnNote = new DevExpress.XtraGrid.Columns.GridColumn();
        this.eventsGridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
        this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelControlTitle)).BeginInit();
        this.panelControlTitle.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlArea)).BeginInit();
        this.xtraTabControlArea.SuspendLayout();
        this.xtraTabPageAreaDetails.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridControlAreaHistory)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridViewHistory)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._state.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._country.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._description.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._name.Properties)).BeginInit();
        this.xtraTabPageCharts.SuspendLayout();
        this.xtraTabPageEvents.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridAreaEvents)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._eventsGridView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
        this.SuspendLayout();
        // 
        // gridView1
        // 
        this.gridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.gridView1.Name = "gridView1";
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
        // xtraTabControlArea
        // 
        resources.ApplyResources(this.xtraTabControlArea, "xtraTabControlArea");
        this.xtraTabControlArea.Name = "xtraTabControlArea";
        this.xtraTabControlArea.SelectedTabPage = this.xtraTabPageAreaDetails;
        this.xtraTabControlArea.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageAreaDetails,
            this.xtraTabPageCharts,
            this.xtraTabPageEvents});
        this.xtraTabControlArea.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControlArea_SelectedPageChanged);
        this.xtraTabControlArea.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtraTabControlArea_KeyDown);
        this.xtraTabControlArea.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.xtraTabControlArea_PreviewKeyDown);
        // 
        // xtraTabPageAreaDetails
        // 
        this.xtraTabPageAreaDetails.Controls.Add(this.gridControlAreaHistory);
        this.xtraTabPageAreaDetails.Controls.Add(this._state);
        this.xtraTabPageAreaDetails.Controls.Add(this._country);
        this.xtraTabPageAreaDetails.Controls.Add(this._description);
        this.xtraTabPageAreaDetails.Controls.Add(this._name);
        this.xtraTabPageAreaDetails.Controls.Add(this.labelControlState);
        this.xtraTabPageAreaDetails.Controls.Add(this.labelControlCountry);
        this.xtraTabPageAreaDetails.Controls.Add(this.labelControlDescription);
        this.xtraTabPageAreaDetails.Controls.Add(this.labelControlName);
        this.xtraTabPageAreaDetails.Name = "xtraTabPageAreaDetails";
        resources.ApplyResources(this.xtraTabPageAreaDetails, "xtraTabPageAreaDetails");
        // 
        // gridControlAreaHistory
        // 
        resources.ApplyResources(this.gridControlAreaHistory, "gridControlAreaHistory");
        this.gridControlAreaHistory.IsViewUpdating = false;
        this.gridControlAreaHistory.MainView = this.gridViewHistory;
        this.gridControlAreaHistory.Name = "gridControlAreaHistory";
        this.gridControlAreaHistory.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemDateEdit1});
        this.gridControlAreaHistory.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewHistory});
        this.gridControlAreaHistory.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.xtraTabControlArea_KeyDown);
        this.gridControlAreaHistory.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.xtraTabControlArea_PreviewKeyDown);
        // 
        // gridViewHistory
        // 
        this.gridViewHistory.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewHistory.Appearance.EvenRow.BackColor")));
        this.gridViewHistory.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnEffectiveDate,
            this.gridColumnSquareArea,
            this.gridColumnPercentConditioned,
            this.gridColumnPercentHeated,
            this.gridColumnWeeklyOperationHours,
            this.gridColumnWorkersOnMainShift,
            this.gridColumnNumberOfPC,
            this.gridColumnComment});
        this.gridViewHistory.GridControl = this.gridControlAreaHistory;
        this.gridViewHistory.Name = "gridViewHistory";
        this.gridViewHistory.OptionsCustomization.AllowColumnMoving = false;
        this.gridViewHistory.OptionsCustomization.AllowQuickHideColumns = false;
        this.gridViewHistory.OptionsNavigation.UseTabKey = false;
        this.gridViewHistory.OptionsSelection.MultiSelect = true;
        this.gridViewHistory.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
        this.gridViewHistory.OptionsView.ColumnAutoWidth = false;
        this.gridViewHistory.OptionsView.EnableAppearanceEvenRow = true;
        this.gridViewHistory.OptionsView.ShowGroupPanel = false;
        // 
        // gridColumnEffectiveDate
        // 
        resources.ApplyResources(this.gridColumnEffectiveDate, "gridColumnEffectiveDate");
        this.gridColumnEffectiveDate.Name = "gridColumnEffectiveDate";
        this.gridColumnEffectiveDate.OptionsColumn.AllowShowHide = false;
        // 
        // gridColumnSquareArea
        // 
        resources.ApplyResources(this.gridColumnSquareArea, "gridColumnSquareArea");
        this.gridColumnSquareArea.Name = "gridColumnSquareArea";
        this.gridColumnSquareArea.OptionsColumn.AllowShowHide = false;
        // 
        // gridColumnPercentConditioned
        // 
        resources.ApplyResources(this.gridColumnPercentConditioned, "gridColumnPercentConditioned");
        this.gridColumnPercentConditioned.ColumnEdit = this.repositoryItemTextEdit1;
        this.gridColumnPercentConditioned.DisplayFormat.FormatString = "#,###,##0.0\'%\'";
        this.gridColumnPercentConditioned.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
        this.gridColumnPercentConditioned.FieldName = "PercentConditioned";
        this.gridColumnPercentConditioned.Name = "gridColumnPercentConditioned";
        this.gridColumnPercentConditioned.OptionsColumn.AllowShowHide = false;
        this.gridColumnPercentConditioned.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
        // 
        // repositoryItemTextEdit1
        // 
        resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
        this.repositoryItemTextEdit1.DisplayFormat.FormatString = "#,###,##0.0\'%\'";
        this.repositoryItemTextEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
        this.repositoryItemTextEdit1.EditFormat.FormatString = "P1";
        this.repositoryItemTextEdit1.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.repositoryItemTextEdit1.Mask.EditMask = resources.GetString("repositoryItemTextEdit1.Mask.EditMask");
        this.repositoryItemTextEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit1.Mask.MaskType")));
        this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
        // 
        // gridColumnPercentHeated
        // 
        resources.ApplyResources(this.gridColumnPercentHeated, "gridColumnPercentHeated");
        this.gridColumnPercentHeated.ColumnEdit = this.repositoryItemTextEdit1;
        this.gridColumnPercentHeated.DisplayFormat.FormatString = "#,###,##0.0\'%\'";
        this.gridColumnPercentHeated.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
        this.gridColumnPercentHeated.Name = "gridColumnPercentHeated";
        this.gridColumnPercentHeated.OptionsColumn.AllowShowHide = false;
        // 
        // gridColumnWeeklyOperationHours
        // 
        resources.ApplyResources(this.gridColumnWeeklyOperationHours, "gridColumnWeeklyOperationHours");
        this.gridColumnWeeklyOperationHours.Name = "gridColumnWeeklyOperationHours";
        this.gridColumnWeeklyOperationHours.OptionsColumn.AllowShowHide = false;
        // 
        // gridColumnWorkersOnMainShift
        // 
        resources.ApplyResources(this.gridColumnWorkersOnMainShift, "gridColumnWorkersOnMainShift");
        this.gridColumnWorkersOnMainShift.Name = "gridColumnWorkersOnMainShift";
        this.gridColumnWorkersOnMainShift.OptionsColumn.AllowShowHide = false;
        // 
        // gridColumnNumberOfPC
        // 
        resources.ApplyResources(this.gridColumnNumberOfPC, "gridColumnNumberOfPC");
        this.gridColumnNumberOfPC.Name = "gridColumnNumberOfPC";
        this.gridColumnNumberOfPC.OptionsColumn.AllowShowHide = false;
        // 
        // gridColumnComment
        // 
        resources.ApplyResources(this.gridColumnComment, "gridColumnComment");
        this.gridColumnComment.Name = "gridColumnComment";
        this.gridColumnComment.OptionsColumn.AllowShowHide = false;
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
        this._chartsControl.NormalizationMethod = Sytebex.Data.Model.NormalizationMethod.BillDate;
        // 
        // xtraTabPageEvents
        // 
        this.xtraTabPageEvents.Controls.Add(this.gridAreaEvents);
        this.xtraTabPageEvents.Name = "xtraTabPageEvents";
        resources.ApplyResources(this.xtraTabPageEvents, "xtraTabPageEvents");
        // 
        // gridAreaEvents
        // 
        resources.ApplyResources(this.gridAreaEvents, "gridAreaEvents");
        this.gridAreaEvents.IsViewUpdating = false;
        this.gridAreaEvents.MainView = this._eventsGridView;
        this.gridAreaEvents.Name = "gridAreaEvents";
        this.gridAreaEvents.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1});
        this.gridAreaEvents.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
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
        this._eventsGridView.GridControl = this.gridAreaEvents;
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
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit1.Buttons"))), resources.GetString("repositoryItemButtonEdit1.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonEdit1.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemButtonEdit1.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemButtonEdit1.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), editorButtonImageOptions1, serializableAppearanceObject1, serializableAppearanceObject2, editorButtonImageOptions2, resources.GetString("repositoryItemButtonEdit1.Buttons8"), resources.GetObject("repositoryItemButtonEdit1.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonEdit1.Buttons10"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons11"))))});
        this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
        this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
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
        // AreaView
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.Controls.Add(this.xtraTabControlArea);
        this.Controls.Add(this.panelControlTitle);
        this.DoubleBuffered = true;
        this.Name = "AreaView";
        ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelControlTitle)).EndInit();
        this.panelControlTitle.ResumeLayout(false);
        this.panelControlTitle.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlArea)).EndInit();
        this.xtraTabControlArea.ResumeLayout(false);
        this.xtraTabPageAreaDetails.ResumeLayout(false);
        this.xtraTabPageAreaDetails.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridControlAreaHistory)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridViewHistory)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._state.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._country.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._description.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._name.Properties)).EndInit();
        this.xtraTabPageCharts.ResumeLayout(false);
        this.xtraTabPageEvents.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.gridAreaEvents)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._eventsGridView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
        this.ResumeLayout(false);

    }
    #endregion

    #region Members
    /// <summary>
    /// Context menu helper for the history grid, created in the constructor.
    /// </summary>
    private readonly GridControlContextMenu _contextMenu;
    private readonly GridViewShortKeyHandler _shortKeyHandler;
    /// <summary>
    /// Context menu helper for the events grid, kept apart from the history grid's helper.
    /// </summary>
    private readonly GridControlContextMenu _eventsContextMenu;
    private readonly GridViewShortKeyHandler _eventsShortKeyHandler;
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraEditors.LabelControl _title;
    private DevExpress.XtraEditors.PanelControl panelControlTitle;
    private DevExpress.XtraEditors.LabelControl labelControlTitle;
    private XtraTabControl xtraTabControlArea;
    private XtraTabPage xtraTabPageAreaDetails;
    private BaseGridControl gridControlAreaHistory;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewHistory;
    /// <summary>
    /// The history columns get their FieldName in BindToViewModel, and each must match a descriptor
    /// name registered there.
    /// </summary>
    public DevExpress.XtraGrid.Columns.GridColumn gridColumnEffectiveDate;
    public DevExpress.XtraGrid.Columns.GridColumn gridColumnSquareArea;
    public DevExpress.XtraGrid.Columns.GridColumn gridColumnPercentConditioned;
    public DevExpress.XtraGrid.Columns.GridColumn gridColumnPercentHeated;
    public DevExpress.XtraGrid.Columns.GridColumn gridColumnWeeklyOperationHours;
    public DevExpress.XtraGrid.Columns.GridColumn gridColumnWorkersOnMainShift;
    public DevExpress.XtraGrid.Columns.GridColumn gridColumnNumberOfPC;
    public DevExpress.XtraGrid.Columns.GridColumn gridColumnComment;
    private DevExpress.XtraEditors.LookUpEdit _state;
    private DevExpress.XtraEditors.LookUpEdit _country;
    private DevExpress.XtraEditors.MemoEdit _description;
    private DevExpress.XtraEditors.TextEdit _name;
    private DevExpress.XtraEditors.LabelControl labelControlState;
    private DevExpress.XtraEditors.LabelControl labelControlCountry;
    private DevExpress.XtraEditors.LabelControl labelControlDescription;
    private DevExpress.XtraEditors.LabelControl labelControlName;
    private XtraTabPage xtraTabPageCharts;
    private AreaChartPage _chartsControl;
    /// <summary>
    /// Shared editor for the two percent columns. Cells are shown with a percent suffix, and while
    /// editing the value uses the P1 numeric format.
    /// </summary>
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
    private XtraTabPage xtraTabPageEvents;
    private BaseGridControl gridAreaEvents;
    private GridView _eventsGridView;
    private DevExpress.XtraGrid.Columns.GridColumn eventsGridColumnDate;
    private DevExpress.XtraGrid.Columns.GridColumn eventsGridColumnUser;
    private DevExpress.XtraGrid.Columns.GridColumn eventsGridColumnNote;
    private DevExpress.XtraGrid.Columns.GridColumn eventsGridColumnDescription;
    /// <summary>
    /// Gets no FieldName in BindToViewModel; its cell hosts the repositoryItemButtonEdit1 button,
    /// which is always shown.
    /// </summary>
    private DevExpress.XtraGrid.Columns.GridColumn eventGridColumnApply;
    private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
    private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;

    #endregion
  }
}
