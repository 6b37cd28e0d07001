using DevExpress.Charts.Native;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.Model.Enums;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel;
using Sytebex.UI.Charts;
using Sytebex.UI.Charts.ConcreteCharts;
using Sytebex.UI.Infrastructure.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Sytebex.Shell.View.Tools;
using System.IO;
using Sytebex.UI.Infrastructure.Resources;

namespace Sytebex.Shell.View
{
    public partial class CompareTuningsView : BaseView
    {
        /// <summary>
        /// Created once in the constructor with this view as its argument, and the source for every
        /// binding, grid and chart in the view.
        /// </summary>
        private CompareTuningsViewModel viewModel;
        /// <summary>
        /// Context menu helper for the TMY grid; the constructor builds one and Load replaces it
        /// with a fresh instance.
        /// </summary>
        private GridControlContextMenu contextMenu;
        private GridViewShortKeyHandler shortKeyHandler;
        /// <summary>
        /// Scenario colors, reloaded on every DrawCharts call and then read by
        /// Chart_CustomDrawSeries to color series and legend entries.
        /// </summary>
        private IList<ColorSettings> colorSettings;
        /// <summary>
        /// The chart control that last raised a right-click; the menu item handlers cast it to
        /// SytebexChart to decide which chart to export.
        /// </summary>
        private object PopupActivator;

        /// <summary>
        /// Hidden from the designer so that the property grid and serializer never try to read or
        /// persist the view model.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CompareTuningsViewModel ViewModel
        {
            get
            {
                return viewModel;
            }
        }

        /// <summary>
        /// Starts as true, so splitter moves that happen before the first RestoreLayoutProportions
        /// call are not written to the registry.
        /// </summary>
        private bool isInitializing = true;

        public CompareTuningsView()
        {
            InitializeComponent();

            // The view model must exist before any handler runs, because every handler and
            // DrawCharts read it without a null check.
            viewModel = new CompareTuningsViewModel(this);

            // Builds the TMY grid context menu and shortcut key handling right after the designer
            // controls exist; Load later recreates both objects.
            contextMenu = new GridControlContextMenu(gridViewTMYTuningItems);
            shortKeyHandler = new GridViewShortKeyHandler(gridViewTMYTuningItems, false);

            // Both charts get the same legend setup: visible, placed at the bottom right, laid out
            // left to right, with a small font and small markers.
            _tuningsChart.Chart.Legend.Visibility = DevExpress.Utils.DefaultBoolean.True;
            _tuningsChart.Chart.Legend.AlignmentHorizontal = LegendAlignmentHorizontal.Right;
            _tuningsChart.Chart.Legend.AlignmentVertical = LegendAlignmentVertical.Bottom;
            _tuningsChart.Chart.Legend.Direction = LegendDirection.LeftToRight;
            _tuningsChart.Chart.Legend.HorizontalIndent = 8;
            _tuningsChart.Chart.Legend.Padding.Right = 5;
            _tuningsChart.Chart.Legend.MaxVerticalPercentage = 100.0;
            _tuningsChart.Chart.Legend.Font = new System.Drawing.Font("Tahoma", 7.9F);
            _tuningsChart.Chart.Legend.MarkerSize = new System.Drawing.Size(12, 10);

            _tmyChart.Chart.Legend.Visibility = DevExpress.Utils.DefaultBoolean.True;
            _tmyChart.Chart.Legend.AlignmentHorizontal = LegendAlignmentHorizontal.Right;
            _tmyChart.Chart.Legend.AlignmentVertical = LegendAlignmentVertical.Bottom;
            _tmyChart.Chart.Legend.Direction = LegendDirection.LeftToRight;
            _tmyChart.Chart.Legend.HorizontalIndent = 8;
            _tmyChart.Chart.Legend.Padding.Right = 5;
            _tmyChart.Chart.Legend.MaxVerticalPercentage = 100.0;
            _tmyChart.Chart.Legend.Font = new System.Drawing.Font("Tahoma", 7.9F);
            _tmyChart.Chart.Legend.MarkerSize = new System.Drawing.Size(12, 10);
        }

        /// <summary>
        /// Does all runtime wiring here rather than in the constructor, and returns early in the
        /// designer so that no data access runs at design time.
        /// </summary>
        private void CompareTuningsView_Load(object sender, EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }
            // Binds before subscribing to Updated, so the first chart draw comes from the
            // DrawCharts call at the end of BindViewModel.
            BindViewModel();

            viewModel.Updated += ViewModel_Updated;

            // Resets the TMY grid's undo and redo state after its data source has been assigned,
            // then rebuilds the menu and shortcut helpers and attaches the popup menu hook.
            gridTMYTuningItems.ResetUndoRedoHelper();
            contextMenu = new GridControlContextMenu(gridViewTMYTuningItems);
            shortKeyHandler = new GridViewShortKeyHandler(gridViewTMYTuningItems, false);
            gridViewTMYTuningItems.PopupMenuShowing += gridViewTMYTuningItems_PopupMenuShowing;

            // The same handlers serve both charts; each handler works only from the sender and the
            // series tags, so it can tell the two charts apart.
            _tuningsChart.Chart.CustomDrawSeriesPoint += Chart_CustomDrawSeriesPoint;
            _tuningsChart.Chart.CustomDrawSeries += Chart_CustomDrawSeries;
            _tuningsChart.Chart.MouseUp += chart_MouseUp;

