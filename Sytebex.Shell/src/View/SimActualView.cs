/*
 * Shows a meter's simulated-versus-actual history in a banded grid that is rebuilt whenever the
 * bound view model raises Updated or the currency changes. The designer sets up a fixed main band
 * in InitializeComponent, and RefreshColumns adds a band per SuperHeader and a column per entry in
 * SimActualColumnList. It then wraps GridItems in a BindingProxyList whose property descriptors
 * are named to match each column's FieldName. Each descriptor finds its cell value by searching
 * the row's SimActualRowItems. Unit-change messages rewrite the captions in place, and Ctrl+Tab is
 * turned into a next-tab request.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;
using Sytebex.UI.Infrastructure.Binding;

namespace Sytebex.Shell.View
{
  public class SimActualView : BaseView
  {
    /// <summary>
    /// Dynamic columns added by the last refresh, kept so the next refresh removes exactly these
    /// and leaves the designer columns in place.
    /// </summary>
    private readonly IList<BandedGridColumn> _columns = new List<BandedGridColumn>();
    /// <summary>
    /// Bands added for SuperHeaders by the last refresh; during a refresh they are also looked up
    /// by caption so columns sharing a SuperHeader share one band.
    /// </summary>
    private readonly List<GridBand> _dynamicBands = new List<GridBand>();

    private SimActualViewModel _viewModel;
    private readonly GridControlContextMenu _contextMenu;
    private GridViewShortKeyHandler _shortKeyHandler;

    public SimActualView()
    {
      InitializeComponent();
      _contextMenu = new GridControlContextMenu(_gridView);
      _shortKeyHandler = new GridViewShortKeyHandler(_gridView, false);

      _gridView.PopupMenuShowing += _gridView_PopupMenuShowing;

      // Binding is done on Load when the view model was assigned before the handle existed; the
      // ViewModel setter binds when it is assigned afterwards.
      Load += SimActualView_Load;

      Messages.Event.UnitOfMeterTouTypeChanged.Register(
    this,
    UnitOfMeterTouTypeChangedMessageTask
  );
      Messages.Event.CurrencyChanged.Register(
        this,
        CurrencyChangedTask);
    }

    private void SimActualView_Load(object sender, EventArgs e)
    {
      // A designer-hosted instance has no view model to bind.
      if (DesignMode) { return; }
      BindViewModel();
    }

    /// <summary>
    /// The view model rebuilds its column list first, because RefreshColumns reads
    /// SimActualColumnList; the reverse order would rebuild the grid from the old list.
    /// </summary>
    private void CurrencyChangedTask(CurrencyChangedMessage msg)
    {
      ViewModel.ResetSimActualColumns();
      RefreshColumns();
    }

    private void _gridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
      // Only row context menus get the custom items; other menu types keep the grid's defaults.
      if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row)
        _contextMenu.CreatelMenuItems(e.Menu, DevExpress.XtraGrid.Views.Grid.GridMenuType.Row);
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SimActualViewModel ViewModel
    {
      get { return _viewModel; }
      set
      {
        // Once a view model is stored, any later assignment throws, so Updated is subscribed at
        // most once through this setter; assigning null leaves the property open to a later
        // assignment.
        if (_viewModel != null) { throw new DevelopmentException("Viewmodel already has been bound."); }
        _viewModel = value;
        if (_viewModel != null && IsHandleCreated) { BindViewModel(); }
      }
    }

    /// <summary>
    /// Collapses any multi-cell selection back to the single focused cell; it runs after every
    /// refresh.
    /// </summary>
    public void ResetSelection()
    {
      _gridView.ClearSelection();
      _gridView.SelectCell(_gridView.FocusedRowHandle, _gridView.FocusedColumn);
    }

    private void ViewModel_Updated(object sender, EventArgs e)
    {
      // Updates that arrive before the handle exists are ignored, since there is no grid yet to
      // rebuild.
      if (DesignMode || !IsHandleCreated) return;
      RefreshColumns();
      ResetSelection();
    }

    private void BindViewModel()
    {
      ViewModel.Updated += ViewModel_Updated;
    }

    /// <summary>
    /// Changes captions only, without a full refresh; the next RefreshColumns sets them again from
    /// the meter's own display units.
    /// </summary>
    private void UnitOfMeterTouTypeChangedMessageTask(UnitOfMeterTouTypeChangedMessage msg)
    {
      var unit = msg.NewUnit;
      // A null unit does nothing, and a unit type outside the six listed cases leaves every
      // caption as it was.
      if (unit == null) return;
      // Only the captions for the unit's group change. Energy, Volume and WaterConsumption update the
      // consumption columns, and the other kinds update the demand columns.
      switch (unit.UnitType)
      {
        case UnitType.Energy:
        case UnitType.Volume:
        case UnitType.WaterConsumption:
          _consumptionRate.Caption = $"{CacheManager.ProjectSettings.CurrencySymbol}/{unit.Symbol}";
          _minConsColumn.Caption = $"Min {unit.Symbol} {CacheManager.ProjectSettings.CurrencySymbol}";
          _maxConsColumn.Caption = $"Max {unit.Symbol} {CacheManager.ProjectSettings.CurrencySymbol}";
          break;

        case UnitType.Power:
        case UnitType.WaterDemand:
        case UnitType.WasteDemand:
          _demandRate.Caption = $"{CacheManager.ProjectSettings.CurrencySymbol}/{unit.Symbol}";
          _minDemdColumn.Caption = $"Min {unit.Symbol} {CacheManager.ProjectSettings.CurrencySymbol}";
          _maxDemdColumn.Caption = $"Max {unit.Symbol} {CacheManager.ProjectSettings.CurrencySymbol}";
          break;
      }
    }

    private void RefreshColumns()
    {
      // With no meter there is nothing to build, so the grid keeps its previous columns and data
      // source.
      if (ViewModel?.Meter == null) { return; }

      // Batches all band and column changes so the grid redraws once, at EndUpdate.
      _gridView.BeginUpdate();

      string currency = CacheManager.ProjectSettings.CurrencySymbol;
      foreach (BandedGridColumn col in _gridView.Columns)
      {
      // Only Caption is rewritten, so the "$" placeholder stays in CustomizationCaption and each
      // refresh applies the current currency again; for example, "Total $" with currency "€"
      // becomes "Total €".
      if (col.CustomizationCaption.Contains("$")) col.Caption = col.CustomizationCaption.Replace("$", currency);
      }

      // Removing the previous refresh's bands and columns first stops repeated refreshes from
      // stacking duplicates; the lists are then cleared to match the grid.
      foreach (var band in _dynamicBands)
        _gridView.Bands.Remove(band);

      foreach (var column in _columns)
        _gridView.Columns.Remove(column);

      _columns.Clear();
      _dynamicBands.Clear();

      // Visibility of the fixed cost columns is computed again on every refresh from the view
      // model and the meter.
      _minConsColumn.Visible = ViewModel.MinConsumptionCostVisible;
      _minDemdColumn.Visible = ViewModel.MinDemandCostVisible;
      _maxConsColumn.Visible = ViewModel.MaxConsumptionCostVisible;
      _maxDemdColumn.Visible = ViewModel.MaxDemandCostVisible;
      // Misc shows only if the meter has it and pricing is UtilityRate or adjusts misc. Credit follows
      // the same rule, and Tax requires UtilityRate.
      _miscColumn.Visible = ViewModel.Meter.HasMisc &&
                            (ViewModel.Meter.PricingMode == PricingModeKind.UtilityRate
                             || ViewModel.Meter.IsPricingAdjustMisc);
      _creditColumn.Visible = ViewModel.Meter.HasCredit &&
                              (ViewModel.Meter.PricingMode == PricingModeKind.UtilityRate
                               || ViewModel.Meter.IsPricingAdjustCredit);
      _taxColumn.Visible = ViewModel.Meter.HasTax &&
                            ViewModel.Meter.PricingMode == PricingModeKind.UtilityRate;
      // The demand rate column is shown only in AverageUtility pricing mode.
      _demandRate.Visible = ViewModel.Meter.PricingMode == PricingModeKind.AverageUtility;
      // The indexer requires the meter to have a Consumption entry in MeterTouTypes. The demand
      // captions are set only when a Demand entry exists.
      string consumptionSymbol = ViewModel.Meter.MeterTouTypes[TouType.Consumption].DisplayUnit.Symbol;
      _consumptionRate.Caption = $"{CacheManager.ProjectSettings.CurrencySymbol}/{consumptionSymbol}";
      _minConsColumn.Caption = $"Min {consumptionSymbol} {CacheManager.ProjectSettings.CurrencySymbol}";
      _maxConsColumn.Caption = $"Max {consumptionSymbol} {CacheManager.ProjectSettings.CurrencySymbol}";
      if (ViewModel.Meter.MeterTouTypes.Keys.Contains(TouType.Demand))
      {
        string demandSymbol = ViewModel.Meter.MeterTouTypes[TouType.Demand].DisplayUnit.Symbol;
        _demandRate.Caption = $"{CacheManager.ProjectSettings.CurrencySymbol}/{demandSymbol}";
        _minDemdColumn.Caption = $"Min {demandSymbol} {CacheManager.ProjectSettings.CurrencySymbol}";
        _maxDemdColumn.Caption = $"Max {demandSymbol} {CacheManager.ProjectSettings.CurrencySymbol}";
      }

      GridBand currentBand = null;
      foreach (var simActualColumn in ViewModel.SimActualColumnList)
      {
        // Reuses the band with the same caption when one exists. For SuperHeaders A, B, A this
        // gives two bands, and band A holds the first and third columns.
        currentBand = _dynamicBands.Where(x => x.Caption.Equals(simActualColumn.SuperHeader)).FirstOrDefault();
        if (currentBand == null)
        {
          currentBand = new GridBand
          {
            Caption = simActualColumn.SuperHeader
          };

          _dynamicBands.Add(currentBand);
          _gridView.Bands.Add(currentBand);
        }

        // Width is copied from the Total column. FieldName must equal a descriptor name added
        // later in this method for the column to receive data, and Tag keeps the source column
        // definition.
        var column = new BandedGridColumn
        {
          Caption = simActualColumn.Caption,
          UnboundType = UnboundColumnType.Bound,
          Tag = simActualColumn,
          Visible = true,
          Name = "Column" + simActualColumn.FieldName,
          FieldName = simActualColumn.FieldName,
          MinWidth = _totalColumn.MinWidth,
          Width = _totalColumn.Width,
        };

        // Costs show two decimals, and PF usage index 0 shows as a percentage with one decimal.
        // BilledDemand takes the Demand unit's format, and other columns take their own TOU type's
        // unit format; the fixed pattern is used when the meter has no such entry.
        if (simActualColumn.IsCost)
        {
          column.DisplayFormat.FormatType = FormatType.Numeric;
          column.DisplayFormat.FormatString = "n2";
        }
        else if(simActualColumn.TouType == TouType.PF && simActualColumn.UsageIndex == 0)
        {          
          column.DisplayFormat.FormatType = FormatType.Numeric;
          column.DisplayFormat.FormatString = "p1";
        }
        else if(simActualColumn.TouType == TouType.BilledDemand)
        {
            column.DisplayFormat.FormatType = FormatType.Custom;
            Unit demandUnit = ViewModel.Meter.MeterTouTypes.Keys.Contains(TouType.Demand) ? 
                ViewModel.Meter.MeterTouTypes[TouType.Demand].DisplayUnit : null;
            column.DisplayFormat.FormatString = demandUnit != null ? demandUnit.DisplayFormat :
                "###,###,###,##0.##";
        }
        else
        {
            column.DisplayFormat.FormatType = FormatType.Custom;
            Unit unit = ViewModel.Meter.MeterTouTypes.Keys.Contains(simActualColumn.TouType) ? 
                ViewModel.Meter.MeterTouTypes[simActualColumn.TouType].DisplayUnit : null;
            column.DisplayFormat.FormatString = unit != null ? unit.DisplayFormat :
                "###,###,###,##0.##";
        }

        column.OptionsColumn.AllowEdit = false;
        column.OptionsColumn.ReadOnly = true;
        
        column.AppearanceHeader.TextOptions.VAlignment = VertAlignment.Center;
        column.OptionsColumn.AllowSort = DefaultBoolean.False;
        column.OptionsColumn.AllowShowHide = false;

        // Recording the column in _columns is what lets the next refresh remove it.
        currentBand.Columns.Add(column);
        _columns.Add(column);
      }

      // The fixed descriptor names match the FieldName values of the designer columns; the dynamic
      // ones follow below.
      var bindingList = new BindingProxyList<SimActualHistoryRow>(ViewModel.GridItems);
      bindingList.AddPropertyDescriptor("EndDate", row => row.EndDate);
      bindingList.AddPropertyDescriptor("Total", row => row.Total);
      bindingList.AddPropertyDescriptor("Misc", row => row.Misc);
      bindingList.AddPropertyDescriptor("Credit", row => row.Credit);
      bindingList.AddPropertyDescriptor("Tax", row => row.Tax);
      bindingList.AddPropertyDescriptor("MinConsumption", row => row.MinConsumption);
      bindingList.AddPropertyDescriptor("MinDemand", row => row.MinDemand);
      bindingList.AddPropertyDescriptor("MaxConsumption", row => row.MaxConsumption);
      bindingList.AddPropertyDescriptor("MaxDemand", row => row.MaxDemand);
      bindingList.AddPropertyDescriptor("ConsumptionRate", row => row.ConsumptionRate);
      bindingList.AddPropertyDescriptor("DemandRate", row => row.DemandRate);
      // For each TOU type and each period from GetTouPeriods(false), descriptor names are built as
      // type, period and "Usage" or "Cost", and they must match the FieldName values the view
      // model gives its columns.
      foreach (KeyValuePair<TouType, MeterTouType> touType in ViewModel.Meter.MeterTouTypes)
      {
          foreach (TouPeriod touPeriod in touType.Value.GetTouPeriods(false))
          {
              // The interpolated string has no format placeholders, so this is just the period's
              // text form.
              string itemTouPeriod = string.Format($"{touPeriod}");
              string costItemTouPeriod = itemTouPeriod;
              // In the SumMax period, Demand, BilledDemand and PF usage is named "Max" and cost
              // is always "Total". For example, Demand gives "DemandMaxUsage" and
              // "DemandTotalCost", while Consumption gives "ConsumptionTotalUsage".
              if (touPeriod == TouPeriod.SumMax)
              {
                  if (touType.Key == TouType.Demand || touType.Key == TouType.BilledDemand ||
                      (touType.Key == TouType.PF))
                  {
                      itemTouPeriod = "Max";
                  }
                  else { itemTouPeriod = "Total"; }

                  costItemTouPeriod = "Total";
              }

              // Each lambda captures this iteration's touType and touPeriod. First throws
              // InvalidOperationException when a row has no matching item, so every row must carry
              // an item for each bound combination.
              bindingList.AddPropertyDescriptorsFromType(
                  $"{touType.Key}{itemTouPeriod}Usage",
                  row => row.SimActualRowItems.First(
                      x => (x.TouType == touType.Key) && (x.TouPeriod == touPeriod) && (x.UsageIndex == 0) && !x.IsCost)
              );
              // PF also exposes usage indexes 2 and 3 as separate fields, alongside index
              // 0.
              if (touType.Key == TouType.PF)
              {
                  bindingList.AddPropertyDescriptorsFromType(
                      $"{touType.Key}{itemTouPeriod}Usage2",
                      row => row.SimActualRowItems.First(
                          x => (x.TouType == touType.Key) && (x.TouPeriod == touPeriod) && (x.UsageIndex == 2) && !x.IsCost)
                  );
                  bindingList.AddPropertyDescriptorsFromType(
                      $"{touType.Key}{itemTouPeriod}Usage3",
                      row => row.SimActualRowItems.First(
                          x => (x.TouType == touType.Key) && (x.TouPeriod == touPeriod) && (x.UsageIndex == 3) && !x.IsCost)
                  );
              }

              // When billed demand is shown for this period, the demand usage field reads the
              // BilledDemand item for the same period.
              bool showDemd = touType.Key == TouType.Demand && ViewModel.ShowBilledDemand(touPeriod);
              // A separate max-cost field exists only for Demand in the SumMax period, and only
              // when the view model asks for the max cost column.
              bool showMaxCost = touType.Key == TouType.Demand && touPeriod == TouPeriod.SumMax
                && ViewModel.ShowMaxCostColumn();

              if (showDemd)
              {
                  bindingList.AddPropertyDescriptorsFromType(
                      $"{TouType.BilledDemand}{itemTouPeriod}Usage",
                      row => row.SimActualRowItems.First(
                          x => (x.TouType == TouType.BilledDemand) &&
                               (x.TouPeriod == touPeriod) && !x.IsCost)
                  );
              }
              // Cost fields are bound only for TOU types with detailed cost and only when pricing
              // is not AverageTotal.
              if (touType.Value.HasDetailedCost && 
                  ViewModel.Meter.PricingMode != PricingModeKind.AverageTotal)
              {
                  // This local copy holds the possible BilledDemand substitution, so the cost
                  // lambdas below read the substituted type.
                  TouType _touType = touType.Key;
                  // With billed demand shown, demand cost fields are read from BilledDemand items
                  // instead of Demand items.
                  if (showDemd) { _touType = TouType.BilledDemand; }
                  // In SumMax with max cost shown, Demand gets both "DemandMaxCost" (the item that
                  // is not a total cost) and "DemandTotalCost" (the total cost item).
                  if (showMaxCost)
                  {
                      bindingList.AddPropertyDescriptorsFromType(
                          $"{_touType}MaxCost",
                          row => row.SimActualRowItems.First(
                              x => (x.TouType == _touType) &&
                                   (x.TouPeriod == touPeriod) && x.IsCost && !x.IsTotalCost)
                      );
                  }
                  // The SumMax period binds to the total cost item. Every other period binds to the
                  // item that is not a total cost.
                  bool _isTotalCost = (touPeriod == TouPeriod.SumMax);
                  bindingList.AddPropertyDescriptorsFromType(
                    $"{_touType}{costItemTouPeriod}Cost",
                    row => row.SimActualRowItems.First(
                        x => (x.TouType == _touType) &&
                             (x.TouPeriod == touPeriod) && x.IsCost && (x.IsTotalCost == _isTotalCost))
                  );
              }
          }
      }

      foreach (RateGroup rateGroup in ViewModel.RateGroups)
      {
        foreach (VariableCharge varCharge in rateGroup.VariableCharges)
        {
          // A charge with no period is bound to the SumMax item. The name uses the charge Id, so
          // Id 7 gives "VariableCharge7Cost", and the row item is matched by Tag equal to that Id.
          TouPeriod touPeriod = varCharge.TouPeriod.HasValue ? varCharge.TouPeriod.Value : TouPeriod.SumMax;
          bindingList.AddPropertyDescriptorsFromType($"{TouType.VariableCharge}{varCharge.Id}Cost",
                                         row => row.SimActualRowItems.First(
                                             x => (x.TouType == TouType.VariableCharge) &&
                                                  (x.TouPeriod == touPeriod) && x.IsCost &&
                                                  (x.Tag == varCharge.Id)));
        }
      }

      // The data source is assigned only after every descriptor is registered, so the grid can
      // resolve all column fields when it binds.
      _grid.DataSource = bindingList;

      // Best-fit runs after binding so widths reflect the loaded content; hidden columns keep
      // their widths.
      foreach (BandedGridColumn col in _gridView.Columns)
      {
        if (col.Visible) { col.BestFit(); }
      }

      _gridView.EndUpdate();
      _grid.Refresh();
    }

    /// <summary>
    /// Marks Ctrl+Tab as an input key so it reaches the grid instead of moving focus;
    /// _grid_ProcessGridKey then handles it.
    /// </summary>
    private void _grid_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      if (e.Control && e.KeyCode == Keys.Tab)
      {
        e.IsInputKey = true;
      }
    }

    /// <summary>
    /// Ctrl+Tab is consumed and sent as a NextTabPage request carrying this view's type, and the
    /// flag is false when Shift is also held.
    /// </summary>
    private void _grid_ProcessGridKey(object sender, KeyEventArgs e)
    {
      if (e.Control && e.KeyCode == Keys.Tab)
      {
        e.Handled = true;
        e.SuppressKeyPress = true;
        Messages.Request.NextTabPage.Send(new NextTabPageMessage(GetType(), !e.Shift));
      }
    }

    private void _gridView_MouseDown(object sender, MouseEventArgs e)
    {
      // Any mouse press clears the current cell selection.
      _gridView.ClearSelection();
    }

    private IContainer components;
    private BaseGridControl _grid;
    /// <summary>
    /// Public, unlike the other designer fields, so code outside this class can reach the grid
    /// view.
    /// </summary>
    public BandedGridView _gridView;
    private BandedGridColumn _endDateColumn;
    private BandedGridColumn _totalColumn;
    private BandedGridColumn _miscColumn;
    private BandedGridColumn _creditColumn;
    private BandedGridColumn _taxColumn;
    private RepositoryItemCheckEdit repositoryItemCheckEdit1;
    private BandedGridColumn _minConsColumn;
    private BandedGridColumn _minDemdColumn;
    private BandedGridColumn _consumptionRate;
    private BandedGridColumn _demandRate;
    private GridBand gridBandMain;
    private BandedGridColumn _maxConsColumn;
    private BandedGridColumn _maxDemdColumn;

    /// <summary>
    /// Disposes the designer's component container and then the base control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer-generated setup. Captions and the even-row colour come from resources, the view is
    /// read-only with cell multi-selection, and the grid's own Tab navigation is turned off.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(SimActualView));
      _grid = new BaseGridControl();
      _gridView = new BandedGridView();
      gridBandMain = new GridBand();
      _endDateColumn = new BandedGridColumn();
      _totalColumn = new BandedGridColumn();
      _consumptionRate = new BandedGridColumn();
      _demandRate = new BandedGridColumn();
      _minConsColumn = new BandedGridColumn();
      _minDemdColumn = new BandedGridColumn();
      _miscColumn = new BandedGridColumn();
      _creditColumn = new BandedGridColumn();
      _taxColumn = new BandedGridColumn();
      repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
      _maxConsColumn = new BandedGridColumn();
      _maxDemdColumn = new BandedGridColumn();
      ((ISupportInitialize)_grid).BeginInit();
      ((ISupportInitialize)_gridView).BeginInit();
      ((ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
      SuspendLayout();

      resources.ApplyResources(_grid, "_grid");
      _grid.IsViewUpdating = false;
      _grid.MainView = _gridView;
      _grid.Name = "_grid";
      _grid.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemCheckEdit1 });
      _grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { _gridView });
      _grid.ProcessGridKey += _grid_ProcessGridKey;
      _grid.PreviewKeyDown += _grid_PreviewKeyDown;

      _gridView.Appearance.EvenRow.BackColor = (Color)resources.GetObject("_gridView.Appearance.EvenRow.BackColor");
      _gridView.Bands.AddRange(new GridBand[] { gridBandMain });
      _gridView.Columns.AddRange(new BandedGridColumn[]
      {
        _endDateColumn, _totalColumn, _minConsColumn, _minDemdColumn, _maxConsColumn, _maxDemdColumn,
        _miscColumn, _creditColumn, _taxColumn, _consumptionRate, _demandRate
      });
      _gridView.GridControl = _grid;
      _gridView.Name = "_gridView";
      _gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
      _gridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
      _gridView.OptionsBehavior.Editable = false;
      _gridView.OptionsBehavior.ReadOnly = true;
      _gridView.OptionsCustomization.AllowColumnMoving = false;
      _gridView.OptionsCustomization.AllowQuickHideColumns = false;
      _gridView.OptionsEditForm.EditFormColumnCount = 5;
      _gridView.OptionsNavigation.UseTabKey = false;
      _gridView.OptionsSelection.MultiSelect = true;
      _gridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
      _gridView.OptionsView.ColumnAutoWidth = false;
      _gridView.OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.True;
      _gridView.OptionsView.EnableAppearanceEvenRow = true;
      _gridView.OptionsView.ShowGroupPanel = false;
      _gridView.MouseDown += _gridView_MouseDown;

      gridBandMain.Columns.Add(_endDateColumn);
      gridBandMain.Columns.Add(_totalColumn);
      gridBandMain.Columns.Add(_consumptionRate);
      gridBandMain.Columns.Add(_demandRate);
      gridBandMain.Columns.Add(_minConsColumn);
      gridBandMain.Columns.Add(_minDemdColumn);
      gridBandMain.Columns.Add(_miscColumn);
      gridBandMain.Columns.Add(_creditColumn);
      gridBandMain.Columns.Add(_taxColumn);
      resources.ApplyResources(gridBandMain, "gridBandMain");
      gridBandMain.VisibleIndex = 0;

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

      resources.ApplyResources(_totalColumn, "_totalColumn");
      _totalColumn.DisplayFormat.FormatString = "n2";
      _totalColumn.DisplayFormat.FormatType = FormatType.Numeric;
      _totalColumn.FieldName = "Total";
      _totalColumn.MinWidth = 80;
      _totalColumn.Name = "_totalColumn";
      _totalColumn.OptionsColumn.AllowEdit = false;
      _totalColumn.OptionsColumn.AllowShowHide = false;
      _totalColumn.OptionsColumn.ReadOnly = true;

      resources.ApplyResources(_consumptionRate, "_consumptionRate");
      _consumptionRate.DisplayFormat.FormatString = "n6";
      _consumptionRate.DisplayFormat.FormatType = FormatType.Numeric;
      _consumptionRate.FieldName = "ConsumptionRate";
      _consumptionRate.MinWidth = 70;
      _consumptionRate.Name = "_consumptionRate";

      resources.ApplyResources(_demandRate, "_demandRate");
      _demandRate.DisplayFormat.FormatString = "n2";
      _demandRate.DisplayFormat.FormatType = FormatType.Numeric;
      _demandRate.FieldName = "DemandRate";
      _demandRate.MinWidth = 70;
      _demandRate.Name = "_demandRate";

      resources.ApplyResources(_minConsColumn, "_minConsColumn");
      _minConsColumn.DisplayFormat.FormatString = "n2";
      _minConsColumn.DisplayFormat.FormatType = FormatType.Numeric;
      _minConsColumn.FieldName = "MinConsumption";
      _minConsColumn.MinWidth = 70;
      _minConsColumn.Name = "_minConsColumn";
      _minConsColumn.OptionsColumn.AllowShowHide = false;

      resources.ApplyResources(_minDemdColumn, "_minDemdColumn");
      _minDemdColumn.DisplayFormat.FormatString = "n2";
      _minDemdColumn.DisplayFormat.FormatType = FormatType.Numeric;
      _minDemdColumn.FieldName = "MinDemand";
      _minDemdColumn.MinWidth = 70;
      _minDemdColumn.Name = "_minDemdColumn";
      _minDemdColumn.OptionsColumn.AllowShowHide = false;

      resources.ApplyResources(_miscColumn, "_miscColumn");
      _miscColumn.DisplayFormat.FormatString = "n2";
      _miscColumn.DisplayFormat.FormatType = FormatType.Numeric;
      _miscColumn.FieldName = "Misc";
      _miscColumn.MinWidth = 70;
      _miscColumn.Name = "_miscColumn";
      _miscColumn.OptionsColumn.AllowShowHide = false;

      resources.ApplyResources(_creditColumn, "_creditColumn");
      _creditColumn.DisplayFormat.FormatString = "n2";
      _creditColumn.DisplayFormat.FormatType = FormatType.Numeric;
      _creditColumn.FieldName = "Credit";
      _creditColumn.MinWidth = 70;
      _creditColumn.Name = "_creditColumn";
      _creditColumn.OptionsColumn.AllowShowHide = false;

      resources.ApplyResources(_taxColumn, "_taxColumn");
      _taxColumn.DisplayFormat.FormatString = "n2";
      _taxColumn.DisplayFormat.FormatType = FormatType.Numeric;
      _taxColumn.FieldName = "Tax";
      _taxColumn.MinWidth = 70;
      _taxColumn.Name = "_taxColumn";
      _taxColumn.OptionsColumn.AllowShowHide = false;

      resources.ApplyResources(repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
      repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";

      resources.ApplyResources(_maxConsColumn, "_maxConsColumn");
      _maxConsColumn.DisplayFormat.FormatString = "n2";
      _maxConsColumn.DisplayFormat.FormatType = FormatType.Numeric;
      _maxConsColumn.FieldName = "MaxConsumption";
      _maxConsColumn.MinWidth = 70;
      _maxConsColumn.Name = "_maxConsColumn";
      _maxConsColumn.OptionsColumn.AllowShowHide = false;

      resources.ApplyResources(_maxDemdColumn, "_maxDemdColumn");
      _maxDemdColumn.DisplayFormat.FormatString = "n2";
      _maxDemdColumn.DisplayFormat.FormatType = FormatType.Numeric;
      _maxDemdColumn.FieldName = "MaxDemand";
      _maxDemdColumn.MinWidth = 70;
      _maxDemdColumn.Name = "_maxDemdColumn";
      _maxDemdColumn.OptionsColumn.AllowShowHide = false;

      Controls.Add(_grid);
      resources.ApplyResources(this, "$this");
      Name = "SimActualView";
      ((ISupportInitialize)_grid).EndInit();
      ((ISupportInitialize)_gridView).EndInit();
      ((ISupportInitialize)repositoryItemCheckEdit1).EndInit();
      ResumeLayout(false);
    }
  }
}
