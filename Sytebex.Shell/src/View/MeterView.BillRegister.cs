/*
 * Builds and maintains the meter view's bill register. For each meter tou type it generates a band
 * of usage and cost grid columns, each bound through a property descriptor to one item editor of
 * the row's bill, plus a stacked TouTypeView panel. RefreshDynamicContent drives this: it gets
 * column descriptions from CreateBillItemGridColumns and AddColumnCouple, turns them into columns
 * with CreateBandedGridColumn, and registers them through RegisterGeneratedColumnInDynamicHolder.
 * Message handlers relabel captions and dynamic columns when a unit changes, refresh the grid, and
 * set flags that ask for tuning data or meter calculations to be redone. Property-change handlers
 * copy monthly minimum and maximum edits into the meter record and mark it and the project dirty.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using Sytebex.Data.Infrastructure;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View.DynamicUi;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.BindingSupport;

#endregion

namespace Sytebex.Shell.View
{
    public partial class MeterView: BaseView
    {

        #region Bills Register - Headers

        #region Dynamic Elements
        /// <summary>
        /// Rebuilds the tou type panels on every call, but builds the grid columns and bands only
        /// while isRefreshDynamicContentRequired is set. A band starts whenever the SuperHeader
        /// changes, and the band index is also the index into each bill's BillItemEditors. So the
        /// tou types must give distinct consecutive titles, and the editors must be in the same
        /// order as the tou types passed in.
        /// </summary>
        private void RefreshDynamicContent(GridBindingList<RecordViewModel> meterTouTypeNames)
        {
            RefreshToutypeUserControls(meterTouTypeNames);

            // The flag is cleared before the build, so a later call leaves the grid alone until
            // something sets the flag again.
            if ( ! isRefreshDynamicContentRequired ) {return;}
            
            isRefreshDynamicContentRequired = false;
            
            // this eliminates some oustandingly ugly scrolling of the control being built
            SuspendLayout();
                            
            // Each tou type yields twelve descriptions (six usage/cost pairs) in a row, so
            // consecutive entries share a SuperHeader until the next tou type begins.
            var columninfos = CreateBillItemGridColumns(meterTouTypeNames);

            // the localIdx will be the index of the current band
            GridBand currentBand = null;
            var localIdx = -1;
            foreach (var columninfo in columninfos)
            {
                // ############## Column
                var dynamicColumn = CreateBandedGridColumn(columninfo);
                dynamicColumns.Add(dynamicColumn);

                // ############## Band
                if ( currentBand == null || columninfo.SuperHeader != currentBand.Caption)
                {
                    // localIdx counts bands from 0. With two tou types, the first twelve columns
                    // get index 0 and the next twelve get index 1.
                    localIdx++;
                    currentBand = new GridBand { Caption = columninfo.SuperHeader, Tag = columninfo.TouType };
                    dynamicBands.Add(currentBand);
                    // Inserting at Count-1 puts each new band just before the last existing band,
                    // so generated bands keep their order ahead of it. With [A, Total], the first
                    // goes to index 1, giving [A, B1, Total]; the next goes to index 2, giving [A,
                    // B1, B2, Total]. With no bands, Count-1 is -1 and is clamped to 0.
                    var idxBeforeTotal = _billRegisterGridView.Bands.Count() - 1;
                    if (idxBeforeTotal < 0) idxBeforeTotal = 0;
                    _billRegisterGridView.Bands.Insert(idxBeforeTotal, currentBand);
                }

                // ############## Bind the GridColumn to its BillItemRecord equivalent 
                #region == Wiring "Delegates"
                var localIndex = localIdx; // CAPTURE

                // The field name joins tou type and binding path, so two tou types with the same
                // period path still get distinct descriptors. The getter reads
                // BillItemEditors[localIndex] of the row's BillRecordViewModel. localIndex is a
                // fresh variable on every iteration, so each lambda keeps the band index it was
                // created with rather than the final value of localIdx.
                var bindingName = columninfo.TouType + columninfo.BindingPath;
                billGridDataSource
                    .AddPropertyDescriptor(bindingName,
                        (x) => (BillItemRecord) ((BillRecordViewModel) x).BillItemEditors[localIndex].Record,
                        columninfo.BindingPath);

                // The column reads the descriptor just registered under bindingName. Width and
                // minimum width are copied from the static total column so the generated columns
                // match it.
                dynamicColumn.FieldName = bindingName;
                dynamicColumn.Width = bandedGridColumnTotal.Width;
                dynamicColumn.MinWidth = bandedGridColumnTotal.MinWidth;

                currentBand.Columns.Add(dynamicColumn);
                #endregion

                //##############################################################	
                RegisterGeneratedColumnInDynamicHolder(columninfo, dynamicColumn);

                // For each cost column, the static rate column for the same period is added to the
                // band once. The Contains guards matter because "SuperOnPeak" and "SuperOffPeak"
                // also contain "OnPeak" and "OffPeak", whose rate columns the earlier couples of
                // the same band already added. Tou types other than Consumption and Demand get no
                // rate columns.
                if (columninfo.BindingPath.EndsWith(COST_BIND_NAME_ENDING))
                {
                    if (columninfo.TouType == TouType.Consumption)
                    {						
                        // Add non-existing columns to the band
                        if (columninfo.BindingPath.Contains("OnPeak") && !currentBand.Columns.Contains(gridColumnConsumptionRateOnPeak))
                            currentBand.Columns.Add(gridColumnConsumptionRateOnPeak);

                        if (columninfo.BindingPath.Contains("OffPeak") && !currentBand.Columns.Contains(gridColumnConsumptionRateOffPeak))
                            currentBand.Columns.Add(gridColumnConsumptionRateOffPeak);

                        if (columninfo.BindingPath.Contains("PartPeak") && !currentBand.Columns.Contains(gridColumnConsumptionRatePartPeak))
                            currentBand.Columns.Add(gridColumnConsumptionRatePartPeak);

                        if (columninfo.BindingPath.Contains("SuperOnPeak") && !currentBand.Columns.Contains(gridColumnConsumptionRateSuperOnPeak))
                            currentBand.Columns.Add(gridColumnConsumptionRateSuperOnPeak);

                        if (columninfo.BindingPath.Contains("SuperOffPeak") && !currentBand.Columns.Contains(gridColumnConsumptionRateSuperOffPeak))
                            currentBand.Columns.Add(gridColumnConsumptionRateSuperOffPeak);
                    }
                    else if (columninfo.TouType == TouType.Demand)
                    {
                        if (columninfo.BindingPath.Contains("OnPeak") && !currentBand.Columns.Contains(gridColumnDemandRateOnPeak))
                            currentBand.Columns.Add(gridColumnDemandRateOnPeak);

                        if (columninfo.BindingPath.Contains("OffPeak") && !currentBand.Columns.Contains(gridColumnDemandRateOffPeak))
                            currentBand.Columns.Add(gridColumnDemandRateOffPeak);

                        if (columninfo.BindingPath.Contains("PartPeak") && !currentBand.Columns.Contains(gridColumnDemandRatePartPeak))
                            currentBand.Columns.Add(gridColumnDemandRatePartPeak);

                        if (columninfo.BindingPath.Contains("SuperOnPeak") && !currentBand.Columns.Contains(gridColumnDemandRateSuperOnPeak))
                            currentBand.Columns.Add(gridColumnDemandRateSuperOnPeak);

                        if (columninfo.BindingPath.Contains("SuperOffPeak") && !currentBand.Columns.Contains(gridColumnDemandRateSuperOffPeak))
                            currentBand.Columns.Add(gridColumnDemandRateSuperOffPeak);
                    }
                }
            }

            ResumeLayout();				

            // The data source is assigned only after every descriptor has been added to it in the
            // loop above.
            gridControlBills.DataSource = billGridDataSource;			
        }

        /// <summary>
        /// Wraps the grid column in a DynamicColumn whose display mode depends on the binding path
        /// suffix, then registers it with the meter control; UpdateCustomUnitInDynamicUsageColumn
        /// later looks it up from there. Usage columns get a unit postfix in parentheses: PF uses
        /// percent format with the percent editor, the rest use numeric format with the number
        /// editor. Cost columns get the currency symbol and currency format. A path ending in
        /// neither suffix throws DevelopmentException.
        /// </summary>
        private void RegisterGeneratedColumnInDynamicHolder(BillItemGridColumn columninfo, GridColumn gridcolumn)
        {
            var dyn = new DynamicColumn(gridcolumn);

            if (columninfo.BindingPath.EndsWith(USAGE_BIND_NAME_ENDING))
            {
				if (columninfo.TouType == TouType.PF)
                {
                    dyn.Options = DynamicColumn.Mode.PostfixInParenthesis | DynamicColumn.Mode.PercentDisplayFormat;
                    gridcolumn.ColumnEdit = repositoryItemPercentEdit;
                }
                else
                {
                    dyn.Options = DynamicColumn.Mode.PostfixInParenthesis | DynamicColumn.Mode.DefaultNumericDisplayFormat;    // $/kWh
                    gridcolumn.ColumnEdit = repositoryItemNumberEdit;
                }
            }
            else if (columninfo.BindingPath.EndsWith(COST_BIND_NAME_ENDING))
            {
                dyn.Options = DynamicColumn.Mode.CurrencySymbol | DynamicColumn.Mode.CurrencyDisplayFormat;        // $
            }
            else
            {
                throw new DevelopmentException("Wrong arguments");
            }

            Application.WinFormsContainer.MeterControl.RegisterControl(dyn);
        }
        #endregion

        #region Dynamic Elements


        /// <summary>
        /// Discards every control in the scrollable tou type container and creates one TouTypeView
        /// per tou type. Each view is bound to its view model, hooked to the view model and record
        /// PropertyChanged handlers, recorded in dynamicTouTypeControls and set to allow editing.
        /// </summary>
        private void RefreshToutypeUserControls(GridBindingList<RecordViewModel> meterTouTypes)
        {
            SuspendLayout();

            // CLEANUP 
			xtraScrollableControlTouType.SuspendLayout();			
            // Controls.Clear removes the old panels from the container before the new ones are
            // added, so each call starts from an empty container.
            xtraScrollableControlTouType.Controls.Clear();
            xtraScrollableControlTouType.AutoScroll = true;

            // Recreate the ToutypeUserControl based on ACTUAL RATE GROUP
            foreach (var meterTOUTypeViewModel in meterTouTypes.Cast<MeterTouTypeRecordViewModel>().Reverse())
            {
                // WinForms docks the last-added Top-docked control uppermost, so walking the list
                // in reverse leaves the first tou type at the top of the container.
                var toutypeView = new TouTypeView()
                {
                    Dock=System.Windows.Forms.DockStyle.Top,
                    BindedRecordViewModel = meterTOUTypeViewModel
                };
                toutypeView.ApplyBindings(meterTOUTypeViewModel);

                meterTOUTypeViewModel.PropertyChanged += MeterTOUTypeEditorPropertyChanged;
                meterTOUTypeViewModel.MeterTOUTypeRecord.PropertyChanged+=MeterTOUTypeRecordPropertyChanged;

                xtraScrollableControlTouType.Controls.Add(toutypeView);
                dynamicTouTypeControls.Add(toutypeView);
                toutypeView.SetEditingEnabled();
            }
			
            xtraScrollableControlTouType.ResumeLayout();
            

            ResumeLayout();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Refresh only the data Columns
        /// </summary>
        /// <param name="msg"></param>
        private void DataGridRefreshTask(DataGridRefreshMessage msg)
        {
            // Only messages aimed at the bills grid are handled. Refresh redraws the control
            // without reloading rows; compare DataGridRefreshDataSourceTask.
            if ( msg.Target != DataGridRefreshMessageTarget.BillsGrid ) {return;}
            gridControlBills.Refresh();
        }

        /// <summary>
        /// Reloads data from the data source :  This seems to make the display clean AND keep focus
        /// </summary>
        /// <param name="msg"></param>
        private void DataGridRefreshDataSourceTask(DataGridRefreshMessage msg)
        {
            // Besides ignoring other targets, this returns without reloading when no row is
            // focused, which is the case for an empty bill list.
            if (msg.Target != DataGridRefreshMessageTarget.BillsGrid) {return;}
            // Preventing from crash on empty bill list
            if (_billRegisterGridView.FocusedRowHandle == GridControl.InvalidRowHandle) { return;}
            gridControlBills.RefreshDataSource();
        }

        /// <summary>
        /// User changed the unit of any tou type.
        /// Update the unit labels and rate captions of the meter.
        /// Prepare the grid to works with it.
        /// </summary>
        /// <param name="msg"></param>
        private void UnitOfMeterTouTypeChangedMessageTask(UnitOfMeterTouTypeChangedMessage msg)
        {
            // Changes to the Cost tou type are ignored. A null unit leaves every label and caption
            // as it is, yet the loop below still passes that null unit to each usage and cost
            // column of the band. Unit types not listed in the switch also update no labels.
            if (msg.TouType == TouType.Cost) { return; }
			var newUnit = msg.NewUnit;
			if (newUnit != null)
            {
                switch (newUnit.UnitType)
                {
                    case UnitType.Energy:
                    case UnitType.Volume:
                    case UnitType.WaterConsumption:
                        labelMinConsumptionUnit.Text = string.Format(Properties.Resources.MinUSD, newUnit.Symbol);
                        labelMaxConsumptionUnit.Text = string.Format(Properties.Resources.MaxUSD, newUnit.Symbol);

                        // Captions combine the project currency symbol with the unit symbol; with
                        // "$" and a unit symbol of "kWh", the on-peak caption reads "On Peak
                        // $/kWh".
                        gridColumnConsumptionRate.Caption = string.Format("Total {0}/{1}", CacheManager.ProjectSettings.CurrencySymbol, newUnit.Symbol);
                        gridColumnConsumptionRateOnPeak.Caption = string.Format("On Peak {0}/{1}", CacheManager.ProjectSettings.CurrencySymbol, newUnit.Symbol);
                        gridColumnConsumptionRateOffPeak.Caption = string.Format("Off Peak {0}/{1}", CacheManager.ProjectSettings.CurrencySymbol, newUnit.Symbol);
                        gridColumnConsumptionRatePartPeak.Caption = string.Format("Part Peak {0}/{1}", CacheManager.ProjectSettings.CurrencySymbol, newUnit.Symbol);
                        gridColumnConsumptionRateSuperOnPeak.Caption = string.Format("Super On Peak {0}/{1}", CacheManager.ProjectSettings.CurrencySymbol, newUnit.Symbol);
                        gridColumnConsumptionRateSuperOffPeak.Caption = string.Format("Super Off Peak {0}/{1}", CacheManager.ProjectSettings.CurrencySymbol, newUnit.Symbol);

                        break;

                    case UnitType.Power:
                    case UnitType.WaterDemand:
                    case UnitType.WasteDemand:
                        labelMinDemandUnit.Text = string.Format(Properties.Resources.MinUSD, newUnit.Symbol);
                        labelMaxDemandUnit.Text = string.Format(Properties.Resources.MaxUSD, newUnit.Symbol);

                        gridColumnDemandRate.Caption = string.Format("Total {0}/{1}", CacheManager.ProjectSettings.CurrencySymbol, newUnit.Symbol);
                        gridColumnDemandRateOnPeak.Caption = string.Format("On Peak {0}/{1}", CacheManager.ProjectSettings.CurrencySymbol, newUnit.Symbol);
                        gridColumnDemandRateOffPeak.Caption = string.Format("Off Peak {0}/{1}", CacheManager.ProjectSettings.CurrencySymbol, newUnit.Symbol);
                        gridColumnDemandRatePartPeak.Caption = string.Format("Part Peak {0}/{1}", CacheManager.ProjectSettings.CurrencySymbol, newUnit.Symbol);
                        gridColumnDemandRateSuperOnPeak.Caption = string.Format("Super On Peak {0}/{1}", CacheManager.ProjectSettings.CurrencySymbol, newUnit.Symbol);
                        gridColumnDemandRateSuperOffPeak.Caption = string.Format("Super Off Peak {0}/{1}", CacheManager.ProjectSettings.CurrencySymbol, newUnit.Symbol);

                        // Demand units also relabel the contract demand and demand credit fields
                        // with the bare unit symbol.
                        labelContractDemandUnit.Text = newUnit.Symbol;
                        labelDemandCreditUnit.Text = newUnit.Symbol;

                        break;
                }
            }

            // create a list of columns of the concerned toutype
            var gridBand = GetGridBandBy(msg.TouType);
            // Walks the columns of the band found for the message's tou type. Columns whose Tag is
            // null are skipped, and each generated usage or cost column is switched to the new
            // unit.
            for (var i = 0; i < gridBand.Columns.Count; i++)
            {
                var gc = gridBand.Columns[i];
                var columnInfo = (BillItemGridColumn)gc.Tag;
                if (columnInfo == null) continue;

                if (columnInfo.BindingPath.EndsWith(USAGE_BIND_NAME_ENDING) ||
                    columnInfo.BindingPath.EndsWith(COST_BIND_NAME_ENDING))
                    UpdateCustomUnitInDynamicUsageColumn(newUnit, gc);
            }
        }

        /// <summary>
        /// Weather update message handler
        /// </summary>

        private void WeatherUpdatedMessageHandler(WeatherUpdatedMessage msg)
        {
            // Weather, modification and unit-system changes, and project opening, all set the same
            // three tuning flags plus the compare view's RereadDataBeforeNextDisplay. Nothing is
            // reread here; the flags only mark the data for reading where they are consumed.
            preRetrofitReadTuningData = true;
            postRetrofitReadTuningData = true;
            year1baselineReadTuningData = true;

            compareTuningsView1.ViewModel.RereadDataBeforeNextDisplay = true;
        }

        /// <summary>
        /// Modifications update message handler
        /// </summary>
        private void ModificationUpdatedMessageHandler(ModificationUpdatedMessage msg)
        {
            preRetrofitReadTuningData = true;
            postRetrofitReadTuningData = true;
            year1baselineReadTuningData = true;

            compareTuningsView1.ViewModel.RereadDataBeforeNextDisplay = true;
    	}

        /// <summary>
        /// Used to flag regenerate calculations whenever measures are updated
        /// </summary>
        /// <param name="msg"></param>
        private void MeasureUpdatedMessageHandler(MeasureUpdatedMessage msg)
        {
            // Only sets the flag; no calculation runs in this handler.
            meterRecalculationIsNeeded = true;
        }
        #endregion

        #region Database issues
        /// <summary>
        /// Stores the highlighted row indices per meter id and restores the list for the meter
        /// being shown. When nothing is highlighted, whatever was stored earlier for the old meter
        /// is left in place and will come back on a later switch to it.
        /// </summary>
        private void SaveAndRestoreHighLights(long oldMeterId, long newMeterId)
        {
            // save current highlights lists for old meter (if it exists)
            if (gridControlBills.HighlightedRowIndices.Count > 0)
            {
                // store highlighted rows for small amount of meters
                if (!meterHighLightedBills.ContainsKey(oldMeterId))
                    meterHighLightedBills.Add(oldMeterId, new List<int>());
                // Clearing before AddRange replaces the stored list rather than appending. For
                // example, a stored [1, 3] for meter 5 becomes [2, 7] if rows 2 and 7 are
                // highlighted now.
                meterHighLightedBills[oldMeterId].Clear();
                meterHighLightedBills[oldMeterId].AddRange(gridControlBills.HighlightedRowIndices);
            }


            // restore highlights for new meter
            // GridControl not auto-saves its highlights from meter to meter
            if (meterHighLightedBills.ContainsKey(newMeterId))
                gridControlBills.SetHighlights(meterHighLightedBills[newMeterId]);
            else
                gridControlBills.ClearHighlights();
        }

        /// <summary>
        /// Resets the per-project view state: tuning reread flags, stored highlights and the last
        /// meter id. It then lays out the degree-day calculation panel depending on whether the
        /// data reader enables that method.
        /// </summary>
        private void OpenProjectTask(OpenProjectMessage msg)
        {
            // loaded project includes results of measures
            preRetrofitReadTuningData = true;
            postRetrofitReadTuningData = true;
            year1baselineReadTuningData = true;

            compareTuningsView1.ViewModel.RereadDataBeforeNextDisplay = true;

            // Emptying the map means highlights saved under meter ids from the previously open
            // project are never restored.
            meterHighLightedBills.Clear();

            // force to trigger save when switching before meter
            LastEditorEntityType = null;
            // -1 is used as the old meter id, and LastEditorEntityType is set to null, so the next
            // meter switch is treated as the first one.
            oldMeterId = -1;

            // toggle DD Calculation Method Panel
            if ( Application.DataReader.IsDDCalculationMethodEnabled() )
            {
                // Stacks the max delta T demand panel directly under the visible degree-day panel.
                // For example, a panel at Top 100 with Height 40 puts it at 140.
                panelDDCalcMethod.Visible = true;
                panelMaxDeltaTDemand.Top = panelDDCalcMethod.Top + panelDDCalcMethod.Height;
            }
            else
            {
                panelDDCalcMethod.Visible = false;
                // Without the degree-day panel, it sits 5 pixels below the utility lookup instead.
                panelMaxDeltaTDemand.Top = lookUpEditUtility.Top + lookUpEditUtility.Height + 5;
            }
        }

        private void UnitSystemChangedTask(UnitSystemChangedMessage msg)
        {
            // Project calculations required unit set to be alwayas redone
            preRetrofitReadTuningData = true;
            postRetrofitReadTuningData = true;
            year1baselineReadTuningData = true;

            compareTuningsView1.ViewModel.RereadDataBeforeNextDisplay = true;
        }

        #endregion
        #endregion

        #region UI Helpers

        /// <summary>
        /// Fetches the DynamicColumn registered for this grid column, switches it to a custom unit
        /// and redraws it with the project settings. Visible columns are then fitted to their
        /// content, plus 2 pixels.
        /// </summary>
        private void UpdateCustomUnitInDynamicUsageColumn(Unit unit, BandedGridColumn column)
        {
            var dynamicColumn = (DynamicColumn)Application.WinFormsContainer.MeterControl.GetFromDevExpressControl(column);
            dynamicColumn.Unit = DynamicUiControlUnitMode.CustomUnit;
            dynamicColumn.CustomUnit = unit;
            dynamicColumn.UpadateInUi(CacheManager.ProjectSettings);

            if (column.Visible)
            {
                column.BestFit();
                column.Width += 2;
            }
        }
        #endregion

        #region Binding Update helpers
        /// <summary>
        /// Produces six usage/cost pairs per tou type in a fixed period order: OnPeak, OffPeak,
        /// PartPeak, SuperOffPeak, SuperOnPeak, then SumMax as the total. Two tou types therefore
        /// give 24 descriptions, grouped by tou type.
        /// </summary>
        private List<BillItemGridColumn> CreateBillItemGridColumns(GridBindingList<RecordViewModel> meterTouTypes)
        {
            var result = new List<BillItemGridColumn>();

            // foreach tou type add a column couple per tou period
            foreach (var meterTOUTypeViewModel in meterTouTypes.Cast<MeterTouTypeRecordViewModel>())
            {
                AddColumnCouple(Strings.OnPeak, "OnPeak", result, meterTOUTypeViewModel);
            AddColumnCouple(Strings.OffPeak, "OffPeak", result, meterTOUTypeViewModel);
            AddColumnCouple(Strings.PartPeak, "PartPeak", result, meterTOUTypeViewModel);
            AddColumnCouple(Strings.SuperOffPeak, "SuperOffPeak", result, meterTOUTypeViewModel);
            AddColumnCouple(Strings.SuperOnPeak, "SuperOnPeak", result, meterTOUTypeViewModel);
            AddColumnCouple(Strings.Total, "SumMax", result, meterTOUTypeViewModel);		
            }
            return result;
        }

        /// <summary>
        /// Adds one usage description and one cost description for a period. For Demand and PF tou
        /// types, a header equal to the literal "Total" becomes "Max" on the usage side only. PF
        /// then appends " PF %" to the usage header and " PF" to the cost header, so a PF total
        /// pair reads "Max PF %" and "Total PF".
        /// </summary>
        private void AddColumnCouple(string headerCandidate, string path, List<BillItemGridColumn> result, MeterTouTypeRecordViewModel meterTOUTypeViewModel)
        {
            // For  Demand and PF tou types don't allow to byppas "Max" displaying
            // Because this tou types are not suppporting "SUM"
            var appendixCandidate = headerCandidate;
            var rateCandidate = headerCandidate;
            if((meterTOUTypeViewModel.MeterTOUTypeRecord.TOUType == TouType.Demand ||
                meterTOUTypeViewModel.MeterTOUTypeRecord.TOUType == TouType.PF)
                &&(headerCandidate ==  "Total"))
                appendixCandidate = "Max";

            // Show for PowerFactor tou type "PF %" and "PF" headers
            if (meterTOUTypeViewModel.MeterTOUTypeRecord.TOUType == TouType.PF)
            {
                appendixCandidate = appendixCandidate + " PF %";
                rateCandidate = rateCandidate + " PF";
            }

            // The usage tooltip combines the tou type title with the usage header. Both entries of
            // a pair start hidden only when the header passed in equals the literal "Total".
            result.Add(new BillItemGridColumn
            {
                Header = appendixCandidate,
                SuperHeader = meterTOUTypeViewModel.Title,
                Tooltip = string.Format("{0}: {1}", meterTOUTypeViewModel.Title, appendixCandidate),
                BindingPath = path + USAGE_BIND_NAME_ENDING,
                TouType = meterTOUTypeViewModel.MeterTOUTypeRecord.TOUType,
                DefaultVisible = headerCandidate != "Total"	// hide Total column by default
            });

            result.Add(new BillItemGridColumn
            {
                Header = rateCandidate,
                SuperHeader = meterTOUTypeViewModel.Title,
                BindingPath = path + COST_BIND_NAME_ENDING,
                Tooltip = string.Format("{0} Cost: {0}", rateCandidate),
                TouType = meterTOUTypeViewModel.MeterTOUTypeRecord.TOUType,
                DefaultVisible = headerCandidate != "Total"	// hide Total column by default
            });

        }

        /// <summary>
        /// Turns a description into a banded column and keeps the description in Tag, which the
        /// unit-change handler casts back to BillItemGridColumn. AllowShowHide is off, so
        /// visibility is left as DefaultVisible set it.
        /// </summary>
        private BandedGridColumn CreateBandedGridColumn(BillItemGridColumn column)
        {
            // ############## Column
            var result = new BandedGridColumn
            {
                Caption = column.Header,
                ToolTip = column.Tooltip,
                Visible = column.DefaultVisible,
                Tag = column,
            };

            result.OptionsColumn.AllowShowHide = false;

            // Total columns are readonly
            if (column.BindingPath.StartsWith("SumMax"))
            {
                // Columns whose path starts with "SumMax" are drawn in gray text and cannot be
                // edited.
                result.AppearanceCell.ForeColor = SystemColors.GrayText;
                result.AppearanceCell.Options.UseForeColor = true;
                result.OptionsColumn.AllowEdit = false;
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Mirrors monthly minimum escalation edits into their text boxes and copies them into the
        /// meter record only when the value differs, so a repeated notification with the same value
        /// marks nothing dirty. A real change marks the record and the project dirty and requests
        /// recalculation. An empty start date is ignored entirely, while any change to the minimums
        /// list marks dirty without comparing values.
        /// </summary>
        private void MonthlyMinimumView_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            MonthlyMinimumViewModel v = sender as MonthlyMinimumViewModel;
            switch (e.PropertyName)
            {
                case "EscalationFactor":
                    {
                        _monthMinEscalctionFactor.Text = v.EscalationFactor.ToString();
                        if (meterViewModel.MeterRecordViewModel.MeterRecord.MonthlyMinimumEscalationFactor != v.EscalationFactor)
                        {
                            this.meterViewModel.MeterRecordViewModel.MeterRecord.MonthlyMinimumEscalationFactor = v.EscalationFactor;
                            this.meterViewModel.MeterRecordViewModel.MeterRecord.OverrideDefaultIsDirty(true);                            
                            Application.Context.ProjectInfo.IsDirty = true;
                            meterRecalculationIsNeeded = true;
                        }
                        break;
                    }
                case "EscalationStartDate":
                    {
                        if (!string.IsNullOrEmpty(v.EscalationStartDate))
                        {
                            _monthMinEscalctionDate.Text = v.EscalationStartDate;
                            if (meterViewModel.MeterRecordViewModel.MeterRecord.MonthlyMinimumEscalationDate != v.EscalationStartDate)
                            {
                                this.meterViewModel.MeterRecordViewModel.MeterRecord.MonthlyMinimumEscalationDate = v.EscalationStartDate;
                                this.meterViewModel.MeterRecordViewModel.MeterRecord.OverrideDefaultIsDirty(true);
                                Application.Context.ProjectInfo.IsDirty = true;
                                meterRecalculationIsNeeded = true;
                            }
                        }
                        break;
                    }
                case "MeterMonthlyMinimums":
                    {
                        Application.Context.ProjectInfo.IsDirty = true;
                        meterRecalculationIsNeeded = true;
                        break;
                    }
            }			
        }

        /// <summary>
        /// Same handling as the monthly minimum handler, applied to the maximum escalation factor,
        /// start date and maximums list.
        /// </summary>
        private void MonthlyMaximumView_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            MonthlyMaximumViewModel v = sender as MonthlyMaximumViewModel;
            switch (e.PropertyName)
            {
                case "EscalationFactor":
                    {
                        _monthMaxEscalctionFactor.Text = v.EscalationFactor.ToString();
                        if (meterViewModel.MeterRecordViewModel.MeterRecord.MonthlyMaximumEscalationFactor != v.EscalationFactor)
                        {
                            this.meterViewModel.MeterRecordViewModel.MeterRecord.MonthlyMaximumEscalationFactor = v.EscalationFactor;
                            this.meterViewModel.MeterRecordViewModel.MeterRecord.OverrideDefaultIsDirty(true);                            
                            Application.Context.ProjectInfo.IsDirty = true;
                            meterRecalculationIsNeeded = true;
                        }
                        break;
                    }
                    case "EscalationStartDate":
                    {
                        if (!string.IsNullOrEmpty(v.EscalationStartDate))
                        {
                            _monthMaxEscalctionDate.Text = v.EscalationStartDate;
                            if (meterViewModel.MeterRecordViewModel.MeterRecord.MonthlyMaximumEscalationDate != v.EscalationStartDate)
                            {
                                this.meterViewModel.MeterRecordViewModel.MeterRecord.MonthlyMaximumEscalationDate = v.EscalationStartDate;
                                this.meterViewModel.MeterRecordViewModel.MeterRecord.OverrideDefaultIsDirty(true);
                                Application.Context.ProjectInfo.IsDirty = true;
                                meterRecalculationIsNeeded = true;
                            }
                        }
                        break;
                    }
                case "MeterMonthlyMaximums":
                    {
                        Application.Context.ProjectInfo.IsDirty = true;
                        meterRecalculationIsNeeded = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets this object dirty wehn property of MeterRateGroupViewModel changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MeterRateGroup_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Turning consumption or demand on makes sure the meter has that tou type with the
            // rate group's periods; turning them off does nothing here, and power factor changes
            // are ignored.
            switch (e.PropertyName)
            {
                #region MeterRateGroupViewModel
                case "HasConsumption":
                    if (meterViewModel.RateGroupsViewModel.HasConsumption)
                    {
                        meterViewModel.InsureMeterTouTypeIsOn(TouType.Consumption, meterViewModel.RateGroupsViewModel.ConsumptionTouPeriods);
                    }
                    break;
                case "HasDemand":
                    if (meterViewModel.RateGroupsViewModel.HasDemand)
                    {
                        meterViewModel.InsureMeterTouTypeIsOn(TouType.Demand, meterViewModel.RateGroupsViewModel.DemandTouPeriods);
                    }
                    break;
                case "HasPowerFactor":
                    {
                        break;
                    }
                case "HasMisc":
                    if (meterViewModel.RateGroupsViewModel.HasMisc)
                    {
                        // Prevent from unconditional Misc data resetting in all cases
                        // Some rate groups has ToU editors with "Misc" ToU period, 
                        // but as no true "Misc" ToU period they does not have UI fields editors 
                        if (!meterViewModel.MeterRecordViewModel.MeterRecord.HasMisc)
                        {
                            meterViewModel.MeterRecordViewModel.MeterRecord.HasMisc = true;
                            AsyncSaveCurrentMeter();
                        }
                    }
                    break;
                case "HasTax":
                    if (meterViewModel.RateGroupsViewModel.HasTax)
                    {
                        // Prevent from unconditional Tax data resetting in all cases
                        if (!meterViewModel.MeterRecordViewModel.MeterRecord.HasTax)
                        {
                            meterViewModel.MeterRecordViewModel.MeterRecord.HasTax = true;
                            AsyncSaveCurrentMeter();
                        }
                    }
                    break;
                case "IsComparedToMonthlyMinimum":
                    {
                        // Only the display of the monthly minimum rates is toggled; no record
                        // field changes here.
                        ShowHideMonthlyMinimumRates();
                        break;
                    }
                #endregion
            }
        }

        /// <summary>
        /// Does nothing unless isMeterModified is set; otherwise it saves the domain object
        /// produced from the current meter record. The flag is cleared only after SaveEntity
        /// returns, so a save that throws leaves it set.
        /// </summary>
        private void AsyncSaveCurrentMeter()
        {
            if (!isMeterModified)
                return;

            Application.DataEditor.SaveEntity(meterViewModel.MeterRecordViewModel.MeterRecord.ProduceDomainFromMe());
            isMeterModified = false;
        }
    }
}