            _tmyChart.Chart.CustomDrawSeriesPoint += Chart_CustomDrawSeriesPoint;
            _tmyChart.Chart.CustomDrawSeries += Chart_CustomDrawSeries;
            _tmyChart.Chart.MouseUp += chart_MouseUp;
        }

        /// <summary>
        /// Reapplies the saved panel proportions from the registry. A key that is missing or cannot
        /// be parsed leaves that control at its current size. Because each resize can move a
        /// splitter, isInitializing stays true for the whole run, so those splitter events do not
        /// save again.
        /// </summary>
        private void RestoreLayoutProportions()
        {
            isInitializing = true;
            try
            {
                double ratio;

                // Верхняя панель
                var topHeightReGrid = SmallUtils.GetRegistryValue("CompareTunings_PanelTop_Height");
                // The registry value comes back as an object and is parsed through its string
                // form; for example, a stored 0.4 with a main panel 800 pixels high sets panelTop
                // to 320.
                if (topHeightReGrid != null && double.TryParse(topHeightReGrid.ToString(), out ratio))
                {
                    SetHeightByRatio(panelTop, ratio);
                }

                var gridCompareTuningsReGrid = SmallUtils.GetRegistryValue("CompareTunings_GridCompareTunings_Height");
                if (gridCompareTuningsReGrid != null && double.TryParse(gridCompareTuningsReGrid.ToString(), out ratio))
                {
                    SetHeightByRatio(gridCompareTunings, ratio);
                }

                // Левая часть панели верхней панели
                var panelLeftTopReGrid = SmallUtils.GetRegistryValue("CompareTunings_PanelLeftTop_Width");
                if (panelLeftTopReGrid != null && double.TryParse(panelLeftTopReGrid.ToString(), out ratio))
                {
                    SetWidthByRatio(panelLeftTop, ratio);
                }

                // Группа Comparison Settings
                var settingsGroupReGrid = SmallUtils.GetRegistryValue("CompareTunings_SettingsGroup_Width");
                if (settingsGroupReGrid != null && double.TryParse(settingsGroupReGrid.ToString(), out ratio))
                {
                    SetWidthByRatio(groupComparisonSettings, ratio);
                }
            }
            finally
            {
                // Cleared in finally so that an exception while restoring does not leave splitter
                // saving switched off.
                isInitializing = false;
            }
        }

        // Связываение данных с источниками
        private void BindViewModel()
        {
            _touType.BindComboBox(viewModel.TouTypes, "Name", "Value");
            _touType.DataBindings.Add("EditValue", viewModel, "TouType", false, DataSourceUpdateMode.OnPropertyChanged);

            _touPeriod.BindComboBox(viewModel.TouPeriods, "Name", "Value");
            _touPeriod.DataBindings.Add("EditValue", viewModel, "TouPeriod", false, DataSourceUpdateMode.OnPropertyChanged);

            _axisType.BindComboBox(viewModel.ChartKinds, "Name", "Value");
            _axisType.DataBindings.Add("EditValue", viewModel, "TuningsChart", false, DataSourceUpdateMode.OnPropertyChanged);

            // The two formula labels are one-way displays of view model text, and GetFormulaText
            // later reads them back for image export.
            preRetrofitFormula.DataBindings.Add(
                    "Text",
                    viewModel,
                    "PreRetrofitFormula",
                    false,
                    DataSourceUpdateMode.OnPropertyChanged);

            postRetrofitFormula.DataBindings.Add(
                    "Text",
                    viewModel,
                    "PostRetrofitFormula",
                    false,
                    DataSourceUpdateMode.OnPropertyChanged);

            // The three grids bind straight to view model collections; their column FieldName
            // values must match the properties of the items in those collections.
            gridCompareTunings.DataSource = viewModel.CompareTuningParameters;

            gridCompareStatistics.DataSource = viewModel.CompareTuningStatistics;

            gridTMYTuningItems.DataSource = viewModel.TMYTuningGridItems;

            DrawCharts();
        }

