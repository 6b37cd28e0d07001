/*
 * Handles events from the meter view's bill register grid, its date editors, the events grid, the
 * tuning tab control, the cost calculation popup and the second target multiplier. Bill rows with
 * no period end are dropped when they are left or validated, unless the short key handler or the
 * context menu reports that it is updating the grid. Date editors treat any date on or before 1
 * January 1900 as empty. Most handlers share the flags isMeterModified, repositoryDateEditModified
 * and meterRecalculationIsNeeded, and they mark the meter record and the project dirty so later
 * code knows to save and recalculate.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Sytebex.BusinessLogic.Globals;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.ViewModel;
using DevExpress.XtraGrid.Views.Grid;
using Sytebex.Data.Model;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View.Tools;


namespace Sytebex.Shell.View
{
    public partial class MeterView : BaseView
    {
        private void _billRegisterGridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Only the reporting month column is changed. Because && binds tighter than ||, a cell
            // is blanked when its value is null, or when it is a DateTime on or before 1 January
            // 1900.
            if (e.Column == bandedGridColumnReportingMonth)
            {
                if (e.Value == null || e.Value.GetType() == typeof(DateTime) && (DateTime) e.Value <= new DateTime(1900, 1, 1))
                {
                    e.DisplayText = "";
                }
            }
        }

        private void _billRegisterGridView_BeforeLeaveRow(object sender, RowAllowEventArgs e)
        {
            // Skipped while the short key handler or the context menu is updating the grid, so
            // rows they are changing are not cancelled or deleted partway through.
            if (shortKeyHandler.IsGridUpdating || contextMenu.IsGridUpdating)
            {
                return;
            }

            RemoveRowIfEmpty(e.RowHandle);
                
        }

        /// <summary>
        /// A row counts as empty when its period end is null or not after Constants.MinDateTime. An
        /// empty new item row only has its edit cancelled. Any other row has its pending edit
        /// cancelled and is checked again. It is deleted only if it is still empty and its bill
        /// editor record has Id 0, so empty rows with a nonzero Id are kept.
        /// </summary>
        private void RemoveRowIfEmpty(int RowHandle)
        {
            object value = _billRegisterGridView.GetRowCellValue(RowHandle, bandedGridColumnPeriodEnd);
            
            if (value == null || (DateTime) value <= Constants.MinDateTime)
            {
                if (_billRegisterGridView.IsNewItemRow(RowHandle))
                {
                    _billRegisterGridView.CancelUpdateCurrentRow();
                    return;
                    
                }

                if (_billRegisterGridView.State == BandedGridState.Editing)
                {
                    _billRegisterGridView.CancelUpdateCurrentRow();
                }

                // The value is read again because cancelling the edit can bring back a period end
                // that was already committed, which makes the row non-empty.
                value = _billRegisterGridView.GetRowCellValue(RowHandle, bandedGridColumnPeriodEnd);

                if (value == null || (DateTime) value <= Constants.MinDateTime)
                {
                    int dataSourceIndex = _billRegisterGridView.GetDataSourceRowIndex(RowHandle);
                    // The range check stops BillEditors from being indexed with a negative or
                    // out-of-range data source index.
                    if (dataSourceIndex >= 0 && dataSourceIndex < meterViewModel.BillEditors.Count && meterViewModel.BillEditors[dataSourceIndex].Record.Id==0)
                    {
                        _billRegisterGridView.DeleteRow(RowHandle);
                    }
                }
            }
        }

        private void _billRegisterGridView_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            if (shortKeyHandler.IsGridUpdating || contextMenu.IsGridUpdating)
            {
                return;
            }

            // Row validation goes through the same removal logic as leaving a row, so both ways
            // out of a row treat empty bills the same.
            RemoveRowIfEmpty(e.RowHandle);

        }

        private void repositoryItemDateEdit_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            // Marking the event handled makes the editor keep null for an early date instead of
            // running its own conversion.
            if (e.Value != null && e.Value.GetType() == typeof(DateTime) && (DateTime)e.Value <= new DateTime(1900, 1, 1))
            {
                e.Value = null;
                e.Handled = true;
            }
        }


        private void repositoryItemDateEdit_EditValueChanged(object sender, EventArgs e)
        {
            DateEdit dateEdit = (DateEdit)sender;
            if (dateEdit == null)
            {
                return;
            }


            // Acts only when the Modified event has fired since the last value change and the
            // period end column has focus, so values set by code pass through without side
            // effects.
            if (_billRegisterGridView.FocusedColumn == bandedGridColumnPeriodEnd && repositoryDateEditModified)
            {
                //when end date is modified we need to update start date of the new record

                object editValue = dateEdit.EditValue;
                object startDateObject = _billRegisterGridView.GetRowCellValue(_billRegisterGridView.FocusedRowHandle, bandedGridColumnPeriodStart);
                if (editValue != null && editValue.GetType() == typeof(DateTime) && (DateTime)editValue > Constants.MinDateTime)
                {
                    if (startDateObject == null || (startDateObject.GetType() == typeof(DateTime) && (DateTime)startDateObject <= Constants.MinDateTime))
                    {
                        //at this point we know that prior to this change start date was not set

                        int currentBillIndex = _billRegisterGridView.GetFocusedDataSourceRowIndex();

                        DateTime startDate, endDate;

                        // A later bill's start becomes the previous bill's EndDate plus one day.
                        // For the first bill, a period end on the 15th gives a start on the 16th
                        // of the month before. In both cases endDate ends up holding the value
                        // written into the start column.
                        if (currentBillIndex != 0)
                        {
                            startDate = (meterViewModel.BillEditors[currentBillIndex-1].Record as BillRecord).EndDate;
                            endDate = startDate.AddDays(1);
                        }
                        else
                        {
                            endDate = (DateTime)editValue;
                            startDate = endDate.AddMonths(-1);
                            endDate = startDate.AddDays(1);
                        }

                        startDateObject = endDate;
                    
                        _billRegisterGridView.SetRowCellValue(_billRegisterGridView.FocusedRowHandle, bandedGridColumnPeriodStart, startDateObject);

                        // For the first bill only, the computed start also becomes the meter's
                        // FirstBillDate. ReadValue refreshes the bound first-bill editor from the
                        // record, and then the meter and project are marked dirty and
                        // recalculation is flagged.
                        if (currentBillIndex == 0)
                        {
                            meterViewModel.MeterRecordViewModel.MeterRecord.FirstBillDate = (DateTime)startDateObject;
                            meterViewModel.MeterRecordViewModel.MeterRecord.OverrideDefaultIsDirty(true);
                            if (dateEditFirstBill.DataBindings.Count > 0)
                            {
                                dateEditFirstBill.DataBindings[0].ReadValue();
                            }
                            Application.Context.ProjectInfo.IsDirty = true;
                            meterRecalculationIsNeeded = true;
                        }
                    }
                }
            }
            // Cleared on every path after the sender check, so the next change counts only if
            // Modified fires again first.
            repositoryDateEditModified = false;
        }

        private void repositoryItemDateEdit_Modified(object sender, EventArgs e)
        {
            // Set here and used by the next EditValueChanged, which is how a typed change is told
            // apart from one made in code.
            repositoryDateEditModified = true;
            isMeterModified = true;
            meterViewModel.MeterRecordViewModel.MeterRecord.OverrideDefaultIsDirty(true);
        }

        private void _eventsGridView_RowUpdated(object sender, RowObjectEventArgs e)
        {
            // Commits any pending edit so the view model holds the final values before it is
            // saved.
            if (_eventsGridView.IsNewItemRow(e.RowHandle) || _eventsGridView.State == GridState.Editing)
            {
                _eventsGridView.UpdateCurrentRow();
            }

            // Saves the event at the focused row's data source index, not at e.RowHandle. Nothing
            // is saved when that index is negative.
            int modelRowHandle = _eventsGridView.GetDataSourceRowIndex(_eventsGridView.FocusedRowHandle);
            if (modelRowHandle >= 0)
            {
                (meterViewModel.MeterEvents[modelRowHandle] as MeterEventItemRecordViewModel).Save();
                Application.Context.ProjectInfo.IsDirty = true;
                meterRecalculationIsNeeded = true;
            }

            // Set on every update, even when nothing was saved.
            scenarioViewModel.RereadDataBeforeNextDisplay = true;
        }

        private void xtraTabControlMeter_Enter(object sender, EventArgs e)
        {
            // Reloads at most one tuning view model per entry: the one for the selected tab, and
            // only if it is flagged for rereading.
            if (xtraTabControlMeter.SelectedTabPage == xtraTabPageBaselineTuning && baselineEditorViewModel.RereadDataBeforeNextDisplay)
            {
                baselineEditorViewModel.ReadData();
            }

            else if (xtraTabControlMeter.SelectedTabPage == xtraTabPagePostRetrofitTuning && postRetrofitEditorViewModel.RereadDataBeforeNextDisplay)
            {
                postRetrofitEditorViewModel.ReadData();
            }

            else if (xtraTabControlMeter.SelectedTabPage == xtraTabPageYear1Tuning && year1tuningEditorViewModel.RereadDataBeforeNextDisplay)
            {
                year1tuningEditorViewModel.ReadData();
            }

            else if (xtraTabControlMeter.SelectedTabPage == xtraTabPageCompareTunings &&   compareTuningsView1.ViewModel.RereadDataBeforeNextDisplay)
            {
                compareTuningsView1.ViewModel.ReadData();
            }
        }

        private void _billRegisterGridView_RowCountChanged(object sender, EventArgs e)
        {
            // Selects the focused cell when rows exist but no cell is selected, so the focused
            // cell is also selected.
            if (_billRegisterGridView.RowCount > 0 && _billRegisterGridView.GetSelectedCells().Length == 0 && _billRegisterGridView.FocusedRowHandle >= 0 && _billRegisterGridView.FocusedColumn != null)

            {
                _billRegisterGridView.SelectCell(_billRegisterGridView.FocusedRowHandle, _billRegisterGridView.FocusedColumn);
            }

        }

        private void _costCalcMethod_BeforePopup(object sender, EventArgs e)
        {
            // Detailed pricing modes are allowed only when the baseline has demand and the first
            // consumption TOU record has HasDetailedCost.
            var mtx = meterViewModel.MeterTOUTypeEditors.Select(x=>x.Record).FirstOrDefault(x => (x as MeterTouTypeRecord).TOUType == TouType.Consumption) as MeterTouTypeRecord;
            meterViewModel.MeterRecordViewModel.RefreshPricingModes(baselineEditorViewModel.HasDemand && mtx != null && mtx.HasDetailedCost);
        }

        private void _costCalcMethod_CloseUp(object sender, CloseUpEventArgs e)
        {
            // Passing true after the list closes means the restriction from BeforePopup lasts only
            // while the list is open.
            meterViewModel.MeterRecordViewModel.RefreshPricingModes(true);
        }

        private void _addYear1Tuning_Modified(object sender, EventArgs e)
        {
            isYear1usingModified = true;
        }

        private void dateEditFirstBill_Enter(object sender, EventArgs e)
        {
        }

        private void dateEditFirstBill_Click(object sender, EventArgs e)
        {
        }

        private void meter_Modified(object sender, EventArgs e)
        {
            // Shared Modified handler for meter editors. It marks the meter as changed in the view
            // and in its record.
            isMeterModified = true;
            meterViewModel.MeterRecordViewModel.MeterRecord.OverrideDefaultIsDirty(true);
        }

        private void _enableMultipleTargets_CheckedChanged(object sender, EventArgs e)
        {
            // Controls in the panel can be used only while the checkbox is checked.
            panelMultipleTargets.Enabled = _enableMultipleTargets.Checked;
        }

        private void btn_ResetTarget2Multiplier_Click(object sender, EventArgs e)
        {
            // Resets the record to the project default. The binding is then re-read, because the
            // editor does not show the new value on its own.
            meterViewModel.MeterRecordViewModel.MeterRecord.Target2Multiplier = CacheManager.ProjectSettings.Target2DefaultMultiplier;
            _target2Multiplier.DataBindings[0].ReadValue();
            meterViewModel.MeterRecordViewModel.MeterRecord.OverrideDefaultIsDirty(true);
            Application.Context.ProjectInfo.IsDirty = true;
            meterRecalculationIsNeeded = true;
        }

        private void _target2Multiplier_Modified(object sender, EventArgs e)
        {
            // Marks the meter and the project dirty and flags recalculation on every edit, before
            // the value is committed.
            meterViewModel.MeterRecordViewModel.MeterRecord.OverrideDefaultIsDirty(true);
            Application.Context.ProjectInfo.IsDirty = true;
            meterRecalculationIsNeeded = true;
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on an explicit dispose, and base.Dispose
            // always runs last.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    

}
