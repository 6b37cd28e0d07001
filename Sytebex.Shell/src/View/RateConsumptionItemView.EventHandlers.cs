/*
 * Handles events for a tiered consumption-charge editor with ten tier rows. Each row's group,
 * charge, size and unit editors are held in arrays indexed by row number minus one. Handlers map
 * the selected tabsTOU page index plus one to a TouPeriod and write edits into that period's
 * Charges in the view model. The flags _viewModelIsBinded, chargeBindingInProcess,
 * controlsUpdating and readingData stop handlers from reacting while values are loaded in code.
 * Size edits refresh the charge labels and enable or disable rows, cascading down to row ten. Key
 * handlers replace Tab, arrow and Ctrl+V behaviour, and the Enter handlers record the cell where a
 * paste starts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using GalaSoft.MvvmLight.Helpers;
using GalaSoft.MvvmLight.Threading;
using Sytebex.Data.Model;
using Sytebex.Shell.ViewModel.Rates;
using Sytebex.Shell.Enums;
using Sytebex.Shell.Resources;
using System.Drawing.Drawing2D;
using Sytebex.Shell.View.Tools;
using Sytebex.UI.Infrastructure.Utils;
using Sytebex.Shell.Utils;

namespace Sytebex.Shell.View
{
	public partial class RateConsumptionItemView : BaseView
	{
		/// <summary>
		/// Enables or disables the size and charge editors of a 1-based row. When a row becomes
		/// disabled, it zeroes both values in the editor and in the view model. It then calls
		/// itself for the next row, so one change is re-evaluated through row 10, a depth of at
		/// most ten calls.
		/// </summary>
		private void SetChargeControlsAccess(int index)
		{
            Sytebex.Data.Model.TouPeriod selectedPeriod;
            if (!_viewModelIsBinded)
            {
                return;
            }

            // Tab page index 0 maps to TouPeriod value 1, index 1 to value 2, and so on; the same
            // mapping is used throughout these handlers.
            selectedPeriod = (Sytebex.Data.Model.TouPeriod)(this.tabsTOU.SelectedTabPageIndex + 1);
            double sizeValue;
            // A non-numeric size returns here, which also stops the cascade, so later rows are
            // left as they were.
            if (!double.TryParse(this.tierColumn_Size[index - 1].EditValue.ToString(), out sizeValue))
            {
                return;
            }
            // A row is editable when its size is nonzero and isGroupAfterZero is false, or when
            // isGroupFirstRow or isGroupFirstZero holds. A row whose size is 0 can be enabled only
            // through those last two checks.
            bool isEnabled = (sizeValue != 0 && !isGroupAfterZero(index)) || isGroupFirstRow(index) || isGroupFirstZero(index);
            // A disabled row that still holds a size is cleared in both the editor and Charges, so
            // the model never keeps a value the user can no longer edit.
            if (!isEnabled && sizeValue != 0)
            {
                tierColumn_Size[index - 1].EditValue = 0d;
                this.ViewModel.TOUPeriods[selectedPeriod].Charges[index - 1].SizeValue = 0;
            }
            this.tierColumn_Size[index - 1].Enabled = isEnabled;


            double chargeValue;
            if (double.TryParse(this.tierColumn_Charge[index - 1].EditValue.ToString(), out chargeValue) && isEnabled == false && chargeValue != 0)
            {
                this.tierColumn_Charge[index - 1].EditValue = 0d;
                this.ViewModel.TOUPeriods[selectedPeriod].Charges[index - 1].ChargeValue = 0;
            }
            this.tierColumn_Charge[index - 1].Enabled = isEnabled;
            this.tierColumnLabel_Charge[index - 1].Visible = isEnabled;

            // A panel named panelConsumptionSizeUnit plus the row number must exist for each row,
            // because the first match is taken without a check.
            Panel panel1 = (Panel)base.Controls.Find("panelConsumptionSizeUnit" + index, true)[0];
            // The unit panel shows only for enabled rows with a nonzero size, and never for row
            // 10.
            if (isEnabled && sizeValue != 0 && index < 10)
            {
                panel1.Visible = true;
            }
            else
            {
                panel1.Visible = false;
            }

            if (index < 10) SetChargeControlsAccess(index + 1);
        }

       
        /// <summary>
        /// Builds the text after a row's charge. Size 0 means the charge covers all consumption, or
        /// all remaining consumption after earlier rows; a nonzero size means the first or next
        /// block. For example, with symbol kWh, row 1 with size 500 gets "/ kWh for the first", and
        /// row 3 with size 0 that does not start a group gets "/ kWh for all remaining kWh".
        /// </summary>
        private void SetConsumptionChargeLabelText(int index) {
			double sizeValue;
            if(!double.TryParse(this.tierColumn_Size[index - 1].EditValue.ToString(), out sizeValue)) {
				return;
			}
			bool isGroupFirstCondition = this.isGroupFirstRow(index);
			string unitSymbol = this.ConsumptionUnitSymbol();
			bool isZero = sizeValue == 0.0;
			if(isZero) {
				string symbol = unitSymbol;
				// Row 1 and a row that starts a group have no earlier tier before them, so they
				// say "for all" or "for the first" instead of "remaining" or "next".
				if(index == 1 || isGroupFirstCondition) {
					this.tierColumnLabel_Charge[index - 1].Text = "/ " + unitSymbol + " for all " + symbol;
					return;
				}
				this.tierColumnLabel_Charge[index - 1].Text = "/ " + unitSymbol + " for all remaining " + symbol;
				return;
			}
			if(index == 1 || isGroupFirstCondition) {
				this.tierColumnLabel_Charge[index - 1].Text = "/ " + unitSymbol + " for the first";
				return;
			}
			this.tierColumnLabel_Charge[index - 1].Text = "/ " + unitSymbol + " for the next";
		}

        private void _comboTierSizesUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Denominator options are usable only when the tier size unit is at index 1 or above.
            panelDenominatorOptions.Enabled = this._comboTierSizesUnit.SelectedIndex >= 1;


            // Replays the size-change handler with editConsumptionSize1 as sender, so charge
            // labels and the row cascade are recomputed from that control's row.
            editConsumptionSize1_EditValueChanged(editConsumptionSize1, e);
            this.SetSizeUnitLabels();
        }

		/// <summary>
		/// Shows in label3Threshold the combo item that is not selected: index 0 shows item 1, and
		/// any other index shows item 0. The combo therefore needs at least two items.
		/// </summary>
		private void _comboThresholdUnit_SelectedIndexChanged(object sender, EventArgs e) {
			int index = this.ControlNumber(sender);
			ComboBoxEdit comboBoxEdit = (ComboBoxEdit)sender;
			LabelControl label3Threshold = (LabelControl)base.Controls.Find("label3Threshold" + index, true)[0];
			LabelControl label4Threshold = (LabelControl)base.Controls.Find("label4Threshold" + index, true)[0];
			if(comboBoxEdit.SelectedIndex == 0) {
				label3Threshold.Text = comboBoxEdit.Properties.Items[1].ToString();

            }
			else
			{    
				label3Threshold.Text = comboBoxEdit.Properties.Items[0].ToString(); 
            }

			// label4Threshold is moved because label3Threshold's width follows its new text; the
			// gap is 6 pixels scaled, so a factor of 1.5 gives floor(9.0) = 9 pixels.
			label4Threshold.Left = label3Threshold.Left + label3Threshold.Width + (int)Math.Floor(6.0 * ViewUtils.DisplayScalingFactor());
			
            // Every row's size label depends on the threshold unit, so all ten are refreshed.
            for (int Index = 1; Index <= 10; Index++) 
				this.tierColumnLabel_Size[Index - 1].Text = this.TierSizeUnitForGroup(Index);
		}

		/// <summary>
		/// Reacts to a size edit only after binding and outside charge binding, so values loaded in
		/// code do not trigger zeroing in SetChargeControlsAccess.
		/// </summary>
		private void editConsumptionSize1_EditValueChanged(object sender, EventArgs e) {
			if(!this._viewModelIsBinded) {
				return;
			}
			if(this.chargeBindingInProcess) {
				return;
			}
			int index = this.ControlNumber(sender);
			this.SetConsumptionChargeLabelText(index);
			// The following row's label text is refreshed as well, and the enabling cascade then
			// starts at this row.
			if(index < 10) {
				this.SetConsumptionChargeLabelText(index + 1);
			}
			this.SetChargeControlsAccess(index);
		}

        /// <summary>
        /// Clicking this size label selects unit 0 for its row. Clicks are ignored unless the tier
        /// size unit combo is at index 2, the only mode where textSizeUnit1_EditValueChanged
        /// updates the demand-based label.
        /// </summary>
        private void labelConsumptionSize1_Click(object sender, EventArgs e) {
			if(this._comboTierSizesUnit.SelectedIndex != 2) {
				return;
			}
			int index = this.ControlNumber(sender);
			this.tierColumn_Unit[index - 1].EditValue = 0;
		}

        /// <summary>
        /// Counterpart of labelConsumptionSize1_Click that selects unit 1 for the row.
        /// </summary>
        private void labelConsumptionSize2_1_Click(object sender, EventArgs e) {
			if(this._comboTierSizesUnit.SelectedIndex != 2) {
				return;
			}
			int index = this.ControlNumber(sender);
			this.tierColumn_Unit[index - 1].EditValue = 1;
		}

		/// <summary>
		/// Reacts to a new group number for a row. It refreshes the size label, then recomputes the
		/// sizes around a group boundary and stores the group as a threshold in the model.
		/// </summary>
		private void textEditGroup1_EditValueChanged(object sender, EventArgs e) {
			if(!this._viewModelIsBinded) {
				return;
			}
			int index = this.ControlNumber(sender);
			// An empty group, for example while the user is retyping it, changes nothing.
			if(string.IsNullOrEmpty(this.tierColumn_Group[index - 1].Text)) {
				return;
			}
			this.tierColumnLabel_Size[index - 1].Text = this.TierSizeUnitForGroup(index);
			// The label refresh above runs even during charge binding; only the model writes below
			// are skipped.
			if(this.chargeBindingInProcess) {
				return;
			}
			TouPeriod selectedPeriod = (TouPeriod)(this.tabsTOU.SelectedTabPageIndex + 1);
			// When this row starts a new group, the previous row becomes the last row of the old
			// group. A nonzero size there is set to 0 in the model so that row covers all
			// remaining consumption; if it is already 0, that row is only recomputed.
			if(index > 1 && this.isGroupFirstRow(index)) {
				double previousSize;
				if(double.TryParse(this.tierColumn_Size[index - 2].EditValue.ToString(), out previousSize)) {
					if(previousSize != 0) {
						this.ViewModel.TOUPeriods[selectedPeriod].Charges[index - 2].SizeValue = 0;
					} else {
						this.editConsumptionSize1_EditValueChanged(this.tierColumn_Size[index - 2], e);
					}
				}
			} else {
				this.editConsumptionSize1_EditValueChanged(this.tierColumn_Size[index - 1], e);
			}
			int threshold;
			// The group number is stored as Threshold on Charges[index], the element after this
			// row's own Charges[index - 1]. Row 10 has no following element, so it is skipped.
			if(index < 10 && int.TryParse(((TextEdit)sender).EditValue.ToString(), out threshold)) {
				this.ViewModel.TOUPeriods[selectedPeriod].Charges[index].Threshold = threshold;
			}
		}

        /// <summary>
        /// Rejects group edits outside the range from the previous row's group up to
        /// ThresholdsCount(), which keeps groups non-decreasing down the rows. For example, with
        /// previous group 2 and three thresholds, 1 and 4 are cancelled and 2 or 3 are accepted.
        /// Empty text is allowed and any other non-numeric text is cancelled.
        /// </summary>
        private void textEditGroup1_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			if(this.chargeBindingInProcess) {
				return;
			}
			int index = this.ControlNumber(sender);
			int minGroup = 1;
			if(index > 1) {
				// An empty or non-numeric group text in the previous row leaves the minimum at 1.
				int previousGroup;
				if(int.TryParse(this.tierColumn_Group[index - 2].Text, out previousGroup)) {
					minGroup = previousGroup;
				}
			}
			int newGroup;
			if(int.TryParse(e.NewValue.ToString(), out newGroup)) {
				e.Cancel = (newGroup < minGroup || newGroup > this.ThresholdsCount());
				return;
			}
			e.Cancel = (e.NewValue.ToString() != string.Empty);
		}

        /// <summary>
        /// Up and Down without Shift, Alt or Control move focus to the group editor of the adjacent
        /// row, clamped to rows 1 to 10, so Up on row 1 keeps focus on row 1. Every other key goes
        /// to ProcessKeyDown.
        /// </summary>
        private void textEditGroup1_KeyDown(object sender, KeyEventArgs e) {
            if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && e.Shift == false)
            {
                if (e.Alt || e.Control) return;
                int index = this.ControlNumber(sender);
                if (index > 1 && e.KeyCode == Keys.Up)
                {
                    index--;
                }
                else if (index < 10 && e.KeyCode == Keys.Down)
                {
                    index++;
                }
                e.Handled = true;
                e.SuppressKeyPress = true;
                ActiveControl = this.tierColumn_Group[index - 1];
            }
            else ProcessKeyDown(sender, e);
        }

		/// <summary>
		/// The same size-unit and charge-detail panels are moved onto each newly selected page, so
		/// one set of controls serves every period. The page's period is then bound into them.
		/// </summary>
		private void tabsTOU_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e) {
			if(!this._viewModelIsBinded) {
				return;
			}
			this.panelConsumptionSizeUnits.Parent = e.Page;
			this.panelChargeDetails.Parent = e.Page;
            this.panelConsumptionSizeUnits.SendToBack();
            if (this.tabsTOU.SelectedTabPageIndex >= 0) { this.BindConsumptionTOUViewModel(this.tabsTOU.SelectedTabPageIndex); }
            
		}

        /// <summary>
        /// Switches the layout between tiered and non-tiered charges. With tiers, the questions
        /// panel is 65 scaled pixels high when neither thresholds nor hours use are allowed, and 93
        /// otherwise. Without tiers it is 90, and thresholds are turned off.
        /// </summary>
        private void changeTiersVisibility(bool tiersAreActive)
        {
            if (tiersAreActive && this.ViewModel.Utility.AllowTiers)
            {

                if (!this.ViewModel.Utility.AllowThresholds && !this.ViewModel.Utility.AllowHoursUse)
                {
                    this.panelConsumptionQuestions.Height = (int)Math.Floor(65.0 * ViewUtils.DisplayScalingFactor());
                }
                else this.panelConsumptionQuestions.Height = (int)Math.Floor(93.0 * ViewUtils.DisplayScalingFactor());

                // Layout is recomputed after the height change and before the tier panels are
                // shown.
                this.AdjustTieredChargesPanel();
                this.PerformLayout();
                this.panelConsumptionQuestions2.Visible = true;
                this.panelThresholdsOptions.Visible = this.ViewModel.Utility.AllowThresholds;
                this.panelNoTieredCharge.Visible = false;
                this.bevel1.Visible = true;
                this.panelTieredCharges.Visible = true;
                this.editConsumptionSize2.EnterMoveNextControl = true;
            }
            else
            {
                this.panelConsumptionQuestions2.Visible = false;
                this.panelThresholdsOptions.Visible = false;
                this.panelTieredCharges.Visible = false;
                this.bevel1.Visible = false;
                this.panelConsumptionQuestions.Height = (int)Math.Floor(90.0 * ViewUtils.DisplayScalingFactor());
                this.panelNoTieredCharge.Visible = true;
                this.editConsumptionSize2.EnterMoveNextControl = false;
                if (this.tabsTOU.SelectedTabPageIndex >= 0)
                {
                    TouPeriod selectedPeriod = (TouPeriod)(this.tabsTOU.SelectedTabPageIndex + 1);
                    // The reset to no thresholds and the consumption-unit tier size is done only
                    // for user changes, not while charge data is being bound.
                    if ((this._viewModelIsBinded && this.chargeBindingInProcess == false))
                    {
                        this._radioHasThresholds.SelectedIndex = 1;
                        if (this._comboTierSizesUnit.SelectedIndex != (int)TierSizesUnit.ConsumptionUnitSymbol)
                        {
                            this._comboTierSizesUnit.SelectedIndex = (int)TierSizesUnit.ConsumptionUnitSymbol;
                            this.ViewModel.TOUPeriods[selectedPeriod].TierSizesUnit = (int)TierSizesUnit.ConsumptionUnitSymbol;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Index 0 turns tiers on and index 1 turns them off. Turning them off while more than one
        /// threshold exists asks for confirmation, unless data is being read, bound or updated in
        /// code. Declining restores index 0 in both the model and the radio group and returns
        /// without resizing.
        /// </summary>
        private void _radioHasTiers_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ViewModel == null) return;
            if (!this._viewModelIsBinded) return;
            TouPeriod selectedPeriod = (TouPeriod)(this.tabsTOU.SelectedTabPageIndex + 1);
            int selectedIndex;
            int i = _radioHasTiers.SelectedIndex;
            selectedIndex = i;
            if (i == 1 && ThresholdsCount() > 1 && !readingData && !chargeBindingInProcess && !controlsUpdating && DevExpress.XtraEditors.XtraMessageBox.Show(Strings.ResetThresholdsWarning, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != System.Windows.Forms.DialogResult.Yes)
            {
                this.ViewModel.TOUPeriods[selectedPeriod].HasTiers = 0;
                this._radioHasTiers.SelectedIndex = 0;
                return;
            }
            else
            {
                bool cont;
                // controlsUpdating is saved and set so nested handlers triggered by the visibility
                // change skip the confirmation. The finally block restores the earlier value even
                // if a step throws.
                cont = this.controlsUpdating;
                this.controlsUpdating = true;
                try
                {
                    if (selectedIndex == 0)
                    {
                        this.changeTiersVisibility(true);

                    }
                    else
                    {
                        this.changeTiersVisibility(false);
                    }
                    this.ViewModel.TOUPeriods[selectedPeriod].HasTiers = selectedIndex;
                    this._radioHasTiers.SelectedIndex = selectedIndex;
                }
                finally
                {
                    this.controlsUpdating = cont;
                }
            }
            ResizeForm();
            
        }


        /// <summary>
        /// Turning thresholds on places the charge panels below the questions and thresholds panels
        /// plus 5 scaled pixels; for example, heights 93 and 120 at factor 1 give a top of 218. For
        /// user changes it also forces tier size unit index 2 and raises the model's
        /// ThresholdsCount to at least the count shown. The tier unit combo stays disabled while
        /// thresholds are on.
        /// </summary>
        private void changeThresholdsVisibility(bool thresholdsActive) {
			TouPeriod selectedPeriod = (TouPeriod)(this.tabsTOU.SelectedTabPageIndex + 1);
			if(thresholdsActive && this.ViewModel.Utility.AllowThresholds) {
				int chargesTop = this.panelConsumptionQuestions.Height + this.panelThresholds.Height + (int)Math.Floor(5.0 * ViewUtils.DisplayScalingFactor());

                this.panelTieredCharges.Top = chargesTop;
                this.panelGroupCharges.Top = chargesTop;
                this.panelGroupCover.Top = chargesTop;
                this.PerformLayout();
				this.panelThresholds.Top = this.panelConsumptionQuestions.Height;
				this.panelThresholds.Visible = true;
                this.ResizeForm();
                panelGroupCover.Visible = false;
                this.panelConsumptionSizeUnits.SendToBack();
                if (!this.chargeBindingInProcess) {
					this._comboTierSizesUnit.SelectedIndex = 2;
					this.ViewModel.TOUPeriods[selectedPeriod].TierSizesUnit = 2;
					int thresholdsCount = this.ThresholdsCount();
					if(this.ViewModel.TOUPeriods[selectedPeriod].ThresholdsCount < thresholdsCount) {
						this.ViewModel.TOUPeriods[selectedPeriod].ThresholdsCount = thresholdsCount;
					}
					this.BindAllThresholdsToViewModel(selectedPeriod);
				}
				this._comboTierSizesUnit.Enabled = false;
				return;
			}
            // Turning thresholds off shows the group cover and re-enables the unit combo.
            // ThresholdsCount is reset to 0 only for user changes, so bound data keeps its count.
            this.panelGroupCover.Visible = true;
            this.panelConsumptionSizeUnits.SendToBack();
			this.panelThresholds.Visible = false;
			this.PerformLayout();
            this.ResizeForm();
            this._comboTierSizesUnit.Enabled = true;
			if(!this.chargeBindingInProcess) {
				this.ViewModel.TOUPeriods[selectedPeriod].ThresholdsCount = 0;
			}
		}

        /// <summary>
        /// Works like the tiers radio group: index 0 turns thresholds on and index 1 turns them
        /// off, with the same confirmation when more than one threshold exists. Unlike the tiers
        /// handler, it also returns when no tab page is selected.
        /// </summary>
        private void _radioHasThresholds_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ViewModel == null) return;
            if (!this._viewModelIsBinded || tabsTOU.SelectedTabPageIndex == -1) return;
            TouPeriod selectedPeriod = (TouPeriod)(this.tabsTOU.SelectedTabPageIndex + 1);
            int selectedIndex;
            int i = _radioHasThresholds.SelectedIndex;
            selectedIndex = i;
            if (i == 1 && ThresholdsCount() > 1 && !readingData && !chargeBindingInProcess && !controlsUpdating && DevExpress.XtraEditors.XtraMessageBox.Show(Strings.ResetThresholdsWarning, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != System.Windows.Forms.DialogResult.Yes)
            {
                this.ViewModel.TOUPeriods[selectedPeriod].HasThresholds = 0;
                this._radioHasThresholds.SelectedIndex = 0;
            }
            else
            {
                // HasThresholds is written to the model before the visibility change, which reads
                // and adjusts the same period.
                this.ViewModel.TOUPeriods[selectedPeriod].HasThresholds = _radioHasThresholds.SelectedIndex;
                if (selectedIndex == 0)
                {
                    changeThresholdsVisibility(true);
                }
                else
                {
                    changeThresholdsVisibility(false);
                }

                // Replays the tier unit handler so denominator options and row labels follow the
                // unit that changeThresholdsVisibility may have forced. The chosen index is then
                // written back after the nested handlers run.
                _comboTierSizesUnit_SelectedIndexChanged(_comboTierSizesUnit, e);
                _radioHasThresholds.SelectedIndex = selectedIndex;
            }

        }

		/// <summary>
		/// For each threshold's radio group, index 0 deletes that threshold's groups and any other
		/// index adds a group.
		/// </summary>
		private void _radioThreshold1_SelectedIndexChanged(object sender, EventArgs e) {
			if(!this._viewModelIsBinded) {
				return;
			}
			this.EnableThresholdControls(sender);
			if(((RadioGroup)sender).SelectedIndex == 0) {
				this.DeleteThresholdGroups(sender);
				return;
			}
			this.AddThresholdGroup();
		}

		/// <summary>
		/// Stores the row's chosen unit in the model and marks the chosen option with a filled dot
		/// and the other with a hollow one. For example, with kWh and kW, unit 0 shows "● kWh/kW"
		/// and "o kWh". The demand-based first label is changed only when the tier size unit combo
		/// is at index 2.
		/// </summary>
		private void textSizeUnit1_EditValueChanged(object sender, EventArgs e) {
			if(!this._viewModelIsBinded) {
				return;
			}
			if(this.chargeBindingInProcess) {
				return;
			}
			int index = this.ControlNumber(sender);
			TouPeriod tou = (TouPeriod)(this.tabsTOU.SelectedTabPageIndex + 1);
			string simpleConsumptionUnitSymbol = this.ConsumptionUnitSymbol();
			string leftSideNonePerDemandUnit = simpleConsumptionUnitSymbol + "/" + this.DemandUnitSymbol();
			this.ViewModel.TOUPeriods[tou].Charges[index - 1].SizeUnit = int.Parse(this.tierColumn_Unit[index - 1].EditValue.ToString());
			if(this.tierColumn_Unit[index - 1].EditValue.ToString() == "0") {
				if(this._comboTierSizesUnit.SelectedIndex == 2) {
					this.tierColumnLabel_Size[index - 1].Text = "● " + leftSideNonePerDemandUnit;
				}
				this.tierColumnLabel_Size2[index - 1].Text = "o " + simpleConsumptionUnitSymbol;
				return;
			}
			if(this._comboTierSizesUnit.SelectedIndex == 2) {
				this.tierColumnLabel_Size[index - 1].Text = "o " + leftSideNonePerDemandUnit;
			}
			this.tierColumnLabel_Size2[index - 1].Text = "● " + simpleConsumptionUnitSymbol;
    }

		/// <summary>
		/// _isUpdating stays true from the first edit of the item name until focus leaves the
		/// editor.
		/// </summary>
		private void _consumptionItemName_Modified(object sender, EventArgs e) {
			this._isUpdating = true;
		}

        private void _consumptionItemName_Leave(object sender, EventArgs e) {
			this._isUpdating = false;
			// On leaving the editor, a changed name is copied into the header label and saved
			// through Save(false), but only when that label is visible.
			if(this.LabelNameVisible && this.ViewModel.ItemNameChanged) { this._labelName.Text = "Consumption Charge Item: " + this.ViewModel.ItemName; this.ViewModel.Save(false); }
		}

		/// <summary>
		/// Marks Tab as an input key so KeyDown receives it and ProcessKeyDown can move through the
		/// tier grid. This does not happen when there are no periods or the selected period's
		/// HasThresholds is 1.
		/// </summary>
		private void textEditGroup1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
			if(this.ViewModel.TOUPeriods.Count == 0) {
				return;
			}
			if(this.ViewModel.TOUPeriods[(TouPeriod)(this.tabsTOU.SelectedTabPageIndex + 1)].HasThresholds == 1) {
				return;
			}
			if(e.KeyCode == Keys.Tab && !e.Alt && !e.Control) {
				e.IsInputKey = true;
			}
		}

        /// <summary>
        /// Tab and Shift+Tab walk the grid by name order: group, charge, size, then the next row's
        /// group. When there is no enabled target, the form's normal tab order is used. Ctrl+V
        /// pastes into the tier grid instead of the focused editor.
        /// </summary>
        private void ProcessKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab && e.Shift == false)
            {
                if (e.Alt || e.Control) return;
                var next = this.NextControl(sender);
                if (next != null)
                    ActiveControl = next;
                else
                    ProcessTabKey(true);

                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Tab && e.Shift)
            {
                if (e.Alt || e.Control) return;
                var prev = this.PrevControl(sender);
                if (prev != null)
                    ActiveControl = prev;
                else
                    ProcessTabKey(false);

                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.V && e.Control)
            {
				e.Handled = true;
				e.SuppressKeyPress = true;
                this.PasteToTierControls();
			}
		}

		/// <summary>
		/// Finds the next grid control by name, or returns null when the name matches no control or
		/// the target is disabled. For example, editConsumptionSize3 leads to textEditGroup4, while
		/// editConsumptionSize10 leads to textEditGroup11, which is not found and gives null.
		/// </summary>
		private Control NextControl(object sender) {
			Control result = null;
			int index = this.ControlNumber(sender);
			Control currentControl = (Control)sender;
			string nextName = "";
			if(currentControl.Name.Contains("textEditGroup")) { nextName = "editConsumptionCharge" + index; }
			else if(currentControl.Name.Contains("editConsumptionCharge")) { nextName = "editConsumptionSize" + index; }
			else if(currentControl.Name.Contains("editConsumptionSize")) {
				index++;
				nextName = "textEditGroup" + index;
			}

			if(nextName != "") {
				Control[] controls = this.Controls.Find(nextName, true);
				if(controls.Count() > 0 && controls[0].Enabled) { result = controls[0]; }
			}
			return result;
		}

        /// <summary>
        /// Reverse of NextControl: textEditGroup1 leads to editConsumptionSize0, which is not found
        /// and gives null, so Shift+Tab falls back to the form's tab order.
        /// </summary>
        private Control PrevControl(object sender)
        {
            Control result = null;
            int index = this.ControlNumber(sender);
            Control currentControl = (Control)sender;
            string prevName = "";

            if (currentControl.Name.Contains("textEditGroup"))
            {
                index--;
                prevName = "editConsumptionSize" + index;
            }
            else
            {
                if (currentControl.Name.Contains("editConsumptionCharge"))
                    prevName = "textEditGroup" + index;
                else if (currentControl.Name.Contains("editConsumptionSize"))
                    prevName = "editConsumptionCharge" + index;
            }

            if (prevName != "")
            {
                Control[] controls = this.Controls.Find(prevName, true);
                if (controls.Count() > 0 && controls[0].Enabled)
                {
                    result = controls[0];
                }
            }
            return result;
        }

		/// <summary>
		/// Selecting all text on click lets a typed group number replace the old one.
		/// </summary>
		private void textEditGroup1_Click(object sender, EventArgs e) {
			(sender as TextEdit).SelectAll();
		}

		/// <summary>
		/// Checked boxes use normal text colour and unchecked boxes use grey.
		/// </summary>
		private void CheckBoxSetForeColor(object sender) {
			CheckEdit checkEdit = (CheckEdit)sender;
			if(checkEdit.Checked) {
				checkEdit.ForeColor = SystemColors.ControlText;
				return;
			}
			checkEdit.ForeColor = SystemColors.GrayText;
		}

        private void checkEdit_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxSetForeColor(sender);
        }

		/// <summary>
		/// Returns the checked period boxes themselves, in a fixed order, not a number; callers use
		/// Count for the number.
		/// </summary>
		private List<CheckEdit> ActiveTouPeriodsCount() {
            List<CheckEdit> list = new List<CheckEdit>();
			if(this._OnPeakActive.Checked) {
                list.Add(_OnPeakActive);
			}
			if(this._OffPeakActive.Checked) {
                list.Add(_OffPeakActive);
			}
			if(this._PartPeakActive.Checked) {
                list.Add(_PartPeakActive);
			}
			if(this._SuperOffPeakActive.Checked) {
                list.Add(_SuperOffPeakActive);
			}

			if(this._SuperOnPeakActive.Checked) {
                list.Add(_SuperOnPeakActive);
			}
			return list;
		}

		/// <summary>
		/// Cancels unchecking the only active period, so at least one period stays checked. With
		/// only off-peak checked, unchecking it is cancelled; with two checked, either can be
		/// unchecked.
		/// </summary>
		private void touPeriodActive_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			List<CheckEdit> allActivePeriods = this.ActiveTouPeriodsCount();
			if(e.NewValue.Equals(false) && allActivePeriods.Count == 1 && sender.Equals(allActivePeriods[0])) {
				e.Cancel = true;
			}
		}

        private void RateConsumptionItemView_Load(object sender, EventArgs e)
        {
           this.panelCover.BringToFront();
        }

        /// <summary>
        /// Claims Ctrl+Tab for the tab control and remembers it in FocusedControl.
        /// </summary>
        private void tabsTOU_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
			if(e.Control && e.KeyCode == Keys.Tab) {
				e.IsInputKey = true;
				FocusedControl = (Control)sender;
			}
		}

		/// <summary>
		/// Ctrl+Tab moves to the next visible page and Ctrl+Shift+Tab to the previous one, wrapping
		/// at both ends and skipping hidden pages. For example, with five pages and page 0 hidden,
		/// moving forward from index 4 wraps to 0 and then lands on 1.
		/// </summary>
		private void tabsTOU_KeyDown(object sender, KeyEventArgs e) {
			if(e.Control && e.KeyCode == Keys.Tab) {
				e.Handled = true;
				e.SuppressKeyPress = true;
				int pageCount = this.tabsTOU.TabPages.Count;
				int pageIndex = this.tabsTOU.SelectedTabPageIndex;
				do {
					pageIndex += (e.Shift ? -1 : 1);
					if(pageIndex == -1) {
						pageIndex = pageCount - 1;
					} else if(pageIndex == pageCount) {
						pageIndex = 0;
					}
				}
				while(!this.tabsTOU.TabPages[pageIndex].PageVisible);
				this.tabsTOU.Select();
				this.tabsTOU.SelectedTabPageIndex = pageIndex;
			}
		}

        private void xtraTabControl4_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Tab)
            {
                // Moves focus forward or, with Shift, backward from FocusedControl through nested
                // tab stops inside xtraTabControl4, without wrapping.
                xtraTabControl4.SelectNextControl(FocusedControl, !e.Shift, true, true, false);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Pastes a clipboard table starting at the focused tier row. Three columns start at column
        /// 0 when _radioHasThresholds is at NoYes.Yes and at column 1 otherwise; four columns start
        /// at column 0; any other width starts at the focused column. Cells beyond row 10 or column
        /// 4 are dropped.
        /// </summary>
        private void PasteToTierControls()
        {
            var clipboardData = Utils.PasteClipboardHelper.GetClipboardData();
            if (clipboardData == null || clipboardData.Count <= 0)
                return;

            int cnt = clipboardData.Count;
            int len = clipboardData[0].Length;


            int columnIndex = -1;
            if (len == 3)
            {
                bool nonTiered = this._radioHasThresholds.SelectedIndex == (int)NoYes.Yes;
                columnIndex = nonTiered ? 0 : 1;
            }
            else if (len == 4)
            {
                columnIndex = 0;
            }
            else
            {
                columnIndex = this.currentTierColumn;
            }

            for (int clipboardRowIndex = 0, tierRowIndex = currentTierRow;
                clipboardRowIndex < cnt && tierRowIndex < 10;
                clipboardRowIndex++, tierRowIndex++)
            {

                for (int clipboardColumnIndex = 0, tierColumnIndex = columnIndex;
                    clipboardColumnIndex < len && tierColumnIndex < 4;
                    clipboardColumnIndex++, tierColumnIndex++)
                {

                    // tierColumns is indexed by column first and then by 0-based row.
                    tierColumns[tierColumnIndex][tierRowIndex].EditValue = clipboardData[clipboardRowIndex][clipboardColumnIndex];

                }
            }
        }

        /// <summary>
        /// Writes the selected grid area as tab-separated text with CRLF after each row. AllRows
        /// mode copies every row and column; other modes copy the bounding box of the selected rows
        /// and columns. Without thresholds, column 0 is never copied.
        /// </summary>
        private void CopySelectedCellsToClipboard(CopyMode copyMode)
        {
            // An empty selection copies nothing, except in AllRows mode.
            if (SelectedCells.Count == 0 && copyMode != CopyMode.AllRows)
                return;

            StringBuilder clipboardSb = new StringBuilder();

            int minRowIndex = 0;
            int maxRowInex = tierColumns[0].Length - 1;

            int minColIndex = 0;
            int maxColIndex = tierColumns.Length - 1;

            if (copyMode != CopyMode.AllRows)
            {
                minRowIndex = SelectedTiers.Min();
                maxRowInex = SelectedTiers.Max();
                minColIndex = SelectedColumns.Min();
                maxColIndex = SelectedColumns.Max();
            }

            if (_radioHasThresholds.SelectedIndex != (int)NoYes.Yes)
                minColIndex = Math.Max(1, minColIndex);

            for (int rowIndex = minRowIndex; rowIndex <= maxRowInex; rowIndex++)
            {
                for (int colIndex = minColIndex; colIndex <= maxColIndex; colIndex++)
                {
                    DevExpress.XtraEditors.TextEdit textEdit;
                    textEdit = tierColumns[colIndex][rowIndex];

                    object val = textEdit.EditValue;

                    if (copyMode == CopyMode.SelectedCells)
                    {
                        // A cell key is column times 100 plus row, so column 2, row 3 is 203.
                        // Cells outside the selection are written empty so the pasted layout keeps
                        // its shape.
                        int x = (colIndex * 100) + rowIndex;
                        if (!SelectedCells.Contains(x)) val = null;
                    }

                    if (val == null)
                    {
                        clipboardSb.Append("");
                    }
                    else if (val.GetType() == typeof(decimal))
                    {
                        decimal d = (decimal)val;
                        var fs = textEdit.Properties.DisplayFormat.FormatString;
                        // The display format with "n" replaced by "C" turns, for example, "n2"
                        // into the currency format "C2" for the current culture; the replacement
                        // is case-sensitive.
                        var dfs = fs.Replace("n", "C");
                        clipboardSb.Append(d.ToString(dfs));
                    }
                    else if (val.GetType() == typeof(double))
                    {
                        double don = (double)val;
                        clipboardSb.Append(don.ToString());
                    }
                    else
                    {
                        clipboardSb.Append(Convert.ToString(val));
                    }


                    if (colIndex != maxColIndex)
                        clipboardSb.Append("\t");
                    else
                        clipboardSb.Append("\r\n");
                }
            }
            // The clipboard is cleared before the new text is copied.
            ThreadUtils.ClearClipBoard();
            ThreadUtils.CopyToClipBoard(clipboardSb.ToString());

        }

        #region Enter events tracking
        /// <summary>
        /// Each Enter handler records the 0-based row (ControlNumber minus one) and column type of
        /// the focused editor; PasteToTierControls starts pasting from that cell.
        /// </summary>
        private void textEditGroup_Enter(object sender, EventArgs e)
        {
            currentTierRow = this.ControlNumber(sender) - 1;
            currentTierColumn = (int)RateConsumptionItemView.TierConsumptionColumnType.TierThreshold;
        }

        private void editConsumptionCharge_Enter(object sender, EventArgs e)
        {
            currentTierRow = this.ControlNumber(sender) - 1;
            currentTierColumn = (int)RateConsumptionItemView.TierConsumptionColumnType.DataCharge;
        }

        private void editConsumptionSize_Enter(object sender, EventArgs e)
        {
            currentTierRow = this.ControlNumber(sender) - 1;
            currentTierColumn = (int)RateConsumptionItemView.TierConsumptionColumnType.DataChargeSize;
        }

        #endregion
    }
}
