/*
 * Handles events for the tuning view's grids, charts and bill-match button, in one part of a
 * partial class. The balance-point check box switches between the tuning grid and the
 * balance-point grid. It also calls the panel resize handler directly, so the metric charts and
 * the two tuning charts are placed by explicit bounds instead of docking. The balance-point grid
 * shades its rows by how many best-fit flags they carry. A double-click on a row copies that row's
 * temperature into the heating or cooling equation. The bill-match handler flips the tuning flag,
 * saves it, then creates, updates or deletes the bill-matching modification and sends project tree
 * messages.
 */
namespace Sytebex.Shell.View
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using Sytebex.Data.Model;
    using static Sytebex.Shell.Messages;
    using Sytebex.Shell.Model;
    using Sytebex.Shell.Model.Message;
    using Sytebex.Shell.Resources;
    using Sytebex.Shell.View.Tools;
    using Sytebex.Shell.ViewModel;
    using Sytebex.UI.Charts.ConcreteCharts;
    using InfrastructureStrings = Sytebex.UI.Infrastructure.Resources.Strings;
    using Application = Sytebex.Shell.Application;
    using DevExpress.XtraCharts;

    public partial class TuningView : BaseView
    {
        #region Methods

        /// <summary>
        /// In balance-point mode the chart group is disabled, the legend and the extra charts are
        /// shown, and the main chart is undocked. Leaving the mode reverses each of these settings.
        /// </summary>
        private void chk_BalPtAnalysis_CheckedChanged(object sender, EventArgs e)
        {
            bool isBalPtAnalysis = chk_BalPtAnalysis.Checked;
            groupControlGraph.Enabled = !isBalPtAnalysis;
            _tuningChart.Chart.Legend.Visibility = isBalPtAnalysis ? DefaultBoolean.True : DefaultBoolean.False;
            tuningChart2.Visible = isBalPtAnalysis;
            chart_R2.Visible = isBalPtAnalysis;
            chart_CVRMSE.Visible = isBalPtAnalysis;
            chart_SEE.Visible = isBalPtAnalysis;
            // The chart must be undocked in this mode because the resize handler sets its bounds
            // explicitly, and Fill docking would override them.
            _tuningChart.Dock = isBalPtAnalysis ? DockStyle.None : DockStyle.Fill;

            if (isBalPtAnalysis)
            {
                // The handler is called directly, with null arguments it never reads, so the
                // charts get their layout now instead of at the next resize.
                this.splitContainerControlGridChart_Panel2_Resize(null, null);

                // The loop does not break, so if several entries have the Time kind, the last one
                // becomes the selected chart.
                foreach (LookUpEntry<TuningChartItem> item in this.editorViewModel.TuningCharts)
                {
                    if (item.Value.ChartKind == TuningChartKind.Time)
                    {
                        this.editorViewModel.TuningChart = item.Value;
                    }
                }
            }

            // Both grids are undocked first, and only the visible one is then docked to Fill, so
            // the hidden grid never shares the panel space.
            this._grid1.Dock = DockStyle.None;
            this._grid2.Dock = DockStyle.None;
            this._grid1.Visible = !isBalPtAnalysis;
            this._grid2.Visible = isBalPtAnalysis;
            if (this._grid1.Visible)
            {
                this._grid1.Dock = DockStyle.Fill;
            }
            if (this._grid2.Visible)
            {
                this._grid2.Dock = DockStyle.Fill;
            }

            // The chart is redrawn only after the chart selection and the visibility settings are
            // final.
            DrawChart();
        }

        /// <summary>
        /// Lays out two rows only in balance-point mode: R2, CVRMSE and SEE on top, and the two
        /// tuning charts below. With width 1000, height 600 and padding 10: wr2 = (1000-40)/3 =
        /// 320, wgc = (1000-30)/2 = 485, hrcs = (600-30)/2 = 285.
        /// </summary>
        private void splitContainerControlGridChart_Panel2_Resize(object sender, EventArgs e)
        {
            if (chk_BalPtAnalysis.Checked)
            {
                int padding = splitContainerControlGridChart.Panel2.Padding.Top;
                int pl = splitContainerControlGridChart.Panel2.Padding.Left;
                // Three charts with four gaps across the width, while the bottom row has two
                // charts with three gaps.
                int wr2 = (splitContainerControlGridChart.Panel2.ClientRectangle.Width - pl * 4) / 3;
                int wgc = (splitContainerControlGridChart.Panel2.ClientRectangle.Width - pl * 3) / 2;
                int hrcs = (splitContainerControlGridChart.Panel2.ClientRectangle.Height - padding * 3) / 2;

                chart_R2.Top = padding;
                chart_R2.Left = pl;
                chart_R2.Width = wr2;
                chart_R2.Height = hrcs;
                chart_CVRMSE.Top = padding;
                chart_CVRMSE.Left = pl * 2 + wr2;
                chart_CVRMSE.Width = wr2;
                chart_CVRMSE.Height = hrcs;
                chart_SEE.Top = padding;
                chart_SEE.Left = pl * 3 + wr2 * 2;
                // SEE takes the remaining width, so the remainder of the integer division goes to
                // it. With width 1001, wr2 = 961/3 = 320 and SEE gets 1001-40-640 = 321.
                chart_SEE.Width = splitContainerControlGridChart.Panel2.ClientRectangle.Width - pl * 4 - wr2 * 2;
                chart_SEE.Height = hrcs;
                // The bottom row starts one padding below the top row, at 10*2+285 = 305 in the
                // example. It is one pixel taller than the top row.
                _tuningChart.Top = padding * 2 + hrcs;
                _tuningChart.Left = pl;
                _tuningChart.Width = wgc;
                _tuningChart.Height = hrcs + 1;
                tuningChart2.Top = padding * 2 + hrcs;
                tuningChart2.Left = pl * 2 + wgc;
                // The second tuning chart also takes the remaining width: 1000-30-485 = 485.
                tuningChart2.Width = splitContainerControlGridChart.Panel2.ClientRectangle.Width - pl * 3 - wgc;
                tuningChart2.Height = hrcs + 1;
            }
        }

        /// <summary>
        /// Rows flagged good are drawn bold. Only rows with at least one of the three best-metric
        /// flags get a background. The flag count is then lowered to 0..2, so one flag gives the
        /// lightest shade and three flags the deepest.
        /// </summary>
        private void gridView2_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            BalancePointGridItem item = this.gridView2.GetRow(e.RowHandle) as BalancePointGridItem;
            if (item == null) return;
            e.Appearance.FontStyleDelta = item.IsGood ? FontStyle.Bold : FontStyle.Regular;
            int count = (item.IsLowestCVRMSE ? 1 : 0) + (item.IsHighestR2 ? 1 : 0) + (item.IsLowestSEE ? 1 : 0);
            if (count == 0) return;
            --count;
            if (item.IsGood)
            {
                if (this.gridView2.IsCellSelected(e.RowHandle, e.Column))
                {
                    // Selected cells use a fixed color whatever the flag count.
                    e.Appearance.BackColor = Color.DarkCyan;
                }
                else if (this.gridView2.FocusedRowHandle == e.RowHandle)
                {
                    // This overload sets alpha to 230. With all three flags, count is 2 and the
                    // color is (230, 60, 200, 60).
                    e.Appearance.BackColor = Color.FromArgb(230, 180 - count * 60, 230 - count * 15, 180 - count * 60);
                }
                else
                {
                    // A good unfocused row with one flag is (200, 240, 200), and with three flags
                    // it is (80, 210, 80).
                    e.Appearance.BackColor = Color.FromArgb(200 - count * 60, 240 - count * 15, 200 - count * 60);
                }
            }
            else
            {
                if (this.gridView2.IsCellSelected(e.RowHandle, e.Column))
                {
                    e.Appearance.BackColor = Color.Olive;
                }
                else if (this.gridView2.FocusedRowHandle == e.RowHandle)
                {
                    // With three flags the color is (240, 210, 210, 0). The blue part falls from
                    // 80 to 0, and count never exceeds 2, so it never goes negative.
                    e.Appearance.BackColor = Color.FromArgb(240, 220 - count * 5, 220 - count * 5, 80 - count * 40);
                }
                else
                {
                    // One flag gives (255, 255, 160) and three flags give (245, 245, 0).
                    e.Appearance.BackColor = Color.FromArgb(255 - count * 5, 255 - count * 5, 160 - count * 80);
                }
            }
        }

        /// <summary>
        /// Marking Ctrl+Tab as an input key lets it reach the grid's key handling instead of being
        /// used for focus navigation.
        /// </summary>
        private void _grid1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Tab)
            {
                e.IsInputKey = true;
            }
        }

        /// <summary>
        /// Ctrl+Tab asks the shell to move to the next tab page. The second argument is false when
        /// Shift is held, which requests the opposite direction.
        /// </summary>
        private void _grid1_ProcessGridKey(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Tab)
            {
                // SuppressKeyPress keeps the grid from also acting on the Tab press.
                e.Handled = true;
                e.SuppressKeyPress = true;
                Request.NextTabPage.Send(new NextTabPageMessage(this.GetType(), !e.Shift));
            }
        }

        /// <summary>
        /// In the regression and t-stat columns, NaN is shown as an "unable to calculate" text in
        /// the regression column and as blank in the t-stat column. Other values keep their default
        /// text. The cast requires the cell value to be a boxed double.
        /// </summary>
        private void _gridEquationView_CustomColumnDisplayText_1(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.Equals(this._regressionColumn) || e.Column.Equals(this.tStatsColumn))
            {
                if (double.IsNaN((double)e.Value))
                {
                    e.DisplayText = e.Column.Equals(this._regressionColumn) ? Strings.UnableToCalculate : string.Empty;
                }
            }
        }

        /// <summary>
        /// Row style shared by the grids. Skin colors are read from the active look and feel on
        /// each call. A focused row whose background is not Highlight gets the HideSelection color.
        /// Any row with either of those backgrounds then gets the HighlightText foreground.
        /// </summary>
        private void gridView_BaseRowStyle(object sender, RowStyleEventArgs e)
        {
            GridView gridView = sender as GridView;
            var colorScheme = DevExpress.Skins.CommonSkins.GetSkin(this.LookAndFeel.ActiveLookAndFeel);
            var HighLightColor = colorScheme.Colors.GetColor("Highlight");
            var HideSelectionColor = colorScheme.Colors.GetColor("HideSelection");
            var HighlightTextColor = colorScheme.Colors.GetColor("HighlightText");

            if (e.RowHandle == gridView.FocusedRowHandle)
            {
                // A focused row that already has the Highlight background keeps it.
                if (!e.Appearance.BackColor.Equals(HighLightColor))
                {
                    e.Appearance.BackColor = HideSelectionColor;
                }
            }
            if (e.Appearance.BackColor.Equals(HighLightColor) || e.Appearance.BackColor.Equals(HideSelectionColor))
            {
                e.Appearance.ForeColor = HighlightTextColor;
            }
        }

        private void gridView2_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Only the row context menu gets items from contextMenu2. Other menu types are left
            // unchanged.
            if (e.MenuType == GridMenuType.Row)
            {
                this.contextMenu2.CreatelMenuItems(e.Menu, GridMenuType.Row);
            }
        }

        /// <summary>
        /// Для предупреждения редактирования только за исключением случаев, когда было выбрано редактирование.
        /// Если было выбрано не редактирование, но предупреждения выдавались, то лушче снять выделение в тех ячейках.
        /// </summary>
        private void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.tuningGridView.ClearSelection();
            }
        }

        /// <summary>
        /// Для предупреждения редактирования только за исключением случаев, когда было выбрано редактирование.
        /// Если было выбрано не редактирование, но предупреждения выдавались, то лушче снять выделение в тех ячейках.
        /// </summary>
        private void gridView2_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.gridView2.ClearSelection();
            }
        }

        private void gridView2_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            // Only a left double-click acts, and it is marked handled even when nothing changes
            // afterward.
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                e.Handled = true;

                // Once the tuning is closed, a double-click does not change the balance point.
                if (EditorViewModel.IsTuningClosed) return;

                // Получение выбранного БТ
                BalancePointGridItem bp = this.gridView2.GetRow(e.RowHandle) as BalancePointGridItem;
                // A row that is not a BalancePointGridItem ends the handler with no change.
                if (bp == null) return;
                // Получение уравнения для левой стороны
                TuningEquationGridItem eq = EditorViewModel.TuningViewModel.AnalyzeBPModeCDD
                    ? EditorViewModel.TuningViewModel.EquationGridItems.Where(x => x.MemberKind == TuningEquationMemberKind.Cooling).FirstOrDefault()
                    : EditorViewModel.TuningViewModel.EquationGridItems.Where(x => x.MemberKind == TuningEquationMemberKind.Heating).FirstOrDefault();
                // The target is the first Cooling equation item when AnalyzeBPModeCDD is set,
                // otherwise the first Heating one. If none exists, the selected temperature is not
                // applied.
                if (eq == null) return;

                // Установка выбранного БТ
                eq.BalancePoint = bp.Temperature;
            }
        }

        /// <summary>
        /// Toggles bill matching for the current tuning and keeps the shared bill-matching
        /// modification in step with it. The wait cursor is set and DoEvents lets it repaint before
        /// the work starts. The finally block restores both cursor settings, even on early returns
        /// or exceptions.
        /// </summary>
        private void _billMatch_Click(object sender, EventArgs e)
        {
            bool oldUseWaitCursor = System.Windows.Forms.Application.UseWaitCursor;
            Cursor oldCursor = Cursor.Current;
            System.Windows.Forms.Application.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;
            System.Windows.Forms.Application.DoEvents();
            try
            {
                // The flag is flipped, checked and saved before the modification is looked up, so
                // the steps below see the new state.
                editorViewModel.TuningViewModel.IsBillMatched = !editorViewModel.TuningViewModel.IsBillMatched;
                editorViewModel.TuningViewModel.VerifyDataDirty();
                editorViewModel.Save();

                // The modification is found by meter, the BillMatching name and the tuning type.
                // It holds separate consumption and demand flags, each with a bit mask of TOU
                // periods.
                Data.Model.Modification modif = Application.DataReader.GetModificationByName(EditorViewModel.MeterId, InfrastructureStrings.BillMatching, EditorViewModel.TuningType);
                if (editorViewModel.TuningViewModel.IsBillMatched)
                {
                    // Если усатновлен bill match, то добавляем модификацию, или включаем ее положение, если она уже существует
                    if (modif == null)
                    {
                        // Создание и сохранение модификации в базе данных
                        bool isConsumptionModif = EditorViewModel.TouType == TouType.Consumption;
                        bool isDemandModif = EditorViewModel.TouType == TouType.Demand;
                        // Only the period field that matches the current TOU type gets a bit code.
                        // If the type is neither consumption nor demand, both flags are false and
                        // both periods are 0.
                        int consumptionPeriod = isConsumptionModif ? TouPeriodBitCode.GetBitCode(EditorViewModel.TouPeriod) : 0;
                        int demandPeriod = isDemandModif ? TouPeriodBitCode.GetBitCode(EditorViewModel.TouPeriod) : 0;
                        modif = Application.DataEditor.CreateAndSaveModificationEntity(
                            EditorViewModel.MeterId, InfrastructureStrings.BillMatching, InfrastructureStrings.BillMatchDescriptionAbsolute, ModificationKind.AutomaticAbsolute,
                            EditorViewModel.TuningType, isConsumptionModif, isDemandModif, consumptionPeriod, demandPeriod);

                        Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeCreateNodeMessage(
                            modif.Id, typeof(Data.Model.Modification), modif.Name, EditorViewModel.MeterId, typeof(Data.Model.Meter), this));
                        // This return, like the one below it, skips the Refresh call at the end of
                        // the try block.
                        return;
                    }
                    else
                    {
                        if (EditorViewModel.TouType == TouType.Consumption)
                        {
                            bool prevIsEnabled = modif.IsApplyingToConsumption;
                            int prevBitCode = modif.ConsumptionPeriod;

                            modif.IsApplyingToConsumption = true;
                            // OR adds the current period to the existing ones. For example, prev
                            // 0b0010 with code 0b0100 gives 0b0110. If the bit is already set and
                            // the flag is already on, nothing is saved.
                            modif.ConsumptionPeriod = prevBitCode | TouPeriodBitCode.GetBitCode(EditorViewModel.TouPeriod);

                            if (prevIsEnabled != modif.IsApplyingToConsumption || prevBitCode != modif.ConsumptionPeriod)
                            {
                                Application.DataEditor.SaveEntity(modif);
                            }
                        }
                        else if (EditorViewModel.TouType == TouType.Demand)
                        {
                            bool prevIsEnabled = modif.IsApplyingToDemand;
                            int prevBitCode = modif.DemandPeriod;

                            modif.IsApplyingToDemand = true;
                            modif.DemandPeriod = prevBitCode | TouPeriodBitCode.GetBitCode(EditorViewModel.TouPeriod);

                            if (prevIsEnabled != modif.IsApplyingToDemand || prevBitCode != modif.DemandPeriod)
                            {
                                Application.DataEditor.SaveEntity(modif);
                            }
                        }

                        // The node is selected whether or not anything was saved.
                        Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeSelectNodeMessage(
                            modif.Id, typeof(Data.Model.Modification), this));
                        return;
                    }
                }
                else
                {
                    // Если снят bill match, то отключаем модификацию, если оставшиеся настройки не включены или удаляем модификацию
                    List<Tuning> billMatchedTunings = editorViewModel.Tunings.Where(x => x.IsBillMatched).ToList();
                    if (modif != null)
                    {
                        if (billMatchedTunings.Count == 0)
                        {
                            // Удаление модификации из базы данных
                            Application.DataEditor.DeleteEntity(modif);
                            Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeDeleteNodeMessage(
                                modif.Id, typeof(Data.Model.Modification), this));
                        }
                        else
                        {
                            if (EditorViewModel.TouType == TouType.Consumption)
                            {
                                bool prevIsEnabled = modif.IsApplyingToConsumption;
                                int prevBitCode = modif.ConsumptionPeriod;

                                modif.IsApplyingToConsumption = false;
                                // AND with the inverted code clears only the current period. For
                                // example, 0b0110 & ~0b0100 gives 0b0010. The consumption flag is
                                // set false even if other period bits remain.
                                modif.ConsumptionPeriod = prevBitCode & ~TouPeriodBitCode.GetBitCode(EditorViewModel.TouPeriod);

                                if (prevIsEnabled != modif.IsApplyingToConsumption || prevBitCode != modif.ConsumptionPeriod)
                                {
                                    Application.DataEditor.SaveEntity(modif);
                                }
                            }
                            else if (EditorViewModel.TouType == TouType.Demand)
                            {
                                bool prevIsEnabled = modif.IsApplyingToDemand;
                                int prevBitCode = modif.DemandPeriod;

                                modif.IsApplyingToDemand = false;
                                modif.DemandPeriod = prevBitCode & ~TouPeriodBitCode.GetBitCode(EditorViewModel.TouPeriod);

                                if (prevIsEnabled != modif.IsApplyingToDemand || prevBitCode != modif.DemandPeriod)
                                {
                                    Application.DataEditor.SaveEntity(modif);
                                }
                            }
                        }
                    }
                }

                // Refresh runs only after bill matching is turned off, because the paths that turn
                // it on return earlier.
                editorViewModel.TuningViewModel.Refresh();
            }
            finally
            {
                System.Windows.Forms.Application.UseWaitCursor = oldUseWaitCursor;
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Covers the view with a picture of itself. Any earlier cover is removed first, so the
        /// snapshot does not include it and only one picture box is held at a time.
        /// </summary>
        public void SetCover() {
            if (pictureBox1 != null) {
                RemoveCover();
            }

            Bitmap img = new Bitmap(Width, Height);
            Rectangle bounds = new Rectangle(0, 0, Width, Height);
            // The bitmap is drawn at the view's current size before the picture box is added.
            this.DrawToBitmap(img, bounds);
            pictureBox1 = new PictureBox();
            this.Controls.Add(pictureBox1);
            pictureBox1.DoubleClick += new EventHandler(this.pictureBox1_DoubleClick);
            pictureBox1.Left = 0;
            pictureBox1.Top = 0;
            pictureBox1.Width = Width;
            pictureBox1.Height = Height;
            pictureBox1.Image = img;
            // BringToFront puts the picture above all other controls, so it intercepts clicks
            // until a double-click removes it.
            pictureBox1.BringToFront();
        }

        /// <summary>
        /// Calls made after the cover is gone return at once, because the field is null.
        /// </summary>
        public void RemoveCover() {
            if (pictureBox1 == null) {
                return;
            }

            this.Controls.Remove(pictureBox1);
            // The field is cleared after disposal, so a later SetCover creates a new picture box.
            pictureBox1.Dispose();
            pictureBox1 = null;
        }

        private void pictureBox1_DoubleClick(object sender, EventArgs e) {
            RemoveCover();
        }

        private void _axisType_ListChanged(Object sender, ListChangedEventArgs e) {
            // The drop-down shows one row for each tuning chart entry and is updated whenever the
            // list changes.
            this._axisType.Properties.DropDownRows = this.editorViewModel.TuningCharts.Count;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components container is disposed only during explicit disposal and only
            // if it exists. Base disposal runs in both cases.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