        /// <summary>
        /// Runs after each view model update. It lays out the optional degree-day columns from the
        /// balance points, sets unit-aware captions and formats on the energy columns, and then
        /// redraws both charts.
        /// </summary>
        private void ViewModel_Updated(object sender, EventArgs e)
        {
            // The first two visible slots belong to the period and days columns, so the optional
            // degree-day columns start at index 2 and take consecutive slots in the order pre CDD,
            // post CDD, pre HDD, post HDD.
            int visibleIndex = 2;
            var tempUnit = CacheManager.ProjectSettings.TemperatureUnit.Symbol;
            // When the type of use is Demand, the captions read Clg DT and Htg DT instead of CDD
            // and HDD.
            string cdd = viewModel.TouType == TouType.Demand ? "Clg DT" : "CDD";
            string hdd = viewModel.TouType == TouType.Demand ? "Htg DT" : "HDD";

            // A column appears only when its balance point has a value; for example, with a
            // balance point of 18 the caption becomes CDD 18 followed directly by the temperature
            // symbol.
            bool visible = viewModel.PreRetrofitClgBalPnt.HasValue;
            colPreRetrofitCDD.Visible = visible;
            if (visible)
            {
                colPreRetrofitCDD.VisibleIndex = visibleIndex;
                colPreRetrofitCDD.Caption = string.Format("{0} {1}{2}", cdd, viewModel.PreRetrofitClgBalPnt, tempUnit);
                visibleIndex++;
            }
            // The post-retrofit column is shown only when its balance point differs from the
            // pre-retrofit one; with 18 and 18 only the pre column shows, while with 18 and 20 the
            // two columns take indexes 2 and 3.
            visible = viewModel.PostRetrofitClgBalPnt.HasValue && viewModel.PostRetrofitClgBalPnt != viewModel.PreRetrofitClgBalPnt;
            colPostRetrofitCDD.Visible = visible;
            if (visible)
            {
                colPostRetrofitCDD.VisibleIndex = visibleIndex;
                colPostRetrofitCDD.Caption = string.Format("{0} {1}{2}", cdd, viewModel.PostRetrofitClgBalPnt, tempUnit);
                visibleIndex++;
            }

            visible = viewModel.PreRetrofitHtgBalPnt.HasValue;
            colPreRetrofitHDD.Visible = visible;
            if (visible)
            {
                colPreRetrofitHDD.VisibleIndex = visibleIndex;
                colPreRetrofitHDD.Caption = string.Format("{0} {1}{2}", hdd, viewModel.PreRetrofitHtgBalPnt, tempUnit);
                visibleIndex++;
            }

            // Same rule as for cooling; since this is the last optional column, visibleIndex is
            // not advanced afterwards.
            visible = viewModel.PostRetrofitHtgBalPnt.HasValue && viewModel.PostRetrofitHtgBalPnt != viewModel.PreRetrofitHtgBalPnt;
            colPostRetrofitHDD.Visible = visible;
            if (visible)
            {
                colPostRetrofitHDD.Caption = string.Format("{0} {1}{2}", hdd, viewModel.PostRetrofitHtgBalPnt, tempUnit);
                colPostRetrofitHDD.VisibleIndex = visibleIndex;
            }

            // A type of use with no entry in the meter has no display unit, so the captions carry
            // no unit then.
            var unit = viewModel.Meter.MeterTouTypes.ContainsKey(viewModel.TouType) ? viewModel.Meter.MeterTouTypes[viewModel.TouType].DisplayUnit : null;
            // With a null unit the Symbol argument formats as empty text, leaving the caption with
            // just a trailing space, and the format string becomes null.
            colPreRetrofit.Caption = string.Format("{0} {1}", Strings.PreRetrofit, unit?.Symbol);
            colPreRetrofit.DisplayFormat.FormatString = unit?.DisplayFormat;

            colPostRetrofit.Caption = string.Format("{0} {1}", Strings.PostRetrofit, unit?.Symbol);
            colPostRetrofit.DisplayFormat.FormatString = unit?.DisplayFormat;

            colNormalizedSavings.Caption = string.Format("{0} {1}", Strings.NormalizedSavings, unit?.Symbol);
            colNormalizedSavings.DisplayFormat.FormatString = unit?.DisplayFormat;

            // Redraws on every update, so a change of chart kind, type of use or period shows up
            // in both charts.
            DrawCharts();
        }

