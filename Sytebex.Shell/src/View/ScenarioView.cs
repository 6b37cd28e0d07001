using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sytebex.Data.Model;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Drawing;
using Sytebex.Shell.View.Tools;
using DevExpress.XtraGrid.Views.Grid;

namespace Sytebex.Shell.View
{
	public partial class ScenarioView : BaseView
	{
		/// <summary>
		/// Set by the ViewModel property; every handler below reads the view model through that
		/// property rather than this field.
		/// </summary>
		private ScenarioEditorViewModel _viewModel;
		private readonly GridControlContextMenu _contextMenu;
		/// <summary>
		/// Cleared by the first ViewModel_Updated, so the grid's starting cell selection happens
		/// only once and later updates keep the user's selection.
		/// </summary>
		private bool isFirstTimeUpdate = true;
		private IList<ColorSettings> colorSettings;
		/// <summary>
		/// The snapshot cover; null whenever no cover is shown, and SetCover and RemoveCover keep
		/// it that way.
		/// </summary>
		private PictureBox pictureBox1;
		// The month-marker choice kept while the cusum chart hides the markers.
		private bool savedShowMonthMarkers;
		// Set when a chart click moves the grid focus, so the focus change selects only that cell.
		private bool isGridRowFocusedByChart;
		// The top panel's share of the view's height, kept when the view is resized.
		private double splitterPositionPercent;

		public ScenarioView()
		{
			InitializeComponent();
			// The context menu is built over the grid view once the designer controls exist.
			_contextMenu = new GridControlContextMenu(_gridView);
			// The cast to double comes before the division so the ratio is not truncated to zero;
			// with a height of 600 and a bottom panel of 200 it is (600 - 200) / 600, about 0.667.
			splitterPositionPercent = (double) (Height - panelBottom.Height)/Height;
		}

		/// <summary>
		/// The view model reaches back through ParentView for the cover, and the view redraws on its
		/// Updated event; the editors are bound when it is assigned.
		/// </summary>
		public ScenarioEditorViewModel ViewModel
		{
			get { return _viewModel; }
			set
			{
				_viewModel = value;
				// A null view model is stored, but nothing is bound or subscribed.
				if (_viewModel == null) return;
				_viewModel.ParentView = this;
				_viewModel.Updated += ViewModel_Updated;
				// Binding comes last, after ParentView and the Updated handler are in place.
				BindViewModel();
			}
		}

		/// <summary>
		/// Lays a snapshot of the view over it while the view model rebuilds; ViewModel_Updated
		/// removes it, and so does a double click on it.
		/// </summary>
		public void SetCover()
		{
			// An existing cover is removed and disposed first, so at most one picture box lies
			// over the view.
			if (pictureBox1 != null)
			{
				RemoveCover();
			}

			// The snapshot is drawn before the picture box is added, so it shows the live controls
			// and not an earlier cover.
			Bitmap img = new Bitmap(Width, Height);
			this.DrawToBitmap(img, new Rectangle(0, 0, Width, Height));
			pictureBox1 = new PictureBox();
			this.Controls.Add(pictureBox1);
			// The double click lets the user drop the cover by hand if no update arrives.
			pictureBox1.DoubleClick += (sender, e) => RemoveCover();
			pictureBox1.Left = 0;
			pictureBox1.Top = 0;
			pictureBox1.Width = Width;
			pictureBox1.Height = Height;
			pictureBox1.Image = img;
			// Bringing it to the front puts it above the grid and panels in the z-order, so the
			// whole view is hidden behind the still image.
			pictureBox1.BringToFront();
		}

		public void RemoveCover()
		{
			// Returns at once when there is no cover, so ViewModel_Updated can call this after
			// every update.
			if (pictureBox1 == null)
			{
				return;
			}

			this.Controls.Remove(pictureBox1);
			pictureBox1.Dispose();
			// Clearing the field marks that no cover exists, which both cover methods test.
			pictureBox1 = null;
		}

