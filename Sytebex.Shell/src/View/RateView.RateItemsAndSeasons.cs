/*
 * Drives the rate editor's list of charges and its calendar of up to four seasons. The charge
 * buttons and a double-click save the view model, then clone, delete or focus a rate item.
 * Focusing an item sends a project-tree message naming the item's id and concrete class. Season
 * controls are found by name, with the season number as the last character of the name. Month and
 * day edits are validated, stored as dates in the year 2000, and the previous season's end is
 * moved to the day before. The shared _isUpdating flag keeps handlers that write to the view model
 * from re-entering while controls are refreshed. A shared day-picker popup lays the days out six
 * to a row and adds its own keyboard and tab navigation.
 */
using System;
using DevExpress.XtraEditors;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Security;
using Sytebex.Shell.ViewModel.Rates;
using Sytebex.UI.Infrastructure.Resources;
using System.Linq;
using Strings = Sytebex.Shell.Resources.Strings;

namespace Sytebex.Shell.View
{
    public partial class RateView : BaseView
    {
        /// <summary>
        /// Pending edits are saved first, then only the first selected row is cloned. The grid's
        /// row handle is used directly as an index into ViewModel.RateItems. A non-positive id from
        /// CloneRateItem ends the handler without changing the tree selection.
        /// </summary>
        private void _buttonCloneCharge_Click(object sender, EventArgs e)
        {
            ViewModel.Save();
            if (_rateItemsGridView.SelectedRowsCount > 0)
            {
                int[] selectedRows = _rateItemsGridView.GetSelectedRows();
                RateItemType itemType = ViewModel.RateItems[selectedRows[0]].ItemType;
                long cloneId = ViewModel.CloneRateItem(itemType, ViewModel.RateItems[selectedRows[0]].Id);
                if (cloneId <= 0) return;
                SelectTreeNode(cloneId, itemType);
            }
        }

        /// <summary>
        /// Only the first selected row is named in the prompt and removed, and only after the user
        /// answers Yes. The grid is refreshed afterwards so the removed row disappears.
        /// </summary>
        private void _buttonDeleteCharge_Click(object sender, EventArgs e)
        {
            if (_rateItemsGridView.SelectedRowsCount > 0)
            {
                int[] selectedRows = _rateItemsGridView.GetSelectedRows();
                if (XtraMessageBox.Show($"{Strings.ConfirmToDelete} '{ViewModel.RateItems[selectedRows[0]].Name}'?",
                    Strings.Dialog_ConfirmDelete, System.Windows.Forms.MessageBoxButtons.YesNo) ==
                    System.Windows.Forms.DialogResult.Yes)
                {
                    ViewModel.RemoveRateItem(selectedRows[0]);
                    _rateItemsGrid.Refresh();
                }
            }
        }

        private void _buttonEditCharge_Click(object sender, EventArgs e)
        {
            EditRateItem();
        }

        /// <summary>
        /// The tree message identifies a node by id plus concrete item class, so each RateItemType
        /// is mapped to its class here. Any type without a case returns before sending, so nothing
        /// is selected for it.
        /// </summary>
        private void SelectTreeNode(long itemId, RateItemType itemType)
        {
            Type derivedType;
            switch (itemType)
            {
                case RateItemType.Consumption:
                    derivedType = typeof(RateConsumptionItem);
                    break;
                case RateItemType.Demand:
                    derivedType = typeof(RateDemandItem);
                    break;
                case RateItemType.Power_factor:
                    derivedType = typeof(RatePowerFactorItem);
                    break;
                case RateItemType.Max_Min_Monthly:
                    derivedType = typeof(RateMaxMinMonthlyItem);
                    break;
                default:
                    return;
            }
            Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeSelectNodeMessage(itemId, derivedType, this));
        }