        /// <summary>
        /// Supplies a grid menu when DevExpress offers none for the clicked area, so
        /// CreatelMenuItems always has a menu to fill.
        /// </summary>
        private void gridViewTMYTuningItems_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.Menu == null)
            {
                e.Menu = new GridViewMenu(gridViewTMYTuningItems);
            }

            contextMenu.CreatelMenuItems(e.Menu, e.MenuType);
        }

        /// <summary>
        /// Keeps the bottom-left chart panel at half the main panel width; for example, a width of
        /// 1000 gives 500, and the TMY chart panel fills the rest.
        /// </summary>
        private void panelControlMain_Resize(object sender, EventArgs e)
        {
            panelLeftBottom.Width = panelControlMain.Width / 2;
        }

        /// <summary>
        /// Guards the pair of column width handlers below, because changing one grid's width raises
        /// the other grid's event in turn.
        /// </summary>
        private bool isSynchronizing;

        /// <summary>
        /// Mirrors a column width from the parameters grid to the statistics grid. Both grids have
        /// columns with field names ItemName, PreRetrofitParam and PostRetrofitParam, so the lookup
        /// by field name finds the matching column.
        /// </summary>
        private void gridViewCompareTunings_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            // Without this check, the width set in the other grid would raise its handler, which
            // would write the width back here and repeat.
            if (isSynchronizing) return;

            isSynchronizing = true;
            try
            {
                this.gridViewTuningStatistics.Columns[e.Column.FieldName].Width = e.Column.Width;
            }
            finally
            {
                isSynchronizing = false;
            }
        }

        /// <summary>
        /// The reverse direction of the mirroring above, under the same flag.
        /// </summary>
        private void gridViewTuningStatistics_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            if (isSynchronizing) return;

            isSynchronizing = true;
            try
            {
                this.gridViewCompareTunings.Columns[e.Column.FieldName].Width = e.Column.Width;
            }
            finally
            {
                isSynchronizing = false;
            }
        }

        /// <summary>
        /// Label setup for Actual series: month labels follow the month marker checkbox, and the
        /// labels are spread around their point with a 5 pixel gap, on a transparent background
        /// with no border.
        /// </summary>
        private void AssignSeriesSettings(DevExpress.XtraCharts.Series seriesActual)
        {
            if (chkShowMonthMarkers.Checked)
            {
                seriesActual.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
            }
            else
            {
                seriesActual.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            }

            seriesActual.Label.ResolveOverlappingMode = ResolveOverlappingMode.JustifyAllAroundPoint;
            seriesActual.Label.ResolveOverlappingMinIndent = 5;

            seriesActual.Label.BackColor = Color.Transparent;
            seriesActual.Label.Border.Visibility = DevExpress.Utils.DefaultBoolean.False;
        }

        /// <summary>
        /// Определяет внешний вид точек
        /// </summary>
        /// <param name="chart"></param>
        private void AssignPointSeriesSettings(SytebexChart chart)
        {
            foreach (DevExpress.XtraCharts.Series seriesActual in chart.Series.Cast<DevExpress.XtraCharts.Series>())
            {
                // Both parts of the tag are read with as, so a foreign tag gives null values and
                // the series is skipped by the check below.
                var tuningSeriesKind = (seriesActual.Tag as Tuple<TuningSeriesKind, TuningType>)?.Item1;
                var tuningType = (seriesActual.Tag as Tuple<TuningSeriesKind, TuningType>)?.Item2;
                if (tuningSeriesKind != null)
                {
                    // Only Actual series get the label settings; the marker and line style rules
                    // below apply to every tagged series.
                    if (tuningSeriesKind == TuningSeriesKind.Actual)
                    {
                        AssignSeriesSettings(seriesActual);
                    }

                    // Для обоих ViewType.Point, ViewType.Line
                    var seriesView = seriesActual.View as PointSeriesView;
                    if (seriesView != null)
                    {
                        // Post-retrofit series use square markers and pre-retrofit series use
                        // diamonds.
                        seriesView.PointMarkerOptions.Kind =
                            tuningType == TuningType.PostRetrofit ? MarkerKind.Square : MarkerKind.Diamond;
                    }

                    var lineView = seriesActual.View as LineSeriesView;
                    if (lineView != null)
                    {
                        // Post-retrofit lines are solid and pre-retrofit lines are dashed, so the
                        // two tunings can be told apart even without color.
                        lineView.LineStyle.DashStyle =
                            tuningType == TuningType.PostRetrofit ? DevExpress.XtraCharts.DashStyle.Solid : DevExpress.XtraCharts.DashStyle.Dash;
                    }
                }
            }
        }

        /// <summary>
        /// Rebinds both charts to the current view model data, restyles their series, and sets each
        /// X axis range from the selected chart kind. It does nothing in the designer.
        /// </summary>
        private void DrawCharts()
        {
            if (DesignMode)
            {
                return;
            }

            // Colors are read again on every draw so that the draw handlers use the current
            // scenario color settings.
            colorSettings = Application.DataReader.GetColorSettings(ColorItemType.Scenario);

            viewModel.TuningsChartViewModel.UpdtaeChartTitle();

            // Binding has to come before AssignPointSeriesSettings, because binding creates the
            // series that are then styled.
            _tuningsChart.Chart.BindData(viewModel.TuningsChartViewModel.TuningsChartData);
            _tmyChart.Chart.BindData(viewModel.TuningsChartViewModel.TMYChartData);

            AssignPointSeriesSettings(_tuningsChart.Chart);
            AssignPointSeriesSettings(_tmyChart.Chart);

            XYDiagram diagram = (XYDiagram)_tuningsChart.Chart.Diagram;
            if (diagram != null)
            {
                // Sets the side margins to zero so that the data reaches the axis ends.
                diagram.AxisX.WholeRange.SideMarginsValue = 0;

                switch (viewModel.TuningsChart.ChartKind)
                {
                    // The range covers at least the default temperatures -18 to 38 converted to
                    // the project's display unit, and it widens to include the data when the data
                    // goes further; for example, data down to a lower value extends the minimum.
                    case TuningChartKind.OutdoorTemp:
                        {
                            var defaultMinX = UnitConversionHelpers.ConvertToDisplay(-18, CacheManager.ProjectSettings.TemperatureUnit);
                            var defaultMaxX = UnitConversionHelpers.ConvertToDisplay(38, CacheManager.ProjectSettings.TemperatureUnit);

                            diagram.AxisX.WholeRange.SetMinMaxValues(Math.Min(defaultMinX, viewModel.TuningsChartViewModel.TuningsMinX), Math.Max(defaultMaxX, viewModel.TuningsChartViewModel.TuningsMaxX));
                            break;
                        }
                    // Degree-day axes start at zero and let the chart choose the maximum.
                    case TuningChartKind.HeatingDD:
                    case TuningChartKind.CoolingDD:
                        diagram.AxisX.WholeRange.MinValue = 0;
                        diagram.AxisX.WholeRange.Auto = true;
                        break;
                    // The tunings chart spans exactly its own data range on the time axis.
                    case TuningChartKind.Time:
                        diagram.AxisX.WholeRange.SetMinMaxValues(
                            viewModel.TuningsChartViewModel.TuningsMinX,
                            viewModel.TuningsChartViewModel.TuningsMaxX
                        );
                        break;
                    default:
                        diagram.AxisX.WholeRange.Auto = true;
                        break;
                }
            }

            // The TMY chart follows the same rules as the tunings chart, but with its own minimum
            // and maximum values.
            diagram = (XYDiagram)_tmyChart.Chart.Diagram;
            if (diagram != null)
            {
                diagram.AxisX.WholeRange.SideMarginsValue = 0;

                switch (viewModel.TuningsChart.ChartKind)
                {
                    case TuningChartKind.OutdoorTemp:
                        {
                            var defaultMinX = UnitConversionHelpers.ConvertToDisplay(-18, CacheManager.ProjectSettings.TemperatureUnit);
                            var defaultMaxX = UnitConversionHelpers.ConvertToDisplay(38, CacheManager.ProjectSettings.TemperatureUnit);

                            diagram.AxisX.WholeRange.SetMinMaxValues(Math.Min(defaultMinX, viewModel.TuningsChartViewModel.TMYMinX), Math.Max(defaultMaxX, viewModel.TuningsChartViewModel.TMYMaxX));
                            break;
                        }
                    case TuningChartKind.HeatingDD:
                    case TuningChartKind.CoolingDD:
                        diagram.AxisX.WholeRange.MinValue = 0;
                        diagram.AxisX.WholeRange.Auto = true;
                        break;
                    case TuningChartKind.Time:
                        // On the time axis the TMY chart uses a fixed range of 1 to 12 instead of
                        // a range taken from its data.
                        diagram.AxisX.WholeRange.SetMinMaxValues(1, 12 /*TMY*/);
                        break;
                    default:
                        diagram.AxisX.WholeRange.Auto = true;
                        break;
                }
            }

            // Turns off crosshair group headers on both charts, then refreshes both charts so the
            // new data and ranges are shown.
            _tuningsChart.Chart.CrosshairOptions.ShowGroupHeaders = false;
            _tmyChart.Chart.CrosshairOptions.ShowGroupHeaders = false;

            _tuningsChart.Chart.Refresh();
            _tmyChart.Chart.Refresh();
        }

        /// <summary>
        /// Per-point drawing for Actual series: sets tooltip and label text from the point tag,
        /// gives markers a border in the series color, and hollows out points whose date matches an
        /// excluded bill. Non-point views get a fixed bar width instead.
        /// </summary>
        private void Chart_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            if (e.SeriesPoint != null)
            {
                var type = (e.Series?.Tag as Tuple<TuningSeriesKind, TuningType>)?.Item1;

                if (type != null && type == TuningSeriesKind.Actual)
                {
                    // Starts at tick zero, so only points tagged with a DateTime can match an
                    // excluded bill's EndDate.
                    var itemDate = new DateTime(0);

                    // A string tag is used as is for both the tooltip and the label, and such a
                    // point keeps the tick-zero date.
                    if (e.SeriesPoint.Tag.GetType() == typeof(DateTime))
                    {
                        itemDate = (DateTime)e.SeriesPoint.Tag;

                        // Это по время наведения мышкой на точку графика
                        e.SeriesPoint.ToolTipHint = itemDate.ToString();

                        // Это в самом графике (аннотация)
                        e.LabelText = ((DateTime)e.SeriesPoint.Tag).ToString("MMM\nyyyy");
                    }
                    else if (e.SeriesPoint.Tag.GetType() == typeof(string))
                    {
                        e.SeriesPoint.ToolTipHint = e.SeriesPoint.Tag.ToString();
                        e.LabelText = e.SeriesPoint.Tag.ToString();
                    }

                    // см. AssignPointSeriesSettings
                    var pointDrawOptions = e.SeriesDrawOptions as PointDrawOptions;
                    if (pointDrawOptions != null)
                    {
                        // The series tag is cast directly here because the Actual check above
                        // already proved it is a Tuple<TuningSeriesKind, TuningType>.
                        var eTuningType = ((Tuple<TuningSeriesKind, TuningType>)e.Series.Tag).Item2;

                        // Sets the marker kind for each point during drawing from the post or pre
                        // tuning type.
                        pointDrawOptions.Marker.Kind = eTuningType == TuningType.PostRetrofit
                            ? MarkerKind.Diamond
                            : MarkerKind.Square;

                        // The border keeps the series color, so a point filled white below still
                        // shows as an outlined marker.
                        pointDrawOptions.Marker.BorderVisible = true;

                        // цвет по умолчанию это цвет легенды по которой рисуется график
                        pointDrawOptions.Marker.BorderColor = pointDrawOptions.Color;

                        // Picks the excluded bills list that matches the series tuning, so
                        // pre-retrofit points are checked only against pre-retrofit exclusions.
                        var excludedBills = eTuningType == TuningType.PreRetrofit
                            ? viewModel.PreRetrofitExcludedBills
                            : viewModel.PostRetrofitExcludedBills;

                        // Если есть, то точку закрасить белым
                        if (excludedBills.Any(x => x.EndDate == itemDate))
                        {
                            // A point that matches an excluded bill is drawn white and slightly
                            // larger at size 9, which marks it as excluded.
                            pointDrawOptions.Color = Color.White;
                            pointDrawOptions.Marker.Size = 9;
                        }
                    }
                    else
                    {
                        // Series that are not drawn as points, such as bar views, get a fixed bar
                        // width of 24.
                        var barSeriesView = e.Series.View as BarSeriesView;
                        if (barSeriesView != null)
                        {
                            barSeriesView.BarWidth = 24;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Colors each tagged series and its legend entry from the scenario color settings. The six
        /// combinations of kind (Actual, Baseline, Fitline) and tuning (pre, post) each map to one
        /// ScenarioType name.
        /// </summary>
        private void Chart_CustomDrawSeries(object sender, CustomDrawSeriesEventArgs e)
        {
            // Requires the exact tuple type, so a series with no tag or any other tag keeps its
            // default color.
            if (e.Series != null && e.Series.Tag != null && e.Series.Tag.GetType() == typeof(Tuple<TuningSeriesKind, TuningType>))
            {
                // Stays null when no combination matches or when colorSettings has no entry with
                // that name; the series then keeps its default color.
                int? color = null;

                // Actual + PreRetrofit
                if (((Tuple<TuningSeriesKind, TuningType>)e.Series.Tag).Item1 == TuningSeriesKind.Actual &&
                    ((Tuple<TuningSeriesKind, TuningType>)e.Series.Tag).Item2 == TuningType.PreRetrofit)
                {
                    // colorSettings is filled by DrawCharts, which BindViewModel calls before Load
                    // attaches this handler.
                    color = colorSettings.FirstOrDefault(x => x.Name == ScenarioType.Actual.ToString())?.ColorARGB;
                }
                // Actual + PostRetrofit
                else if (((Tuple<TuningSeriesKind, TuningType>)e.Series.Tag).Item1 == TuningSeriesKind.Actual &&
                    ((Tuple<TuningSeriesKind, TuningType>)e.Series.Tag).Item2 == TuningType.PostRetrofit)
                {
                    color = colorSettings.FirstOrDefault(x => x.Name == ScenarioType.PostRetrofitActual.ToString())?.ColorARGB;
                }
                // Baseline + PreRetrofit
                else if (((Tuple<TuningSeriesKind, TuningType>)e.Series.Tag).Item1 == TuningSeriesKind.Baseline &&
                    ((Tuple<TuningSeriesKind, TuningType>)e.Series.Tag).Item2 == TuningType.PreRetrofit)
                {
                    color = colorSettings.FirstOrDefault(x => x.Name == ScenarioType.Baseline.ToString())?.ColorARGB;
                }
                // Baseline + PostRetrofit
                else if (((Tuple<TuningSeriesKind, TuningType>)e.Series.Tag).Item1 == TuningSeriesKind.Baseline &&
                    ((Tuple<TuningSeriesKind, TuningType>)e.Series.Tag).Item2 == TuningType.PostRetrofit)
                {
                    color = colorSettings.FirstOrDefault(x => x.Name == ScenarioType.PostRetrofitBaseline.ToString())?.ColorARGB;
                }
                // Fitline + PreRetrofit
                else if (((Tuple<TuningSeriesKind, TuningType>)e.Series.Tag).Item1 == TuningSeriesKind.Fitline &&
                    ((Tuple<TuningSeriesKind, TuningType>)e.Series.Tag).Item2 == TuningType.PreRetrofit)
                {
                    color = colorSettings.FirstOrDefault(x => x.Name == ScenarioType.Fitline.ToString())?.ColorARGB;
                }
                // Fitline + PostRetrofit
                else if (((Tuple<TuningSeriesKind, TuningType>)e.Series.Tag).Item1 == TuningSeriesKind.Fitline &&
                    ((Tuple<TuningSeriesKind, TuningType>)e.Series.Tag).Item2 == TuningType.PostRetrofit)
                {
                    color = colorSettings.FirstOrDefault(x => x.Name == ScenarioType.PostRetrofitFitline.ToString())?.ColorARGB;
                }

                if (color != null)
                {
                    // ColorARGB is a packed ARGB integer, and FromArgb unpacks it into the color
                    // used for both the series and its legend marker.
                    e.SeriesDrawOptions.Color = Color.FromArgb(color.Value);
                    e.LegendDrawOptions.Color = Color.FromArgb(color.Value);
                }
            }
        }

        /// <summary>
        /// Updates label visibility on the existing Actual series by name in both charts, without a
        /// full redraw; AssignSeriesSettings applies the same rule when the charts are rebound.
        /// </summary>
        private void chkShowMonthMarkers_CheckedChanged(object sender, EventArgs e)
        {
            // Skips any lookup that yields null, which covers a chart that has no series with that
            // name.
            DevExpress.XtraCharts.Series seriesActual = _tuningsChart.Chart.Series["Pre-Retrofit Actual"];
            if (seriesActual != null)
            {
                seriesActual.LabelsVisibility =
                    chkShowMonthMarkers.Checked ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            }

            seriesActual = _tuningsChart.Chart.Series["Post-Retrofit Actual"];
            if (seriesActual != null)
            {
                seriesActual.LabelsVisibility =
                    chkShowMonthMarkers.Checked ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            }

            seriesActual = _tmyChart.Chart.Series["Pre-Retrofit Actual"];
            if (seriesActual != null)
            {
                seriesActual.LabelsVisibility =
                    chkShowMonthMarkers.Checked ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            }

            seriesActual = _tmyChart.Chart.Series["Post-Retrofit Actual"];
            if (seriesActual != null)
            {
                seriesActual.LabelsVisibility =
                    chkShowMonthMarkers.Checked ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            }
        }

        /// <summary>
        /// Holds the snapshot cover shown by SetCover, and stays null while no cover is present.
        /// </summary>
        public PictureBox pictureBox1;

        /// <summary>
        /// Covers the live view with a still image of itself; double-clicking the image removes it.
        /// </summary>
        public void SetCover()
        {
            // Removes an earlier cover first, so at most one cover exists at a time.
            if (pictureBox1 != null)
            {
                RemoveCover();
            }

            Bitmap map = new Bitmap(this.Width, this.Height);
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            // Renders the whole view as it looks now into a bitmap the size of the view.
            this.DrawToBitmap(map, rect);
            pictureBox1 = new PictureBox();
            this.Controls.Add(pictureBox1);
            pictureBox1.DoubleClick += new EventHandler(pictureBox1_DoubleClick);
            pictureBox1.Left = 0;
            pictureBox1.Top = 0;
            pictureBox1.Width = this.Width;
            pictureBox1.Height = this.Height;
            pictureBox1.Image = map;
            // Added as the last child and then brought to the front, so it hides every other
            // control in the view.
            pictureBox1.BringToFront();
        }

        /// <summary>
        /// Does nothing when there is no cover; otherwise it detaches and disposes the picture box
        /// and clears the field so SetCover can run again.
        /// </summary>
        public void RemoveCover()
        {
            if (pictureBox1 == null)
            {
                return;
            }

            this.Controls.Remove(pictureBox1);
            pictureBox1.Dispose();
            pictureBox1 = null;
        }

        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            RemoveCover();
        }

        /// <summary>
        /// Gives the control's width as a fraction of the main panel; for example, 300 of 1000
        /// gives 0.3. A zero main width gives infinity or NaN, which the range check in
        /// SetWidthByRatio later rejects.
        /// </summary>
        private double GetWidthRatio(Control control)
        {
            return (double)Convert.ToDouble(control.Width) / Convert.ToDouble(panelControlMain.Width);
        }

        private double GetHeightRatio(Control control)
        {
            return (double)Convert.ToDouble(control.Height) / Convert.ToDouble(panelControlMain.Height);
        }

        /// <summary>
        /// Applies a stored fraction only when it is in (0, 1]; for example, 0.3 of 1000 sets 300,
        /// truncated toward zero.
        /// </summary>
        private void SetWidthByRatio(Control control, double ratio)
        {
            if (ratio > 0 && ratio <= 1)
            {
                control.Width = (int)(panelControlMain.Width * ratio);
            }
        }

        private void SetHeightByRatio(Control control, double ratio)
        {
            if (ratio > 0 && ratio <= 1)
            {
                control.Height = (int)(panelControlMain.Height * ratio);
            }
        }

        /// <summary>
        /// Every size change of the main panel reapplies the saved fractions, so the panels scale
        /// with the window.
        /// </summary>
        private void panelControlMain_SizeChanged(object sender, EventArgs e)
        {
            RestoreLayoutProportions();
        }

        /// <summary>
        /// Each splitter handler saves one control's size as a fraction of the main panel, unless
        /// the move came from RestoreLayoutProportions.
        /// </summary>
        private void splitterSettingsGroup_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (isInitializing) return;
            // Comparison Settings
            SmallUtils.SaveToRegistry("CompareTunings_SettingsGroup_Width", GetWidthRatio(groupComparisonSettings));
        }

        private void splitterGridCompareTunings_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (isInitializing) return;
            // Horizontal
            SmallUtils.SaveToRegistry("CompareTunings_GridCompareTunings_Height", GetHeightRatio(gridCompareTunings));
        }

        private void splitterPanelLeftTop_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (isInitializing) return;
            // Левый верхний угол
            SmallUtils.SaveToRegistry("CompareTunings_PanelLeftTop_Width", GetWidthRatio(panelLeftTop));
        }

        private void splitterPanelTop_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (isInitializing) return;
            // Верхняя панель
            SmallUtils.SaveToRegistry("CompareTunings_PanelTop_Height", GetHeightRatio(panelTop));
        }

        /// <summary>
        /// Exports the chart as BMP into memory and returns a copy of that image.
        /// </summary>
        private System.Drawing.Bitmap GetBitmapChart(SytebexChart tuningChart)
        {
            // A 1x1 bitmap is the fallback return value when the export throws before the copy is
            // made.
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(1, 1, PixelFormat.Format24bppRgb);
            var stream = new MemoryStream();
            try
            {
                tuningChart.ExportToImage(stream, ImageFormat.Bmp);
                // Rewinds the stream so that the Bitmap constructor reads the exported image from
                // its start.
                stream.Seek(0, SeekOrigin.Begin);
                using (var streamBitmap = new System.Drawing.Bitmap(stream))
                {
                    // Copies the image, because a Bitmap created from a stream needs that stream
                    // to stay open, and the stream is closed in the finally block.
                    bmp = new System.Drawing.Bitmap(streamBitmap);
                }
            }
            finally
            {
                stream.Close();
            }

            return bmp;
        }

        /// <summary>
        /// Renders text in black, 15 pixel Arial, on a white bitmap sized to fit the text. It
        /// returns null if anything throws.
        /// </summary>
        private System.Drawing.Bitmap GetBitmapText(string textToBMP)
        {
            try
            {
                System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(1, 1);
                System.Drawing.Font font = new Font("Arial", 15, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bmp);
                // Measures with a throwaway 1x1 bitmap's Graphics first, because the final size is
                // not known yet; the measured floats are truncated to ints.
                int width = (int)graphics.MeasureString(textToBMP, font).Width;
                int height = (int)graphics.MeasureString(textToBMP, font).Height;
                // Resizes the 1x1 bitmap to the measured size, then clears it to white before
                // drawing the text.
                bmp = new System.Drawing.Bitmap(bmp, new Size(width, height));
                graphics = System.Drawing.Graphics.FromImage(bmp);
                graphics.Clear(System.Drawing.Color.White);
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                graphics.DrawString(textToBMP, font, new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(0, 0, 0)), 0, 0);
                graphics.Flush();
                graphics.Dispose();
                return bmp;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Stacks the equation image under the chart image with a 5 pixel white gap. For example, a
        /// 800x600 chart and a 300x40 text image give an 800x645 result, with the text starting at
        /// y = 605.
        /// </summary>
        private System.Drawing.Bitmap GlueBitmaps(System.Drawing.Bitmap bitmapChart, System.Drawing.Bitmap bitmapEquation)
        {
            try
            {
                // The result is as wide as the wider of the two images; the narrower one is drawn
                // from the left edge and the rest stays white.
                int width = bitmapChart.Width > bitmapEquation.Width ? bitmapChart.Width : bitmapEquation.Width;
                int height = bitmapChart.Height + bitmapEquation.Height + 5;
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height);
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
                {
                    graphics.Clear(System.Drawing.Color.White);
                    graphics.DrawImage(bitmapChart, new Rectangle(new Point(), bitmapChart.Size), new Rectangle(new Point(), bitmapChart.Size), GraphicsUnit.Pixel);
                    graphics.DrawImage(bitmapEquation, new Rectangle(new Point(0, bitmapChart.Height + 5), bitmapEquation.Size), new Rectangle(new Point(), bitmapEquation.Size), GraphicsUnit.Pixel);
                    graphics.Flush();
                    graphics.Dispose();
                }
                return bitmap;
            }
            catch
            {
                // Also reached when either input is null, since reading its size throws; the
                // caller then receives null.
                return null;
            }
        }

        /// <summary>
        /// Builds the exported image, appending the formula text only while the menu check item is
        /// on; that item is checked by default.
        /// </summary>
        private System.Drawing.Bitmap GetBitmapChartWithInclusions(SytebexChart tuningChart)
        {
            System.Drawing.Bitmap bitmap = GetBitmapChart(tuningChart);
            if (menuitemIncludeTuningEquations.Checked)
            {
                bitmap = GlueBitmaps(bitmap, GetBitmapText(GetFormulaText()));
            }
            return bitmap;
        }

        private string GetFormulaText()
        {
            // Combines both formula labels as two lines, each with its prefix, and trims the label
            // text.
            return string.Format("Pre-Retrofit {0}\nPost-Retrofit {1}", this.preRetrofitFormula.Text.Trim(), this.postRetrofitFormula.Text.Trim());
        }

        /// <summary>
        /// Right-click only: records which chart was clicked and opens the export menu at the
        /// pointer position in screen coordinates.
        /// </summary>
        private void chart_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Control control = (Control)sender;
                if (control == null)
                {
                    return;
                }

                // Makes every menu item visible again each time before the menu opens.
                menuItemCopyToClipboard.Visibility = BarItemVisibility.Always;
                menuItemSaveToFile.Visibility = BarItemVisibility.Always;
                menuStaticItem1.Visibility = BarItemVisibility.Always;
                menuitemIncludeTuningEquations.Visibility = BarItemVisibility.Always;

                PopupActivator = sender;
                popupMenuTuningChart.ShowPopup(control.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Copies the chart that opened the menu to the clipboard as an image; if building or
        /// copying the image throws, an error message text is put on the clipboard instead.
        /// </summary>
        private void menuItemCopyToClipboard_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The sender saved by chart_MouseUp is the chart control itself, so it casts straight
            // to SytebexChart; the value is null if no right-click has happened yet.
            var tuningChart = (SytebexChart)PopupActivator;
            if (tuningChart == null)
            {
                return;
            }

            // Clears the clipboard first so that old content does not remain if the copy fails
            // partway through.
            ThreadUtils.ClearClipBoard();

            try
            {
                ThreadUtils.CopyToClipBoard(GetBitmapChartWithInclusions(tuningChart));
            }
            catch
            {
                ThreadUtils.CopyToClipBoard("An error occurred while copying to the buffer");
            }
        }

        /// <summary>
        /// Saves the chart that opened the menu as a BMP file at a path the user picks in the
        /// dialog.
        /// </summary>
        private void menuItemSaveToFile_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var tuningChart = (SytebexChart)PopupActivator;
            if (tuningChart == null)
            {
                return;
            }

            // AddExtension is false, so the name is used exactly as typed; the image is written in
            // BMP format whatever extension the name has.
            SaveFileDialog dlg = new SaveFileDialog()
            {
                InitialDirectory = ChartUtils.GetDefaultDataFolder(),
                DefaultExt = "bmp",
                AddExtension = false,
                Filter = "BMP (*.bmp)|*.bmp",
                RestoreDirectory = true,
                Title = "Save file as..."
            };

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                GetBitmapChartWithInclusions(tuningChart).Save(dlg.FileName, ImageFormat.Bmp);
            }
        }

        /// <summary>
        /// Sets the drop-down to exactly one row per chart kind, so that together with
        /// UseDropDownRowsAsMaxCount every kind is listed without scrolling; for example, 4 kinds
        /// give 4 rows.
        /// </summary>
        private void _axisType_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            _axisType.Properties.DropDownRows = viewModel.ChartKinds.Count;
        }

        /// <summary>
        /// Shows or hides the legend on both charts together, following the checkbox.
        /// </summary>
        private void chkShowLegend_CheckedChanged(object sender, EventArgs e)
        {
            _tuningsChart.Chart.Legend.Visibility = chkShowLegend.Checked ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            _tmyChart.Chart.Legend.Visibility = chkShowLegend.Checked ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
        }

        /// <summary>
        /// Keeps the settings layout in step with the group width: the three lookups stretch to the
        /// right edge minus the padding, and the checkboxes stay right-aligned.
        /// </summary>
        private void groupComparisonSettings_Resize(object sender, EventArgs e)
        {
            // For example, a group width of 300, a lookup left of 100 and right padding of 5 give
            // lookups 195 pixels wide.
            _touType.Width = groupComparisonSettings.Width - _touType.Left - groupComparisonSettings.Padding.Right;
            _touPeriod.Width = _touType.Width;
            _axisType.Width = _touType.Width;
            chkShowMonthMarkers.Left = groupComparisonSettings.Width - chkShowMonthMarkers.Width - groupComparisonSettings.Padding.Right;
            chkShowLegend.Left = groupComparisonSettings.Width - chkShowLegend.Width - groupComparisonSettings.Padding.Right;
        }
    }
}
