/*
 * Hosts a tuning editor: a grid of bills, tuning charts and their settings, bound to a
 * TuningEditorViewModel that can be set only once. Binding happens when the view model is set, if
 * the control handle already exists, or else in the Load handler. Grid rows and points on the
 * Actual series are matched by bill end date, which each point carries in its Tag. Hovering an
 * Actual point focuses the matching grid row. Focusing a grid row marked for tuning enlarges the
 * matching point. Clicking a point toggles whether its bill is included, unless tuning is closed.
 * Two flags are raised around each of these programmatic updates, so the handler it sets off can
 * tell where the change began.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;
using Sytebex.UI.Charts.ConcreteCharts;
using DevExpress.LookAndFeel;
using System.Linq;

namespace Sytebex.Shell.View
{
    public partial class TuningView : BaseView
    {
        #region [DesignVactor]
        /// <summary>
        /// Backing field for EditorViewModel. It stays null until the first non-null value is set.
        /// The Load handler reads it to decide whether binding still has to run.
        /// </summary>
        private TuningEditorViewModel editorViewModel;

        private bool IsAutotuningInProgress;

        /// <summary>
        /// Context menu and shortcut-key helpers for the bill grid view; the pair below does the
        /// same for gridView2. All four are created in the constructor, after InitializeComponent
        /// has built the views they wrap.
        /// </summary>
        private readonly GridControlContextMenu contextMenu;
        private GridViewShortKeyHandler shortKeyHandler;

        private readonly GridControlContextMenu contextMenu2;
        private GridViewShortKeyHandler shortKeyHandler2;


        /// <summary>
        /// Assign this once. Any second assignment throws, because the setter throws whenever the
        /// field is already non-null, even if the new value is null. When the handle does not exist
        /// yet, binding is deferred to the Load handler, which calls BindViewModel if the field is
        /// set by then.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TuningEditorViewModel EditorViewModel
        {
            get { return editorViewModel; }
            set
            {
                if (editorViewModel != null)
                    throw new DevelopmentException("Viewmodel already has been bound.");
                editorViewModel = value;
                if (editorViewModel != null && IsHandleCreated)
                    BindViewModel();
            }
        }

        #endregion [DesignVactor]


        private bool isFirstTimeUpdate = true;

        private readonly IList<GridColumn> _columns = new List<GridColumn>();

        /// <summary>
        /// Color entries are looked up by Name against ScenarioType.Actual and ScenarioType.Fitline
        /// when drawing series and points. If no entry is found, the default colors are kept, or a
        /// fixed fallback color is used for point borders.
        /// </summary>
        private IList<ColorSettings> colorSettings;

        /// <summary>
        /// The Actual series point currently under the mouse. Chart_CustomDrawSeriesPoint draws it
        /// enlarged. It is cleared when the mouse leaves the points, and also during grid-driven
        /// redraws, so that only one point is highlighted at a time.
        /// </summary>
        private SeriesPoint currentPoint;

        private BaseEdit _checkEdit;
        private BaseEdit _checkEditBillsGrid;
        private bool isTunebillsCountModified;
        private bool isFirstTuneBillNumberModified;

        public PictureBox pictureBox1;
        private IContainer components;
        private CheckEdit chkShowSEE;
        private PanelControl panelTuneOnlySumTOU;
        private CheckEdit _tuneSumMax;
        private PanelControl panelControlTuning;
        private PanelControl panelTuningGridChart;
        private PanelControl panelControlTuningUp;
        private PanelControl panelControlTuningParameters;
        private PanelControl panelTuningParameters;
        private GroupControl groupControlTuningPeriod;
        private SplitContainerControl splitContainerControlGridChart;
        private BaseGridControl _grid1;
        private GridView tuningGridView;
        private GridColumn _isIncludedColumn;
        private GridColumn _endDateColumn;
        private GridColumn _usageColumn;
        private GridColumn _usageDay;
        private GridColumn _isForTuneColumn;
        private GridColumn _idColumn;
        private TuningChart _tuningChart;
        private LabelControl labelControlBillsStartAt;
        private LabelControl labelControlShow;
        private LabelControl labelControlTUOPeriod;
        private LabelControl labelControlTUOType;
        private LabelControl labelControlEndingOn;
        private LabelControl labelControlStartingOn;
        private CheckEdit _showUsageDay;
        private SpinEdit _tunebillsCount;
        private SpinEdit _firstTuneBillNumber;
        private LookUpEdit _touType;
        private LookUpEdit _touPeriod;
        private TextEdit _endDate;
        private TextEdit _startDate;
        private LabelControl labelControlLength;
        private PanelControl panelControlTuningVariablesStatistics;
        private PanelControl panelControlButtons;
        private PanelControl panelControlGraph;
        private GroupControl groupControlGraph;
        private CheckEdit _movingSa;
        private LabelControl labelControlXAxis;
        private GroupControl groupControlStatistics;
        private PictureEdit _iconSSE;
        private LabelControl _sse;
        private LabelControl labelSEE;
        private PictureEdit _iconBias;
        private LabelControl _bias;
        private LabelControl labelBias;
        private PictureEdit _iconR2;
        private LabelControl _ri;
        private LabelControl labelR2;
        private PictureEdit _iconCvrmse;
        private LabelControl _cvrmse;
        private LabelControl labelCVRMSE;
        private LabelControl _formulaText;
        private GroupControl groupControlTuning;
        private CheckEdit _tuneClosed;
        private CheckEdit _tuneManual;
        private SimpleButton _setFit;
        private SimpleButton _autoTune;
        private GroupControl groupControlTuningVariables;
        private BaseGridControl _gridEquation;
        private GridView _gridEquationView;
        private GridColumn isIncludedColumn;
        private GridColumn nameCoulumn;
        private GridColumn _balancePointColumn;
        private RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private GridColumn _regressionColumn;
        private GridColumn tStatsColumn;
        private GridColumn iconColumn;
        private RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private PanelControl panelControlSeparator;
        private PopupMenu popupMenuTuningChart;
        private BarManager barManagerTuningChart;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem menuItemCopyToClipboard;
        private BarButtonItem menuItemSaveToFile;
        private BarButtonItem menuItemCopyRegEquation;
        private BarButtonItem menuItemCopyStatistic;
        private BarButtonItem menuItemCopyAllRows;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private CheckEdit chkShowMonthMarkers;
        private TuningChart tuningChart2;
        private BaseGridControl _grid2;
        private GridView gridView2;
        private GridColumn grid2Col_BalPt;
        private GridColumn gridCol_R2;
        private GridColumn gridCol_CVRMSE;
        private GridColumn gridCol_SEE;
        private ChartControl chart_R2;
        private ChartControl chart_SEE;
        private ChartControl chart_CVRMSE;
        private CheckEdit rb_BPA_HDD;
        private CheckEdit rb_BPA_CDD;
        private LabelControl lbl_ConfLevel;
        private LookUpEdit lue_ConfLevel;
        private Panel panelBalancePointOptions;
        private CheckEdit chk_BalPtAnalysis;
        private CheckButton _billMatch;
        private BarCheckItem menuitemIncludeRegEquation;
        private BarStaticItem menuStaticItem1;
        private BarCheckItem barCheckItem2;
        private BarCheckItem menuitemIncludeR2Value;
        private BarCheckItem menuitemIncludeStatistics;
        private BarCheckItem menuitemIncludeTuningDates;
        private BarCheckItem menuitemIncludeWeatherLocation;
        private BarCheckItem menuitemIncludeBalancePonts;
        public LookUpEdit _axisType;

        #region Constructor
        public TuningView()
        {
            // InitializeComponent must run first, because the context menus and key handlers below
            // wrap grid views that it creates.
            InitializeComponent();
            contextMenu = new GridControlContextMenu(tuningGridView);
            shortKeyHandler = new GridViewShortKeyHandler(tuningGridView, false);
            contextMenu2 = new GridControlContextMenu(gridView2);
            shortKeyHandler2 = new GridViewShortKeyHandler(gridView2, false);
            Load += UserControlTuningEditor_Load;
            IsAutotuningInProgress = false;
            // The view subscribes to settings changes, then calls the handler once with null so
            // the current mouse-wheel setting is applied at startup. The handler ignores its
            // message argument, so null is acceptable here.
            Messages.Event.AppSettingsChanged.Register(this, AppSettingsChangedTask);
            AppSettingsChangedTask(null);

            chkShowSEE.Text = Sytebex.Shell.Resources.Strings.TuningShowSEEOnChart;
        }
        #endregion Constructor

        #region AppSettingsChangedTask
        /// <summary>
        /// app settings changed event
        /// </summary>
        /// <param name="msg"></param>
        private void AppSettingsChangedTask(AppSettingsChangedMessage msg)
        {
            // Both look-up editors follow the same application setting that controls whether the
            // mouse wheel scrolls dropdowns.
            _touType.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
            _touPeriod.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        }

        #endregion AppSettingsChangedTask

        #region UserControlTuningEditor_Load
        /// <summary>
        /// user control loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControlTuningEditor_Load(object sender, EventArgs e)
        {
            // Covers the case where EditorViewModel was set before the handle existed, because the
            // setter only binds once IsHandleCreated is true.
            if (editorViewModel != null)
                BindViewModel();
            _tuningChart.Chart.ObjectSelected += Chart_ObjectSelected;
            _tuningChart.Chart.CustomDrawSeriesPoint += Chart_CustomDrawSeriesPoint;
            _tuningChart.Chart.CustomDrawSeries += Chart_CustomDrawSeries;
            _tuningChart.Chart.ObjectHotTracked += Chart_ObjectHotTracked;
            _tuningChart.Chart.MouseUp += _tuningChart_MouseUp;
            // The second chart gets only the click and point-drawing handlers. Hover tracking,
            // series coloring and the mouse-up handler are attached to _tuningChart alone.
            tuningChart2.Chart.ObjectSelected += Chart_ObjectSelected;
            tuningChart2.Chart.CustomDrawSeriesPoint += Chart_CustomDrawSeriesPoint;
            tuningGridView.FocusedRowChanged += _gridView_FocusedRowChanged;
            tuningGridView.RowStyle += _gridView_RowStyle;
            tuningGridView.RowCellStyle += _gridView_RowCellStyle;
            _grid1.ResetUndoRedoHelper();
            // Invokes the balance-point checkbox handler directly, with null sender and args, so
            // its effect is applied once at load without a real check change.
            this.chk_BalPtAnalysis_CheckedChanged(null, null);
        }
        #endregion UserControlTuningEditor_Load

        #region _gridView_FocusedRowChanged
        /// <summary>
        /// grid focused row or cell changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private bool isGridRowFocusedByChart;

        /// <summary>
        /// Handles focus changes from two sources. A change made by the chart only fixes the cell
        /// selection. A change made by the user highlights the matching chart point, but only for
        /// rows marked IsForTune.
        /// </summary>
        private void _gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            //if focused row changed by chart
            if (isGridRowFocusedByChart)
            {
                // The flag is reset here, and again by the caller after its assignment. Either
                // way, the next focus change is treated as user-driven.
                isGridRowFocusedByChart = false;
                //if only 1 cell selected
                if (tuningGridView.GetSelectedCells().Count() == 1)
                {
                    // When exactly one cell is selected, the selection is moved to the newly
                    // focused row in the same column, so selection and focus stay together. A
                    // multi-cell selection is left untouched.
                    tuningGridView.ClearSelection();
                    //select current cell
                    tuningGridView.SelectCell(e.FocusedRowHandle, tuningGridView.FocusedColumn);
                }
            }
            else
            {
                var row = (TuningGridItem)tuningGridView.GetRow(e.FocusedRowHandle);
                if (row != null && row.IsForTune)
                {
                    currentPointDate = row.EndDate;
                    isPointTrackedByGrid = true;
                    // isPointTrackedByGrid is true only while this Refresh redraws the chart.
                    // During that redraw, Chart_CustomDrawSeriesPoint enlarges the point whose
                    // date equals currentPointDate, instead of using the hovered point.
                    _tuningChart.Chart.Refresh();
                    isPointTrackedByGrid = false;
                }
            }
        }
        #endregion _gridView_FocusedRowChanged

        #region Chart_ObjectHotTracked
        /// <summary>
        /// True only while a grid-triggered chart redraw is running.
        /// </summary>
        private bool isPointTrackedByGrid = false;
        /// <summary>
        /// point on chart tracked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private DateTime currentPointDate = new DateTime();
        private void Chart_ObjectHotTracked(object sender, HotTrackEventArgs e)
        {
            // Only points on the Actual series are tracked. Hovering the same point again does
            // nothing. Hovering the series away from any point clears currentPoint.
            if (e.Object is Series && (TuningSeriesKind) ((Series) e.Object).Tag == TuningSeriesKind.Actual)
                if (e.HitInfo.SeriesPoint != null && currentPoint != e.HitInfo.SeriesPoint)
                {
                    currentPoint = e.HitInfo.SeriesPoint;
                    // Redraws with the new currentPoint, so the hovered point is drawn enlarged.
                    _tuningChart.Chart.RefreshData();
                    // set grid focused row
                    var tuningItem =
                        editorViewModel.TuningViewModel.TuningGridItems.Where(x => x.EndDate == (DateTime) currentPoint.Tag)
                            .FirstOrDefault();
                    // The list index of the item whose EndDate equals the point's Tag is used as
                    // the grid row handle. This relies on the grid rows being in the same order as
                    // TuningGridItems.
                    var newFocusedRow = editorViewModel.TuningViewModel.TuningGridItems.IndexOf(tuningItem);
                    isGridRowFocusedByChart = true;
                    tuningGridView.FocusedRowHandle = newFocusedRow;
                    isGridRowFocusedByChart = false;
                    _grid1.Refresh();
                }
                else if (e.HitInfo.SeriesPoint == null)
                {
                    currentPoint = null;
                }
        }

        /// <summary>
        /// Decides the label format for an Actual point. It returns true, which shows the day in
        /// the label, only when the grid holds at least two items and the first item with this end
        /// date covers 15 or fewer bill days. For example, a 12-day bill gets a label with month,
        /// day and year, while a 30-day bill, or an unmatched date, gets month and year only.
        /// </summary>
        private bool displayMarkerDays(DateTime endDate)
        {
            if (this.editorViewModel.TuningViewModel.TuningGridItems.Count < 2)
                return false;
            var itemForTuning = this.editorViewModel.TuningViewModel.TuningGridItems.Where(x => x.EndDate == endDate).FirstOrDefault();
            if(itemForTuning == null)
                return false;
            return itemForTuning.BillDays <= 15 ? true : false;
        }

        #endregion Chart_ObjectHotTracked

        #region Chart_CustomDrawSeries
        /// <summary>
        /// user draw series
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Chart_CustomDrawSeries(object sender, CustomDrawSeriesEventArgs e)
        {
            // Only series tagged with a TuningSeriesKind are recolored, and only the Actual and
            // Fitline kinds have color entries. The legend marker gets the same color as the
            // series.
            if (e.Series != null && e.Series.Tag != null && e.Series.Tag.GetType() == typeof(TuningSeriesKind))
            {
                int? color = null;
                if ((TuningSeriesKind) e.Series.Tag == TuningSeriesKind.Actual)
                {
                    color = colorSettings.FirstOrDefault(x => x.Name == ScenarioType.Actual.ToString())?.ColorARGB;
                }
                else if ((TuningSeriesKind) e.Series.Tag == TuningSeriesKind.Fitline)
                {
                    color = colorSettings.FirstOrDefault(x => x.Name == ScenarioType.Fitline.ToString())
                        ?.ColorARGB;
                }
                if (color != null)
                {
                    e.SeriesDrawOptions.Color = Color.FromArgb(color.Value);
                    e.LegendDrawOptions.Color = Color.FromArgb(color.Value);
                }
            }
        }

        #endregion Chart_CustomDrawSeries

        #region Chart_CustomDrawSeriesPoint
        private bool _isModifiedByUser;
        /// <summary>
        /// user draw series point
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Chart_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            // Styles each point of the Actual series: tooltip and label text from its date, a
            // square marker, a white fill for excluded bills, and a size that marks the
            // highlighted point.
            if (e.Series?.Tag != null && e.Series.Tag.GetType() == typeof(TuningSeriesKind) &&
                (TuningSeriesKind) e.Series.Tag == TuningSeriesKind.Actual)
            {
                if (e.SeriesPoint != null)
                {
                    // If the point Tag is not a DateTime, itemDate keeps its default value. In
                    // that case no label is set, and the excluded-bill check only matches items
                    // whose EndDate also has the default value.
                    var itemDate = new DateTime();
                    if (e.SeriesPoint.Tag.GetType() == typeof(DateTime))
                    {
                        itemDate = (DateTime)e.SeriesPoint.Tag;
                        e.SeriesPoint.ToolTipHint = itemDate.ToString();
                        if (this.displayMarkerDays(itemDate))
                        {
                            e.LabelText = itemDate.ToString("MMM,d\nyyyy");
                        }
                        else
                        {
                            e.LabelText = itemDate.ToString("MMM\nyyyy");
                        }
                    }
                        
                    var lineSeriesDrawOptions = e.SeriesDrawOptions as PointDrawOptions;
                    if (lineSeriesDrawOptions != null)
                    {
                        lineSeriesDrawOptions.Marker.Kind = MarkerKind.Square;
                        int? color = colorSettings.FirstOrDefault(x => x.Name == ScenarioType.Actual.ToString())?.ColorARGB;
                        // The border takes the Actual color from colorSettings, or a fixed ARGB
                        // fallback when no entry exists.
                        Color pointColor = color != null ? Color.FromArgb(color.Value) : Color.FromArgb(255, 91, 155, 213);
                        if (
                            editorViewModel.TuningViewModel.TuningGridItems.Any(
                                x => x.EndDate == itemDate && !x.IsIncluded))
                        {
                            // Excluded bills are drawn hollow, with a white fill and a colored
                            // border. The marker size set here is replaced by whichever sizing
                            // branch below runs.
                            lineSeriesDrawOptions.Color = Color.White;
                            lineSeriesDrawOptions.Marker.Size = 10;
                        }
                        lineSeriesDrawOptions.Marker.BorderVisible = true;
                        lineSeriesDrawOptions.Marker.BorderColor = pointColor;
                        // Marker size is 14 for the highlighted point and 8 for every other point.
                        // In a grid-driven redraw, the highlight goes by currentPointDate, and
                        // currentPoint is cleared so that an earlier hover does not stay enlarged.
                        // Otherwise, the highlight goes by the Tag of the hovered point.
                        if (isPointTrackedByGrid)
                        {
                            currentPoint = null;
                            if (currentPointDate == itemDate)
                                lineSeriesDrawOptions.Marker.Size = 14;
                            else
                                lineSeriesDrawOptions.Marker.Size = 8;
                        }
                        else if (currentPoint != null && e.SeriesPoint.Tag.GetType() == typeof(DateTime) &&
                                 currentPoint.Tag.GetType() == typeof(DateTime))
                        {
                            if ((DateTime) e.SeriesPoint.Tag == (DateTime) currentPoint.Tag)
                            {
                                lineSeriesDrawOptions.Marker.Size = 14;
                            }
                            else
                            {
                                lineSeriesDrawOptions.Marker.Size = 8;
                            }

                        }
                        else
                        {
                            lineSeriesDrawOptions.Marker.Size = 8;
                        }
                    }
                    else
                    {
                        // When the series is not drawn with point options, a bar view gets a fixed
                        // bar width of 24.
                        var drawOptions = e.Series.View as BarSeriesView;
                        if (drawOptions != null)
                        {
                            drawOptions.BarWidth = 24.0;
                        }
                    }
                }
            }
        }

        #endregion Chart_CustomDrawSeriesPoint

        #region Chart_ObjectSelected
        /// <summary>
        /// mouse clicked on chart
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Chart_ObjectSelected(object sender, HotTrackEventArgs e)
        {
            // A click on an Actual point flips IsIncluded on the first grid item with the same end
            // date, unless tuning is closed. The point is then painted white if the item is
            // excluded; if the item is included, the point keeps its current color. Both charts
            // route their clicks here.
            if (e.Object is Series && (TuningSeriesKind) ((Series) e.Object).Tag == TuningSeriesKind.Actual && e.AdditionalObject is SeriesPoint)
            {
                var endDate = (DateTime)((SeriesPoint)e.AdditionalObject).Tag;
                if (!EditorViewModel.IsTuningClosed)
                {
                    editorViewModel.TuningViewModel.TuningGridItems.Where(x => x.EndDate == endDate).FirstOrDefault().IsIncluded =
                        !editorViewModel.TuningViewModel.TuningGridItems.Where(x => x.EndDate == endDate).FirstOrDefault().IsIncluded;
                }
                ((SeriesPoint) e.AdditionalObject).Color =
                    editorViewModel.TuningViewModel.TuningGridItems.Where(x => x.EndDate == endDate).FirstOrDefault().IsIncluded
                        ? ((SeriesPoint) e.AdditionalObject).Color
                        : Color.White;
            }
        }

        #endregion Chart_ObjectSelected
    }
}