		/// <summary>
		/// Reapplies the whole view state from the view model each time it raises Updated: captions
		/// and formats, then band, column and panel visibility, target names, the first selection,
		/// and finally the chart before the cover is lifted.
		/// </summary>
		private void ViewModel_Updated(object sender, EventArgs e)
		{
			// With a display text of Peak and a unit symbol of kWh, every usage column gets the
			// caption Peak kWh; with no display unit it is the display text alone.
			var touUnit = SmallUtils.GetDisplayAttribute(ViewModel.TouPeriod);
			var usageDescriptor = string.Format("{0}", ViewModel.DisplayUnit != null
				? string.Format("{0} {1}", touUnit, ViewModel.DisplayUnit.Symbol)
				: touUnit);
			// PF (ratio) values use percent with one decimal, so 0.125 shows as 12.5 %. Other modes use
			// the unit's format, or whole numbers with group separators when there is no unit or
			// it has no format.
			var usageFormat = ViewModel.TouType != TouType.PF
				? ViewModel.DisplayUnit?.DisplayFormat ?? "n0"
				: "p1";

			// Year 1 tuning switches which scenario panels are shown further down.
			var isYear1VisualizationVisible = ViewModel.meter.IsUsingYear1Tuning;
			// Multiple targets need both the project setting and a meter that is not excluded;
			// this gates the Target 2 bands, panels and names.
			var isMultipleTargets = CacheManager.ProjectSettings.IsMultipleTargetsEnabled && !ViewModel.meter.DisabledForMultipleTargets;

			// Every usage and usage-difference column gets the same caption and, below, the same
			// format.
			_actualUsage.Caption = usageDescriptor;
			_baselineUsage.Caption = usageDescriptor;
			_year1baseUsage.Caption = usageDescriptor;
			_prelimBaseUsage.Caption = usageDescriptor;
			_simactualUsage.Caption = usageDescriptor;
			_targetUsage.Caption = usageDescriptor;
			_target2Usage.Caption = usageDescriptor;
			_BAusageDiff.Caption = usageDescriptor;
			_AY1BusageDiff.Caption = usageDescriptor;
			_SY1BusageDiff.Caption = usageDescriptor;
			_BSusageDiff.Caption = usageDescriptor;
			_TAusageDiff.Caption = usageDescriptor;
			_T2AusageDiff.Caption = usageDescriptor;
			_TSusageDiff.Caption = usageDescriptor;
			_T2SusageDiff.Caption = usageDescriptor;
			_ASusageDiff.Caption = usageDescriptor;

			_actualUsage.DisplayFormat.FormatString = usageFormat;
			_baselineUsage.DisplayFormat.FormatString = usageFormat;
			_year1baseUsage.DisplayFormat.FormatString = usageFormat;
			_prelimBaseUsage.DisplayFormat.FormatString = usageFormat;
			_simactualUsage.DisplayFormat.FormatString = usageFormat;
			_targetUsage.DisplayFormat.FormatString = usageFormat;
			_target2Usage.DisplayFormat.FormatString = usageFormat;
			_BAusageDiff.DisplayFormat.FormatString = usageFormat;
			_AY1BusageDiff.DisplayFormat.FormatString = usageFormat;
			_BSusageDiff.DisplayFormat.FormatString = usageFormat;
			_SY1BusageDiff.DisplayFormat.FormatString = usageFormat;
			_TAusageDiff.DisplayFormat.FormatString = usageFormat;
			_T2AusageDiff.DisplayFormat.FormatString = usageFormat;
			_TSusageDiff.DisplayFormat.FormatString = usageFormat;
			_T2SusageDiff.DisplayFormat.FormatString = usageFormat;
			_ASusageDiff.DisplayFormat.FormatString = usageFormat;

			// Each band follows its view model flag, but the three Target 2 bands also need
			// isMultipleTargets, so their flags alone do not show them for a single-target
			// project.
			_bandActual.Visible = ViewModel.IsActualVisible;
			_bandBaseline.Visible = ViewModel.IsBaselineVisible;
			_bandY1Baseline.Visible = ViewModel.IsYear1BaselineVisible;
			_bandPrelimBase.Visible = ViewModel.IsPrelimBaseVisible;
			_bandSimActual.Visible = ViewModel.IsSimActualVisible;
			_bandTarget.Visible = ViewModel.IsTargetVisible;
			_bandTarget2.Visible = ViewModel.IsTarget2Visible && isMultipleTargets;
			_bandBAdiff.Visible = ViewModel.IsBAdiffVisible;
			_bandAY1Bdiff.Visible = ViewModel.IsAY1BdiffVisible;
			_bandBSdiff.Visible = ViewModel.IsBSdiffVisible;
			_bandSY1Bdiff.Visible = ViewModel.IsSY1BdiffVisible;
			_bandTAdiff.Visible = ViewModel.IsTAdiffVisible;
			_bandTSdiff.Visible = ViewModel.IsTSdiffVisible;
			_bandT2Adiff.Visible = ViewModel.IsT2AdiffVisible && isMultipleTargets;
			_bandT2Sdiff.Visible = ViewModel.IsT2SdiffVisible && isMultipleTargets;
			_bandASdiff.Visible = ViewModel.IsASdiffVisible;

			// ReadValue pulls the view model's current TouType back into the editor, so a value
			// the view model set itself shows in the combo.
			if (_touType.DataBindings != null)
			{
				for (var index = 0; index < _touType.DataBindings.Count; index++)
				{
					_touType.DataBindings[index].ReadValue();
				}
			}

			// The same refresh for the TOU period combo.
			if (_touPeriod.DataBindings != null)
			{
				for (var index = 0; index < _touPeriod.DataBindings.Count; index++)
				{
					_touPeriod.DataBindings[index].ReadValue();
				}
			}

			var isRatio = ViewModel.TouType == TouType.PF;
			// The single | evaluates both operands; either one is enough to show the cost columns,
			// so Cost mode shows cost even when the cost checkbox is cleared.
			var isCurrency = ViewModel.TouType == TouType.Cost | ViewModel.IsCostVisible;

			// Every cost column follows the one isCurrency flag.
			_actualCost.Visible = isCurrency;
			_baselineCost.Visible = isCurrency;
			_year1baseCost.Visible = isCurrency;
			_prelimBaseCost.Visible = isCurrency;
			_simactualCost.Visible = isCurrency;
			_targetCost.Visible = isCurrency;
			_target2Cost.Visible = isCurrency;
			_BAcostDiff.Visible = isCurrency;
			_AY1BcostDiff.Visible = isCurrency;
			_BScostDiff.Visible = isCurrency;
			_SY1BcostDiff.Visible = isCurrency;
			_TAcostDiff.Visible = isCurrency;
			_T2AcostDiff.Visible = isCurrency;
			_TScostDiff.Visible = isCurrency;
			_T2ScostDiff.Visible = isCurrency;
			_AScostDiff.Visible = isCurrency;

			// PF (ratio) mode shows no usage columns, and TOU period, cost toggle and chart kind are
			// disabled.
			_actualUsage.Visible = !isRatio;
			_baselineUsage.Visible = !isRatio;
			_year1baseUsage.Visible = !isRatio;
			_prelimBaseUsage.Visible = !isRatio;
			_simactualUsage.Visible = !isRatio;
			_targetUsage.Visible = !isRatio;
			_target2Usage.Visible = !isRatio;
			_BAusageDiff.Visible = !isRatio;
			_AY1BusageDiff.Visible = !isRatio;
			_BSusageDiff.Visible = !isRatio;
			_SY1BusageDiff.Visible = !isRatio;
			_TAusageDiff.Visible = !isRatio;
			_T2AusageDiff.Visible = !isRatio;
			_TSusageDiff.Visible = !isRatio;
			_T2SusageDiff.Visible = !isRatio;
			_ASusageDiff.Visible = !isRatio;

			_showCost.Visible = !isRatio;
			_touPeriod.Enabled = !isRatio;
			labelTuneTOUPeriod.Enabled = !isRatio;
			_axisType.Enabled = !isRatio;

			// Events and modifications can be toggled only for the Time chart kind.
			chkShowEvents.Enabled = ViewModel.ChartKind.ChartKind == TuningChartKind.Time;
			chkShowModifications.Enabled = ViewModel.ChartKind.ChartKind == TuningChartKind.Time;

			// Year 1 tuning shows the Year 1 panels and hides the preliminary-base panel, which is
			// shown only without it.
			_isYear1BaselineVisible.Visible = isYear1VisualizationVisible;
			panelYear1BaseDiffScen.Visible = isYear1VisualizationVisible;
			panelBaseYear1Scen.Visible = isYear1VisualizationVisible;
			panelBasePrelimScen.Visible = !isYear1VisualizationVisible;
			_isPrelimBaseVisible.Visible = isYear1VisualizationVisible;
			// The preliminary target panel is hidden only when multiple targets are on and Year 1
			// tuning is off.
			panelPrelimTargetScen.Visible = isYear1VisualizationVisible || !isMultipleTargets;
			panelMultiTargetScen.Visible = isMultipleTargets;
			// With multiple targets, the single target checkbox gives way to the multi-target
			// panel.
			_isTargetVisible.Visible = !isMultipleTargets;
			panelTarget2DiffScen.Visible = isMultipleTargets;

			// With a project Target1Name of Goal, the checkbox and band read Goal, and the
			// difference items read Goal - Actual and Goal - SimActual; the else branch uses fixed
			// default names.
			if (isMultipleTargets)
			{
				_isTarget1Visible.Text = CacheManager.ProjectSettings.Target1Name;
				_bandTarget.Caption = CacheManager.ProjectSettings.Target1Name;
				_isTarget2Visible.Text = CacheManager.ProjectSettings.Target2Name;
				_bandTarget2.Caption = CacheManager.ProjectSettings.Target2Name;
				_isTAdiffVisible.Text = CacheManager.ProjectSettings.Target1Name + " - Actual";
				_bandTAdiff.Caption = CacheManager.ProjectSettings.Target1Name + " - Actual";
				_isTSdiffVisible.Text = CacheManager.ProjectSettings.Target1Name + " - SimActual";
				_bandTSdiff.Caption = CacheManager.ProjectSettings.Target1Name + " - SimActual";
				_isT2AdiffVisible.Text = CacheManager.ProjectSettings.Target2Name + " - Actual";
				_bandT2Adiff.Caption = CacheManager.ProjectSettings.Target2Name + " - Actual";
				_isT2SdiffVisible.Text = CacheManager.ProjectSettings.Target2Name + " - SimActual";
				_bandT2Sdiff.Caption = CacheManager.ProjectSettings.Target2Name + " - SimActual";
			}
			else
			{
				_isTarget1Visible.Text = "Target";
				_bandTarget.Caption = "Target";
				_isTarget2Visible.Text = "Target 2";
				_bandTarget2.Caption = "Target 2";
				_isTAdiffVisible.Text = "Target - Actual";
				_bandTAdiff.Caption = "Target - Actual";
				_isTSdiffVisible.Text = "Target - SimActual";
				_bandTSdiff.Caption = "Target - SimActual";
			}

			// panelSettings2 sits one pixel below the cost toggle when it is shown and takes its
			// place when it is hidden; with Top 40 and Height 20 it moves to 61, or to 40.
			panelSettings2.Top = _showCost.Visible ? _showCost.Top + _showCost.Height + 1 : _showCost.Top;

			// On the first update only, the selection is reset to the end date cell of the first
			// row and the grid is redrawn.
			if (isFirstTimeUpdate)
			{
				isFirstTimeUpdate = false;
				_gridView.ClearSelection();
				_gridView.SelectCell(0, _endDateCol);
				_grid.Refresh();
			}

			// The chart is drawn before RemoveCover, so the snapshot stays in place until the
			// redraw is done.
			DrawChart();
			RemoveCover();

			// DoEvents runs the pending window messages, paint included, before the handler
			// returns.
			System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// Most bindings use OnPropertyChanged, so each edit reaches the view model at once; some
		/// properties have two editors (IsBaselineVisible, IsPrelimBaseVisible, IsTargetVisible),
		/// and both editors stay in step through the shared property.
		/// </summary>
		private void BindViewModel()
		{
			_isActualVisible.DataBindings.Add("EditValue", ViewModel, "IsActualVisible", false, DataSourceUpdateMode.OnPropertyChanged);
			_isBaselineVisible.DataBindings.Add("EditValue", ViewModel, "IsBaselineVisible", false, DataSourceUpdateMode.OnPropertyChanged);
			_isBaselineVisible2.DataBindings.Add("EditValue", ViewModel, "IsBaselineVisible", false, DataSourceUpdateMode.OnPropertyChanged);
			_isPrelimBaseVisible.DataBindings.Add("EditValue", ViewModel, "IsPrelimBaseVisible", false, DataSourceUpdateMode.OnPropertyChanged);
			_isPrelimBaseVisible2.DataBindings.Add("EditValue", ViewModel, "IsPrelimBaseVisible", false, DataSourceUpdateMode.OnPropertyChanged);
			_isSimActualVisible.DataBindings.Add("EditValue", ViewModel, "IsSimActualVisible", false, DataSourceUpdateMode.OnPropertyChanged);
			_isTargetVisible.DataBindings.Add("EditValue", ViewModel, "IsTargetVisible", false, DataSourceUpdateMode.OnPropertyChanged);
			_isTarget1Visible.DataBindings.Add("EditValue", ViewModel, "IsTargetVisible", false, DataSourceUpdateMode.OnPropertyChanged);
			_isTarget2Visible.DataBindings.Add("EditValue", ViewModel, "IsTarget2Visible", false, DataSourceUpdateMode.OnPropertyChanged);
			_isBAdiffVisible.DataBindings.Add("EditValue", ViewModel, "IsBAdiffVisible", false, DataSourceUpdateMode.OnPropertyChanged);
			_isBSdiffVisible.DataBindings.Add("EditValue", ViewModel, "IsBSdiffVisible", false, DataSourceUpdateMode.OnPropertyChanged);
			_isTAdiffVisible.DataBindings.Add("EditValue", ViewModel, "IsTAdiffVisible", false, DataSourceUpdateMode.OnPropertyChanged);
			_isTSdiffVisible.DataBindings.Add("EditValue", ViewModel, "IsTSdiffVisible", false, DataSourceUpdateMode.OnPropertyChanged);
			_isT2AdiffVisible.DataBindings.Add("EditValue", ViewModel, "IsT2AdiffVisible", false, DataSourceUpdateMode.OnPropertyChanged);
			_isT2SdiffVisible.DataBindings.Add("EditValue", ViewModel, "IsT2SdiffVisible", false, DataSourceUpdateMode.OnPropertyChanged);
			_isASdiffVisible.DataBindings.Add("EditValue", ViewModel, "IsASdiffVisible", false, DataSourceUpdateMode.OnPropertyChanged);

			_isYear1BaselineVisible.DataBindings.Add("EditValue", ViewModel, "IsYear1BaselineVisible", false, DataSourceUpdateMode.OnPropertyChanged);
			_isAY1BdiffVisible.DataBindings.Add("EditValue", ViewModel, "IsAY1BdiffVisible", false, DataSourceUpdateMode.OnPropertyChanged);
			_isSY1BdiffVisible.DataBindings.Add("EditValue", ViewModel, "IsSY1BdiffVisible", false, DataSourceUpdateMode.OnPropertyChanged);

			_showCost.DataBindings.Add("EditValue", ViewModel, "IsCostVisible", false, DataSourceUpdateMode.OnPropertyChanged);

			// The combo's items are filled before its EditValue binding is added, and the binding
			// then reads the current TouType into it.
			_touType.BindComboBox(ViewModel.TouTypes, "Name", "Value");
			_touType.DataBindings.Add("EditValue", ViewModel, "TouType", false, DataSourceUpdateMode.OnPropertyChanged);

			_touPeriod.BindComboBox(ViewModel.TouPeriods, "Name", "Value");
			_touPeriod.DataBindings.Add("EditValue", ViewModel, "TouPeriod", false, DataSourceUpdateMode.OnPropertyChanged);

			// The date editors use the default update mode, so their values reach the view model
			// when the editor validates and not on each change.
			_startDate.DataBindings.Add("EditValue", ViewModel, "StartDate");
			_endDate.DataBindings.Add("EditValue", ViewModel, "EndDate");
			_scenNumOfBills.DataBindings.Add("EditValue", ViewModel, "ScenarioNumOfBills", false, DataSourceUpdateMode.OnPropertyChanged);
			_startBillNumber.DataBindings.Add("EditValue", ViewModel, "StartBillNumber", false, DataSourceUpdateMode.OnPropertyChanged);

			_axisType.BindComboBox(ViewModel.ChartKinds, "Name", "Value");
			_axisType.DataBindings.Add("EditValue", ViewModel, "ChartKind", false, DataSourceUpdateMode.OnPropertyChanged);

			_cusum.DataBindings.Add("EditValue", ViewModel, "IsCusum", false, DataSourceUpdateMode.OnPropertyChanged);

			// The grid shows the view model's GridItems list directly.
			_grid.DataSource = ViewModel.GridItems;

			// suppressUpdateOnViewModel is set only for this one assignment and cleared right
			// after it.
			ViewModel.suppressUpdateOnViewModel = true;
			// The flag is the inverse of the checkbox: checking Hide Zero Actuals makes
			// IsZeroActualsVisible false.
			ViewModel.IsZeroActualsVisible = !chkHideZeroActuals.Checked;
			ViewModel.suppressUpdateOnViewModel = false;
		}

		/// <summary>
		/// Styles each grid row. A focused row that lacks the skin's highlight color gets the
		/// HideSelection color. Any row in either selection color gets light text, and other rows
		/// whose IsOnChart value is true get a light gray background.
		/// </summary>
		private void _gridView_RowStyle(object sender, RowStyleEventArgs e)
		{
			GridView View = sender as GridView;

			// The colors are read from the active skin on each call, so they follow a change of
			// look and feel.
			var skin = DevExpress.Skins.CommonSkins.GetSkin(LookAndFeel.ActiveLookAndFeel);
			Color focusedRowColor = skin.Colors.GetColor("Highlight");
			Color unfocusedRowColor = skin.Colors.GetColor("HideSelection");
			Color BackColor = skin.Colors.GetColor("HighlightText");

			if (e.RowHandle == View.FocusedRowHandle)
			{
				if (!e.Appearance.BackColor.Equals(focusedRowColor))
				{
					e.Appearance.BackColor = unfocusedRowColor;
				}
			}

			if (e.Appearance.BackColor.Equals(focusedRowColor) || e.Appearance.BackColor.Equals(unfocusedRowColor))
			{
				e.Appearance.ForeColor = BackColor;
			}

			// Negative row handles, such as group rows, are skipped before IsOnChart is read, and
			// the focused row keeps its own styling.
			if (e.RowHandle >= 0 && e.RowHandle != View.FocusedRowHandle && (bool) View.GetRowCellValue(e.RowHandle, View.Columns["IsOnChart"]))
			{
				e.Appearance.BackColor = Color.FromArgb(229, 229, 229);
			}
		}
	}
}
