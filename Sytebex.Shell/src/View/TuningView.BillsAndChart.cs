/*
 * Runs the tuning view's bill grid, its generated equation columns, the tuning chart's context
 * menus, and the chart exports. When the tuning model raises Updated, the equation columns are
 * rebuilt, the usage and balance-point captions and formats follow the current display unit, and
 * the chart is redrawn. The chart, the formula text and the statistics group share one popup menu,
 * and each right-click handler sets which items are visible before showing it. Exports draw the
 * chart to a bitmap and stack optional text strips below it, then copy the result to the clipboard
 * or save it as a BMP. The bill-count and first-bill spinners keep their values inside the
 * registered bill count, but only after the user has changed them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Sytebex.BusinessLogic;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;
using Sytebex.UI.Charts;
using Sytebex.UI.Infrastructure.Utils;
using Control = System.Windows.Forms.Control;
using DefaultBoolean = DevExpress.Utils.DefaultBoolean;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using Series = DevExpress.XtraCharts.Series;

namespace Sytebex.Shell.View
{
    public partial class TuningView : BaseView
    {
        /// <summary>
        /// When the IsIncluded check editor opens, subscribes to its EditValueChanged event so that
        /// each tick is posted at once. Nothing happens while tuning is closed.
        /// </summary>
        private void _gridBillView_ShownEditor(object sender, EventArgs e)
        {
            if (EditorViewModel.IsTuningClosed)
                return;

            var view = (GridView) sender;
            if (view.FocusedColumn.FieldName == "IsIncluded")
            {
                // Keeps a reference to the active editor that now has the handler attached.
                _checkEditBillsGrid = view.ActiveEditor;
                _checkEditBillsGrid.EditValueChanged += ActiveEditorBills_EditValueChanged;
            }
        }

        /// <summary>
        /// Posts tuningGridView's active editor value to the row right away instead of waiting for
        /// the cell to lose focus.
        /// </summary>
        private void ActiveEditorBills_EditValueChanged(object sender, EventArgs e)
        {
            tuningGridView.PostEditor();
        }

        /// <summary>
        /// Handles the model's Updated event. The dynamic columns are rebuilt before their formats
        /// are used, and the chart is redrawn only after the grid captions are set. Control
        /// usability is updated last.
        /// </summary>
        private void TuningViewModel_Updated(object sender, EventArgs e)
        {
            RefreshColumns();

            // The caption is the unit symbol alone, or empty when no display unit is set. The
            // per-day column below uses the same symbol followed by "/Day".
            _usageColumn.Caption = string.Format("{0}", EditorViewModel.TuningViewModel.DisplayUnit != null ? EditorViewModel.TuningViewModel.DisplayUnit.Symbol : string.Empty);
            _usageColumn.DisplayFormat.FormatType = FormatType.Custom;
            // With no display unit, totals fall back to whole numbers ("n0"). Per-day values fall
            // back to a pattern that allows up to six decimals.
            _usageColumn.DisplayFormat.FormatString = EditorViewModel.TuningViewModel.DisplayUnit != null ?
                EditorViewModel.TuningViewModel.DisplayUnit.DisplayFormat : "n0";

            _usageDay.Caption = string.Format("{0}/Day", EditorViewModel.TuningViewModel.DisplayUnit != null ? EditorViewModel.TuningViewModel.DisplayUnit.Symbol : string.Empty);
            _usageDay.DisplayFormat.FormatType = FormatType.Custom;
            _usageDay.DisplayFormat.FormatString = EditorViewModel.TuningViewModel.DisplayUnit != null ?
                EditorViewModel.TuningViewModel.DisplayUnit.DisplayFormat : "###,###,###,###0.######";

            // The caption is the temperature unit symbol followed by " Bal.point". Without project
            // settings it starts with a bare space.
            _balancePointColumn.Caption = string.Format("{0} Bal.point", CacheManager.ProjectSettings != null ? CacheManager.ProjectSettings.TemperatureUnit.Symbol : "");

            DrawChart();
            SetControlUsability();
        }

        /// <summary>
        /// Applies the base row style first, then shades rows whose IsForTune cell is true in light
        /// grey (229,229,229). Negative handles (non-data rows) and the focused row keep their
        /// normal look.
        /// </summary>
        void _gridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            gridView_BaseRowStyle(sender, e);
            GridView view = sender as GridView;
            if (e.RowHandle >= 0 && e.RowHandle != view.FocusedRowHandle)
            {
                // The IsForTune value is unboxed straight to bool.
                if ((bool)view.GetRowCellValue(e.RowHandle, view.Columns["IsForTune"]))
                    e.Appearance.BackColor = Color.FromArgb(229, 229, 229);
            }
        }

        /// <summary>
        /// Same grey shading per cell. Selected cells are also skipped so the selection highlight
        /// stays visible.
        /// </summary>
        private void _gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.RowHandle >= 0 && e.RowHandle != view.FocusedRowHandle && !view.IsCellSelected(e.RowHandle, e.Column))
            {
                if ((bool)view.GetRowCellValue(e.RowHandle, view.Columns["IsForTune"]))
                    e.Appearance.BackColor = Color.FromArgb(229, 229, 229);
            }
        }

        /// <summary>
        /// Removes the equation columns added by the previous call, then adds one column for each
        /// included equation item whose MemberKind is a defined enum value. BeginUpdate/EndUpdate
        /// batch all the changes into one grid redraw.
        /// </summary>
        private void RefreshColumns()
        {
            tuningGridView.BeginUpdate();
            // Only columns tracked in _columns are removed, so the designer-defined columns stay.
            foreach (GridColumn column in _columns)
            {
                tuningGridView.Columns.Remove(column);
            }
            _columns.Clear();

            GridColumn newColumn;
            foreach (TuningEquationGridItem item in editorViewModel.TuningViewModel.EquationGridItems)
            {
                // Items that are excluded, or whose kind is not a defined TuningEquationMemberKind
                // value, get no column.
                if (item.IsIncluded && Enum.IsDefined(typeof(TuningEquationMemberKind), item.MemberKind))
                {
                    // The columns are unbound, with object data, and carry their grid item in Tag.
                    // Name is built from the item Id, while FieldName is built from the equation
                    // member's Id.
                    newColumn = new GridColumn
                    {
                        Caption = item.Name,
                        UnboundType = DevExpress.Data.UnboundColumnType.Object,
                        Tag = item,
                        Visible = true,
                        Name = string.Format("Column{0}{1}", item.Id, item.Name),
                        FieldName = string.Format("Column{0}{1}", item.EquationMember.Id, item.Name),
                        Width = 50,
                        MinWidth = 50
                    };

                    newColumn.DisplayFormat.FormatType = FormatType.Custom;
                    // Baseload shows whole numbers. Other kinds show up to two decimals, for
                    // example 1234.567 shows as 1,234.57.
                    newColumn.DisplayFormat.FormatString = item.MemberKind == TuningEquationMemberKind.Baseload ? "n0" : "###,###,###,##0.##";
                    newColumn.OptionsColumn.AllowEdit = false;
                    newColumn.OptionsColumn.ReadOnly = true;
                    newColumn.OptionsColumn.AllowSort = DefaultBoolean.False;

                    newColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    newColumn.AppearanceCell.Options.UseTextOptions = true;

                    newColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Far;
                    newColumn.AppearanceHeader.Options.UseTextOptions = true;

                    tuningGridView.Columns.Add(newColumn);
                    // Recording the column lets the next refresh remove exactly this set.
                    _columns.Add(newColumn);
                }
            }
            tuningGridView.EndUpdate();
        }

        /// <summary>
        /// Runs auto-tune once at a time. A click that arrives while IsAutotuningInProgress is set
        /// is ignored.
        /// </summary>
        private void _autoTune_Click(object sender, EventArgs e)
        {
            if (IsAutotuningInProgress)
                return;

            try
            {
                IsAutotuningInProgress = true;
                // A Yes answer passes OverrideBillInclude=true to AutoTune, which lets it ignore
                // the user's manual bill inclusions.
                bool overrideBillInclusion = XtraMessageBox.Show("Would you like to override user selections/deselections of bills?", "", MessageBoxButtons.YesNo) == DialogResult.Yes;
                ViewUtils.RunWithProgress("Auto tune in progress", EditorViewModel.TuningViewModel.AutoTune,
                                     new Dictionary<string, object> {{ "OverrideBillInclude", overrideBillInclusion} }, this);
                // Applies the auto-tune result once RunWithProgress has returned.
                EditorViewModel.TuningViewModel.SetAutoResult();
            }
            finally
            {
                // Clears the flag even when AutoTune or SetAutoResult throws, so the button does
                // not stay blocked.
                IsAutotuningInProgress = false;
            }
        }

        /// <summary>
        /// Resets the fit through the model and then redraws the chart to show the new
        /// coefficients.
        /// </summary>
        private void _setFit_Click(object sender, EventArgs e)
        {
            EditorViewModel.TuningViewModel.SetFitToZero();
            DrawChart();
        }

        /// <summary>
        /// Resizes the equation grid columns to their content whenever the item list changes.
        /// </summary>
        private void EquationGridItems_ListChanged(object sender, ListChangedEventArgs e)
        {
            _gridEquationView.BestFitColumns();
        }

        /// <summary>
        /// A right-click on the chart shows the export items and the inclusion toggles. The copy
        /// items used by the formula and statistics menus are hidden.
        /// </summary>
        private void _tuningChart_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                menuItemCopyToClipboard.Visibility = BarItemVisibility.Always;
                menuItemSaveToFile.Visibility = BarItemVisibility.Always;

                menuStaticItem1.Visibility = BarItemVisibility.Always;
                menuitemIncludeRegEquation.Visibility = BarItemVisibility.Always;
                menuitemIncludeBalancePonts.Visibility = BarItemVisibility.Always;
                menuitemIncludeR2Value.Visibility = BarItemVisibility.Always;
                menuitemIncludeStatistics.Visibility = BarItemVisibility.Always;
                menuitemIncludeTuningDates.Visibility = BarItemVisibility.Always;
                menuitemIncludeWeatherLocation.Visibility = BarItemVisibility.Always;

                menuItemCopyRegEquation.Visibility = BarItemVisibility.Never;
                menuItemCopyStatistic.Visibility = BarItemVisibility.Never;
                menuItemCopyAllRows.Visibility = BarItemVisibility.Never;

                popupMenuTuningChart.ShowPopup(_tuningChart.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Exports the chart as BMP into a memory stream, then copies it into a second Bitmap. A
        /// GDI+ Bitmap built from a stream needs that stream for its whole life, so the copy is
        /// what allows the stream to be closed.
        /// </summary>
        private Bitmap GetBitmapChart()
        {
            // If the export throws, the exception passes through the finally block, so this 1x1
            // bitmap is only returned after it has been replaced.
            var bitmap = new Bitmap(1, 1, PixelFormat.Format24bppRgb);

            var ms = new MemoryStream();
            try
            {
                _tuningChart.Chart.ExportToImage(ms, ImageFormat.Bmp);
                ms.Seek(0, SeekOrigin.Begin);
                using (var streamBitmap = new Bitmap(ms))
                {
                    bitmap = new Bitmap(streamBitmap);
                }
            }
            finally
            {
                ms.Close();
            }

            return bitmap;
        }

        /// <summary>
        /// Renders text in 15-pixel Arial, black on white, into a bitmap cut to the measured text
        /// size. Multi-line text separated by "\r\n" is measured and drawn as one block. Any
        /// exception returns null.
        /// </summary>
        private Bitmap GetBitmapText(string textToBMP)
        {
            try
            {
                var xBMP = new Bitmap(1, 1);
                var TNRFont = new Font("Arial", 15, FontStyle.Regular, GraphicsUnit.Pixel);
                Graphics GraphTNR = Graphics.FromImage(xBMP);

                // The measurement needs a Graphics, so it is taken from a throwaway 1x1 bitmap.
                // The fractional width and height are truncated to whole pixels.
                int iTextW = (int)GraphTNR.MeasureString(textToBMP, TNRFont).Width;
                int iTextH = (int)GraphTNR.MeasureString(textToBMP, TNRFont).Height;

                // The new bitmap is created at the measured size and then cleared to white, so the
                // scaled 1x1 source image never shows.
                var TNRBMP = new Bitmap(xBMP, new Size(iTextW, iTextH));
                Graphics TBMP = Graphics.FromImage(TNRBMP);

                TBMP.Clear(Color.White);
                TBMP.SmoothingMode = SmoothingMode.AntiAlias;
                TBMP.TextRenderingHint = TextRenderingHint.AntiAlias;

                TBMP.DrawString(textToBMP, TNRFont, new SolidBrush(Color.FromArgb(0, 0, 0)), 0, 0);
                TBMP.Flush();
                TBMP.Dispose();
                return TNRBMP;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Stacks the text bitmap under the chart with a 5-pixel gap, on a white canvas as wide as
        /// the wider image. For example, an 800x600 chart and a 300x20 strip give an 800x625 image
        /// with the text at y=605.
        /// </summary>
        private Bitmap GlueBitmaps(Bitmap bitmapChart, Bitmap bitmapText)
        {
            try
            {

                // Whichever image is narrower leaves white space on its right.
                int iWidthMax = bitmapChart.Width > bitmapText.Width ? bitmapChart.Width : bitmapText.Width;
                int iHeight = bitmapChart.Height + bitmapText.Height + 5;

                var bm = new Bitmap(iWidthMax, iHeight);

                using (Graphics grfx = Graphics.FromImage(bm))
                {
                    grfx.Clear(Color.White);
                    grfx.DrawImage(bitmapChart, new Rectangle(new Point(0, 0), bitmapChart.Size), new Rectangle(new Point(0, 0), bitmapChart.Size), GraphicsUnit.Pixel);
                    grfx.DrawImage(bitmapText, new Rectangle(new Point(0, bitmapChart.Height + 5), bitmapText.Size), new Rectangle(new Point(0, 0), bitmapText.Size), GraphicsUnit.Pixel);
                    grfx.Flush();
                    grfx.Dispose();
                }

                return bm;
            }
            catch
            {
                // On any failure the chart comes back unchanged. This includes a null text bitmap
                // from GetBitmapText, because reading its Width throws.
                return bitmapChart;
            }
        }

        /// <summary>
        /// Builds the balance-point lines from the first Cooling item and the first Heating item,
        /// using only items that are included. Values use one decimal and end with the temperature
        /// unit symbol. The result is empty when neither item qualifies.
        /// </summary>
        private string GetBalancePointsText()
        {
            string retStr = string.Empty;
            string tempUnit = CacheManager.ProjectSettings != null ? CacheManager.ProjectSettings.TemperatureUnit.Symbol : "";
            var item = EditorViewModel.TuningViewModel.EquationGridItems.Where(x => x.MemberKind == TuningEquationMemberKind.Cooling).FirstOrDefault();
            var item2 = EditorViewModel.TuningViewModel.EquationGridItems.Where(x => x.MemberKind == TuningEquationMemberKind.Heating).FirstOrDefault();
            if (item != null && item.IsIncluded)
            {
                retStr += string.Format("CDD balance point = {0}{1}", item.BalancePoint.ToString("n1"), tempUnit);
            }
            if (item2 != null && item2.IsIncluded)
            {
                if (!string.IsNullOrEmpty(retStr))
                {
                    // The line break is added only when a CDD line is already there, so a lone HDD
                    // line has no leading break.
                    retStr += "\r\n";
                }
                retStr += string.Format("HDD balance point = {0}{1}", item2.BalancePoint.ToString("n1"), tempUnit);
            }
            return retStr;
        }

        /// <summary>
        /// Formats the bill count and the tuning range as "N bills spanning X to Y" with "MMM dd,
        /// yyyy" dates. StartDate and EndDate must both have values, because .Value is read
        /// directly.
        /// </summary>
        private string GetTuningDatesText()
        {
            int numberOfBills = EditorViewModel.TuningViewModel.NumberOfBills;
            string startDate = EditorViewModel.TuningViewModel.StartDate.Value.ToString("MMM dd, yyyy");
            string endDate = EditorViewModel.TuningViewModel.EndDate.Value.ToString("MMM dd, yyyy");

            string retStr = string.Format("{0} bills spanning {1} to {2}", numberOfBills, startDate, endDate);

            return retStr;
        }

        /// <summary>
        /// Returns the weather location name for the meter's site, or an empty string when the site
        /// has no weather record. That empty string lets the chart export skip this strip.
        /// </summary>
        private string GetWeatherLocationText()
        {
            Weather weatherEntity = EditorViewModel.Meter.Area.Site.Weather;

            if (weatherEntity == null)
            {
                return string.Empty;
            }

            // The display name is looked up from the stored location code.
            string weatherLocationName = WeatherLocations.WeatherLocationNameByLocationCode(weatherEntity.LocationId);

            string retStr = string.Format("Weather location: {0}", weatherLocationName);

            return retStr;
        }

        /// <summary>
        /// Starts from the chart bitmap and glues a strip below it for each checked inclusion. Each
        /// strip goes under everything added so far, so the order of these blocks is the
        /// top-to-bottom order in the image: dates, weather, balance points, equation, R2,
        /// statistics.
        /// </summary>
        private Bitmap GetBitmapChartWithInclusions()
        {
            Bitmap bitmap = GetBitmapChart();

            if (menuitemIncludeTuningDates.Checked)
            {
                var tuningDatesBitmap = GetTuningDatesText();
                // Empty text is skipped so that no blank strip or gap is added.
                if (!string.IsNullOrEmpty(tuningDatesBitmap))
                {
                    bitmap = GlueBitmaps(bitmap, GetBitmapText(tuningDatesBitmap));
                }
            }

            if (menuitemIncludeWeatherLocation.Checked)
            {
                var weatherLocationBitmap = GetWeatherLocationText();
                if (!string.IsNullOrEmpty(weatherLocationBitmap))
                {
                    bitmap = GlueBitmaps(bitmap, GetBitmapText(weatherLocationBitmap));
                }
            }

            if (menuitemIncludeBalancePonts.Checked)
            {
                string balPoints = GetBalancePointsText();
                if (!string.IsNullOrEmpty(balPoints))
                {
                    bitmap = GlueBitmaps(bitmap, GetBitmapText(balPoints));
                }
            }

            if (menuitemIncludeRegEquation.Checked)
            {
                // The equation has no emptiness check. GetFormulaText removes its label prefix
                // first.
                bitmap = GlueBitmaps(bitmap, GetBitmapText(GetFormulaText()));
            }

            if (menuitemIncludeR2Value.Checked)
            {
                var riStr = string.Format("R2 = {0}", _ri.Text);
                if (!string.IsNullOrEmpty(riStr))
                {
                    bitmap = GlueBitmaps(bitmap, GetBitmapText(riStr));
                }
            }

            if (menuitemIncludeStatistics.Checked)
            {
                // This statistics strip holds CVRMSE, R2 and SE. It does not include Bias, unlike
                // the text that barButtonItemCopyStatistic_ItemClick copies.
                string statistics = string.Format("CVRMSE = {0}\r\nR2 = {1}\r\nSE = {2}", _cvrmse.Text, _ri.Text, _sse.Text);
                if (!string.IsNullOrEmpty(statistics))
                {
                    bitmap = GlueBitmaps(bitmap, GetBitmapText(statistics));
                }
            }

            return bitmap;
        }

        /// <summary>
        /// Clears the clipboard, then places the composed chart image on it. If building or copying
        /// the image throws, a short error message goes onto the clipboard instead.
        /// </summary>
        private void menuItemCopyToClipboard_Click(object sender, ItemClickEventArgs e)
        {
            // clear clipboard
            ThreadUtils.ClearClipBoard();

            try
            {
                ThreadUtils.CopyToClipBoard(GetBitmapChartWithInclusions());
            }
            catch
            {
                ThreadUtils.CopyToClipBoard("An error occurred while copying to the buffer");
            }

        }

        /// <summary>
        /// Returns the text between the first and second colon of the formula label, trimmed. For
        /// example, "Equation: 2.1*HDD + 40" gives "2.1*HDD + 40".
        /// </summary>
        private string GetFormulaText()
        {
            string retStr = _formulaText.Text.Trim();
            string[] lineContent = retStr.Split(':');

            try
            {
                // With no colon, index 1 is out of range and the catch returns the whole trimmed
                // text.
                retStr = lineContent[1].Trim();
            }
            catch
            {
                retStr = _formulaText.Text.Trim();
            }

            return retStr;
        }

        /// <summary>
        /// Offers a BMP save dialog that starts in the default chart data folder. On OK it saves
        /// the same composed image that the clipboard copy produces.
        /// </summary>
        private void menuItemSaveToFile_Click(object sender, ItemClickEventArgs e)
        {
            var dlg = new SaveFileDialog
            {
                InitialDirectory = ChartUtils.GetDefaultDataFolder(),
                DefaultExt = "bmp",
                AddExtension = false,
                Filter = @"BMP (*.bmp)|*.bmp",
                RestoreDirectory = true,
                Title = "Save file as..."
            };

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                var image = GetBitmapChartWithInclusions();
                image.Save(dlg.FileName, ImageFormat.Bmp);
            }
        }

        /// <summary>
        /// A right-click on the formula label reuses the shared popup with only the
        /// regression-equation copy item visible.
        /// </summary>
        private void _formulaText_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                menuItemCopyToClipboard.Visibility = BarItemVisibility.Never;
                menuItemSaveToFile.Visibility = BarItemVisibility.Never;

                menuItemCopyRegEquation.Visibility = BarItemVisibility.Always;
                menuItemCopyStatistic.Visibility = BarItemVisibility.Never;
                menuItemCopyAllRows.Visibility = BarItemVisibility.Never;

                menuStaticItem1.Visibility = BarItemVisibility.Never;
                menuitemIncludeRegEquation.Visibility = BarItemVisibility.Never;
                menuitemIncludeBalancePonts.Visibility = BarItemVisibility.Never;
                menuitemIncludeR2Value.Visibility = BarItemVisibility.Never;
                menuitemIncludeStatistics.Visibility = BarItemVisibility.Never;
                menuitemIncludeTuningDates.Visibility = BarItemVisibility.Never;
                menuitemIncludeWeatherLocation.Visibility = BarItemVisibility.Never;

                popupMenuTuningChart.ShowPopup(_formulaText.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// A right-click on the statistics group shows only the copy-statistics item in the shared
        /// popup.
        /// </summary>
        private void groupControlStatistics_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                menuItemCopyToClipboard.Visibility = BarItemVisibility.Never;
                menuItemSaveToFile.Visibility = BarItemVisibility.Never;

                menuItemCopyRegEquation.Visibility = BarItemVisibility.Never;
                menuItemCopyStatistic.Visibility = BarItemVisibility.Always;
                menuItemCopyAllRows.Visibility = BarItemVisibility.Never;

                menuStaticItem1.Visibility = BarItemVisibility.Never;
                menuitemIncludeRegEquation.Visibility = BarItemVisibility.Never;
                menuitemIncludeBalancePonts.Visibility = BarItemVisibility.Never;
                menuitemIncludeR2Value.Visibility = BarItemVisibility.Never;
                menuitemIncludeStatistics.Visibility = BarItemVisibility.Never;
                menuitemIncludeTuningDates.Visibility = BarItemVisibility.Never;
                menuitemIncludeWeatherLocation.Visibility = BarItemVisibility.Never;

                popupMenuTuningChart.ShowPopup(groupControlStatistics.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Copies the full formula text, label prefix included, unlike the chart-export strip.
        /// </summary>
        private void barButtonItemCopyRegEquation_ItemClick(object sender, ItemClickEventArgs e)
        {
            ThreadUtils.CopyToClipBoard(_formulaText.Text.Trim());
        }

        /// <summary>
        /// Copies the indicators as newline-separated "Name: value" lines under a heading. Bias is
        /// included here.
        /// </summary>
        private void barButtonItemCopyStatistic_ItemClick(object sender, ItemClickEventArgs e)
        {
            ThreadUtils.CopyToClipBoard("Statistical Indicators\n" +
                                        string.Format("CVRMSE: {0}\n", _cvrmse.Text) +
                                        string.Format("R2: {0}\n", _ri.Text) +
                                        string.Format("Bias: {0}\n", _bias.Text) +
                                        string.Format("SE: {0}", _sse.Text));
        }

        /// <summary>
        /// Copies EndDate, Usage and UsageDay for each data row as tab-separated lines. Values are
        /// parsed back from the cell text and reformatted as a short date and two-decimal numbers.
        /// Any exception replaces the whole output with a failure message.
        /// </summary>
        private void _gridView_CopyAllRows()
        {
            int iCount = tuningGridView.DataRowCount;
            string s_Full = string.Empty;
            string s = string.Empty;

            try
            {
                for (int i = 0; i < iCount; i++)
                {
                    // Maps each visible index to its row handle, so the rows come out in the
                    // grid's current sorted and filtered order.
                    int rowHandle = tuningGridView.GetVisibleRowHandle(i);

                    string sDate = tuningGridView.GetRowCellValue(rowHandle, tuningGridView.Columns["EndDate"]).ToString();
                    string sUsage = tuningGridView.GetRowCellValue(rowHandle, tuningGridView.Columns["Usage"]).ToString();
                    string sUsageDay = tuningGridView.GetRowCellValue(rowHandle, tuningGridView.Columns["UsageDay"]).ToString();

                    DateTime dt = DateTime.Now;
                    // When parsing fails, TryParse sets the out value to its default. An
                    // unreadable date therefore becomes DateTime.MinValue, not the Now assigned
                    // above, and an unreadable number becomes 0.
                    DateTime.TryParse(sDate, out dt);

                    Double usage = 0;
                    Double.TryParse(sUsage, out usage);

                    Double usageDay = 0;
                    Double.TryParse(sUsageDay, out usageDay);

                    // For example, usage 1234.5 and 41.15 per day become
                    // "date\t1,234.50\t41.15\n". Separators follow the current culture.
                    s = string.Format("{0}\t{1}\t{2}\n", dt.ToShortDateString(), usage.ToString("n2"), usageDay.ToString("n2"));
                    s_Full += s;
                }
            }
            catch
            {
                s_Full = "Data export not success!";
            }

            ThreadUtils.CopyToClipBoard(s_Full);
        }

        private void barButtonItemCopyAllRows_ItemClick(object sender, ItemClickEventArgs e)
        {
            _gridView_CopyAllRows();
        }

        /// <summary>
        /// Marks the bill count as edited by the user, so the next EditValueChanged applies the
        /// clamping.
        /// </summary>
        private void _tunebillsCount_Modified(object sender, EventArgs e)
        {
            isTunebillsCountModified = true;
        }

        /// <summary>
        /// After a user edit, clamps the tune bill count. A value below MinimumBillsToTune is
        /// raised to the smaller of that minimum and RegisterBillCount, and a value above
        /// RegisterBillCount is lowered to it. With 10 registered bills, entering 15 gives 10. The
        /// first bill number is then re-clamped and the model rechecks dirtiness.
        /// </summary>
        private void _billCount_EditValueChanged(object sender, EventArgs e)
        {
            if (isTunebillsCountModified)
            {
                // The flag is cleared before the value is reassigned, so the change events raised
                // by these assignments skip the clamping block.
                isTunebillsCountModified = false;

                if (!editorViewModel.IsTuningClosed)
                {
                    if (_tunebillsCount.Value < TuningConstants.MinimumBillsToTune)
                    {
                        _tunebillsCount.Value = Math.Min(TuningConstants.MinimumBillsToTune, editorViewModel.TuningViewModel.RegisterBillCount);
                    }

                    if (_tunebillsCount.Value > editorViewModel.TuningViewModel.RegisterBillCount)
                    {
                        _tunebillsCount.Value = editorViewModel.TuningViewModel.RegisterBillCount;
                    }
                }

                RecalculateFirstBillNumber();
                editorViewModel.TuningViewModel.VerifyDataDirty();
            }

            // Month markers are switched off and disabled above 30 bills. This check runs on every
            // value change, not only after user edits.
            if (_tunebillsCount.Value > 30)
            {
                chkShowMonthMarkers.Checked = false;
                chkShowMonthMarkers.Enabled = false;
            }
            else
            {
                chkShowMonthMarkers.Enabled = true;
            }
        }

        /// <summary>
        /// Marks the first-bill number as edited by the user so the next EditValueChanged clamps
        /// it.
        /// </summary>
        private void _firstTuneBillNumber_Modified(object sender, EventArgs e)
        {
            isFirstTuneBillNumberModified = true;
        }

        private void _firstBillNumber_EditValueChanged(object sender, EventArgs e)
        {
            // The flag is cleared before clamping, so the reassignment inside
            // RecalculateFirstBillNumber does not clamp again.
            if (isFirstTuneBillNumberModified)
            {
                isFirstTuneBillNumberModified = false;
                RecalculateFirstBillNumber();
                editorViewModel.TuningViewModel.VerifyDataDirty();
            }
        }

        /// <summary>
        /// Keeps the first tuned bill inside [1, RegisterBillCount - billCount + 1], so the whole
        /// run of tuned bills fits in the register. For example, with 24 registered bills and 12 to
        /// tune, the first bill can be at most 13. Nothing is clamped while tuning is closed.
        /// </summary>
        private void RecalculateFirstBillNumber()
        {
            if (editorViewModel.IsTuningClosed)
                return;

            if (_firstTuneBillNumber.Value < 1)
                _firstTuneBillNumber.Value = 1;

            if (_firstTuneBillNumber.Value > editorViewModel.TuningViewModel.RegisterBillCount - _tunebillsCount.Value + 1)
                _firstTuneBillNumber.Value = editorViewModel.TuningViewModel.RegisterBillCount - _tunebillsCount.Value + 1;
        }

        /// <summary>
        /// Replaces the grid's row context menu with items from contextMenu. Other menu types keep
        /// the grid's default menu.
        /// </summary>
        private void _gridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == GridMenuType.Row)
            {
                // Show the row's context menu.
                contextMenu.CreatelMenuItems(e.Menu, GridMenuType.Row);
            }
        }

        /// <summary>
        /// Shows point labels on the chart's "Actual" series only when month markers are checked
        /// and the moving option (_movingSa) is not.
        /// </summary>
        private void chkShowMonthMarkers_CheckedChanged(object sender, EventArgs e)
        {
            var series = _tuningChart.Chart.Series["Actual"];

            // skip if Actual series not found
            if (series == null)
                return;

            if (chkShowMonthMarkers.Checked && !_movingSa.Checked)
            {
                series.LabelsVisibility = DefaultBoolean.True;
            }
            else
            {
                series.LabelsVisibility = DefaultBoolean.False;
            }
        }

        /// <summary>
        /// Checking the moving option unchecks month markers and hides that checkbox. Unchecking
        /// the option shows the checkbox again but leaves it unchecked.
        /// </summary>
        private void _movingSa_CheckedChanged(object sender, EventArgs e)
        {
            if (_movingSa.Checked)
                chkShowMonthMarkers.Checked = false;

            chkShowMonthMarkers.Visible = !_movingSa.Checked;
        }

        /// <summary>
        /// A click on an IsIncluded data cell focuses it, flips the stored bool, and posts it at
        /// once, so one click toggles the bill's inclusion. Nothing happens while tuning is closed.
        /// </summary>
        private void _gridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (EditorViewModel.IsTuningClosed)
                return;

            //include or exclude current bill from tuning
            if (e.Column == _isIncludedColumn && e.RowHandle >= 0)
            {
                tuningGridView.FocusedRowHandle = e.RowHandle;
                tuningGridView.FocusedColumn = e.Column;

                // The new value is the negation of the value in the cell at the time of the click,
                // which is unboxed as bool.
                tuningGridView.SetRowCellValue(e.RowHandle, e.Column, !(bool)e.CellValue);
                tuningGridView.PostEditor();
            }
        }
    }
}
