/*
 * Edits one measure through three tabs: a setup tab of bound fields, a history grid of measure
 * item rows, and a modifiers grid, all backed by a MeasureViewModel. EditorChangeTask loads an
 * entity, sets which controls are enabled, and rebuilds both grids. The rebuild adds banded
 * columns from the view model's column lists and binds each grid to a BindingProxyList that
 * exposes one property descriptor per TOU type and period. Edits come back as view model property
 * changes, and Measure_PropertyChanged chooses between re-resolving the measure, rebuilding
 * columns, or updating limits. Rebuilds of the history grid run inside a counted
 * BeginUpdateHistoryGrid/EndUpdateHistoryGrid pair that saves focus and scroll position and
 * restores them afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using Sytebex.BusinessLogic.Globals;
using Sytebex.Data;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;
using Sytebex.UI.Infrastructure.Binding;

namespace Sytebex.Shell.View
{
  /// <summary>
  /// The view keeps two grids in step with the view model: dynamic columns are tracked in lists so
  /// they can be removed before each rebuild, and the designer columns stay in place.
  /// </summary>
  public class MeasureView : BaseView
  {
    /// <summary>
    /// Each menu and key handler is attached to one grid view in the constructor: _contextMenu and
    /// _shortKeyHandler to the history view, _contextMenu2 and _shortKeyHandler2 to the modifiers
    /// view.
    /// </summary>
    private readonly GridControlContextMenu _contextMenu, _contextMenu2;
    private GridViewShortKeyHandler _shortKeyHandler, _shortKeyHandler2;
    /// <summary>
    /// The editor currently open in the modifiers grid. It is held so that its EditValueChanged
    /// subscription can be removed when that editor hides.
    /// </summary>
    private BaseEdit _checkEdit;
    /// <summary>
    /// Nesting depth of BeginUpdateHistoryGrid. Only the outermost Begin saves focus and scroll,
    /// and only the matching outermost End restores them. For example, ResolveMeasure(true) takes
    /// it to 1, the RefreshColumns inside takes it to 2 and back to 1, and the final End brings it
    /// to 0 and restores once.
    /// </summary>
    private int updateCounter;
    private string savedColumnFieldName;
    private int savedTopRowIndex;
    /// <summary>
    /// Together with isUpdating, this guards ResolveMeasure against re-entry with the same
    /// resetManuals value.
    /// </summary>
    private bool savedResetManuals;
    private bool isUpdating;
    // these fix some weird methods of DevEx doing work in their Modified events
    private bool notes_modified, nameIsModified, effectiveDatesModified,
      timePeriodsModified, isUtilityCostModified, isCostOnlyModeModified;
    /// <summary>
    /// Focused row handle captured at the outermost BeginUpdateHistoryGrid. It stays -1 until the
    /// first capture.
    /// </summary>
    private int savedRowHandle = -1;
    /// <summary>
    /// Columns and bands added at run time to the history view. These lists let RefreshColumns
    /// remove exactly what it added and leave the designer columns alone.
    /// </summary>
    private readonly IList<BandedGridColumn> _historyColumns = new List<BandedGridColumn>();
    private readonly List<GridBand> _dynamicHistoryBands = new List<GridBand>();
    /// <summary>
    /// The same tracking as for the history grid, applied to the modifiers view by
    /// RefreshModifiersColumns.
    /// </summary>
    private readonly IList<BandedGridColumn> _modifiersColumns = new List<BandedGridColumn>();
    private readonly List<GridBand> _modifiersDynamicBands = new List<GridBand>();

    public MeasureView()
    {
      EditorType = EditorNavigationState.Measure;

      // The view model is created before InitializeComponent, and the grid helpers are created
      // after it, because the helpers need the grid views that InitializeComponent builds.
      ViewModel = new MeasureViewModel();

      InitializeComponent();

      _contextMenu = new GridControlContextMenu(_historyGridView);
      _shortKeyHandler = new GridViewShortKeyHandler(_historyGridView, true);
      _contextMenu2 = new GridControlContextMenu(_modifiersGridView);
      _shortKeyHandler2 = new GridViewShortKeyHandler(_modifiersGridView, true);
      Load += MeasureView_Load;
      Messages.Event.AppSettingsChanged.Register(this, AppSettingsChangedTask);
      // The handler ignores its argument, so calling it with null applies the current mouse-wheel
      // setting at once. Later changes arrive through the registered message.
      AppSettingsChangedTask(null);
      AuthContext.AccessLevelChanged += OnAccessLevelChanged;
    }

    void AppSettingsChangedTask(AppSettingsChangedMessage msg)
    {
      _timePeriods.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
    }

    /// <summary>
    /// A change of access level reapplies the read-only state to every control and to both grids.
    /// </summary>
    private void OnAccessLevelChanged(AccessLevel level)
    {
      SetEditingEnabled();
    }

    private void MeasureView_Load(object sender, EventArgs e)
    {
      // Bindings are made only when a view model exists. The grid handlers below are attached
      // whether or not it does.
      if (ViewModel != null)
        BindViewModel();
      // wire up the view events
      _historyGridView.ShowingEditor += _historyGridView_ShowingEditor;
      _historyGridView.PopupMenuShowing += _historyGridView_PopupMenuShowing;
      _historyGridView.HiddenEditor += _historyGridView_HiddenEditor;
      _historyGrid.MouseDown += _historyGrid_MouseDown;
      _historyGrid.KeyDown += _historyGrid_KeyDown;
      // Users cannot add rows to the history grid, so its rows come only from the view model's
      // MeasureItemRows.
      _historyGridView.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
      _modifiersGridView.ShowingEditor += _modifiersGridView_ShowingEditor;
      _modifiersGridView.PopupMenuShowing += _modifiersGridView_PopupMenuShowing;
      _modifiersGridView.CustomColumnDisplayText += _modifiersGridView_CustomColumnDisplayText;
      _modifiersGridView.RowUpdated += _modifiersGridView_RowUpdated;
      _modifiersGridView.HiddenEditor += _modifiersGridView_HiddenEditor;
      _modifiersGridView.ShownEditor += _modifiersGridView_ShownEditor;
      _historyGrid.ResetUndoRedoHelper();
      _modifiersGrid.ResetUndoRedoHelper();
    }

    // we need to unply the 'checkbox hack' when the editor closes, so we subscribe when
    // it opens
    private void _modifiersGridView_ShownEditor(object sender, EventArgs e)
    {
      // Only an editor that actually opened is captured. Its subscription is removed again in
      // _modifiersGridView_HiddenEditor, so each open editor is hooked once.
      var view = (GridView) sender;
      if (view.ActiveEditor != null)
      {
        _checkEdit = view.ActiveEditor;
        _checkEdit.EditValueChanged += ActiveEditor_EditValueChanged;
      }
    }

    /// <summary>
    /// A cell opens for editing only when the focused column's Tag is a MeasureModifierColumn and
    /// the row holds a modifier item with the same TouType and TouPeriod that is IsEditable. The
    /// designer Name column has no Tag, so it is never editable.
    /// </summary>
    private void _modifiersGridView_ShowingEditor(object sender, CancelEventArgs e)
    {
      var gridView = (GridView) sender;
      var rowHandle = gridView.FocusedRowHandle;
      var measureModifierRow = (MeasureModifierRow) gridView.GetRow(rowHandle);
      // Tag is set to the MeasureModifierColumn when RefreshModifiersColumns creates the column.
      var modItem = (MeasureModifierColumn) gridView.FocusedColumn.Tag;
      if (modItem != null)
      {
        var modifierItemRow = measureModifierRow.MeasureModifierItems
          .Where(x => (x.TouType == modItem.TouType && x.TouPeriod == modItem.TouPeriod)).FirstOrDefault();
        if (modifierItemRow == null || !modifierItemRow.IsEditable)
        {
          e.Cancel = true;
        }
      }
      else
      {
        e.Cancel = true;
      }
    }

    // for some reason opening and closing the drop down menu when you don't have focus
    // on the control
    private void _modifiersGridView_HiddenEditor(object sender, EventArgs e)
    {
      if (_checkEdit != null)
      {
        _checkEdit.EditValueChanged -= ActiveEditor_EditValueChanged;
        _checkEdit = null;
      }
    }

    // same as above
    void ActiveEditor_EditValueChanged(object sender, EventArgs e)
    {
      // Writes the editor's value into the row as soon as it changes, rather than waiting for the
      // editor to close.
      _modifiersGridView.PostEditor();
    }

    /// <summary>
    /// A committed modifier row re-resolves the measure and refreshes the history data source
    /// before the data is marked dirty.
    /// </summary>
    private void _modifiersGridView_RowUpdated(object sender, RowObjectEventArgs e)
    {
      ResolveMeasure();
      ViewModel.SetDataDirty();
    }

    /// <summary>
    /// Applies the same rule as _modifiersGridView_ShowingEditor: a cell with no matching modifier
    /// item, or with one that is not IsEditable, is drawn with no text. The list index is first
    /// mapped to a row handle to fetch the row.
    /// </summary>
    private void _modifiersGridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
    {
      var gridView = (GridView) sender;
      var row = (MeasureModifierRow) gridView.GetRow(gridView.GetRowHandle(e.ListSourceRowIndex));
      var modItem = (MeasureModifierColumn) e.Column.Tag;
      if (modItem != null)
      {
        var modifierItemRow = row.MeasureModifierItems
          .Where(x => (x.TouType == modItem.TouType && x.TouPeriod == modItem.TouPeriod)).FirstOrDefault();
        if (modifierItemRow == null || !modifierItemRow.IsEditable)
        {
          e.DisplayText = null;
        }
      }
    }

    private void BeginUpdateHistoryGrid()
    {
      if (updateCounter == 0)
      {
        // The column is saved by FieldName, not as an object, because RefreshColumns replaces the
        // dynamic column objects. Looking the column up by name finds its replacement.
        savedRowHandle = _historyGridView.FocusedRowHandle;
        savedColumnFieldName = (_historyGridView.FocusedColumn != null ? _historyGridView.FocusedColumn.FieldName : null);
        savedTopRowIndex = _historyGridView.TopRowIndex;
        _historyGrid.BeginUpdate();
        _historyGridView.BeginUpdate();
      }
      updateCounter++;
    }

    /// <summary>
    /// Restores the focused row, column, cell selection and top row index only when the outermost
    /// call finishes. It then ends both updates and returns focus to the grid.
    /// </summary>
    private void EndUpdateHistoryGrid()
    {
      updateCounter--;
      if (updateCounter == 0)
      {
        _historyGridView.FocusedRowHandle = savedRowHandle;
        if (!String.IsNullOrEmpty(savedColumnFieldName))
        {
          _historyGridView.FocusedColumn = (GridColumn) _historyGridView.Columns[savedColumnFieldName];
          _historyGridView.SelectCell(savedRowHandle, _historyGridView.FocusedColumn);
        }
        _historyGridView.TopRowIndex = savedTopRowIndex;
        _historyGridView.EndUpdate();
        _historyGrid.EndUpdate();
        _historyGridView.Focus();
      }
    }

    /// <summary>
    /// After a history cell edit closes, the measure is resolved again and the repeat controls are
    /// redrawn, since resolving can change what they show.
    /// </summary>
    private void _historyGridView_HiddenEditor(object sender, EventArgs e)
    {
      ResolveMeasure();
      _repeatThrough.Refresh();
      _repeatCount.Refresh();
    }

    /// <summary>
    /// For example, on a row that is not manual, clicking Cost cancels the edit but clicking
    /// IsManual opens it. On a manual row, EndDate stays closed unless the period kind is Other.
    /// </summary>
    private void _historyGridView_ShowingEditor(object sender, CancelEventArgs e)
    {
      var gridView = (GridView) sender;
      var rowHandle = gridView.FocusedRowHandle;
      var viewRow = (MeasureItemRow) gridView.GetRow(rowHandle);
      // only allow editing to rows that are not anchored, date col is RO
      if (!viewRow.IsManual && gridView.FocusedColumn.FieldName != "IsManual")
      {
        e.Cancel = true;
        return;
      }
      // EndDate is editable only for Other periods. For every other period kind the dates
      // are fixed by the view model.
      if (gridView.FocusedColumn.FieldName == "EndDate" && ViewModel.TimePeriodKind != MeasurePeriodKind.Other)
      {
        e.Cancel = true;
        return;
      }
    }

    /// <summary>
    /// Builds a new proxy list over the current MeasureItemRows on every call. The list has four
    /// fixed descriptors plus two for each TOU type and period in ColumnTypes. For example, a type
    /// key K with periods 1 and 2 adds K1Offset, K1Modifier, K2Offset and K2Modifier.
    /// </summary>
    private BindingProxyList<MeasureItemRow> RefreshDatasource()
    {

      var proxyList = new BindingProxyList<MeasureItemRow>(
                    ViewModel.MeasureItemsViewModel.MeasureItemRows);
      // The handler reinserts restored rows into the list the grid is bound to when the event
      // fires.
      proxyList.RestoringItem +=
        MeasureHistoryRows_RestoringItem;
      proxyList.AddPropertyDescriptor("EndDate", row => row.EndDate);
      proxyList.AddPropertyDescriptor("IsManual", row => row.IsManual);
      proxyList.AddPropertyDescriptor("Cost", row => row.Cost);
      proxyList.AddPropertyDescriptor("CostNext", row => row.CostNext);
      var currencySymbol = CacheManager.ProjectSettings.CurrencySymbol;

      // The currency symbol goes into both captions. The \n gives a two-line header, which
      // ColumnHeaderAutoHeight lets the grid show.
      _costColumn.Caption = "Cost(" + currencySymbol + ")\n+(%)";
      _costNextColumn.Caption = "Cost(" + currencySymbol + ")\n+(" + currencySymbol + ")";

      // set to the same as utilitycostask we're already refreshing
      _costColumn.Visible = ViewModel.IsUtilityCost;
      _costNextColumn.Visible = ViewModel.IsUtilityCost;

      foreach (var touTypeItem in ViewModel.MeasureItemsViewModel.ColumnTypes)
      {
        foreach (var touPeriodItem in touTypeItem.Value)
        {
          // Each lambda captures its own foreach variables, so each descriptor keeps its own type
          // and period. Every row must hold exactly the matching entries, because First throws
          // when no entry matches.
          proxyList.AddPropertyDescriptorsFromType<MeasureItemRowData>(
            string.Format("{0}{1}Offset", touTypeItem.Key, touPeriodItem),
                  row => row.RowData.First(x => (x.TouType == touTypeItem.Key) && (x.TouPeriod == touPeriodItem) && x.IsOffset));
          proxyList.AddPropertyDescriptorsFromType<MeasureItemRowData>(
            string.Format("{0}{1}Modifier", touTypeItem.Key, touPeriodItem),
                  row => row.RowData.First(x => (x.TouType == touTypeItem.Key) && (x.TouPeriod == touPeriodItem) && !x.IsOffset));
        }
      }


      return proxyList;
    }

    /// <summary>
    /// Removes the previous dynamic columns and bands, rebuilds them from MeasureItemsColumnList
    /// grouped by SuperHeader, rebinds the data, fits the widths and rebuilds the modifiers grid.
    /// All of this runs inside an update block, so focus and scroll are restored afterwards.
    /// </summary>
    private void RefreshColumns()
    {
      BeginUpdateHistoryGrid();
      try
      {
        // remove all dynamic columns and bands
        foreach (var existingColumn in _historyColumns)
        {
          _historyGridView.Columns.Remove(existingColumn);
        }
        foreach (var existingBand in _dynamicHistoryBands)
        {
          _historyGridView.Bands.Remove(existingBand);
        }
        _historyColumns.Clear();
        _dynamicHistoryBands.Clear();

        GridBand band = null;

        // add each column specified in ViewModel
        foreach (var measureColumn in ViewModel.MeasureItemsColumnList)
        {
          // add a new super band if one doesn't exist that matches
          // this column
          band = _dynamicHistoryBands.Where(x => x.Caption.Equals(measureColumn.SuperHeader)).FirstOrDefault();
          if (band == null)
          {
            band = new GridBand
            {
              Caption = measureColumn.SuperHeader
            };
            _dynamicHistoryBands.Add(band);
            _historyGridView.Bands.Add(band);
          }

          // New columns copy their width and minimum width from _costColumn, whose designer
          // minimum is 80.
          var newCol = new BandedGridColumn
          {
            Caption = measureColumn.Caption,
            UnboundType = UnboundColumnType.Bound,
            Tag = measureColumn,
            Visible = true,
            Name = "Column" + measureColumn.FieldName,
            FieldName = measureColumn.FieldName,
            MinWidth = _costColumn.MinWidth,
            Width = _costColumn.Width
          };
          newCol.DisplayFormat.FormatType = FormatType.Custom;
          newCol.DisplayFormat.FormatString = measureColumn.DisplayUnit.DisplayFormat;
          newCol.OptionsColumn.AllowEdit = true;
          // ReadOnly is always false here because AllowEdit was just set to true. Which cells can
          // be edited is decided per row in _historyGridView_ShowingEditor.
          newCol.OptionsColumn.ReadOnly = !newCol.OptionsColumn.AllowEdit;
          newCol.AppearanceHeader.TextOptions.VAlignment = VertAlignment.Center;
          newCol.OptionsColumn.AllowSort = DefaultBoolean.False;
          newCol.OptionsColumn.AllowShowHide = false; // don't hide these columns
          band.Columns.Add(newCol);

          // refresh the grid & add columns to our tracking list
          _historyColumns.Add(newCol);
        }

        // The data source is assigned after the columns exist, so each column's FieldName is
        // matched against the proxy's descriptors.
        var proxyListRows = RefreshDatasource();
        _historyGrid.DataSource = proxyListRows;

        _historyGridView.ClearSelection();

        foreach (var col in _historyColumns)
          if (col.Visible)
            col.BestFit();

        // This second pass also fits the designer columns IsManual, EndDate, Cost and CostNext.
        foreach (var col in _historyGridView.Columns)
          ((BandedGridColumn) col).BestFit();

        // The modifiers grid is rebuilt on every history rebuild because its descriptors come from
        // the same ColumnTypes.
        RefreshModifiersColumns();
      }
      finally
      {
        // The finally block keeps updateCounter balanced even when the rebuild throws.
        EndUpdateHistoryGrid();
      }
    }

    // we need to cut this observer out on the proxy, because we have to reinsert into a few collections
    // this is because the binder we have doesn't carry around the index of the proxy parent item
    // or the source collection, and we have to maintain that
    private void MeasureHistoryRows_RestoringItem(object sender, RestoringEventHandlerArgs e)
    {
      // The row is inserted at e.Index into whichever proxy list the grid is bound to now, which
      // after a rebuild may be a newer list than the sender.
      var measureItemRow = e.Item as MeasureItemRow;
      (_historyGrid.DataSource as BindingProxyList<MeasureItemRow>).Insert(e.Index, measureItemRow);
    }

    /// <summary>
    /// Rebuilds the modifiers grid the same way RefreshColumns rebuilds the history grid. It uses
    /// its own BeginUpdate/EndUpdate and restores only the focused row and column, not the scroll
    /// position.
    /// </summary>
    private void RefreshModifiersColumns()
    {
      var rowHandle = _modifiersGridView.FocusedRowHandle;
      // This is null when no column is focused, and then the column is not restored.
      var colName = _modifiersGridView.FocusedColumn?.FieldName;
      _modifiersGridView.BeginUpdate();
      foreach (var column in _modifiersColumns)
      {
        _modifiersGridView.Columns.Remove(column);
      }
      foreach (var band in _modifiersDynamicBands)
      {
        _modifiersGridView.Bands.Remove(band);
      }
      _modifiersColumns.Clear();
      _modifiersDynamicBands.Clear();

      GridBand band2 = null;

      // add each column specified in ViewModel
      foreach (var modifierColumn in ViewModel.ModifierViewModel.ModifiersColumnList)
      {
        // add a new super band if one doesn't exist that matches
        // this column
        band2 = _modifiersDynamicBands.Where(x => x.Caption.Equals(modifierColumn.SuperHeader)).FirstOrDefault();
        if (band2 == null)
        {
          band2 = new GridBand
          {
            Caption = modifierColumn.SuperHeader
          };
          _modifiersDynamicBands.Add(band2);
          _modifiersGridView.Bands.Add(band2);
        }

        var newCol = new BandedGridColumn
        {
          Caption = modifierColumn.Caption,
          UnboundType = UnboundColumnType.Bound,
          Tag = modifierColumn,
          Visible = true,
          Name = "Column" + modifierColumn.FieldName,
          FieldName = modifierColumn.FieldName,
          MinWidth = _costColumn.MinWidth,
          Width = _costColumn.Width
        };
        newCol.DisplayFormat.FormatType = FormatType.Custom;
        newCol.DisplayFormat.FormatString = modifierColumn.DisplayUnit.DisplayFormat;
        newCol.OptionsColumn.AllowEdit = true;
        newCol.OptionsColumn.ReadOnly = !newCol.OptionsColumn.AllowEdit;
        newCol.AppearanceHeader.TextOptions.VAlignment = VertAlignment.Center;
        newCol.OptionsColumn.AllowSort = DefaultBoolean.False;
        newCol.OptionsColumn.AllowShowHide = false; // don't hide these columns
        newCol.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
        band2.Columns.Add(newCol);

        // refresh the grid & add columns to our tracking list
        _modifiersColumns.Add(newCol);
      }

      // proxy names
      var proxyModifierRows = new BindingProxyList<MeasureModifierRow>(
        ViewModel.ModifierViewModel.MeasureModifierRows);
      proxyModifierRows.RestoringItem +=
        MeasureModifierRows_RestoringItem;
      proxyModifierRows.AddPropertyDescriptor("Name", row => row.Name);
      foreach (var touTypeItem in ViewModel.MeasureItemsViewModel.ColumnTypes)
      {
        foreach (var touPeriodItem in touTypeItem.Value)
        {
          proxyModifierRows.AddPropertyDescriptorsFromType<MeasureModifierItemRow>(
            string.Format("{0}{1}ModifierValue", touTypeItem.Key, touPeriodItem),
            row => row.MeasureModifierItems.First(x => x.TouType == touTypeItem.Key && x.TouPeriod == touPeriodItem));
        }
      }

      _modifiersGrid.DataSource = proxyModifierRows;
      // The row handle is restored after rebinding, and the column is restored by field name after
      // the best-fit passes.
      _modifiersGridView.FocusedRowHandle = rowHandle;
      
      foreach (var col in _modifiersColumns)
        if (col.Visible)
          col.BestFit();

      foreach (var col in _modifiersGridView.Columns)
        ((BandedGridColumn) col).BestFit();

      if (colName != null)
      {
        _modifiersGridView.FocusedColumn = (GridColumn) _modifiersGridView.Columns[colName];
        _modifiersGridView.SelectCell(rowHandle, _modifiersGridView.FocusedColumn);
      }

      _modifiersGridView.EndUpdate();
    }

    private void MeasureModifierRows_RestoringItem(object sender, RestoringEventHandlerArgs e)
    {
      var measureItemRow = e.Item as MeasureModifierRow;
      (_modifiersGrid.DataSource as BindingProxyList<MeasureModifierRow>).Insert(e.Index, measureItemRow);
    }

    /// <summary>
    /// For ManualDirect measures, the row menu's item captioned "Paste" is re-pointed from the
    /// helper's paste to OnPasteClicked, so a paste from the menu also resolves the measure and
    /// marks the data dirty. Other menu types and measure kinds get no menu items from here.
    /// </summary>
    private void _historyGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
      // The history context menu is offered only for ManualDirect measures.
      if (ViewModel.Measure.MeasureType == MeasureKind.ManualDirect)
      {
        if (e.MenuType == GridMenuType.Row)
        {
          _contextMenu.CreatelMenuItems(e.Menu, GridMenuType.Row);

          foreach (DXMenuItem item in ((DXSubMenuItem) e.Menu).Items)
          {
            if (item.Caption == "Paste")
            {
              item.Click -= _contextMenu.OnPasteClicked;
              item.Click += OnPasteClicked;
            }
          }
        }
      }
    }

    /// <summary>
    /// No Paste override is made here, so pasting uses the menu helper's own handler and does not
    /// resolve the measure.
    /// </summary>
    private void _modifiersGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
      // The modifiers context menu is offered only for ManualRegression measures.
      if (ViewModel.Measure.MeasureType == MeasureKind.ManualRegression)
      {
        if (e.MenuType == GridMenuType.Row)
        {
          _contextMenu2.CreatelMenuItems(e.Menu, GridMenuType.Row);
        }
      }
    }

    // toggle the checkbox on once control clicked
    private void _historyGrid_MouseDown(object sender, MouseEventArgs e)
    {
      var info = _historyGridView.CalcHitInfo(e.Location);
      if (info.InRowCell && info.Column.RealColumnEdit is RepositoryItemCheckEdit)
       {
        _historyGridView.ClearSelection();
        _historyGridView.FocusedColumn = info.Column;
        _historyGridView.FocusedRowHandle = info.RowHandle;
        _historyGridView.SelectCell(info.RowHandle, info.Column);
        var dataRowIndex = _historyGridView.GetDataSourceRowIndex(info.RowHandle);
        _historyGridView.ShowEditor();
        {
          // we need to toggle the checkbox state manually for this control, other controls
          // do not need this treatment (?)
          if (!(_historyGridView.ActiveEditor is CheckEdit editor)) return;
          editor.Toggle();
          _historyGridView.PostEditor();
          _historyGridView.HideEditor();
          ViewModel.SetDataDirty();
          DXMouseEventArgs.GetMouseArgs(e).Handled = true;
        }
      }
    }

    /// <summary>
    /// Bindings that use OnPropertyChanged write to the view model on every change. The two date
    /// bindings use the default update mode instead. The lookup's item list is set before its
    /// EditValue binding, and the view model events are subscribed last.
    /// </summary>
    private void BindViewModel()
    {
      _name.DataBindings.Add("EditValue", ViewModel, "Name", false, DataSourceUpdateMode.OnPropertyChanged);
      _utility.DataBindings.Add("EditValue", ViewModel, "Utility", false, DataSourceUpdateMode.OnPropertyChanged);
      _startDate.DataBindings.Add("EditValue", ViewModel, "DisplayedStartDate");
      _endDate.DataBindings.Add("EditValue", ViewModel, "DisplayedEndDate");
      _utilityCost.DataBindings.Add("EditValue", ViewModel, "IsUtilityCost", false, DataSourceUpdateMode.OnPropertyChanged);
      _costsOnlyMode.DataBindings.Add("EditValue", ViewModel, "IsCostOnlyMode", false, DataSourceUpdateMode.OnPropertyChanged);
      _notes.DataBindings.Add("EditValue", ViewModel, "Notes", false, DataSourceUpdateMode.OnPropertyChanged);
      _repeatCount.DataBindings.Add("EditValue", ViewModel, "RepeatItemCount", false, DataSourceUpdateMode.OnPropertyChanged);
      _repeatThrough.DataBindings.Add("EditValue", ViewModel, "RepeatItemsThrough", false, DataSourceUpdateMode.OnPropertyChanged);
      _manualDirect.DataBindings.Add("EditValue", ViewModel, "IsManualDirectMode", false, DataSourceUpdateMode.OnPropertyChanged);
      _manualRegression.DataBindings.Add("EditValue", ViewModel, "IsManualRegressionMode", false, DataSourceUpdateMode.OnPropertyChanged);
      _demandLikeConsumption.DataBindings.Add("EditValue", ViewModel, "IsDemandLikeConsumption", false, DataSourceUpdateMode.OnPropertyChanged);
      _demandYearly.DataBindings.Add("EditValue", ViewModel, "IsDemandYearly", false, DataSourceUpdateMode.OnPropertyChanged);

      ViewUtils.BindComboBox(_timePeriods, ViewModel.Periods, "Name", "Value");

      _timePeriods.DataBindings.Add("EditValue", ViewModel, "TimePeriodKind", false, DataSourceUpdateMode.OnPropertyChanged);
      // property changed events on overall binder binder
      ViewModel.PropertyChanged += Measure_PropertyChanged;
      ViewModel.Updated += ViewModel_Updated;
    }

    /// <summary>
    /// When the view model announces an update, both grids are rebuilt from its column lists.
    /// </summary>
    void ViewModel_Updated(object sender, EventArgs e)
    {
      RefreshColumns();
    }

    /// <summary>
    /// A call that arrives while resolving with the same resetManuals value returns at once. A call
    /// with the other value goes ahead and overwrites savedResetManuals, and its finally clears
    /// isUpdating before the outer call ends. resetManuals true rebuilds every column, and false
    /// only rebinds the history data.
    /// </summary>
    private void ResolveMeasure(bool resetManuals = false)
    {
      if (isUpdating && resetManuals == savedResetManuals) return;
      isUpdating = true;
      savedResetManuals = resetManuals;

      BeginUpdateHistoryGrid();
      try
      {
        ViewModel.ResolveMeasure(resetManuals);

        if (resetManuals)
        {
          RefreshColumns();
        }
        else
        {
          _historyGrid.DataSource = RefreshDatasource();
        }
      }
      finally
      {
        EndUpdateHistoryGrid();
        isUpdating = false;
      }
    }

    private void Measure_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Changes are ignored until the view model reports IsLoaded.
      if (!ViewModel.IsLoaded) return;
      // cases where measure is resolved
      if (e.PropertyName.Equals("MeasureType") || e.PropertyName.Equals("TimePeriodKind"))
      {
        // Enablement is updated first, then the period is resolved for the two manual kinds, and
        // then ResolveMeasure(true) rebuilds the columns from the result.
        SetControlUsability();
        if (ViewModel.MeasureType.Equals(MeasureKind.ManualDirect))
        {
          ViewModel.ResolveManualTimePeriod();
        }
        else if (ViewModel.MeasureType.Equals(MeasureKind.ManualRegression))
        {
          ViewModel.ResolveRegressionTimePeriod();
        }
        ResolveMeasure(true);
        _repeatCount.Refresh();
        _repeatThrough.Refresh();
      }
      else if (e.PropertyName.Equals("DisplayedStartDate") ||
                e.PropertyName.Equals("DisplayedEndDate") ||
                e.PropertyName.Equals("RepeatItemCount"))
      {
        ResolveMeasure();
      }
      else if (e.PropertyName.Equals("IsUtilityCost") || e.PropertyName.Equals("IsCostOnlyMode"))
      {
        RefreshColumns();
      }
      else if (e.PropertyName.Equals("MinRepeatItemCount"))
      {
        // The repeat count is limited to between MinRepeatItemCount and the number of measure
        // items. For example, a minimum of 3 with 12 items allows 3 to 12.
        _repeatCount.Properties.MinValue = ViewModel.MinRepeatItemCount;
        _repeatCount.Properties.MaxValue = ViewModel.AllMeasureItems.Count;
      }
      else if (e.PropertyName.Equals("Name"))
      {
        SetLabelName();
        // The new name is sent to the project tree so its node label follows the edit.
        Messages.Event.ProjectTreeChange.Send(
        ProjectTreeChangeMessage.MakeNameChangeMessage(ViewModel.Measure.Id, typeof(Measure),
        ViewModel.Name, this));
      }
      else
      {
        return;
      }
    }

    /// <summary>
    /// For example, a ManualDirect measure with Billing periods has its dates disabled, its repeat
    /// count, period list and demand options enabled, and its modifiers tab hidden. Kinds other
    /// than the two manual ones disable the repeat, period and demand controls.
    /// </summary>
    private void SetControlUsability()
    {
      // disabled for Billing periods
      _startDate.Enabled = !(ViewModel.TimePeriodKind == MeasurePeriodKind.Billing);
      _endDate.Enabled = _startDate.Enabled;
      // The repeat count, period choice and demand options are used only by ManualDirect and ManualRegression
      // measures.
      _repeatCount.Enabled = (ViewModel.MeasureType.Equals(MeasureKind.ManualDirect) || ViewModel.MeasureType.Equals(MeasureKind.ManualRegression));
      _timePeriods.Enabled = ViewModel.MeasureType.Equals(MeasureKind.ManualDirect) || ViewModel.MeasureType.Equals(MeasureKind.ManualRegression);
      _demandLikeConsumption.Enabled = _timePeriods.Enabled;
      _demandYearly.Enabled = _timePeriods.Enabled;


      // Modifiers do not apply to ManualDirect measures, so the whole tab is hidden and disabled for
      // them.
      _modifiersTab.PageEnabled =
        !(ViewModel.MeasureType == MeasureKind.ManualDirect);
      _modifiersTab.PageVisible =
        !(ViewModel.MeasureType == MeasureKind.ManualDirect);
    }

    private void SetLabelName()
    {
      _labelName.Text = string.Format("Measure: {0}", ViewModel.Name);
      // Replace changes every "$" in the resource text to the project's currency symbol.
      _costsOnlyMode.Text = Shell.Resources.Strings.Measure_CostOnlyMode_Text.Replace("$", CacheManager.ProjectSettings.CurrencySymbol);
    }

    public MeasureViewModel ViewModel { get; set; }

    /// <summary>
    /// Only Measure messages are handled. ReadData must run before SetControlUsability and
    /// RefreshColumns, because both read the loaded view model. A create-node message goes to the
    /// project tree only for new entities, and the load time is reported in the status bar.
    /// </summary>
    public void EditorChangeTask(EditorChangeMessage msg)
    {
      if (msg.EntityType == typeof(Measure))
      {
        SetEditingEnabled();
        ViewModel.ReadData(msg.EntityId, msg.ParentEntityId);
        SetControlUsability();
        RefreshColumns();

        SetLabelName();
        if (msg.IsCreateNew)
        {
          Messages.Event.ProjectTreeChange.Send(
            ProjectTreeChangeMessage.MakeCreateNodeMessage(ViewModel.Measure.Id, typeof(Measure), ViewModel.Measure.Name,
              ViewModel.MeterId, typeof(Meter), this));
        }
        Messages.Request.SetStatusBarText.Send(new SetStatusBarTextMessage()
        {
          StatusText = string.Format(Properties.Resources.param0_param1_loaded_in_param2_seconds, 
          Properties.Resources.StatusText_Measure, ViewModel.Measure.Name, msg.ElapsedSeconds) 
        });
      }
    }

    public void SetEditingEnabled()
    {
      // Anyone who is not an administrator gets read-only controls, applied recursively to every
      // child control, and two grids that cannot be edited.
      bool readOnly = !AuthContext.IsAdministrator;
      foreach (Control c in Controls)
        SmallUtils.ApplyReadOnlyRecursive(c, readOnly);

      _historyGridView.OptionsBehavior.ReadOnly = readOnly;
      _historyGridView.OptionsBehavior.Editable = !readOnly;

      _modifiersGridView.OptionsBehavior.ReadOnly = readOnly;
      _modifiersGridView.OptionsBehavior.Editable = !readOnly;
    }

    private void _historyGrid_KeyDown(object sender, KeyEventArgs e)
    {
      bool handled = false;
      // Ctrl+V pastes into the history grid inside an update block and then resolves the measure.
      // Handled is set in the finally block so the key is suppressed after the paste. Other keys
      // go to the short-key handler.
      if (e.Control && e.KeyCode == Keys.V)
      {
        BeginUpdateHistoryGrid();
        try
        {
          GridControlClipboardHelper.PasteToGridControl(_historyGridView);
          ResolveMeasure();
        }
        finally
        {
          EndUpdateHistoryGrid();
          handled = true;
          ViewModel.SetDataDirty();
        }
      }
      else
      {
        _shortKeyHandler.HandleEvent(e);
      }
      if (handled)
      {
        e.Handled = true;
        e.SuppressKeyPress = true;
      }
    }

    /// <summary>
    /// The ManualDirect condition is checked where this handler is attached, in
    /// _historyGridView_PopupMenuShowing, and not here.
    /// </summary>
    public void OnPasteClicked(object sender, EventArgs e)
    {
      // paste only if in manual measure
      GridControlClipboardHelper.PasteToGridControl(_historyGridView);
      ResolveMeasure();
      ViewModel.SetDataDirty();
    }

    /// <summary>
    /// Delete, when no cell is being edited, clears the selected cells, or the focused cell if none
    /// are selected. EndDate and columns that are not editable are skipped. DateTime cells are
    /// reset to Constants.MinDateTime and other cells to null. Every other key goes to the
    /// tab-switching handler.
    /// </summary>
    private void _historyGrid_ProcessGridKey(object sender, KeyEventArgs e)
    {
      var v = sender as BaseGridControl;
      var view = v.FocusedView as GridView;
      if (e.KeyData == Keys.Delete && !view.IsEditing)
      {
        // Handle the deletion. 
        if (view.GetSelectedCells().Count() > 0)
        {
          foreach (var cell in view.GetSelectedCells())
          {
            if (cell.Column == _endDateColumn)
              continue;

            if (cell.Column.OptionsColumn.AllowEdit && !cell.Column.OptionsColumn.ReadOnly)
            {
              if (view.GetRowCellValue(cell.RowHandle, cell.Column) is DateTime)
              {
                view.SetRowCellValue(cell.RowHandle, cell.Column, Constants.MinDateTime);
              }
              else
              {
                view.SetRowCellValue(cell.RowHandle, cell.Column, null);
              }
            }
          }
        }
        else if (view.FocusedColumn != _endDateColumn && view.FocusedColumn.OptionsColumn.AllowEdit && !view.FocusedColumn.OptionsColumn.ReadOnly)
        {
          if (view.GetFocusedValue() is DateTime)
          {
            view.SetFocusedValue(Constants.MinDateTime);
          }
          else
          {
            view.SetFocusedValue(null);
          }
        }
        // Delete is marked handled even when no cell was cleared.
        e.Handled = true;
      }
      else
      {
        xtraTabControl1_KeyDown(sender, e);
      }
    }

    /// <summary>
    /// Every period change asks for confirmation first. Cancel keeps the old value. OK lets the
    /// change through, and Measure_PropertyChanged then resets the history with
    /// ResolveMeasure(true).
    /// </summary>
    private void _timePeriods_EditValueChanging(object sender, ChangingEventArgs e)
    {
      var pick = XtraMessageBox.Show(Application.WinFormsContainer.MainForm,
        Strings.ThisWillResetAllFactorHistoryToDefault, Strings.Warning, MessageBoxButtons.OKCancel,
        MessageBoxIcon.Warning);
      e.Cancel = !(pick == DialogResult.OK);
    }

    // must set IsInputKey to intercept Control + Tab
    private void MeasureView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      if ((e.Control && e.KeyCode == Keys.Tab))
        e.IsInputKey = true;
    }

    /// <summary>
    /// Ctrl+Tab moves forward and Ctrl+Shift+Tab moves back, wrapping at both ends and skipping
    /// hidden pages. For example, with three pages and the modifiers tab hidden, Ctrl+Tab on page 1
    /// skips page 2 and lands on page 0.
    /// </summary>
    private void xtraTabControl1_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Control && e.KeyCode == Keys.Tab)
      {
        e.Handled = true;
        e.SuppressKeyPress = true;

        var nextPage = xtraTabControl1.SelectedTabPageIndex;
        var length = xtraTabControl1.TabPages.Count;
        do
        {
          if (e.Shift)
          {
            nextPage--;
            if (nextPage == -1)
              nextPage = length - 1;
          }
          else
          {
            nextPage++;
            if (nextPage == length)
              nextPage = 0;
          }
        } while (!xtraTabControl1.TabPages[nextPage].PageVisible);
        // The tab control takes focus before the page changes, so focus leaves the grid.
        xtraTabControl1.Select();
        xtraTabControl1.SelectedTabPageIndex = nextPage;
      }
    }

    /// <summary>
    /// The limits are refreshed on every change, since the item count can change. A null value
    /// passes. For example, with a minimum of 2 and 10 items, a value of 11 is cancelled.
    /// </summary>
    private void _repeatCount_EditValueChanging(object sender, ChangingEventArgs e)
    {
      // enforce limits on repeat items count
      _repeatCount.Properties.MinValue = ViewModel.MinRepeatItemCount;
      _repeatCount.Properties.MaxValue = ViewModel.AllMeasureItems.Count;
      if (e.NewValue == null)
        return;
      int newCount = Convert.ToInt32(e.NewValue);
      if (newCount < ViewModel.MinRepeatItemCount ||
        newCount > ViewModel.AllMeasureItems.Count)
        e.Cancel = true;
    }

    private void _historyGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
    {
      var skin = CommonSkins.GetSkin(((DevExpress.LookAndFeel.UserLookAndFeel) LookAndFeel).ActiveLookAndFeel);


      // The data-source index works as an index into MeasureItemRows because the grid's proxy list
      // wraps that collection.
      var viewRow = ViewModel.MeasureItemsViewModel.MeasureItemRows[_historyGridView.GetDataSourceRowIndex(e.RowHandle)];

      // hilight manual rows in blue
      if (viewRow.ManualAnchor)
      {
        // The focused cell of a manual anchor row is drawn against the skin's Highlight colour.
        // Its other focused-row cells and its selected cells use HideSelection, and all its
        // remaining cells use Window.
        if (e.RowHandle == _historyGridView.FocusedRowHandle && e.Column == _historyGridView.FocusedColumn
          && _historyGridView.IsFocusedView)
        {
          // working (hilight)
          var textColor = ViewUtils.IdealTextColor(skin.Colors.GetColor("Highlight"),
            Color.DarkBlue, Color.Yellow, 190);
          e.Appearance.ForeColor = textColor;
        }
        else if ((e.RowHandle == _historyGridView.FocusedRowHandle &&
                  (e.Column != _historyGridView.FocusedColumn || !_historyGridView.IsFocusedView)) ||
                 _historyGridView.GetSelectedCells().Contains(e.Cell))
        {
          // not working (hideSelection)
          var textColor = ViewUtils.IdealTextColor(skin.Colors.GetColor("HideSelection"),
            Color.DarkBlue, Color.Yellow, 190);
          e.Appearance.ForeColor = textColor;
        }
        else
        {
          // default in blue
          var textColor = ViewUtils.IdealTextColor(skin.Colors.GetColor("Window"),
            Color.MediumBlue, Color.DeepSkyBlue, 190);
          e.Appearance.ForeColor = textColor;
        }
      }
      else if (!viewRow.IsRepeatable && !viewRow.ManualAnchor && e.RowHandle != _historyGridView.FocusedRowHandle && !_historyGridView.GetSelectedCells().Contains(e.Cell))
      {
        var textColor = ViewUtils.IdealTextColor(skin.Colors.GetColor("Window"),
            Color.DarkGray, Color.Gray, 128);
        e.Appearance.ForeColor = textColor;
      }
    }

    private void _repeatThrough_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
    {
      // A repeat count of 0 shows the through-date field empty instead of a date.
      if (ViewModel.RepeatItemCount == 0)
        e.DisplayText = "";
    }

    // select cells on single click
    private void _historyGridView_RowCellClick(object sender, RowCellClickEventArgs e)
    {
      // A left click narrows the selection to the single focused cell, undoing any earlier
      // multi-cell selection.
      if (e.Button != MouseButtons.Left)
        return;
      _historyGridView.ClearSelection();
      _historyGridView.SelectCell(_historyGridView.FocusedRowHandle, _historyGridView.FocusedColumn);
    }

    // these are because of the weird widget handling. a few of the editors simply stop responding
    // to events. i was pulling my hair out trying to find the source of these errors, now cutting
    // and pasting what seems to work from API
    private void _notes_Modified(object sender, EventArgs e)
    {
      notes_modified = true;
    }

    private void _notes_EditValueChanged(object sender, EventArgs e)
    {
      // A value change with no Modified before it leaves the data clean. The flag is reset on
      // every change, so one edit marks the data dirty once.
      if (notes_modified)
      {
        ViewModel.SetDataDirty();
      }
      notes_modified = false;
    }

    private void _name_Modified(object sender, EventArgs e)
    {
      nameIsModified = true;
    }

    private void _name_EditValueChanged(object sender, EventArgs e)
    {
      if (nameIsModified)
      {
        ViewModel.SetDataDirty();
      }
      nameIsModified = false;
    }

    /// <summary>
    /// The cost-only checkbox is enabled to match utility cost on every change, whether or not the
    /// user made it.
    /// </summary>
    private void _utilityCost_CheckedChanged(object sender, EventArgs e)
    {
      // disable the cost only mode if you're not using utility costs
      _costsOnlyMode.Enabled = _utilityCost.Checked;
      if (isUtilityCostModified)
      {
        ViewModel.SetDataDirty();
      }
      isUtilityCostModified = false;
    }

    private void _utilityCost_Modified(object sender, EventArgs e)
    {
      isUtilityCostModified = true;
    }

    private void _costsOnlyMode_CheckedChanged(object sender, EventArgs e)
    {
      if (isCostOnlyModeModified)
      {
        ViewModel.SetDataDirty();
      }
      isCostOnlyModeModified = false;
    }

    private void _costsOnlyMode_Modified(object sender, EventArgs e)
    {
      isCostOnlyModeModified = true;
    }

    private void _startDate_Modified(object sender, EventArgs e)
    {
      effectiveDatesModified = true;
    }

    private void _startDate_EditValueChanged(object sender, EventArgs e)
    {
      if (effectiveDatesModified)
      {
        ViewModel.SetDataDirty();
      }
      effectiveDatesModified = false;
    }

    private void _timePeriods_Modified(object sender, EventArgs e)
    {
      timePeriodsModified = true;
    }

    private void _timePeriods_EditValueChanged(object sender, EventArgs e)
    {
      if (timePeriodsModified)
      {
        ViewModel.SetDataDirty();
      }
      timePeriodsModified = false;
    }

    /// <summary>
    /// Designer fields built by InitializeComponent. The dynamic grid columns are added next to the
    /// designer columns _isManualColumn, _endDateColumn, _costColumn, _costNextColumn and
    /// _nameBandedGridColumn.
    /// </summary>
    private IContainer components;
    private XtraTabControl xtraTabControl1;
    private XtraTabPage _setupTab;
    private XtraTabPage _historyTab;
    private LabelControl _labelName;
    private GroupControl _groupSpecOption;
    private GroupControl groupControl2;
    private SpinEdit _repeatCount;
    private LabelControl labelControl11;
    private LabelControl _labelRowsThrogh;
    private LabelControl _labelTheFirst;
    private LabelControl _dayChangeLabel;
    private GroupControl groupControl1;
    private LookUpEdit _timePeriods;
    private LabelControl _labelPeriod;
    private CheckEdit _manualDirect;
    private CheckEdit _manualRegression;
    private CheckEdit _demandYearly;
    private CheckEdit _demandLikeConsumption;
    private BaseGridControl _historyGrid;
    public BandedGridView _historyGridView;
    private BandedGridColumn _endDateColumn;
    private BandedGridColumn _isManualColumn;
    private RepositoryItemCheckEdit repositoryItemCheckEdit1;
    private TextEdit _repeatThrough;
    private XtraTabPage _modifiersTab;
    private BaseGridControl _modifiersGrid;
    public BandedGridView _modifiersGridView;
    private BandedGridColumn _nameBandedGridColumn;
    private RepositoryItemCheckEdit repositoryItemCheckEdit2;
    private PanelControl panelControl1;
    private LabelControl labelControl6;
    private Panel panel1;
    private GridView gridView1;
    private GroupControl _groupSetup;
    private CheckEdit _utilityCost;
    private GroupControl _groupNotes;
    private MemoEdit _notes;
    private BandedGridColumn _costColumn;
    private BandedGridColumn _costNextColumn;
    private GridBand gridBandMain;
    private GridBand gridBand1;
    private XtraScrollableControl xtraScrollableControl1;
    private CheckEdit _costsOnlyMode;
    private RepositoryItemDateEdit repositoryItemDateEdit1;
    private FlowLayoutPanel flowLayoutPanel1;
    private GroupControl _groupHeader;
    private LabelControl _endLabel;
    private LabelControl labelControl8;
    private DateEdit _endDate;
    private LabelControl _startLabel;
    private TextEdit _utility;
    private DateEdit _startDate;
    private LabelControl labelControlUtility;
    private TextEdit _name;
    private LabelControl labelControlName;
    private Panel panel4;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout, mostly from resources. _manualDirect and _manualRegression share radio
    /// group 1, and the two demand options share group 2. PreviewKeyDown is attached to the tab
    /// control, both grids and the view so Ctrl+Tab counts as input wherever focus is.
    /// ProcessGridKey in the modifiers grid goes straight to tab switching, while the history grid
    /// handles Delete first.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(MeasureView));
      _labelName = new LabelControl();
      xtraTabControl1 = new XtraTabControl();
      _setupTab = new XtraTabPage();
      xtraScrollableControl1 = new XtraScrollableControl();
      flowLayoutPanel1 = new FlowLayoutPanel();
      _groupHeader = new GroupControl();
      _endLabel = new LabelControl();
      labelControl8 = new LabelControl();
      _endDate = new DateEdit();
      _startLabel = new LabelControl();
      _utility = new TextEdit();
      _startDate = new DateEdit();
      labelControlUtility = new LabelControl();
      _name = new TextEdit();
      labelControlName = new LabelControl();
      panel4 = new Panel();
      _groupSetup = new GroupControl();
      _costsOnlyMode = new CheckEdit();
      _utilityCost = new CheckEdit();
      _groupSpecOption = new GroupControl();
      _manualRegression = new CheckEdit();
      _manualDirect = new CheckEdit();
      _groupNotes = new GroupControl();
      _notes = new MemoEdit();
      _historyTab = new XtraTabPage();
      _historyGrid = new BaseGridControl();
      _historyGridView = new BandedGridView();
      gridBandMain = new GridBand();
      _isManualColumn = new BandedGridColumn();
      repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
      _endDateColumn = new BandedGridColumn();
      _costColumn = new BandedGridColumn();
      _costNextColumn = new BandedGridColumn();
      repositoryItemDateEdit1 = new RepositoryItemDateEdit();
      groupControl2 = new GroupControl();
      _repeatThrough = new TextEdit();
      _repeatCount = new SpinEdit();
      labelControl11 = new LabelControl();
      _labelRowsThrogh = new LabelControl();
      _labelTheFirst = new LabelControl();
      _dayChangeLabel = new LabelControl();
      groupControl1 = new GroupControl();
      _demandYearly = new CheckEdit();
      _demandLikeConsumption = new CheckEdit();
      _timePeriods = new LookUpEdit();
      _labelPeriod = new LabelControl();
      _modifiersTab = new XtraTabPage();
      _modifiersGrid = new BaseGridControl();
      _modifiersGridView = new BandedGridView();
      gridBand1 = new GridBand();
      _nameBandedGridColumn = new BandedGridColumn();
      repositoryItemCheckEdit2 = new RepositoryItemCheckEdit();
      gridView1 = new GridView();
      panelControl1 = new PanelControl();
      labelControl6 = new LabelControl();
      panel1 = new Panel();
      ((ISupportInitialize) xtraTabControl1).BeginInit();
      xtraTabControl1.SuspendLayout();
      _setupTab.SuspendLayout();
      xtraScrollableControl1.SuspendLayout();
      flowLayoutPanel1.SuspendLayout();
      ((ISupportInitialize) _groupHeader).BeginInit();
      _groupHeader.SuspendLayout();
      ((ISupportInitialize) _endDate.Properties.CalendarTimeProperties).BeginInit();
      ((ISupportInitialize) _endDate.Properties).BeginInit();
      ((ISupportInitialize) _utility.Properties).BeginInit();
      ((ISupportInitialize) _startDate.Properties.CalendarTimeProperties).BeginInit();
      ((ISupportInitialize) _startDate.Properties).BeginInit();
      ((ISupportInitialize) _name.Properties).BeginInit();
      panel4.SuspendLayout();
      ((ISupportInitialize) _groupSetup).BeginInit();
      _groupSetup.SuspendLayout();
      ((ISupportInitialize) _costsOnlyMode.Properties).BeginInit();
      ((ISupportInitialize) _utilityCost.Properties).BeginInit();
      ((ISupportInitialize) _groupSpecOption).BeginInit();
      _groupSpecOption.SuspendLayout();
      ((ISupportInitialize) _manualRegression.Properties).BeginInit();
      ((ISupportInitialize) _manualDirect.Properties).BeginInit();
      ((ISupportInitialize) _groupNotes).BeginInit();
      _groupNotes.SuspendLayout();
      ((ISupportInitialize) _notes.Properties).BeginInit();
      _historyTab.SuspendLayout();
      ((ISupportInitialize) _historyGrid).BeginInit();
      ((ISupportInitialize) _historyGridView).BeginInit();
      ((ISupportInitialize) repositoryItemCheckEdit1).BeginInit();
      ((ISupportInitialize) repositoryItemDateEdit1).BeginInit();
      ((ISupportInitialize) repositoryItemDateEdit1.CalendarTimeProperties).BeginInit();
      ((ISupportInitialize) groupControl2).BeginInit();
      groupControl2.SuspendLayout();
      ((ISupportInitialize) _repeatThrough.Properties).BeginInit();
      ((ISupportInitialize) _repeatCount.Properties).BeginInit();
      ((ISupportInitialize) groupControl1).BeginInit();
      groupControl1.SuspendLayout();
      ((ISupportInitialize) _demandYearly.Properties).BeginInit();
      ((ISupportInitialize) _demandLikeConsumption.Properties).BeginInit();
      ((ISupportInitialize) _timePeriods.Properties).BeginInit();
      _modifiersTab.SuspendLayout();
      ((ISupportInitialize) _modifiersGrid).BeginInit();
      ((ISupportInitialize) _modifiersGridView).BeginInit();
      ((ISupportInitialize) repositoryItemCheckEdit2).BeginInit();
      ((ISupportInitialize) gridView1).BeginInit();
      ((ISupportInitialize) panelControl1).BeginInit();
      panelControl1.SuspendLayout();
      panel1.SuspendLayout();
      SuspendLayout();
      // 
      // _labelName
      // 
      _labelName.Appearance.Font = (Font) resources.GetObject("_labelName.Appearance.Font");
      resources.ApplyResources(_labelName, "_labelName");
      _labelName.Name = "_labelName";
      // 
      // xtraTabControl1
      // 
      resources.ApplyResources(xtraTabControl1, "xtraTabControl1");
      xtraTabControl1.Name = "xtraTabControl1";
      xtraTabControl1.SelectedTabPage = _setupTab;
      xtraTabControl1.TabPages.AddRange(new XtraTabPage[] { _setupTab, _historyTab, _modifiersTab });
      xtraTabControl1.KeyDown += xtraTabControl1_KeyDown;
      xtraTabControl1.PreviewKeyDown += MeasureView_PreviewKeyDown;
      // 
      // _setupTab
      // 
      _setupTab.Controls.Add(xtraScrollableControl1);
      _setupTab.Name = "_setupTab";
      resources.ApplyResources(_setupTab, "_setupTab");
      // 
      // xtraScrollableControl1
      // 
      xtraScrollableControl1.Controls.Add(flowLayoutPanel1);
      resources.ApplyResources(xtraScrollableControl1, "xtraScrollableControl1");
      xtraScrollableControl1.Name = "xtraScrollableControl1";
      // 
      // flowLayoutPanel1
      // 
      flowLayoutPanel1.Controls.Add(_groupHeader);
      flowLayoutPanel1.Controls.Add(panel4);
      flowLayoutPanel1.Controls.Add(_groupNotes);
      resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
      flowLayoutPanel1.Name = "flowLayoutPanel1";
      // 
      // _groupHeader
      // 
      _groupHeader.Controls.Add(_endLabel);
      _groupHeader.Controls.Add(labelControl8);
      _groupHeader.Controls.Add(_endDate);
      _groupHeader.Controls.Add(_startLabel);
      _groupHeader.Controls.Add(_utility);
      _groupHeader.Controls.Add(_startDate);
      _groupHeader.Controls.Add(labelControlUtility);
      _groupHeader.Controls.Add(_name);
      _groupHeader.Controls.Add(labelControlName);
      resources.ApplyResources(_groupHeader, "_groupHeader");
      _groupHeader.Name = "_groupHeader";
      _groupHeader.ShowCaption = false;
      // 
      // _endLabel
      // 
      resources.ApplyResources(_endLabel, "_endLabel");
      _endLabel.Name = "_endLabel";
      // 
      // labelControl8
      // 
      resources.ApplyResources(labelControl8, "labelControl8");
      labelControl8.Name = "labelControl8";
      // 
      // _endDate
      // 
      resources.ApplyResources(_endDate, "_endDate");
      _endDate.Name = "_endDate";
      _endDate.Properties.Buttons.AddRange(new EditorButton[] {
        new EditorButton((ButtonPredefines) resources.GetObject("_endDate.Properties.Buttons"))});
      _endDate.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
        new EditorButton()});
      _endDate.Properties.Mask.MaskType = (MaskType) resources.GetObject("_endDate.Properties.Mask.MaskType");
      // 
      // _startLabel
      // 
      resources.ApplyResources(_startLabel, "_startLabel");
      _startLabel.Name = "_startLabel";
      // 
      // _utility
      // 
      resources.ApplyResources(_utility, "_utility");
      _utility.Name = "_utility";
      // 
      // _startDate
      // 
      resources.ApplyResources(_startDate, "_startDate");
      _startDate.Name = "_startDate";
      _startDate.Properties.Buttons.AddRange(new EditorButton[] {
        new EditorButton((ButtonPredefines) resources.GetObject("_startDate.Properties.Buttons"))});
      _startDate.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
        new EditorButton()});
      _startDate.Properties.Mask.MaskType = (MaskType) resources.GetObject("_startDate.Properties.Mask.MaskType");
      // 
      // labelControlUtility
      // 
      resources.ApplyResources(labelControlUtility, "labelControlUtility");
      labelControlUtility.Name = "labelControlUtility";
      // 
      // _name
      // 
      resources.ApplyResources(_name, "_name");
      _name.Name = "_name";
      // 
      // labelControlName
      // 
      resources.ApplyResources(labelControlName, "labelControlName");
      labelControlName.Name = "labelControlName";
      // 
      // panel4
      // 
      resources.ApplyResources(panel4, "panel4");
      panel4.Controls.Add(_groupSetup);
      panel4.Controls.Add(_groupSpecOption);
      panel4.Name = "panel4";
      // 
      // _groupSetup
      // 
      _groupSetup.Controls.Add(_costsOnlyMode);
      _groupSetup.Controls.Add(_utilityCost);
      resources.ApplyResources(_groupSetup, "_groupSetup");
      _groupSetup.Name = "_groupSetup";
      // 
      // _costsOnlyMode
      // 
      resources.ApplyResources(_costsOnlyMode, "_costsOnlyMode");
      _costsOnlyMode.Name = "_costsOnlyMode";
      _costsOnlyMode.Properties.AllowHtmlDraw = DefaultBoolean.True;
      _costsOnlyMode.Properties.Appearance.Options.UseTextOptions = true;
      _costsOnlyMode.Properties.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
      _costsOnlyMode.Properties.Caption = resources.GetString("_costsOnlyMode.Properties.Caption");
      _costsOnlyMode.CheckedChanged += _costsOnlyMode_CheckedChanged;
      _costsOnlyMode.Modified += _costsOnlyMode_Modified;
      // 
      // _utilityCost
      // 
      resources.ApplyResources(_utilityCost, "_utilityCost");
      _utilityCost.Name = "_utilityCost";
      _utilityCost.Properties.Caption = resources.GetString("_utilityCost.Properties.Caption");
      _utilityCost.CheckedChanged += _utilityCost_CheckedChanged;
      _utilityCost.Modified += _utilityCost_Modified;
      // 
      // _groupSpecOption
      // 
      resources.ApplyResources(_groupSpecOption, "_groupSpecOption");
      _groupSpecOption.Controls.Add(_manualRegression);
      _groupSpecOption.Controls.Add(_manualDirect);
      _groupSpecOption.Name = "_groupSpecOption";
      // 
      // _manualRegression
      // 
      resources.ApplyResources(_manualRegression, "_manualRegression");
      _manualRegression.AutoSizeInLayoutControl = true;
      _manualRegression.Name = "_manualRegression";
      _manualRegression.Properties.Appearance.Options.UseTextOptions = true;
      _manualRegression.Properties.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
      _manualRegression.Properties.Caption = resources.GetString("_manualRegression.Properties.Caption");
      _manualRegression.Properties.CheckStyle = CheckStyles.Radio;
      _manualRegression.Properties.RadioGroupIndex = 1;
      _manualRegression.TabStop = false;
      // 
      // _manualDirect
      // 
      resources.ApplyResources(_manualDirect, "_manualDirect");
      _manualDirect.AutoSizeInLayoutControl = true;
      _manualDirect.Name = "_manualDirect";
      _manualDirect.Properties.Appearance.Options.UseTextOptions = true;
      _manualDirect.Properties.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
      _manualDirect.Properties.Caption = resources.GetString("_manualDirect.Properties.Caption");
      _manualDirect.Properties.CheckStyle = CheckStyles.Radio;
      _manualDirect.Properties.RadioGroupIndex = 1;
      _manualDirect.TabStop = false;
      // 
      // _groupNotes
      // 
      _groupNotes.Controls.Add(_notes);
      resources.ApplyResources(_groupNotes, "_groupNotes");
      _groupNotes.Name = "_groupNotes";
      // 
      // _notes
      // 
      resources.ApplyResources(_notes, "_notes");
      _notes.Name = "_notes";
      _notes.EditValueChanged += _notes_EditValueChanged;
      _notes.Modified += _notes_Modified;
      // 
      // _historyTab
      // 
      _historyTab.Controls.Add(_historyGrid);
      _historyTab.Controls.Add(groupControl2);
      _historyTab.Controls.Add(groupControl1);
      _historyTab.Name = "_historyTab";
      resources.ApplyResources(_historyTab, "_historyTab");
      // 
      // _historyGrid
      // 
      resources.ApplyResources(_historyGrid, "_historyGrid");
      _historyGrid.IsViewUpdating = false;
      _historyGrid.MainView = _historyGridView;
      _historyGrid.Name = "_historyGrid";
      _historyGrid.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemCheckEdit1, repositoryItemDateEdit1 });
      _historyGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { _historyGridView });
      _historyGrid.ProcessGridKey += _historyGrid_ProcessGridKey;
      _historyGrid.PreviewKeyDown += MeasureView_PreviewKeyDown;
      // 
      // _historyGridView
      // 
      _historyGridView.Appearance.EvenRow.BackColor = (Color) resources.GetObject("_historyGridView.Appearance.EvenRow.BackColor");
      _historyGridView.Bands.AddRange(new GridBand[] { gridBandMain });
      _historyGridView.Columns.AddRange(new BandedGridColumn[] { _isManualColumn, _endDateColumn, _costColumn, _costNextColumn });
      _historyGridView.GridControl = _historyGrid;
      _historyGridView.Name = "_historyGridView";
      _historyGridView.OptionsCustomization.AllowColumnMoving = false;
      _historyGridView.OptionsCustomization.AllowQuickHideColumns = false;
      _historyGridView.OptionsNavigation.UseTabKey = false;
      _historyGridView.OptionsSelection.MultiSelect = true;
      _historyGridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
      _historyGridView.OptionsView.ColumnAutoWidth = false;
      _historyGridView.OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.True;
      _historyGridView.OptionsView.EnableAppearanceEvenRow = true;
      _historyGridView.OptionsView.ShowGroupPanel = false;
      _historyGridView.RowCellClick += _historyGridView_RowCellClick;
      _historyGridView.CustomDrawCell += _historyGridView_CustomDrawCell;
      // 
      // gridBandMain
      // 
      gridBandMain.Columns.Add(_isManualColumn);
      gridBandMain.Columns.Add(_endDateColumn);
      gridBandMain.Columns.Add(_costColumn);
      gridBandMain.Columns.Add(_costNextColumn);
      resources.ApplyResources(gridBandMain, "gridBandMain");
      gridBandMain.VisibleIndex = 0;
      // 
      // _isManualColumn
      // 
      resources.ApplyResources(_isManualColumn, "_isManualColumn");
      _isManualColumn.ColumnEdit = repositoryItemCheckEdit1;
      _isManualColumn.FieldName = "IsManual";
      _isManualColumn.Name = "_isManualColumn";
      _isManualColumn.OptionsColumn.AllowShowHide = false;
      // 
      // repositoryItemCheckEdit1
      // 
      resources.ApplyResources(repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
      repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
      // 
      // _endDateColumn
      // 
      resources.ApplyResources(_endDateColumn, "_endDateColumn");
      _endDateColumn.FieldName = "EndDate";
      _endDateColumn.MinWidth = 70;
      _endDateColumn.Name = "_endDateColumn";
      _endDateColumn.OptionsColumn.AllowEdit = false;
      _endDateColumn.OptionsColumn.AllowMove = false;
      _endDateColumn.OptionsColumn.AllowShowHide = false;
      _endDateColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
      _endDateColumn.OptionsColumn.ReadOnly = true;
      _endDateColumn.OptionsColumn.TabStop = false;
      // 
      // _costColumn
      // 
      resources.ApplyResources(_costColumn, "_costColumn");
      _costColumn.DisplayFormat.FormatString = "n0";
      _costColumn.DisplayFormat.FormatType = FormatType.Numeric;
      _costColumn.FieldName = "Cost";
      _costColumn.MinWidth = 80;
      _costColumn.Name = "_costColumn";
      _costColumn.OptionsColumn.AllowShowHide = false;
      // 
      // _costNextColumn
      // 
      resources.ApplyResources(_costNextColumn, "_costNextColumn");
      _costNextColumn.DisplayFormat.FormatString = "n0";
      _costNextColumn.DisplayFormat.FormatType = FormatType.Numeric;
      _costNextColumn.FieldName = "CostNext";
      _costNextColumn.MinWidth = 80;
      _costNextColumn.Name = "_costNextColumn";
      _costNextColumn.OptionsColumn.AllowShowHide = false;
      // 
      // repositoryItemDateEdit1
      // 
      resources.ApplyResources(repositoryItemDateEdit1, "repositoryItemDateEdit1");
      repositoryItemDateEdit1.Buttons.AddRange(new EditorButton[] {
        new EditorButton((ButtonPredefines) resources.GetObject("repositoryItemDateEdit1.Buttons"))});
      repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
        new EditorButton((ButtonPredefines) resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Buttons"))});
      repositoryItemDateEdit1.Mask.MaskType = (MaskType) resources.GetObject("repositoryItemDateEdit1.Mask.MaskType");
      repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
      // 
      // groupControl2
      // 
      groupControl2.Controls.Add(_repeatThrough);
      groupControl2.Controls.Add(_repeatCount);
      groupControl2.Controls.Add(labelControl11);
      groupControl2.Controls.Add(_labelRowsThrogh);
      groupControl2.Controls.Add(_labelTheFirst);
      groupControl2.Controls.Add(_dayChangeLabel);
      resources.ApplyResources(groupControl2, "groupControl2");
      groupControl2.Name = "groupControl2";
      groupControl2.ShowCaption = false;
      // 
      // _repeatThrough
      // 
      resources.ApplyResources(_repeatThrough, "_repeatThrough");
      _repeatThrough.Name = "_repeatThrough";
      _repeatThrough.Properties.DisplayFormat.FormatString = "d";
      _repeatThrough.Properties.DisplayFormat.FormatType = FormatType.DateTime;
      _repeatThrough.CustomDisplayText += _repeatThrough_CustomDisplayText;
      // 
      // _repeatCount
      // 
      resources.ApplyResources(_repeatCount, "_repeatCount");
      _repeatCount.Name = "_repeatCount";
      _repeatCount.Properties.Buttons.AddRange(new EditorButton[] {
        new EditorButton((ButtonPredefines) resources.GetObject("_repeatCount.Properties.Buttons"))});
      _repeatCount.Properties.IsFloatValue = false;
      _repeatCount.Properties.Mask.EditMask = resources.GetString("_repeatCount.Properties.Mask.EditMask");
      _repeatCount.EditValueChanging += _repeatCount_EditValueChanging;
      // 
      // labelControl11
      // 
      resources.ApplyResources(labelControl11, "labelControl11");
      labelControl11.Name = "labelControl11";
      // 
      // _labelRowsThrogh
      // 
      resources.ApplyResources(_labelRowsThrogh, "_labelRowsThrogh");
      _labelRowsThrogh.Name = "_labelRowsThrogh";
      // 
      // _labelTheFirst
      // 
      resources.ApplyResources(_labelTheFirst, "_labelTheFirst");
      _labelTheFirst.Name = "_labelTheFirst";
      // 
      // _dayChangeLabel
      // 
      resources.ApplyResources(_dayChangeLabel, "_dayChangeLabel");
      _dayChangeLabel.Name = "_dayChangeLabel";
      // 
      // groupControl1
      // 
      groupControl1.Controls.Add(_demandYearly);
      groupControl1.Controls.Add(_demandLikeConsumption);
      groupControl1.Controls.Add(_timePeriods);
      groupControl1.Controls.Add(_labelPeriod);
      resources.ApplyResources(groupControl1, "groupControl1");
      groupControl1.Name = "groupControl1";
      groupControl1.ShowCaption = false;
      groupControl1.TabStop = true;
      // 
      // _demandYearly
      // 
      _demandYearly.AutoSizeInLayoutControl = true;
      resources.ApplyResources(_demandYearly, "_demandYearly");
      _demandYearly.Name = "_demandYearly";
      _demandYearly.Properties.Appearance.Options.UseTextOptions = true;
      _demandYearly.Properties.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
      _demandYearly.Properties.Caption = resources.GetString("_demandYearly.Properties.Caption");
      _demandYearly.Properties.CheckStyle = CheckStyles.Radio;
      _demandYearly.Properties.RadioGroupIndex = 2;
      _demandYearly.TabStop = false;
      // 
      // _demandLikeConsumption
      // 
      _demandLikeConsumption.AutoSizeInLayoutControl = true;
      resources.ApplyResources(_demandLikeConsumption, "_demandLikeConsumption");
      _demandLikeConsumption.Name = "_demandLikeConsumption";
      _demandLikeConsumption.Properties.Appearance.Options.UseTextOptions = true;
      _demandLikeConsumption.Properties.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
      _demandLikeConsumption.Properties.Caption = resources.GetString("_demandLikeConsumption.Properties.Caption");
      _demandLikeConsumption.Properties.CheckStyle = CheckStyles.Radio;
      _demandLikeConsumption.Properties.RadioGroupIndex = 2;
      _demandLikeConsumption.TabStop = false;
      // 
      // _timePeriods
      // 
      resources.ApplyResources(_timePeriods, "_timePeriods");
      _timePeriods.Name = "_timePeriods";
      _timePeriods.Properties.Buttons.AddRange(new EditorButton[] {
        new EditorButton((ButtonPredefines) resources.GetObject("_timePeriods.Properties.Buttons"))});
      _timePeriods.EditValueChanged += _timePeriods_EditValueChanged;
      _timePeriods.Modified += _timePeriods_Modified;
      _timePeriods.EditValueChanging += _timePeriods_EditValueChanging;
      // 
      // _labelPeriod
      // 
      resources.ApplyResources(_labelPeriod, "_labelPeriod");
      _labelPeriod.Name = "_labelPeriod";
      // 
      // _modifiersTab
      // 
      _modifiersTab.Controls.Add(_modifiersGrid);
      _modifiersTab.Controls.Add(panelControl1);
      _modifiersTab.Name = "_modifiersTab";
      resources.ApplyResources(_modifiersTab, "_modifiersTab");
      // 
      // _modifiersGrid
      // 
      resources.ApplyResources(_modifiersGrid, "_modifiersGrid");
      _modifiersGrid.IsViewUpdating = false;
      _modifiersGrid.MainView = _modifiersGridView;
      _modifiersGrid.Name = "_modifiersGrid";
      _modifiersGrid.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemCheckEdit2 });
      _modifiersGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { _modifiersGridView, gridView1 });
      _modifiersGrid.ProcessGridKey += xtraTabControl1_KeyDown;
      _modifiersGrid.PreviewKeyDown += MeasureView_PreviewKeyDown;
      // 
      // _modifiersGridView
      // 
      _modifiersGridView.Appearance.EvenRow.BackColor = (Color) resources.GetObject("_modifiersGridView.Appearance.EvenRow.BackColor");
      _modifiersGridView.Bands.AddRange(new GridBand[] { gridBand1 });
      _modifiersGridView.Columns.AddRange(new BandedGridColumn[] { _nameBandedGridColumn });
      _modifiersGridView.GridControl = _modifiersGrid;
      _modifiersGridView.Name = "_modifiersGridView";
      _modifiersGridView.OptionsCustomization.AllowColumnMoving = false;
      _modifiersGridView.OptionsCustomization.AllowQuickHideColumns = false;
      _modifiersGridView.OptionsNavigation.UseTabKey = false;
      _modifiersGridView.OptionsSelection.MultiSelect = true;
      _modifiersGridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
      _modifiersGridView.OptionsView.ColumnAutoWidth = false;
      _modifiersGridView.OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.True;
      _modifiersGridView.OptionsView.EnableAppearanceEvenRow = true;
      _modifiersGridView.OptionsView.ShowGroupPanel = false;
      // 
      // gridBand1
      // 
      gridBand1.Columns.Add(_nameBandedGridColumn);
      resources.ApplyResources(gridBand1, "gridBand1");
      gridBand1.VisibleIndex = 0;
      // 
      // _nameBandedGridColumn
      // 
      resources.ApplyResources(_nameBandedGridColumn, "_nameBandedGridColumn");
      _nameBandedGridColumn.FieldName = "Name";
      _nameBandedGridColumn.Name = "_nameBandedGridColumn";
      _nameBandedGridColumn.OptionsColumn.AllowShowHide = false;
      // 
      // repositoryItemCheckEdit2
      // 
      resources.ApplyResources(repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
      repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
      // 
      // gridView1
      // 
      gridView1.GridControl = _modifiersGrid;
      gridView1.Name = "gridView1";
      // 
      // panelControl1
      // 
      panelControl1.Controls.Add(labelControl6);
      resources.ApplyResources(panelControl1, "panelControl1");
      panelControl1.Name = "panelControl1";
      // 
      // labelControl6
      // 
      resources.ApplyResources(labelControl6, "labelControl6");
      labelControl6.Name = "labelControl6";
      // 
      // panel1
      // 
      panel1.BackColor = Color.Transparent;
      panel1.Controls.Add(_labelName);
      resources.ApplyResources(panel1, "panel1");
      panel1.Name = "panel1";
      // 
      // MeasureView
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(xtraTabControl1);
      Controls.Add(panel1);
      Name = "MeasureView";
      PreviewKeyDown += MeasureView_PreviewKeyDown;
      ((ISupportInitialize) xtraTabControl1).EndInit();
      xtraTabControl1.ResumeLayout(false);
      _setupTab.ResumeLayout(false);
      xtraScrollableControl1.ResumeLayout(false);
      flowLayoutPanel1.ResumeLayout(false);
      flowLayoutPanel1.PerformLayout();
      ((ISupportInitialize) _groupHeader).EndInit();
      _groupHeader.ResumeLayout(false);
      _groupHeader.PerformLayout();
      ((ISupportInitialize) _endDate.Properties.CalendarTimeProperties).EndInit();
      ((ISupportInitialize) _endDate.Properties).EndInit();
      ((ISupportInitialize) _utility.Properties).EndInit();
      ((ISupportInitialize) _startDate.Properties.CalendarTimeProperties).EndInit();
      ((ISupportInitialize) _startDate.Properties).EndInit();
      ((ISupportInitialize) _name.Properties).EndInit();
      panel4.ResumeLayout(false);
      ((ISupportInitialize) _groupSetup).EndInit();
      _groupSetup.ResumeLayout(false);
      ((ISupportInitialize) _costsOnlyMode.Properties).EndInit();
      ((ISupportInitialize) _utilityCost.Properties).EndInit();
      ((ISupportInitialize) _groupSpecOption).EndInit();
      _groupSpecOption.ResumeLayout(false);
      ((ISupportInitialize) _manualRegression.Properties).EndInit();
      ((ISupportInitialize) _manualDirect.Properties).EndInit();
      ((ISupportInitialize) _groupNotes).EndInit();
      _groupNotes.ResumeLayout(false);
      ((ISupportInitialize) _notes.Properties).EndInit();
      _historyTab.ResumeLayout(false);
      ((ISupportInitialize) _historyGrid).EndInit();
      ((ISupportInitialize) _historyGridView).EndInit();
      ((ISupportInitialize) repositoryItemCheckEdit1).EndInit();
      ((ISupportInitialize) repositoryItemDateEdit1.CalendarTimeProperties).EndInit();
      ((ISupportInitialize) repositoryItemDateEdit1).EndInit();
      ((ISupportInitialize) groupControl2).EndInit();
      groupControl2.ResumeLayout(false);
      groupControl2.PerformLayout();
      ((ISupportInitialize) _repeatThrough.Properties).EndInit();
      ((ISupportInitialize) _repeatCount.Properties).EndInit();
      ((ISupportInitialize) groupControl1).EndInit();
      groupControl1.ResumeLayout(false);
      groupControl1.PerformLayout();
      ((ISupportInitialize) _demandYearly.Properties).EndInit();
      ((ISupportInitialize) _demandLikeConsumption.Properties).EndInit();
      ((ISupportInitialize) _timePeriods.Properties).EndInit();
      _modifiersTab.ResumeLayout(false);
      ((ISupportInitialize) _modifiersGrid).EndInit();
      ((ISupportInitialize) _modifiersGridView).EndInit();
      ((ISupportInitialize) repositoryItemCheckEdit2).EndInit();
      ((ISupportInitialize) gridView1).EndInit();
      ((ISupportInitialize) panelControl1).EndInit();
      panelControl1.ResumeLayout(false);
      panelControl1.PerformLayout();
      panel1.ResumeLayout(false);
      panel1.PerformLayout();
      ResumeLayout(false);
    }
  }
}