        /// <summary>
        /// Shared by the Edit button and a grid double-click. It saves before handing navigation to
        /// the tree, and it does nothing when no row is selected.
        /// </summary>
        private void EditRateItem()
        {
            if (_rateItemsGridView.SelectedRowsCount > 0)
            {
                int[] selectedRows = _rateItemsGridView.GetSelectedRows();
                ViewModel.Save();
                SelectTreeNode(ViewModel.RateItems[selectedRows[0]].Id, ViewModel.RateItems[selectedRows[0]].ItemType);
            }
        }

        /// <summary>
        /// Button and editor availability is re-evaluated whenever the grid's data source or
        /// focused row changes.
        /// </summary>
        private void _rateItemsGridView_DataSourceChanged(object sender, EventArgs e)
        {
            SetControlUsability();
        }

        private void _rateItemsGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            SetControlUsability();
        }

        private void _rateItemsGridView_DoubleClick(object sender, EventArgs e)
        {
            EditRateItem();
        }

        /// <summary>
        /// Sizes the view to end exactly at the bottom edge of panelMain.
        /// </summary>
        private void ResizeControl()
        {
            Height = panelMain.Top + panelMain.Height;
        }

        /// <summary>
        /// A date whose year is below 2000 counts as unset. For example, the DateTime(0) written by
        /// a reset has year 1, so both editors are cleared. Month 1–12 maps to combo index 0–11.
        /// The guard returns at once if another update is already running, so a refresh requested
        /// during one is skipped.
        /// </summary>
        private void SetSeasonControls(bool active, DateTime date, ComboBoxEdit seasonMonth, BaseEdit seasonDay)
        {
            if (_isUpdating) return;
            _isUpdating = true;
            try
            {
                if (active && date.Year >= 2000)
                {
                    int month = date.Month;
                    int day = date.Day;
                    if (month >= 0)
                        seasonMonth.SelectedIndex = month - 1;
                    if (day >= 0)
                        seasonDay.EditValue = day;
                }
                else
                {
                    seasonMonth.SelectedIndex = -1;
                    seasonDay.EditValue = null;
                }
            }
            finally
            {
                _isUpdating = false;
            }
        }

        /// <summary>
        /// Both editors are looked up recursively by name. For example, index 3 finds
        /// "_seasonFromMonth3" and "_seasonFromDay3".
        /// </summary>
        private void RefreshStartSeasonControls(int index)
        {
            bool seasonActive = ViewModel.GetSeasonActive(index);
            DateTime seasonDate = ViewModel.GetSeasonFrom(index, true);
            ComboBoxEdit seasonMonth = Controls.Find("_seasonFromMonth" + index, true)?[0] as ComboBoxEdit;
            PopupContainerEdit seasonDay = Controls.Find("_seasonFromDay" + index, true)?[0] as PopupContainerEdit;
            SetSeasonControls(seasonActive, seasonDate, seasonMonth, seasonDay);
        }

        /// <summary>
        /// Same as the start refresh, but it reads the season's end date and fills the "_seasonTo…"
        /// editors, whose day field is a plain TextEdit.
        /// </summary>
        private void RefreshEndSeasonControls(int index)
        {
            bool seasonActive = ViewModel.GetSeasonActive(index);
            DateTime seasonDate = ViewModel.GetSeasonTo(index, true);
            ComboBoxEdit seasonMonth = Controls.Find("_seasonToMonth" + index, true)?[0] as ComboBoxEdit;
            TextEdit seasonDay = Controls.Find("_seasonToDay" + index, true)?[0] as TextEdit;
            SetSeasonControls(seasonActive, seasonDate, seasonMonth, seasonDay);
        }

        /// <summary>
        /// Names are refreshed first, then every start pair, then every end pair. The first-season
        /// lock is reapplied last: while season 2 is inactive, season 1 alone covers the year.
        /// </summary>
        private void RefreshSeasonControls()
        {
            _seasonName1.Refresh();
            _seasonName2.Refresh();
            _seasonName3.Refresh();
            _seasonName4.Refresh();
            for (int i = 1; i <= 4; i++)
                RefreshStartSeasonControls(i);
            for (int i = 1; i <= 4; i++)
                RefreshEndSeasonControls(i);
            SetFirstSeasonReadOnly(!ViewModel.Season2Active);
        }

        /// <summary>
        /// Enables or disables the label, name, both month combos and both day editors of one
        /// season together.
        /// </summary>
        private void SetSeasonControlsEnabled(int index, bool enabled)
        {
            LabelControl seasonLabel = Controls.Find("_seasonlabel" + index, true)?[0] as LabelControl;
            TextEdit seasonName = Controls.Find("_seasonName" + index, true)?[0] as TextEdit;
            ComboBoxEdit seasonMonth = Controls.Find("_seasonFromMonth" + index, true)?[0] as ComboBoxEdit;
            ComboBoxEdit seasonMonthTo = Controls.Find("_seasonToMonth" + index, true)?[0] as ComboBoxEdit;
            PopupContainerEdit seasonDay = Controls.Find("_seasonFromDay" + index, true)?[0] as PopupContainerEdit;
            TextEdit seasonDayTo = Controls.Find("_seasonToDay" + index, true)?[0] as TextEdit;
            seasonLabel.Enabled = enabled;
            seasonName.Enabled = enabled;
            seasonMonth.Enabled = enabled;
            seasonMonthTo.Enabled = enabled;
            seasonDay.Enabled = enabled;
            seasonDayTo.Enabled = enabled;
        }

        private void SetFirstSeasonReadOnly(bool readOnly)
        {
            // The lock applies only to administrators; for other users nothing is rewritten and
            // the first-season controls stay read-only.
            readOnly = readOnly && AuthContext.IsAdministrator;
            if (readOnly)
            {
                // While locked, season 1 is forced to the all-year name and a Jan 1, 2000 start.
                // Each value is written only when it differs, to avoid needless view-model
                // updates.
                if (ViewModel.GetSeasonName(1, true) != Sytebex.UI.Infrastructure.Resources.Strings.AllYear)
                    ViewModel.SetSeasonName(1, Sytebex.UI.Infrastructure.Resources.Strings.AllYear);
                DateTime firstDate = new DateTime(2000, 1, 1);

                if (!ViewModel.GetSeasonFrom(1, true).Equals(firstDate))
                    ViewModel.SetSeasonFrom(1, firstDate);
            }
            _seasonName1.Properties.ReadOnly = readOnly || !AuthContext.IsAdministrator;
            // TabStop follows only the lock, so a non-administrator can still tab into the
            // read-only fields, while locked administrator fields are skipped.
            _seasonName1.TabStop = !readOnly;
            _seasonFromMonth1.Properties.ReadOnly = readOnly || !AuthContext.IsAdministrator;
            _seasonFromMonth1.TabStop = !readOnly;
            _seasonFromDay1.Properties.ReadOnly = readOnly || !AuthContext.IsAdministrator;
            _seasonFromDay1.TabStop = !readOnly;
        }

        /// <summary>
        /// The season number comes from the last character of the checkbox name. The view-model
        /// work runs only when the editor reports a modification and no update is already in
        /// progress.
        /// </summary>
        private void _seasonActive_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit cb = sender as CheckEdit;
            int index = int.Parse(cb.Name.Substring(cb.Name.Length - 1, 1));
            SetSeasonControlsEnabled(index, cb.Checked);
            if (cb.IsModified && !_isUpdating)
            {
                _isUpdating = true;
                try
                {
                    // Active seasons are kept contiguous from season 1. Checking season 3
                    // activates seasons 1–3, and unchecking season 2 deactivates seasons 2–4.
                    if (cb.Checked)
                    {
                        for (int i = 1; i <= index; i++)
                            if (!ViewModel.GetSeasonActive(i)) ViewModel.SetSeasonActive(i, true);
                    }
                    else
                    {
                        for (int i = index; i <= 4; i++)
                            if (ViewModel.GetSeasonActive(i)) ViewModel.SetSeasonActive(i, false);
                    }

                    // Only season 2's checkbox switches the first-season lock, since with season 2
                    // off season 1 is the whole year.
                    if (index == 2) SetFirstSeasonReadOnly(!cb.Checked);
                }
                finally
                {
                    _isUpdating = false;
                }
                // These calls run after the flag is cleared. SetSeasonControls returns early while
                // _isUpdating is set, so refreshing inside the try block would leave the editors
                // stale.
                ViewModel.SetSeasonEndDates();
                RefreshSeasonControls();
            }
        }

        /// <summary>
        /// Reads the start month and day editors of one season and commits the resulting date. Any
        /// early return inside the try block exits after the finally, which skips the end-control
        /// refresh at the bottom.
        /// </summary>
        private void SetSeasonFromDate(int index)
        {
            if (_isUpdating) return;
            _isUpdating = true;
            try
            {
                ComboBoxEdit seasonMonth = Controls.Find("_seasonFromMonth" + index, true)?[0] as ComboBoxEdit;
                PopupContainerEdit seasonDay = Controls.Find("_seasonFromDay" + index, true)?[0] as PopupContainerEdit;
                int monthIndex = seasonMonth.SelectedIndex + 1;
                // A month index of 0 means no month is selected, and an empty day means the user
                // has not picked one yet. In both cases nothing is written.
                if (monthIndex <= 0 || seasonDay.EditValue == null) return;
                // The day is clamped into 1..DaysInMonth(2000, month). For example, 31 with April
                // becomes 30, and the editor is rewritten to show it. Because 2000 is a leap year,
                // February accepts 29.
                int dateday = Math.Max(Math.Min((int)seasonDay.EditValue, DateTime.DaysInMonth(2000, monthIndex)), 1);
                if ((int)seasonDay.EditValue != dateday)
                    seasonDay.EditValue = dateday;
                DateTime date = new DateTime(2000, monthIndex, dateday);
                // An unchanged date stops here, so re-validating the same value does not rewrite
                // the view model or shift neighbouring seasons.
                if (date.Equals(ViewModel.GetSeasonFrom(index, true))) return;

                ViewModel.SetSeasonFrom(index, date);
                // From here on the guard is already off while the remaining view-model calls run;
                // finally clears it again.
                _isUpdating = false;
                // The previous season ends the day before this one starts. For example, season 2
                // starting 2000-06-01 sets season 1's end to 2000-05-31. Season 1 has no
                // predecessor.
                if (index > 1)
                    ViewModel.SetSeasonTo(index - 1, date.AddDays(-1));
                ViewModel.SetSeasonEndDates();
            }
            finally
            {
                _isUpdating = false;
            }
            // Only end editors are refreshed, because the start editors were the source of this
            // change.
            for (int i = 1; i <= 4; i++)
                RefreshEndSeasonControls(i);
        }

        /// <summary>
        /// Forcing validation on every selection runs the Validating and Validated handlers right
        /// away instead of waiting for focus to leave the combo.
        /// </summary>
        private void _seasonFromMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxEdit cb = sender as ComboBoxEdit;
            cb.DoValidate();
        }

        private void _seasonMonth_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ComboBoxEdit cb = sender as ComboBoxEdit;
            // Text that matches no item is marked red and keeps focus. Empty text is accepted,
            // because an unset month is allowed.
            if (cb.SelectedIndex + 1 <= 0 && cb.Text != string.Empty)
            {
                cb.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
                e.Cancel = true;
            }
            else
            {
                // The first season name editor serves as the reference for the normal text colour.
                cb.Properties.Appearance.ForeColor = _seasonName1.Properties.Appearance.ForeColor;
                e.Cancel = false;
            }
        }

        /// <summary>
        /// The allowed range follows the season's start month: for example 1–29 for February and
        /// 1–30 for April. With no month selected, maxDay stays 0, the range check is skipped and
        /// any value passes.
        /// </summary>
        private void _seasonFromDay_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PopupContainerEdit te = sender as PopupContainerEdit;
            int index = int.Parse(te.Name.Substring(te.Name.Length - 1, 1));
            int maxDay = 0;
            int month = (Controls.Find("_seasonFromMonth" + index, true)?[0] as ComboBoxEdit).SelectedIndex + 1;
            if (month > 0) maxDay = DateTime.DaysInMonth(2000, month);
            object val = te.EditValue;
            if (val != null && maxDay >= 28)
            {
                if ((int)val < 1 || (int)val > maxDay)
                {
                    te.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
                    e.Cancel = true;
                    return;
                }
            }
            te.Properties.Appearance.ForeColor = _seasonName1.Properties.Appearance.ForeColor;
            e.Cancel = false;
        }

        /// <summary>
        /// Shared by the start month and day editors. The season number comes from the sender's
        /// last character, and the date is committed only after validation succeeds.
        /// </summary>
        private void _seasonFrom_Validated(object sender, EventArgs e)
        {
            System.Windows.Forms.Control cb = sender as System.Windows.Forms.Control;
            int index = int.Parse(cb.Name.Substring(cb.Name.Length - 1, 1));
            SetSeasonFromDate(index);
        }

        private void _seasonControl_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            // Marking Tab as an input key makes the editor receive it in KeyDown instead of the
            // form moving focus itself. Combinations with Alt or Ctrl keep the default behaviour.
            if (e.KeyCode == System.Windows.Forms.Keys.Tab && !e.Alt && !e.Control)
                e.IsInputKey = true;
        }

        /// <summary>
        /// Custom tabbing through the season name, month and day editors. The sender's open popup
        /// is closed, the target is activated and its popup is opened. NextControl and PrevControl
        /// return only PopupBaseEdit instances, so the cast for ShowPopup holds. When no target
        /// exists, the form's own ProcessTabKey moves focus forward (true) or backward (false).
        /// </summary>
        private void ProcessTabKey(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Alt || e.Control) return;
            if (e.KeyCode == System.Windows.Forms.Keys.Tab && !e.Shift)
            {
                System.Windows.Forms.Control c = NextControl(sender);
                if (c != null)
                {
                    PopupBaseEdit pbe = sender as PopupBaseEdit;
                    if (pbe != null && pbe.IsPopupOpen)
                        pbe.ClosePopup();
                    ActiveControl = c;
                    PopupBaseEdit pbe2 = c as PopupBaseEdit;
                    pbe2.ShowPopup();
                }
                else
                    ProcessTabKey(true);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Tab && e.Shift)
            {
                System.Windows.Forms.Control c = PrevControl(sender);
                if (c != null)
                {
                    PopupBaseEdit pbe = sender as PopupBaseEdit;
                    if (pbe != null && pbe.IsPopupOpen)
                        pbe.ClosePopup();
                    ActiveControl = c;
                    PopupBaseEdit pbe2 = c as PopupBaseEdit;
                    pbe2.ShowPopup();
                }
                else
                    ProcessTabKey(false);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Forward order within one season is name, then start month, then start day. A start day,
        /// or any name without a trailing digit, yields null and falls back to normal tabbing. A
        /// target is returned only when it is an enabled PopupBaseEdit with TabStop set.
        /// </summary>
        private System.Windows.Forms.Control NextControl(object sender)
        {
            System.Windows.Forms.Control rslt = null;
            System.Windows.Forms.Control control = sender as System.Windows.Forms.Control;
            string nextName = "";
            int num;
            if (int.TryParse(control.Name.Substring(control.Name.Length - 1, 1), out num))
            {
                if (control.Name.Contains("_seasonName"))
                    nextName = $"_seasonFromMonth{num}";
                else if (control.Name.Contains("_seasonFromMonth"))
                    nextName = $"_seasonFromDay{num}";
                if (nextName != "")
                {
                    System.Windows.Forms.Control[] nearestControls = Controls.Find(nextName, true);
                    if (nearestControls.Count() > 0)
                    {
                        PopupBaseEdit pbe = nearestControls[0] as PopupBaseEdit;
                        if (pbe != null && pbe.Enabled && pbe.TabStop)
                            rslt = nearestControls[0];
                    }
                }
            }
            return rslt;
        }

        /// <summary>
        /// Backward order. A name without a trailing digit leads to the start day of the highest
        /// active season. An end month leads to the start day, a start day to the start month, and
        /// an active checkbox for season N &gt; 1 to the start day of season N−1. Any other
        /// control, such as a start month, gets null and default backward tabbing.
        /// </summary>
        private System.Windows.Forms.Control PrevControl(object sender)
        {
            System.Windows.Forms.Control rslt = null;
            System.Windows.Forms.Control control = sender as System.Windows.Forms.Control;
            string prevName = "";
            int num;
            if (!int.TryParse(control.Name.Substring(control.Name.Length - 1, 1), out num))
            {
                if (ViewModel.Season4Active)
                    prevName = "_seasonFromDay4";
                else if (ViewModel.Season3Active)
                    prevName = "_seasonFromDay3";
                else if (ViewModel.Season2Active)
                    prevName = "_seasonFromDay2";
                else
                    prevName = "_seasonFromDay1";
            }
            else if (control.Name.Contains("_seasonToMonth"))
                prevName = $"_seasonFromDay{num}";
            else if (control.Name.Contains("_seasonFromDay"))
                prevName = $"_seasonFromMonth{num}";
            else if (control.Name.Contains("_seasonActive") && num > 1)
            {
                num -= 1;
                prevName = $"_seasonFromDay{num}";
            }
            if (prevName != "")
            {
                System.Windows.Forms.Control[] nearestControls = Controls.Find(prevName, true);
                if (nearestControls.Count() > 0)
                {
                    PopupBaseEdit pbe = nearestControls[0] as PopupBaseEdit;
                    if (pbe != null && pbe.Enabled && pbe.TabStop)
                        rslt = nearestControls[0];
                }
            }
            return rslt;
        }

        /// <summary>
        /// Clears the names and both dates of all four seasons. DateTime(0) has year 1, so these
        /// dates later display as unset. Seasons 2–4 are deactivated and season 1's active state is
        /// left as it is. The refresh runs after the guard is cleared so the editors pick up the
        /// reset values.
        /// </summary>
        private void _resetToDefault_Click(object sender, EventArgs e)
        {
            if (_isUpdating) return;
            _isUpdating = true;
            try
            {
                for (int i = 1; i <= 4; i++)
                {
                    ViewModel.SetSeasonName(i, null);
                    ViewModel.SetSeasonFrom(i, new DateTime(0));
                    ViewModel.SetSeasonTo(i, new DateTime(0));
                }
                for (int i = 2; i <= 4; i++)
                {
                    ViewModel.SetSeasonActive(i, false);
                }
                ViewModel.StraddleSeasonsAction = 0;
            }
            finally
            {
                _isUpdating = false;
            }
            RefreshSeasonControls();
        }

        /// <summary>
        /// Only cells that hold a day get display text, so cells for days the month lacks stay
        /// blank.
        /// </summary>
        private void gridViewDays_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.CellValue != null)
                e.DisplayText = e.CellValue.ToString() + "  ";
        }

        /// <summary>
        /// isBusy guards against re-entry, since resizing gridDays raises SizeChanged again. For
        /// example, a width of 200 with 6 columns gives columns of 33, a grid width of 200 and a
        /// popup width of 204. The column count includes hidden columns, but widths are set only on
        /// visible ones.
        /// </summary>
        private void gridDays_SetColumnsWidth()
        {
            if (isBusy) return;
            isBusy = true;
            try
            {
                int columnCount = gridViewDays.Columns.Count;
                if (columnCount <= 0) return;
                int colWidth = gridDays.Width / columnCount;
                popupDays.Width = colWidth * columnCount + 6;
                gridDays.Width = colWidth * columnCount + 2;
                foreach (var col in gridViewDays.Columns.Where(x => x.Visible))
                    col.Width = colWidth;
            }
            finally
            {
                isBusy = false;
            }
        }

        private void gridDays_SizeChanged(object sender, EventArgs e)
        {
            gridDays_SetColumnsWidth();
        }

        /// <summary>
        /// Zero-based row for a day at six per row: days 1–6 are row 0, days 7–12 row 1, and day 31
        /// row 5.
        /// </summary>
        private int gridDaysRowNumber(int day)
        {
            day = day - 1;
            return day / 6;
        }

        /// <summary>
        /// One-based column: day 6 is column 6, day 7 is column 1, and day 31 is column 1, because
        /// a remainder of 0 maps to 6.
        /// </summary>
        private int gridDaysColNumber(int day)
        {
            int rowDiv = day / 6;
            int colMod = day - rowDiv * 6;
            if (colMod == 0) colMod = 6;
            return colMod;
        }

        private object gridViewDays_GetCellValueByDayNumber(int day)
        {
            // The one-based column is shifted to the zero-based index of the Columns collection.
            DevExpress.XtraGrid.Columns.GridColumn c = gridViewDays.Columns[gridDaysColNumber(day) - 1];
            return gridViewDays.GetRowCellValue(gridDaysRowNumber(day), c);
        }

        private void gridViewDays_SetCellValueByDayNumber(int day, object value)
        {
            DevExpress.XtraGrid.Columns.GridColumn c = gridViewDays.Columns[gridDaysColNumber(day) - 1];
            gridViewDays.SetRowCellValue(gridDaysRowNumber(day), c, value);
        }

        /// <summary>
        /// Focuses the cell holding the given day. Null clears focus by using int.MinValue, a row
        /// handle that matches no row.
        /// </summary>
        private void gridViewDays_SelectCellByValue(object value)
        {
            if (value != null)
            {
                int day = (int)value;
                DevExpress.XtraGrid.Columns.GridColumn c = gridViewDays.Columns[gridDaysColNumber(day) - 1];
                gridViewDays.BeginSelection();
                gridViewDays.FocusedRowHandle = gridDaysRowNumber(day);
                gridViewDays.FocusedColumn = c;
                gridViewDays.EndSelection();
            }
            else
            {
                gridViewDays.FocusedColumn = null;
                gridViewDays.FocusedRowHandle = int.MinValue;
            }
        }

        /// <summary>
        /// Clicking a filled cell closes the popup, and QueryResultValue then takes the focused
        /// day. Every click is marked handled, so blank cells do nothing.
        /// </summary>
        private void gridViewDays_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            if (e.CellValue != null)
                popupDays.OwnerEdit.ClosePopup();
            e.Handled = true;
        }

        /// <summary>
        /// A mouse-down on a blank cell is marked handled, so focus cannot land on a day the month
        /// lacks.
        /// </summary>
        private void gridViewDays_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo gvInfo = gridViewDays.GetViewInfo() as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = gridViewDays.CalcHitInfo(e.Location);
            if (hitInfo.InRowCell)
                if (gvInfo.GetGridCellInfo(hitInfo).CellValue == null)
                    ((DevExpress.Utils.DXMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Return closes the popup only when a day is focused. Left and Right step one day, and Up
        /// and Down step six days, one row. When the target cell holds a day, the owning editor
        /// takes it and the key is left unhandled, so the grid moves focus to match. A blank target
        /// swallows the key: for example, Right from 29 in February.
        /// </summary>
        private void gridViewDays_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Alt || e.Control) return;
            PopupContainerEdit pce = popupDays.OwnerEdit as PopupContainerEdit;
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                if (gridViewDays.FocusedValue != null)
                    pce.ClosePopup();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Left && !e.Shift)
            {
                object val = gridViewDays.FocusedValue;
                // From day 1 there is nothing to the left, so the key passes to the grid
                // unchanged.
                if (val == null || (int)val == 1) return;
                int day = (int)val - 1;
                if (gridViewDays_GetCellValueByDayNumber(day) != null)
                {
                    pce.EditValue = day;
                    pce.SelectAll();
                }
                else
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Right && !e.Shift)
            {
                object val = gridViewDays.FocusedValue;
                if (val == null) return;
                int day = (int)val + 1;
                if (gridViewDays_GetCellValueByDayNumber(day) != null)
                {
                    pce.EditValue = day;
                    pce.SelectAll();
                }
                else
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Up && !e.Shift)
            {
                object val = gridViewDays.FocusedValue;
                // Days 1–6 are on the top row, so Up passes to the grid unchanged.
                if (val == null || (int)val <= 6) return;
                int day = (int)val - 6;
                if (gridViewDays_GetCellValueByDayNumber(day) != null)
                {
                    pce.EditValue = day;
                    pce.SelectAll();
                }
                else
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Down && !e.Shift)
            {
                object val = gridViewDays.FocusedValue;
                if (val == null) return;
                int day = (int)val + 6;
                if (gridViewDays_GetCellValueByDayNumber(day) != null)
                {
                    pce.EditValue = day;
                    pce.SelectAll();
                }
                else
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Tab)
            {
                // Tab closes the popup and reuses the editor tabbing, with the owning day editor
                // as the sender.
                pce.ClosePopup();
                ProcessTabKey(pce, e);
            }
        }

        private void gridViewDays_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ("0123456789".Contains(e.KeyChar))
            {
                PopupContainerEdit pce = popupDays.OwnerEdit;
                int day;
                // The typed digit is spliced into the editor text as if it replaced the current
                // selection. For example, text "2" with the caret at the end plus "8" gives 28.
                // The value is taken only when that day has a filled cell, and then the caret
                // advances and the matching cell is focused.
                if (int.TryParse(pce.Text.Remove(pce.SelectionStart, pce.SelectionLength).Insert(pce.SelectionStart, e.KeyChar.ToString()), out day))
                {
                    if (gridViewDays_GetCellValueByDayNumber(day) != null)
                    {
                        pce.EditValue = day;
                        pce.SelectionStart += 1;
                        gridViewDays_SelectCellByValue(day);
                    }
                }
            }
        }

        private void _seasonFrom_Click(object sender, EventArgs e)
        {
            (sender as PopupBaseEdit).ShowPopup();
        }

        /// <summary>
        /// When the popup opens, the focus goes to the current day, or to day 1 when the editor is
        /// empty.
        /// </summary>
        private void _seasonFromDay_Popup(object sender, EventArgs e)
        {
            gridViewDays_SelectCellByValue(((PopupBaseEdit)sender).EditValue ?? 1);
        }

        /// <summary>
        /// The single popupDays grid is attached to whichever day editor opens it. Cells 28 to the
        /// month's length are filled and later cells are blanked; cells 1–27 are not touched here.
        /// For example, April fills 28–30 and blanks 31. With no month selected the popup is
        /// cancelled.
        /// </summary>
        private void _seasonFromDay_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PopupContainerEdit pce = sender as PopupContainerEdit;
            pce.Properties.PopupControl = popupDays;
            int index = int.Parse(pce.Name.Substring(pce.Name.Length - 1, 1));
            int maxDay = 0;
            int month = (Controls.Find("_seasonFromMonth" + index, true)?[0] as ComboBoxEdit).SelectedIndex + 1;
            if (month > 0)
            {
                maxDay = DateTime.DaysInMonth(2000, month);
                for (int day = 28; day <= maxDay; day++)
                    gridViewDays_SetCellValueByDayNumber(day, day);
                for (int day = maxDay + 1; day <= 31; day++)
                    gridViewDays_SetCellValueByDayNumber(day, null);
                pce.Properties.HideSelection = false;
                pce.SelectAll();
                e.Cancel = false;
            }
            else
                e.Cancel = true;
        }

        /// <summary>
        /// The editor's new value is the day in the focused cell when the popup closes.
        /// </summary>
        private void _seasonFromDay_QueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            e.Value = gridViewDays.FocusedValue;
        }
    }
}
