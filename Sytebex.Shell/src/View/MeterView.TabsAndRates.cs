/*
 * Controls editing rights, rate-group editing and tab switching for the meter view, so that each
 * tab shows up-to-date data when it is displayed. Switching tabs is a two-step sequence:
 * SelectedPageChanging runs first while the old page is still selected. It may recalculate the
 * meter, validates and saves what was edited on the page being left, and raises flags that mark
 * tuning data as stale. SelectedPageChanged then calls UpdateTabPages, which reads those flags to
 * decide whether each tab's view model rereads, refreshes or only gets a new meter id. Adding or
 * removing a rate group saves at once and marks the dependent view models for a reread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Collections.Generic;
using static Sytebex.Shell.Messages.Event;
using static Sytebex.Shell.Messages.Validation;
using static Sytebex.Shell.Messages.Request;
using Sytebex.Data.Model;
using Sytebex.Data.Jobs;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Security;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View.Tools;

namespace Sytebex.Shell.View
{
	public partial class MeterView : BaseView
	{
		public void SetEditingEnabled()
		{
			// Two permission levels are used: isWritable gates the meter definition fields, rate
			// buttons, notes, events and tuning tabs, while readAndNotes gates only the bill
			// register grid and the total, first-bill, misc, credit and tax editors further down.
			bool	isWritable	=	AuthContext.IsAdministrator;
			bool readAndNotes = AuthContext.IsOperatorOrAbove;

			_name.ReadOnly				= !isWritable;
			_account.ReadOnly			= !isWritable;
			_number.ReadOnly			= !isWritable;
			_description.ReadOnly		= !isWritable;
			lookUpEditUtility.ReadOnly	= !isWritable;

			rgDDCalcMethod.ReadOnly		= !isWritable;
			
			_addYear1Tuning.ReadOnly	= !isWritable;

			_maxDeltaTDemand.ReadOnly = !isWritable;

			_reverseMode.ReadOnly = !isWritable;

			chk_IncludeInPortfolioStatistic.ReadOnly = !isWritable;

			_enableMultipleTargets.ReadOnly = !isWritable;
			_target2Multiplier.ReadOnly = !isWritable;
			btn_ResetTarget2Multiplier.Enabled = isWritable;

			_costCalcMethod.ReadOnly	= !isWritable;
			_pricingMinimumMode.ReadOnly	= !isWritable;

			_minUsage.ReadOnly			= !isWritable;
			_minDemand.ReadOnly			= !isWritable;
			_monthMinEscalctionFactor.ReadOnly		= !isWritable;
			_monthMinEscalctionDate.ReadOnly		= !isWritable;

			_pricingMaximumMode.ReadOnly		= !isWritable;
						
			_maxUsage.ReadOnly			= !isWritable;
			_maxDemand.ReadOnly			= !isWritable;
			_monthMaxEscalctionFactor.ReadOnly		= !isWritable;
			_monthMaxEscalctionDate.ReadOnly		= !isWritable;

			_adjustMiscCost.ReadOnly		= !isWritable;
			_adjustCreditCost.ReadOnly		= !isWritable;
			_contractDemand.ReadOnly		= !isWritable;
			_demandCredit.ReadOnly			= !isWritable;

			_addRate.Enabled			= isWritable;
			_removeRate.Enabled			= isWritable;
			_editRate.Enabled			= isWritable;


			// ReadOnly and Editable are both set so the notes and events grids agree on whether
			// cells can be edited.
			_notesGridView.OptionsBehavior.ReadOnly = !isWritable;
			_notesGridView.OptionsBehavior.Editable = isWritable;
			
			_eventsGridView.OptionsBehavior.ReadOnly = !isWritable;
			_eventsGridView.OptionsBehavior.Editable = isWritable;

			// Every tuning tab is hidden from non-writers; Year 1 also needs the meter to use
			// year-1 tuning, and post-retrofit and compare need the PreAndPostRetrofit baseline
			// method. UpdateTabPages later recomputes the post-retrofit and compare visibility on
			// its own.
			xtraTabPageYear1Tuning.PageVisible		= 
				meterViewModel.MeterRecordViewModel.MeterRecord.IsUsingYear1Tuning && isWritable;
			xtraTabPagePostRetrofitTuning.PageVisible = CacheManager.ProjectSettings.BaselineMethod == BaselineMethod.PreAndPostRetrofit && isWritable;
			xtraTabPageCompareTunings.PageVisible = CacheManager.ProjectSettings.BaselineMethod == BaselineMethod.PreAndPostRetrofit && isWritable;
			xtraTabPageBaselineTuning.PageVisible = isWritable;

			lookUpEditTotal.ReadOnly	= !readAndNotes;
			dateEditFirstBill.ReadOnly	= !readAndNotes;
			checkEditMisc.ReadOnly		= !readAndNotes;
			checkEditCredit.ReadOnly	= !readAndNotes;
			checkEditTax.ReadOnly		= !readAndNotes;

			chk_CutOffManual.ReadOnly	= !isWritable;
			chk_CutOffAutomatic.ReadOnly = !isWritable;
			chk_CutOffStart.ReadOnly	= !isWritable;
			chk_CutOffEnd.ReadOnly		= !isWritable;
			se_CutOffDays.ReadOnly		= !isWritable;

			// Each dynamically created TOU type editor applies its own permission rules.
			foreach(TouTypeView editor in dynamicTouTypeControls)
				editor.SetEditingEnabled();

			_billRegisterGridView.OptionsBehavior.ReadOnly = !readAndNotes;
			_billRegisterGridView.OptionsBehavior.Editable = readAndNotes;

			_monthlyMaximumView.SetEditingEnabled();

			_monthlyMinimumView.SetEditingEnabled();

			// The description labels are placed just right of the name labels, using each name
			// label's width read after its text from project settings has been assigned.
			panelMultiTargets.Visible = CacheManager.ProjectSettings.IsMultipleTargetsEnabled;
			_target1Name.Text = CacheManager.ProjectSettings.Target1Name;
			_target2Name.Text = CacheManager.ProjectSettings.Target2Name;
			_target1Description.Left = _target1Name.Left + _target1Name.Width;
			_target2Description.Left = _target2Name.Left + _target2Name.Width;
			
		}

		private void AutoSizeBillRegisterColumns()
		{
			// Resizes every bill register column to fit its content.
			foreach (GridColumn c in _billRegisterGridView.Columns)
				c.BestFit();
		}

		private void _addRate_Click(object sender, EventArgs e)
		{
            // The chooser gets the meter's utility with its TOU types loaded and the rate groups
            // the meter already has.
            RateGroupChooseForm dlg = new RateGroupChooseForm(
                meterViewModel.MeterRecordViewModel.UtilityWithLoadedTouTypes,
                meterViewModel.RateGroupsViewModel.RateGroups);

			// center it wrt main form
			//
			XtraForm mainForm = Application.WinFormsContainer.MainForm;
			// The dialog is opened modally with the main form as its owner and CenterParent as its
			// start position.
			dlg.SetDesktopLocation(mainForm.Location.X, mainForm.Location.Y);
			
			dlg.StartPosition = FormStartPosition.CenterParent;
			
			if (dlg.ShowDialog(mainForm) == DialogResult.OK)
			{
				// The meter record is forced dirty before the rate group is added.
				isMeterModified = true;
				meterViewModel.MeterRecordViewModel.MeterRecord.OverrideDefaultIsDirty(true);
				
                // The new group is saved straight away, and the scenario, compare-tunings and
                // sim/actual view models are flagged to reread on their next display.
                meterViewModel.RateGroupsViewModel.AddRateGroup(dlg.RateGroupId);

				// so user does not have to save. chameleon behavior
				meterViewModel.RateGroupsViewModel.Save();

				_rateGroups.Refresh();
				scenarioViewModel.RereadDataBeforeNextDisplay = true;
				compareTuningsView1.ViewModel.RereadDataBeforeNextDisplay	= true;
				SimActualViewModel.RereadDataBeforeNextDisplay	= true;
			}
		}

        private void _removeRate_Click(object sender, EventArgs e)
        {
            XtraForm mainForm = Application.WinFormsContainer.MainForm;

            // Nothing happens when no row is selected, and only the first selected row,
            // selectedRows[0], is deleted after the user confirms.
            int[] selectedRows = _ratesGridView.GetSelectedRows();

            if (selectedRows.Length != 0)
            {

                var dialogResult = XtraMessageBox.Show(mainForm,
                    Strings.ResourceManager.GetString("Dialog_DeleteRateConfiramtion"),
                    Strings.ResourceManager.GetString("Dialog_Confirm"),
                    MessageBoxButtons.YesNo);

                if (dialogResult == DialogResult.Yes)
                {
                    // These are the same steps as adding a rate: mark the meter dirty, delete and
                    // save at once, then flag the dependent view models for a reread.
                    isMeterModified = true;
                    meterViewModel.MeterRecordViewModel.MeterRecord.OverrideDefaultIsDirty(true);

                    RateGroupGridItem rateGroup =
                        _ratesGridView.GetRow(selectedRows[0]) as RateGroupGridItem;
                    meterViewModel.RateGroupsViewModel.DeleteRateGroup(rateGroup.Id);

                    // so user does not have to save. chameleon behavior
                    meterViewModel.RateGroupsViewModel.Save();
                    
                    scenarioViewModel.RereadDataBeforeNextDisplay = true;
                    compareTuningsView1.ViewModel.RereadDataBeforeNextDisplay = true;
                    SimActualViewModel.RereadDataBeforeNextDisplay = true;

                    _rateGroups.Refresh();
                }
            }
        }

		/// <summary>
		/// A null tabPage means the currently selected page. The call returns at once while a tab
		/// change is still in progress. Otherwise the DataRequest Started message is always matched
		/// by Completed in the finally block, even on the early returns inside.
		/// </summary>
		private void UpdateTabPages(XtraTabPage tabPage = null)
		{
			if (tabPageIsChanging)
				return;

			DataRequest.Send(DataRequest.DataRequestKind.Started);
			try
			{
				if (tabPage == null)
					tabPage = xtraTabControlMeter.SelectedTabPage;
				// Tab visibility is recomputed from the baseline method on every call: PreRetrofit
				// shows scenario inspection and events, and PreAndPostRetrofit shows post-retrofit
				// and compare tabs to administrators and renames the baseline tab to pre-retrofit.
				xtraTabPagePostRetrofitTuning.PageVisible =
					CacheManager.ProjectSettings.BaselineMethod == BaselineMethod.PreAndPostRetrofit && AuthContext.IsAdministrator;
				xtraTabPageBaselineTuning.Text = CacheManager.ProjectSettings.BaselineMethod == BaselineMethod.PreAndPostRetrofit ?
					Strings.PreRetrofitTuning : Strings.BaselineTuning;
				xtraTabPageScenarioInspection.PageVisible = CacheManager.ProjectSettings.BaselineMethod == BaselineMethod.PreRetrofit;
				xtraTabPageCompareTunings.PageVisible =
					CacheManager.ProjectSettings.BaselineMethod == BaselineMethod.PreAndPostRetrofit && AuthContext.IsAdministrator;
				xtraTabPageEvents.PageVisible = CacheManager.ProjectSettings.BaselineMethod == BaselineMethod.PreRetrofit;

				// If the page passed in is not the selected one, only the visibility update above
				// takes effect.
				if (tabPage != xtraTabControlMeter.SelectedTabPage)
					return;

				if (tabPage == xtraTabPageBillRegister)
				{
					// Before the bill register is shown, bill end dates are checked for
					// uniqueness; a critical error shows a warning and skips the rest.
					RecursiveEditorAccumulator accum = new RecursiveEditorAccumulator();
					meterViewModel.MeterRecordViewModel.ValidateForEndDateUniqueness(accum);
					if (accum.IsCriticalErrorAdded)
					{
						XtraMessageBox.Show(accum.CriticalErrorMessage,
											"Validation Error", MessageBoxButtons.OK,
											MessageBoxIcon.Warning);
						return;
					}
				}
				else if (tabPage == xtraTabPageBaselineTuning)
				{
					// If the editor already holds this meter, it fully rereads when the read flag
					// or its own reread flag is set; otherwise it only refreshes tuned values when
					// the refresh flag is set. If it holds a different meter, the new meter id is
					// assigned instead. Both flags are then cleared, so each request is handled
					// once.
					if (baselineEditorViewModel.MeterId == meterViewModel.MeterRecordViewModel.Record.Id)
					{
						// refresh if in read mode
						if (preRetrofitReadTuningData || baselineEditorViewModel.RereadDataBeforeNextDisplay)
							baselineEditorViewModel.ReadData();
						else
						{
							// otherwise refrsh only if tuned values are not up to date
							if (preRetrfitRefreshTuning)
								baselineEditorViewModel.TuningViewModel.Refresh();
						}
					}
					else
						baselineEditorViewModel.MeterId = meterViewModel.MeterRecordViewModel.Record.Id;

					preRetrfitRefreshTuning = false;
					preRetrofitReadTuningData = false;
				}
				else if (tabPage == xtraTabPagePostRetrofitTuning)
				{
					// Same read/refresh rule as the baseline tab, driven by the post-retrofit
					// flags.
					if (postRetrofitEditorViewModel.MeterId == meterViewModel.MeterRecordViewModel.Record.Id)
					{
						// refresh if in read mode
						if (postRetrofitReadTuningData || postRetrofitEditorViewModel.RereadDataBeforeNextDisplay)
							postRetrofitEditorViewModel.ReadData();
						else
						{
							// otherwise refrsh only if tuned values are not up to date
							if (postRetrfitRefreshTuning)
								postRetrofitEditorViewModel.TuningViewModel.Refresh();
						}
					}
					else
						postRetrofitEditorViewModel.MeterId = meterViewModel.MeterRecordViewModel.Record.Id;

					postRetrfitRefreshTuning = false;
					postRetrofitReadTuningData = false;
				}
				else if (tabPage == xtraTabPageYear1Tuning)
				{
					// Same read/refresh rule, driven by the year-1 flags.
					if (year1tuningEditorViewModel.MeterId == meterViewModel.MeterRecordViewModel.Record.Id)
					{
						// refresh if in read mode
						if (year1baselineReadTuningData || year1tuningEditorViewModel.RereadDataBeforeNextDisplay)
							year1tuningEditorViewModel.ReadData();
						else
						{
							// otherwise refrsh only if tuned values are not up to date
							if (year1baselineRefreshTuning)
								year1tuningEditorViewModel.TuningViewModel.Refresh();
						}
					}
					else
						year1tuningEditorViewModel.MeterId = meterViewModel.MeterRecordViewModel.Record.Id;

					year1baselineRefreshTuning = false;
					year1baselineReadTuningData = false;
				}
				else if (tabPage == xtraTabPageCompareTunings)
				{
					// Compare tunings has no refresh flag; it only rereads when its own reread
					// flag is set.
					if (compareTuningsView1.ViewModel.MeterId == meterViewModel.MeterRecordViewModel.Record.Id)
					{
						if (compareTuningsView1.ViewModel.RereadDataBeforeNextDisplay)
							compareTuningsView1.ViewModel.ReadData();
					}
					else
						compareTuningsView1.ViewModel.MeterId = meterViewModel.MeterRecordViewModel.Record.Id;
				}
				else if (tabPage == xtraTabPageScenarioInspection)
				{
					scenarioViewModel.MeterId = meterViewModel.MeterRecordViewModel.Record.Id;
				}
				else if (tabPage == xtraTabPageSimactual)
				{
					SimActualViewModel.MeterRecordViewModel = meterViewModel.MeterRecordViewModel;
				}
				else if (tabPage == xtraTabPageMonthlyMinimumRates)
				{
					monthlyMinViewModel.MeterId = meterViewModel.MeterRecordViewModel.Record.Id;
				}
				else if (tabPage == xtraTabPageMonthlyMaximumRates)
				{
					monthlyMaxViewModel.MeterId = meterViewModel.MeterRecordViewModel.Record.Id;
				}
				// This is a separate if rather than another else-if, but it still runs only for
				// the rates tab. lastRateGroupId is set to -1 before DisplayRateGroupStructure
				// runs.
				if (tabPage == xtraTabPageRatesAndCosts)
				{
					lastRateGroupId = -1;
					DisplayRateGroupStructure();
				}

			}
			finally
			{
				DataRequest.Send(DataRequest.DataRequestKind.Completed);
			}
		}

		private void lookUpEditTotal_EditValueChanged(object sender, EventArgs e)
		{
			LookUpEdit editor = sender as LookUpEdit;

			if (editor == null)
				return;

			// Item 0 makes the total column editable with the default color; item 1 locks it and
			// greys it with SlateGray. Any other index, such as -1 for no selection, leaves the
			// column unchanged.
			switch (editor.ItemIndex)
			{
				case 0:
					bandedGridColumnTotal.OptionsColumn.AllowEdit = true;
					bandedGridColumnTotal.AppearanceCell.ForeColor = Color.Empty;
					bandedGridColumnTotal.AppearanceCell.Options.UseForeColor = false;
					break;
				case 1:
					bandedGridColumnTotal.OptionsColumn.AllowEdit = false;
					bandedGridColumnTotal.AppearanceCell.ForeColor = Color.SlateGray;
					bandedGridColumnTotal.AppearanceCell.Options.UseForeColor = true;
					break;
			}
		}

		/// <summary>
		/// The minimum-rates tab appears in two cases: non-utility-rate pricing in MonthlyMinimum
		/// mode, or utility-rate pricing whose rate groups are compared to a monthly minimum. For
		/// example, AverageUtility with MonthlyMinimum shows it, and UtilityRate with
		/// MonthlyMinimum alone does not.
		/// </summary>
		private void ShowHideMonthlyMinimumRates()
		{
			// region Rates Minimums
			xtraTabPageMonthlyMinimumRates.PageVisible = ((meterViewModel.MeterRecordViewModel.MeterRecord.PricingModeValue.Value != PricingModeKind.UtilityRate && meterViewModel.MeterRecordViewModel.MeterRecord.PricingMinimumModeValue.Value == PricingMinimumKind.MonthlyMinimum) ||
				(meterViewModel.MeterRecordViewModel.MeterRecord.PricingModeValue.Value == PricingModeKind.UtilityRate && meterViewModel.RateGroupsViewModel.IsComparedToMonthlyMinimum));
																			   
			
			// With OneMinimum, minimum usage shows for any pricing mode other than UtilityRate,
			// but minimum demand shows only for AverageUtility. The flag is reused for the second
			// rule.
			bool monthlyMinimumVisible =
				((meterViewModel.MeterRecordViewModel.MeterRecord.PricingModeValue.Value != PricingModeKind.UtilityRate && meterViewModel.MeterRecordViewModel.MeterRecord.PricingMinimumModeValue.Value == PricingMinimumKind.OneMinimum));
			_minUsage.Visible			= monthlyMinimumVisible;
			labelMinConsumptionUnit.Visible	= monthlyMinimumVisible;
			monthlyMinimumVisible = (meterViewModel.MeterRecordViewModel.MeterRecord.PricingModeValue.Value == PricingModeKind.AverageUtility && meterViewModel.MeterRecordViewModel.MeterRecord.PricingMinimumModeValue.Value == PricingMinimumKind.OneMinimum);
			_minDemand.Visible = monthlyMinimumVisible;
			labelMinDemandUnit.Visible = monthlyMinimumVisible;
			// endregion
		}


		/// <summary>
		/// Unlike the minimum tab, the maximum tab has no utility-rate case; it needs
		/// non-utility-rate pricing in MonthlyMaximum mode.
		/// </summary>
		private void ShowHideMonthlyMaximumRates()
		{
			// region Rates Maximums
			xtraTabPageMonthlyMaximumRates.PageVisible = (meterViewModel.MeterRecordViewModel.MeterRecord.PricingModeValue.Value != PricingModeKind.UtilityRate && meterViewModel.MeterRecordViewModel.MeterRecord.PricingMaximumModeValue.Value == PricingMaximumKind.MonthlyMaximum);

			// This follows the same split as the minimums: usage shows for any non-utility-rate
			// mode with OneMaximum, and demand only for AverageUtility.
			bool monthlyMaximumVisible =
				((meterViewModel.MeterRecordViewModel.MeterRecord.PricingModeValue.Value != PricingModeKind.UtilityRate && meterViewModel.MeterRecordViewModel.MeterRecord.PricingMaximumModeValue.Value == PricingMaximumKind.OneMaximum));
			_maxUsage.Visible			= monthlyMaximumVisible;
			labelMaxConsumptionUnit.Visible	= monthlyMaximumVisible;

			monthlyMaximumVisible = (meterViewModel.MeterRecordViewModel.MeterRecord.PricingModeValue.Value == PricingModeKind.AverageUtility && meterViewModel.MeterRecordViewModel.MeterRecord.PricingMaximumModeValue.Value == PricingMaximumKind.OneMaximum);
			_maxDemand.Visible = monthlyMaximumVisible;
			labelMaxDemandUnit.Visible = monthlyMaximumVisible;
			// endregion
		}

		/// <summary>
		/// Runs after the switch has happened. It turns off the wait cursor turned on in
		/// SelectedPageChanging and pumps messages so the cursor change is seen.
		/// </summary>
		private void xtraTabControlMeter_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			if (DesignMode)
				return;

			UpdateTabPages(null);

			
			System.Windows.Forms.Application.UseWaitCursor = false;
			System.Windows.Forms.Application.DoEvents();
		}

		private void xtraTabControlMeter_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
		{
			if (DesignMode)
				return;

			// tabPageIsChanging makes any UpdateTabPages call made during this handler return
			// early; the finally block clears it even when the switch is cancelled.
			tabPageIsChanging = true;

			try
			{
				System.Windows.Forms.Application.UseWaitCursor = true;
				System.Windows.Forms.Application.DoEvents();

				var meterId = meterViewModel.MeterRecordViewModel.MeterRecord.Id;

				// SelectedTabPage is still the page being left, so the meter is recalculated when
				// leaving rates & costs with a recalculation pending. Ids of 0 or less are
				// skipped.
				if (xtraTabControlMeter.SelectedTabPage == xtraTabPageRatesAndCosts &&
					meterRecalculationIsNeeded && (meterId > 0))
				{
					RecalculateMeter();
				}

				// Moved validation from all editors on these views upward to here
				//
				if (e.PrevPage == xtraTabPageBillRegister || e.PrevPage == xtraTabPageMeterDetails)
				{
					// Listeners fill this message through BeforeEditorChange. A stop action
					// cancels the switch, a don't-save action is forwarded through EditorChange
					// with the meter as the entity, and otherwise any performed save or delete
					// jobs mark tuning data as stale.
					EditorChangeMessage ecm = new EditorChangeMessage();
					ecm.CallbackIsAllowed = true;

					BeforeEditorChange.Send(ecm);

					if ((ecm.IsCriticatlMessage() &&
							ecm.CriticalErrorAction == NotZeroErrorAction.StopForFurtherEdit) ||
						(ecm.IsWarningMessage() &&
							ecm.WarningAction == NotZeroWarningAction.StopForFutherEdit))
					{
						e.Cancel = true;
						System.Windows.Forms.Application.UseWaitCursor = false;
						return;
					}
					else if ((ecm.IsCriticatlMessage() &&
								ecm.CriticalErrorAction == NotZeroErrorAction.DontSaveAnything) ||
								(ecm.IsWarningMessage() &&
								ecm.WarningAction == NotZeroWarningAction.DontSaveAnything))
					{

						ecm.EntityId = meterViewModel.MeterRecordViewModel.MeterRecord.Id;
						ecm.EntityType = typeof(Meter);
	
						EditorChange.Send(ecm);
					}
					else if (ecm.DeleteJobsPerformed > 0 || ecm.SaveJobsPerformed > 0)
					{
						// Any performed job requests a tuned-value refresh of the pre- and
						// post-retrofit tuning tabs.
						preRetrfitRefreshTuning = true;
						postRetrfitRefreshTuning = true;

						// SavedObjects that is not a List<RecordViewModel> gives null and skips
						// the full-reread check. The loop stops at the first matching editor
						// because every match sets the same flags.
						List<RecordViewModel> savedViewModels = ecm.SavedObjects as List<RecordViewModel>;

						if (savedViewModels != null)
						{
							foreach (var viewModel in savedViewModels)
							{
								// do a forced tuning re-read
								//
								if (viewModel.Name == "MeterTOUTypeEditor"
									|| viewModel.Name == "MeterEditor"
									|| viewModel.Name == "BillEditor"
									|| viewModel.Name == "BillItemEditor")
								{
									preRetrofitReadTuningData = true;
									postRetrofitReadTuningData = true;
									year1baselineReadTuningData = true;
									compareTuningsView1.ViewModel.RereadDataBeforeNextDisplay = true;
									scenarioViewModel.RereadDataBeforeNextDisplay = true;
									SimActualViewModel.RereadDataBeforeNextDisplay = true;
									break;
								}
							}
						}
					}
				}

				// also, save the tuning models
				//
				if (e.PrevPage == xtraTabPageBaselineTuning)
				{
					// The tuning model of the page being left is saved. If it belongs to the
					// current meter, the meter record is reloaded from the editor's Meter so both
					// show the same values.
					baselineEditorViewModel.Save();
					if (baselineEditorViewModel.Meter.Id == meterId)
						meterViewModel.MeterRecordViewModel.MeterRecord.LoadDomainObject(baselineEditorViewModel.Meter);
				}
				else if (e.PrevPage == xtraTabPagePostRetrofitTuning)
				{
					postRetrofitEditorViewModel.Save();
					if (postRetrofitEditorViewModel.Meter.Id == meterId)
						meterViewModel.MeterRecordViewModel.MeterRecord.LoadDomainObject(postRetrofitEditorViewModel.Meter);
				}
				else if (e.PrevPage == xtraTabPageYear1Tuning)
				{
					year1tuningEditorViewModel.Save();
					if (year1tuningEditorViewModel.Meter.Id == meterId)
						meterViewModel.MeterRecordViewModel.MeterRecord.LoadDomainObject(year1tuningEditorViewModel.Meter);
				}
				else if (e.PrevPage == xtraTabPageMonthlyMinimumRates)
				{
					// Monthly minimum and maximum edits are saved when leaving their tabs.
					monthlyMinViewModel.Save();
				}
				else if (e.PrevPage == xtraTabPageMonthlyMaximumRates)
				{
					monthlyMaxViewModel.Save();
				}
			}
			finally
			{
				tabPageIsChanging = false;

			}
		}

		private void xtraScrollableControlTouType_Resize(object sender, EventArgs e)
		{
			try
			{
				// A temporary TouTypeView is created only to measure its undocked width. That
				// width, less twice the panel's left padding, becomes the minimum scroll width
				// (height 0), so a horizontal scrollbar appears when the area is narrower. Any
				// exception here is ignored.
				Size size = new Size();
				TouTypeView meterTOUTypeEditor = new TouTypeView();
				meterTOUTypeEditor.Dock = DockStyle.None;
				size.Width = meterTOUTypeEditor.Width - panelControlTouType.Padding.Left * 2;
				xtraScrollableControlTouType.AutoScrollMinSize = size;
			}
			catch { }
		}

		/// <summary>
		/// Does nothing unless a recalculation is pending. It sends one normal-priority
		/// RecalculateMeterJob for the current meter behind a loading form, and clears the pending
		/// flag only after DoInLoadingForm returns.
		/// </summary>
		private void RecalculateMeter()
		{
			// run calculators so everything is up to date
			//
			if (meterRecalculationIsNeeded)
			{
				List<Data.Jobs.IJob>
				    recalculateJobs = new List<Data.Jobs.IJob>();

				// create
				//
				RecalculateMeterJob meterJob = new RecalculateMeterJob(meterViewModel.MeterRecordViewModel.MeterRecord.Id,
				                                                       PriorityType.Normal, false);
				recalculateJobs.Add(meterJob);

				// send
				//
				ViewUtils.DoInLoadingForm(
					() => Application.DataEditor.SendJobsToServer(recalculateJobs),
					"Recalculate Meter ...", false);
				
				meterRecalculationIsNeeded = false;
			}
		}
        private void MeterRecordView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
	}
}
