/*
 * Connects the tuning screen's controls, grids and charts to the editor view model and keeps them
 * in step with it. BindViewModel runs first: it sets up data bindings, grid data sources, chart
 * series and event subscriptions. After that, view-model Updated events drive DrawChart and
 * SetControlUsability. The equation grid handlers decide, cell by cell, what text is shown and
 * what may be edited, based on member kind, inclusion, and the closed and manual tuning flags.
 * Editor handlers share two fields. _checkEdit is attached in ShownEditor and released in
 * HiddenEditor. _isModifiedByUser is set by Modified and consumed once by the buffered
 * EditValueChanged handlers before they call VerifyDataDirty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Charts.Native;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using GalaSoft.MvvmLight;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.Model.Enums;
using Sytebex.Shell.Resources;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View.Tools;

namespace Sytebex.Shell.View
{
    public partial class TuningView : BaseView
    {
        #region ViewModel

        /// <summary>
        /// Each call adds bindings and event subscriptions without removing earlier ones, so this
        /// should run once, after EditorViewModel and its TuningViewModel exist.
        /// </summary>
        private void BindViewModel()
        {
            ViewUtils.BindComboBox(_axisType, EditorViewModel.TuningCharts, "Name", "Value");
            // OnPropertyChanged pushes each selection into the view model immediately rather than
            // on validation, so dependent view-model state reacts while the control still has
            // focus.
            _axisType.DataBindings.Add("EditValue", EditorViewModel, "TuningChart", false, DataSourceUpdateMode.OnPropertyChanged);

            ViewUtils.BindComboBox(lue_ConfLevel, EditorViewModel.ConfidenceLevels, "Name", "Value");
            lue_ConfLevel.DataBindings.Add("EditValue", EditorViewModel, "ConfidenceLevel", false, DataSourceUpdateMode.OnPropertyChanged);

            _movingSa.DataBindings.Add("EditValue", EditorViewModel, "IsMovingSa", false, DataSourceUpdateMode.OnPropertyChanged);
            chkShowSEE.DataBindings.Add("EditValue", EditorViewModel, "ShowSEE", false, DataSourceUpdateMode.OnPropertyChanged);

            // These balance-point settings bind to the nested TuningViewModel, not to the editor
            // view model, so their change notifications come from that object.
            chk_BalPtAnalysis.DataBindings.Add("EditValue", EditorViewModel.TuningViewModel, "BalPointAnalysisMode", false, DataSourceUpdateMode.OnPropertyChanged);
            rb_BPA_CDD.DataBindings.Add("EditValue", EditorViewModel.TuningViewModel, "AnalyzeBPModeCDD", false, DataSourceUpdateMode.OnPropertyChanged);
            rb_BPA_HDD.DataBindings.Add("EditValue", EditorViewModel.TuningViewModel, "AnalyzeBPModeHDD", false, DataSourceUpdateMode.OnPropertyChanged);
            // Enabled is bound as well as EditValue, so the view model alone decides when each
            // radio button can be chosen.
            rb_BPA_CDD.DataBindings.Add("Enabled", EditorViewModel.TuningViewModel, "BalPointCDD_Enabled", false, DataSourceUpdateMode.OnPropertyChanged);
            rb_BPA_HDD.DataBindings.Add("Enabled", EditorViewModel.TuningViewModel, "BalPointHDD_Enabled", false, DataSourceUpdateMode.OnPropertyChanged);

            ViewUtils.BindComboBox(_touType, EditorViewModel.TouTypes, "Name", "Value");
            _touType.DataBindings.Add("EditValue", EditorViewModel, "TouType", false, DataSourceUpdateMode.OnPropertyChanged);

            ViewUtils.BindComboBox(_touPeriod, EditorViewModel.TouPeriods, "Name", "Value");
            _touPeriod.DataBindings.Add("EditValue", EditorViewModel, "TouPeriod", false, DataSourceUpdateMode.OnPropertyChanged);

            _tuneSumMax.DataBindings.Add("EditValue", EditorViewModel, "IsTuneBySumTou", false, DataSourceUpdateMode.OnPropertyChanged);

            _tuneManual.DataBindings.Add("EditValue", EditorViewModel, "IsManualTune", false, DataSourceUpdateMode.OnPropertyChanged);
            _tuneClosed.DataBindings.Add("EditValue", EditorViewModel, "IsTuningClosed", false, DataSourceUpdateMode.OnPropertyChanged);

            _tunebillsCount.DataBindings.Add("EditValue", EditorViewModel.TuningViewModel, "NumberOfBills", false, DataSourceUpdateMode.OnPropertyChanged);
            _firstTuneBillNumber.DataBindings.Add("EditValue", EditorViewModel.TuningViewModel, "StartBillNumber", false, DataSourceUpdateMode.OnPropertyChanged);

            // These three bindings keep the default update mode, so the dates and formula reach
            // the view model only when the control validates, unlike the immediate bindings above.
            _startDate.DataBindings.Add("EditValue", EditorViewModel.TuningViewModel, "StartDate");
            _endDate.DataBindings.Add("EditValue", EditorViewModel.TuningViewModel, "EndDate");
            _formulaText.DataBindings.Add("Text", EditorViewModel.TuningViewModel, "Formula");

            _showUsageDay.DataBindings.Add("EditValue", EditorViewModel, "IsUsageDay", false, DataSourceUpdateMode.OnPropertyChanged);

            // Passing true enables formatting so FormatString applies. P2 shows a Cvrmse of 0.1234
            // as about 12.34 percent, N0 shows SSE rounded to a whole number with group
            // separators, N3 shows R2 to three decimals, and P3 shows Bias as a percent with three
            // decimals.
            _cvrmse.DataBindings.Add("Text", EditorViewModel.TuningViewModel, "Cvrmse", true).FormatString = "P2";
            _sse.DataBindings.Add("Text", EditorViewModel.TuningViewModel, "SSE", true).FormatString = "N0";
            _ri.DataBindings.Add("Text", EditorViewModel.TuningViewModel, "R2", true).FormatString = "N3";
            _bias.DataBindings.Add("Text", EditorViewModel.TuningViewModel, "Bias", true).FormatString = "P3";

            _iconCvrmse.DataBindings.Add("EditValue", EditorViewModel.TuningViewModel, "IconCvrmse");
            _iconR2.DataBindings.Add("EditValue", EditorViewModel.TuningViewModel, "IconR2");
            _iconBias.DataBindings.Add("EditValue", EditorViewModel.TuningViewModel, "IconBias");

            // All four icons share the single IconsVisible flag; _iconSSE gets only this
            // visibility binding and no EditValue binding.
            _iconCvrmse.DataBindings.Add("Visible", EditorViewModel.TuningViewModel, "IconsVisible");
            _iconR2.DataBindings.Add("Visible", EditorViewModel.TuningViewModel, "IconsVisible");
            _iconBias.DataBindings.Add("Visible", EditorViewModel.TuningViewModel, "IconsVisible");
            _iconSSE.DataBindings.Add("Visible", EditorViewModel.TuningViewModel, "IconsVisible");

            _grid1.DataSource = EditorViewModel.TuningViewModel.TuningGridItems;
            _grid2.DataSource = EditorViewModel.TuningViewModel.BalancePointGridItems;
            _gridEquation.DataSource = EditorViewModel.TuningViewModel.EquationGridItems;
            EditorViewModel.TuningViewModel.EquationGridItems.ListChanged += EquationGridItems_ListChanged;

            ((ColumnView)_gridEquationView).CustomColumnDisplayText += _gridEquationView_CustomColumnDisplayText;
            ((ColumnView)_gridEquationView).ShownEditor += _gridEquationView_ShownEditor;
            ((ColumnView)_gridEquationView).HiddenEditor += _gridEquationView_HiddenEditor;
            ((ColumnView)_gridEquationView).ShowingEditor += _gridEquationView_ShowingEditor;
            // The ColumnView casts and this subscription together route display text, editor
            // gating and custom drawing of the equation grid through the handlers below.
            _gridEquationView.CustomDrawCell += _gridEquationView_CustomDrawCell;

            _balancePointColumn.ColumnEdit.Modified += new EventHandler(_Column_Modified);
            _balancePointColumn.ColumnEdit.EditValueChanged += new EventHandler(_balancePointColumn_EditValueChanged);
            // Buffered firing with a 300 ms delay raises EditValueChanged once after the user
            // pauses, not on every keystroke or spin click, while Modified fires at once and sets
            // the flag that handler checks.
            _balancePointColumn.ColumnEdit.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            _balancePointColumn.ColumnEdit.EditValueChangedDelay = 300;


            _regressionColumn.ColumnEdit.Modified += new EventHandler(_Column_Modified);
            _regressionColumn.ColumnEdit.EditValueChanged += new EventHandler(_regressionColumn_EditValueChanged);
            _regressionColumn.ColumnEdit.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            _regressionColumn.ColumnEdit.EditValueChangedDelay = 300;

            // The regression column's display format comes from the view model, so changing
            // TuningMemberEquationFormat there changes how coefficients are shown here.
            _regressionColumn.DisplayFormat.FormatString = editorViewModel.TuningViewModel.TuningMemberEquationFormat;

            ((ColumnView)tuningGridView).CustomUnboundColumnData += _gridView_CustomUnboundColumnData;
            ((ColumnView)tuningGridView).ShownEditor += _gridBillView_ShownEditor;
            ((ColumnView)tuningGridView).HiddenEditor += _gridBillView_HiddenEditor;
            ((ColumnView)tuningGridView).ShowingEditor += _gridView_ShowingEditor;

            // Both Updated events end up redrawing the charts; the editor one also reapplies
            // control usability through ViewModel_Updated.
            EditorViewModel.TuningViewModel.Updated += TuningViewModel_Updated;
            EditorViewModel.Updated += ViewModel_Updated;

            // The three balance-point charts share BalancePointGridItems as their data source,
            // plotting its Temperature property on X against R2, CVRMSE or SEE on Y.
            chart_R2.Titles[0].Text = "R2 Value by Temperature";
            chart_R2.Series[0].DataSource = EditorViewModel.TuningViewModel.BalancePointGridItems;
            chart_R2.Series[0].ArgumentDataMember = "Temperature";
            chart_R2.Series[0].ValueDataMembers.AddRange(new string[] { "R2" });

            chart_CVRMSE.Titles[0].Text = "CVRMSE % by Temperature";
            chart_CVRMSE.Series[0].DataSource = EditorViewModel.TuningViewModel.BalancePointGridItems;
            chart_CVRMSE.Series[0].ArgumentDataMember = "Temperature";
            chart_CVRMSE.Series[0].ValueDataMembers.AddRange(new string[] { "CVRMSE" });

            chart_SEE.Titles[0].Text = "SE by Temperature";
            chart_SEE.Series[0].DataSource = EditorViewModel.TuningViewModel.BalancePointGridItems;
            chart_SEE.Series[0].ArgumentDataMember = "Temperature";
            chart_SEE.Series[0].ValueDataMembers.AddRange(new string[] { "SEE" });

            ((ObservableObject)EditorViewModel).PropertyChanged += TuningEditor_PropertyChanged;
            ((ObservableObject)EditorViewModel.TuningViewModel).PropertyChanged += TuningViewModel_PropertyChanged;
        }

        /// <summary>
        /// When TouType changes, the radio labels switch: Consumption shows CDD and HDD, and any
        /// other type shows Clg DT and Htg DT.
        /// </summary>
        private void TuningEditor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("TouType"))
            {
                rb_BPA_CDD.Text = (EditorViewModel.TouType == TouType.Consumption) ? "CDD" : "Clg DT";
                rb_BPA_HDD.Text = (EditorViewModel.TouType == TouType.Consumption) ? "HDD" : "Htg DT";
            }
        }

        /// <summary>
        /// Mirrors IsBillMatched into the _billMatch check state and makes its caption bold while
        /// matched, regular otherwise.
        /// </summary>
        private void TuningViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsBillMatched"))
            {
                _billMatch.Checked = editorViewModel.TuningViewModel.IsBillMatched;
                // Font is immutable, so a new Font is built from the current one with only the
                // style changed; both the appearance font and the control font are replaced.
                _billMatch.Appearance.Font = new Font(_billMatch.Appearance.Font, editorViewModel.TuningViewModel.IsBillMatched ? FontStyle.Bold : FontStyle.Regular);
                _billMatch.Font = new Font(_billMatch.Font, editorViewModel.TuningViewModel.IsBillMatched ? FontStyle.Bold : FontStyle.Regular);
            }
        }

        /// <summary>
        /// Disable drawing of check marks for 'Static' row.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _gridEquationView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var gridView = sender as GridView;
            var row = (TuningEquationGridItem)gridView.GetRow(e.RowHandle);
            if (row.MemberKind == TuningEquationMemberKind.Baseload && e.Column == isIncludedColumn)
            {
                // Marking the event handled suppresses the default painting, so the Included cell
                // of a Baseload row is drawn empty instead of showing a check mark.
                e.Handled = true;
            }
        }

        private void _gridEquationView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            var gridView = sender as GridView;
            // ListSourceRowIndex indexes the data source, so it is first mapped to a view row
            // handle before GetRow can fetch the item.
            var rowHandle = gridView.GetRowHandle(e.ListSourceRowIndex);

            var row = (TuningEquationGridItem)gridView.GetRow(rowHandle);
            if (row != null)
            {
                // For an excluded row, every cell except Included and Name shows blank. For an
                // included row, BalancePoint is blanked for Baseload and Variable members, and
                // TStats is blanked for Baseload.
                if (!row.IsIncluded)
                {
                    if (e.Column.FieldName != "IsIncluded" && e.Column.FieldName != "Name")
                    {
                        e.DisplayText = null;
                    }
                    // This clears Icon on the data item itself during display, and nothing in this
                    // handler restores it when the row is included again.
                    row.Icon = null;
                }
                else
                {
                    if (row.MemberKind == TuningEquationMemberKind.Baseload && e.Column.FieldName == "BalancePoint")
                    {
                        e.DisplayText = null;
                    }
                    else if (row.MemberKind == TuningEquationMemberKind.Variable && e.Column.FieldName == "BalancePoint")
                    {
                        e.DisplayText = null;
                    }
                    else if (row.MemberKind == TuningEquationMemberKind.Baseload && e.Column.FieldName == "TStats")
                    {
                        e.DisplayText = null;
                    }
                }
            }
        }

        /// <summary>
        /// Detaches the value-changed handler attached in ShownEditor and clears the field, so a
        /// closed editor stops posting and the next ShownEditor starts fresh.
        /// </summary>
        private void _gridEquationView_HiddenEditor(object sender, EventArgs e)
        {
            if (_checkEdit != null)
            {
                _checkEdit.EditValueChanged -= ActiveEditor_EditValueChanged;
                _checkEdit = null;
            }
        }

        /// <summary>
        /// Decides whether a cell may be edited; nothing here sets Cancel back to false, so any
        /// earlier cancel stands. For example, an included Variable row's RegressionCoefficient
        /// cell, with tuning open, passes the first two else-if tests, then is cancelled by the
        /// third unless IsManualTune is set.
        /// </summary>
        private void _gridEquationView_ShowingEditor(object sender, CancelEventArgs e)
        {
            var gridView = sender as GridView;
            var focusedRowHandle = gridView.FocusedRowHandle;
            var focusedTuningEquationGridItem = (TuningEquationGridItem)gridView.GetRow(focusedRowHandle);

            // A Baseload row's Included check box can never be toggled, whatever the other flags
            // are.
            if (focusedTuningEquationGridItem.MemberKind == TuningEquationMemberKind.Baseload && gridView.FocusedColumn.FieldName == "IsIncluded")
            {
                e.Cancel = true;
            }


            // A closed tuning blocks every cell, including Included and Name.
            if (EditorViewModel.IsTuningClosed)
                e.Cancel = true;
            else
            {
                // An excluded row can only be re-included or renamed; its numeric cells stay
                // locked.
                if (!focusedTuningEquationGridItem.IsIncluded && gridView.FocusedColumn.FieldName != "IsIncluded" && gridView.FocusedColumn.FieldName != "Name")
                {
                    e.Cancel = true;
                }
                else
                {
                    // From here on the Included column is always editable; only the other columns
                    // are filtered by member kind and tuning mode.
                    if (gridView.FocusedColumn.FieldName != "IsIncluded")
                    {
                        if (focusedTuningEquationGridItem.MemberKind == TuningEquationMemberKind.Baseload && gridView.FocusedColumn.FieldName != "RegressionCoefficient")
                        {
                            e.Cancel = true;
                        }
                        else if (focusedTuningEquationGridItem.MemberKind == TuningEquationMemberKind.Variable && gridView.FocusedColumn.FieldName != "RegressionCoefficient")
                        {
                            e.Cancel = true;
                        }
                        else if (!EditorViewModel.IsManualTune && gridView.FocusedColumn.FieldName != "BalancePoint")
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enable single click checkbox editing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _gridEquationView_ShownEditor(object sender, EventArgs e)
        {
            // Only the Included column's editor is captured; other editors commit through the
            // grid's normal posting.
            var gridView = sender as GridView;

            if (gridView.FocusedColumn.FieldName == "IsIncluded")
            {
                // The active editor is stored so HiddenEditor can remove the same subscription
                // later.
                _checkEdit = gridView.ActiveEditor;
                _checkEdit.EditValueChanged += ActiveEditor_EditValueChanged;
            }

        }

        private void ActiveEditor_EditValueChanged(object sender, EventArgs e)
        {
            // PostEditor writes the editor's current value into the bound equation item without
            // closing the editor, so a single click commits the check box.
            _gridEquationView.PostEditor();
        }

        /// <summary>
        /// Shared by both column editors: EditValueChanged raised without a preceding Modified,
        /// such as a value the grid loads itself, is ignored by the handlers below.
        /// </summary>
        private void _Column_Modified(object sender, EventArgs e)
        {
            _isModifiedByUser = true;
        }

        private void _regressionColumn_EditValueChanged(object sender, EventArgs e)
        {
            if (_isModifiedByUser)
            {
                // The flag is reset before VerifyDataDirty, so one user edit triggers one dirty
                // check.
                _isModifiedByUser = false;
                EditorViewModel.TuningViewModel.VerifyDataDirty();
            }
        }

        private void _balancePointColumn_EditValueChanged(object sender, EventArgs e)
        {
            if (_isModifiedByUser)
            {
                _isModifiedByUser = false;
                var editControl = sender as SpinEdit;
                // The caret position is saved before posting and reshowing the editor, and
                // restored afterwards with an empty selection so typing continues where it was.
                var cursorPos = editControl.SelectionStart;

                _gridEquationView.PostEditor();
                // need to resend Editor to fix disappearing NumericUpDown when click on UpDown
                _gridEquationView.ShowEditor();
                editControl.SelectionStart = cursorPos;
                editControl.SelectionLength = 0;
                EditorViewModel.TuningViewModel.VerifyDataDirty();
            }
        }

        /// <summary>
        /// In the bills grid, closed tuning blocks every cell with no per-column rules.
        /// </summary>
        private void _gridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            if (EditorViewModel.IsTuningClosed)
                e.Cancel = true;
        }

        private void ViewModel_Updated(object sender, EventArgs e)
        {
            // Only the first update clears the selection and selects the first row's end-date
            // cell; every update then redraws the charts and reapplies control state.
            if (isFirstTimeUpdate)
            {
                isFirstTimeUpdate = false;
                tuningGridView.ClearSelection();
                tuningGridView.SelectCell(0, _endDateColumn);
                _grid1.Refresh();
            }

            DrawChart();
            SetControlUsability();
        }

        private void SetControlUsability()
        {
            // The balance-point panel is hidden while its position is recalculated and shown again
            // at the end.
            panelBalancePointOptions.Visible = false;

            _usageDay.Visible = EditorViewModel.IsUsageDay;
            _billMatch.Enabled = !EditorViewModel.IsTuningClosed;
            _autoTune.Enabled = !EditorViewModel.IsTuningClosed;
            _setFit.Enabled = !EditorViewModel.IsTuningClosed;
            _firstTuneBillNumber.Enabled = !EditorViewModel.IsTuningClosed;
            _tunebillsCount.Enabled = !EditorViewModel.IsTuningClosed;
            _tuneManual.Enabled = !EditorViewModel.IsTuningClosed;
            chkShowSEE.Visible = EditorViewModel.ShowSeeVisible;

            lue_ConfLevel.Visible = EditorViewModel.ConfidenceLevelVisible;
            lbl_ConfLevel.Visible = EditorViewModel.ConfidenceLevelVisible;

            // The sum-TOU panel is hidden only when the sole period is something other than
            // SumMax. A single SumMax period, or two or more periods, shows the panel and adds top
            // padding matching the chart panel.
            if (EditorViewModel.TouPeriods.Count == 1 && EditorViewModel.TouPeriods[0].Value != TouPeriod.SumMax)
            {
                panelTuneOnlySumTOU.Visible = false;
                panelTuningParameters.Padding = new Padding(0);
            }
            else
            {
                panelTuneOnlySumTOU.Visible = true;
                panelTuningParameters.Padding = new Padding(0, panelTuningGridChart.Padding.Top, 0, 0);
            }

            // TouType values other than Demand and Consumption leave the sum-TOU caption as it
            // was.
            if (EditorViewModel.TouType == TouType.Demand)
                _tuneSumMax.Text = Strings.SumMax_Demand;

            if (EditorViewModel.TouType == TouType.Consumption)
                _tuneSumMax.Text = Strings.SumMax_Consumption;

            if (EditorViewModel.TouType == TouType.Demand)
            {
                // Demand forces IsUsageDay off in the view model and hides its check box, moving
                // the balance-point panel up into its place; otherwise the panel sits just below
                // the check box.
                EditorViewModel.IsUsageDay = false;
                _showUsageDay.Visible = false;
                panelBalancePointOptions.Top = _showUsageDay.Top;
            }
            else
            {
                panelBalancePointOptions.Top = _showUsageDay.Top + _showUsageDay.Height;
                _showUsageDay.Visible = true;
            }

            panelBalancePointOptions.Visible = true;
        }

        /// <summary>
        /// Get values from TuningEquationGridItems
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _gridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Bill grid columns whose Tag holds an equation item are unbound. Their value is
            // looked up in the bill's EquationMemberValues keyed by that item, and a missing key
            // leaves e.Value unset, giving a blank cell. Only reads are handled.
            if (e.IsGetData && e.Column.Tag != null)
            {
                var memberOfEquationItem = (TuningEquationGridItem)e.Column.Tag;
                var bill = (TuningGridItem)e.Row;
                if (bill.EquationMemberValues.ContainsKey(memberOfEquationItem))
                    e.Value = bill.EquationMemberValues[memberOfEquationItem];
            }
        }

        #endregion ViewModel

        #region TuningGridCharts

        private void DrawChart()
        {
            // In the designer, data access and chart binding are skipped entirely.
            if (DesignMode)
                return;

            colorSettings = Application.DataReader.GetColorSettings(ColorItemType.Scenario);

            // Balance-point mode is copied from the check box before the title update and data
            // binding, so both reflect the current setting.
            editorViewModel.TuningChartViewModel.BalancePointMode = chk_BalPtAnalysis.Checked;
            editorViewModel.TuningChartViewModel.UpdtaeChartTitle();
            _tuningChart.Chart.BindData(editorViewModel.TuningChartViewModel.Data);


            Series series = _tuningChart.Chart.Series["Actual"];
            if (series != null)
            {
                // Month labels on the Actual series appear only when month markers are on and the
                // moving average is off.
                if (chkShowMonthMarkers.Checked && !_movingSa.Checked)
                    series.LabelsVisibility = DefaultBoolean.True;
                else
                    series.LabelsVisibility = DefaultBoolean.False;

                // The overlap mode is set only without the moving average; otherwise whatever mode
                // the series already had stays in effect.
                if (!_movingSa.Checked)
                    series.Label.ResolveOverlappingMode = ResolveOverlappingMode.JustifyAllAroundPoint;
                series.Label.ResolveOverlappingMinIndent = 5;
                series.Label.BackColor = Color.Transparent;
                series.Label.Border.Visibility = DefaultBoolean.False;
            }

            // The series are copied to a list first, then every point-style series gets square
            // markers.
            IEnumerable<ISeries> tmpSeries = _tuningChart.Chart.Series.ToList<ISeries>();

            foreach (ISeries s in tmpSeries)
            {
                PointSeriesView view = s.SeriesView as PointSeriesView;

                if (view != null)
                {
                    view.PointMarkerOptions.Kind = MarkerKind.Square;
                }
            }

            XYDiagram xyDiagram = _tuningChart.Chart.Diagram as XYDiagram;

            if (xyDiagram != null)
            {
                // The X axis follows the chart kind. Degree-day charts start at 0 and otherwise
                // scale automatically. Outdoor temperature spans at least the two fixed bounds
                // converted to display units, widened to the data range; for example, converted
                // bounds of -18 and 38 with data from -25 to 30 give -25 to 38. Other kinds scale
                // automatically.
                switch (editorViewModel.TuningChart.ChartKind)
                {
                    case TuningChartKind.HeatingDD:
                    case TuningChartKind.CoolingDD:
                        {
                            xyDiagram.AxisX.WholeRange.MinValue = 0;
                            xyDiagram.AxisX.WholeRange.SideMarginsValue = 0;
                            xyDiagram.AxisX.WholeRange.Auto = true;
                        } break;

                    case TuningChartKind.OutdoorTemp:
                        {
                            var minX = UnitConversionHelpers.ConvertToDisplay(-18.0, CacheManager.ProjectSettings.TemperatureUnit);
                            var maxX = UnitConversionHelpers.ConvertToDisplay(38.0, CacheManager.ProjectSettings.TemperatureUnit);

                            xyDiagram.AxisX.WholeRange.SetMinMaxValues(Math.Min(minX, editorViewModel.TuningChartViewModel.MinX), Math.Max(maxX, editorViewModel.TuningChartViewModel.MaxX));
                            xyDiagram.AxisX.WholeRange.SideMarginsValue = 0;
                        } break;

                    default:
                        {
                            xyDiagram.AxisX.WholeRange.AutoSideMargins = true;
                            xyDiagram.AxisX.WholeRange.Auto = true;
                        } break;
                }
            }

            // Crosshair group headers are shown for every chart kind except the heating and
            // cooling degree-day charts.
            _tuningChart.Chart.CrosshairOptions.ShowGroupHeaders = editorViewModel.TuningChart.ChartKind != TuningChartKind.HeatingDD && !(editorViewModel.TuningChart.ChartKind == TuningChartKind.CoolingDD);
            _tuningChart.Chart.Refresh();

            // The second chart is refreshed only in balance-point mode, using the same widened
            // fixed-range rule for its X axis.
            if (chk_BalPtAnalysis.Checked)
            {
                editorViewModel.TuningChart2ViewModel.UpdateChart();
                tuningChart2.Chart.BindData(editorViewModel.TuningChart2ViewModel.Data);

                xyDiagram = tuningChart2.Chart.Diagram as XYDiagram;
                if (xyDiagram != null)
                {
                    var minX = UnitConversionHelpers.ConvertToDisplay(-18.0, CacheManager.ProjectSettings.TemperatureUnit);
                    var maxX = UnitConversionHelpers.ConvertToDisplay(38.0, CacheManager.ProjectSettings.TemperatureUnit);
                    xyDiagram.AxisX.WholeRange.SetMinMaxValues(Math.Min(minX, editorViewModel.TuningChart2ViewModel.MinX), Math.Max(maxX, editorViewModel.TuningChart2ViewModel.MaxX));
                    xyDiagram.AxisX.WholeRange.SideMarginsValue = 0;
                }

                tuningChart2.Chart.CrosshairOptions.ShowGroupHeaders = false;
                tuningChart2.Chart.Refresh();
            }
        }

        #endregion TuningGridCharts

        #region EventHandlers

        /// <summary>
        /// The bills grid counterpart of the equation grid's HiddenEditor: it detaches the handler
        /// stored with _checkEditBillsGrid and clears the field.
        /// </summary>
        private void _gridBillView_HiddenEditor(object sender, EventArgs e)
        {
            if (_checkEditBillsGrid != null)
            {
                _checkEditBillsGrid.EditValueChanged -= ActiveEditorBills_EditValueChanged;
                _checkEditBillsGrid = null;
            }
        }

        #endregion EventHandlers
    }
}
