/*
 * Binds a demand-charge editor's controls to one time-of-use period view model and keeps the
 * controls' enabled, visible and label state in step with the values. Selecting a tab moves the
 * shared details panel into that page and rebinds every control to the period picked from the tab
 * index. During the binding pass a flag makes the size-change handler return early, and the tier
 * labels and access are recomputed once at the end. The five size/charge tiers are found by
 * control name, and each tier's access depends on the size in the tier before it. Check boxes grey
 * their own text and show or enable panels, ResizeForm recomputes heights from the optional
 * sections shown, and key handlers make Ctrl+Tab cycle through visible tab pages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel.Rates;
using DevExpress.XtraTab;
using DevExpress.XtraEditors.Controls;

namespace Sytebex.Shell.View
{
    public partial class RateDemandItemView : BaseView
    {
        /// <summary>
        /// Rebinds every demand control to ViewModel.TOUPeriods for the period chosen from the tab
        /// index. Each binding is cleared before it is added, because WinForms rejects a second
        /// binding to the same control property.
        /// </summary>
        private void BindDemandTOUViewModel(int index)
        {
            // Only the outermost call suspends layout, so a nested call made while binding neither
            // suspends again nor resumes too early; the counter in the finally block matches this.
            if (suspendCount == 0)
            {
                SuspendLayout();
                panelMain.SuspendLayout();
            }
            suspendCount++;
            // While this flag is set, demandSize1_EditValueChanged returns at once, so values
            // pushed in by the new bindings do not trigger the per-tier cascade for each control.
            chargeBindingInProcess = true;

            try
            {
                // Tab index 0 maps to period value 6, and every other index is cast directly; for
                // example, index 2 gives (TouPeriod)2. The same mapping is used in
                // billedIfGreaterThen_EditValueChanged.
                var _demandTOUPeriof = (Data.Model.TouPeriod)(index == 0 ? 6 : index);

                checkIfDemandIsBilled.DataBindings.Clear();
                // The third argument must name a property on the period view model, and the first
                // names the control property that is kept in sync with it.
                checkIfDemandIsBilled.DataBindings.Add("Checked", ViewModel.TOUPeriods[_demandTOUPeriof], "CheckIfDemandIsBilled");

                billedIfGreaterThen.DataBindings.Clear();
                billedIfGreaterThen.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "BilledIfGreaterThen");

                billedDemandIsCalculated.DataBindings.Clear();
                billedDemandIsCalculated.DataBindings.Add("Checked", ViewModel.TOUPeriods[_demandTOUPeriof], "BilledDemandIsCalculated");

                considerMinDemand.DataBindings.Clear();
                considerMinDemand.DataBindings.Add("Checked", ViewModel.TOUPeriods[_demandTOUPeriof], "ConsiderMinDemand");

                minDemandAmount.DataBindings.Clear();
                minDemandAmount.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "MinDemandAmount");

                considerMinOfContract.DataBindings.Clear();
                considerMinOfContract.DataBindings.Add("Checked", ViewModel.TOUPeriods[_demandTOUPeriof], "ConsiderMinOfContract");

                minOfContractAmount.DataBindings.Clear();
                minOfContractAmount.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "MinOfContractAmount");

                considerCurrMonthRatchet.DataBindings.Clear();
                considerCurrMonthRatchet.DataBindings.Add("Checked", ViewModel.TOUPeriods[_demandTOUPeriof], "ConsiderCurrMonthRatchet");

                currMonthRatchetAmount.DataBindings.Clear();
                currMonthRatchetAmount.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "CurrMonthRatchetAmount");

                ratchet1Active.DataBindings.Clear();
                ratchet1Active.DataBindings.Add("Checked", ViewModel.TOUPeriods[_demandTOUPeriof], "Ratchet1Active");

                ratchet1Amount.DataBindings.Clear();
                ratchet1Amount.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "Ratchet1Amount");

                ratchet1PeriodType.DataBindings.Clear();
                // The combo's SelectedIndex holds the period type, so index 0 is the value that
                // ratchet1PeriodType_SelectedIndexChanged treats as the "number of months" mode.
                ratchet1PeriodType.DataBindings.Add("SelectedIndex", ViewModel.TOUPeriods[_demandTOUPeriof], "Ratchet1PeriodType");

                ratchet1NumOfMonths.DataBindings.Clear();
                ratchet1NumOfMonths.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "Ratchet1NumOfMonths");

                ratchet1From.DataBindings.Clear();
                ratchet1From.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "Ratchet1From");

                ratchet1To.DataBindings.Clear();
                ratchet1To.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "Ratchet1To");

                ratchet2Active.DataBindings.Clear();
                ratchet2Active.DataBindings.Add("Checked", ViewModel.TOUPeriods[_demandTOUPeriof], "Ratchet2Active");

                ratchet2Amount.DataBindings.Clear();
                ratchet2Amount.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "Ratchet2Amount");

                ratchet2PeriodType.DataBindings.Clear();
                ratchet2PeriodType.DataBindings.Add("SelectedIndex", ViewModel.TOUPeriods[_demandTOUPeriof], "Ratchet2PeriodType");

                ratchet2NumOfMonths.DataBindings.Clear();
                ratchet2NumOfMonths.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "Ratchet2NumOfMonths");

                ratchet2From.DataBindings.Clear();
                ratchet2From.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "Ratchet2From");

                ratchet2To.DataBindings.Clear();
                ratchet2To.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "Ratchet2To");

                applyDemandCredit.DataBindings.Clear();
                applyDemandCredit.DataBindings.Add("Checked", ViewModel.TOUPeriods[_demandTOUPeriof], "ApplyDemandCredit");

                demandCharge1.DataBindings.Clear();
                demandCharge1.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "Charge1");

                demandSize1.DataBindings.Clear();
                demandSize1.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "Size1");

                demandCharge2.DataBindings.Clear();
                demandCharge2.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "Charge2");

                demandSize2.DataBindings.Clear();
                demandSize2.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "Size2");

                demandCharge3.DataBindings.Clear();
                demandCharge3.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "Charge3");

                demandSize3.DataBindings.Clear();
                demandSize3.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "Size3");

                demandCharge4.DataBindings.Clear();
                demandCharge4.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "Charge4");

                demandSize4.DataBindings.Clear();
                demandSize4.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "Size4");

                demandCharge5.DataBindings.Clear();
                demandCharge5.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "Charge5");

                demandSize5.DataBindings.Clear();
                demandSize5.DataBindings.Add("EditValue", ViewModel.TOUPeriods[_demandTOUPeriof], "Size5");

                // Labels for all five tiers are rebuilt after binding. Starting the access pass at
                // tier 1 then recurses through tiers 2 to 5.
                for (int i = 1; i <= 5; i++)
                {
                    SetDemandChargeLabelText(i);
                }
                SetDemandChargeControlsAccess(1);
            }
            finally
            {
                // The finally block clears the flag and undoes the counter even if a binding
                // throws; without it, layout would stay suspended and later size edits would be
                // ignored.
                chargeBindingInProcess = false;
                suspendCount--;
                if (suspendCount == 0)
                {
                    panelMain.ResumeLayout(true);
                    ResumeLayout(true);
                }
            }
        }

        /// <summary>
        /// Starts from scaled base values of 500 and 191 and subtracts the height of each hidden
        /// optional panel. The variable w becomes panelMain's height, and h becomes the credit
        /// panel's Top.
        /// </summary>
        private void ResizeForm()
        {
            var w = (int)Math.Floor(500 * ViewUtils.DisplayScalingFactor());
            var h = (int)Math.Floor(191 * ViewUtils.DisplayScalingFactor());
            // Example at scale 1.0 with a 100-pixel ratchet panel hidden and the other sections
            // shown: w = 400 and h = 91.
            if (!_demandHasRatchets.Checked)
            {
                w -= panelRatches.Height;
                h -= panelRatches.Height;
            }
            if (!_demandContractUsed.Checked)
            {
                w -= panelMinimumAsContract.Height;
                h -= panelMinimumAsContract.Height;
            }
            // The credit panel's height reduces only w, since h is the Top of that panel and
            // depends only on the panels placed above it.
            if (!_demandHasCredit.Checked)
            {
                w -= panelApplyDemandCredit.Height;
            }
            panelApplyDemandCredit.Top = h;
            
            // Any w below 470 (scaled) is set to 450 (scaled); in the example, 400 becomes 450.
            if (w < ((int)Math.Floor(470 * ViewUtils.DisplayScalingFactor())))
            {
                w = (int)Math.Floor(450 * ViewUtils.DisplayScalingFactor());
            }
            panelMain.Height = w;
            // Centres the charges panel against a scaled height of 440 using integer division;
            // with w = 450 at scale 1.0, Top = 5.
            panelCharges.Top = (w - (int)(Math.Floor(440 * ViewUtils.DisplayScalingFactor()))) / 2;
            Height = LabelNameVisible ? w + panelName.Height : w;

        }

        /// <summary>
        /// Sets the wording after tier N's charge. A zero size means the tier has no upper bound
        /// ("for all" / "for all remaining"), and a non-zero size means it is bounded ("for the
        /// first" / "for the next"). Tier 1 uses its own wording. The controls are found by a
        /// recursive name search that takes the first match, so a control with that name must exist
        /// and its EditValue must be non-null and parse as a double.
        /// </summary>
        private void SetDemandChargeLabelText(int index)
        {
            TextEdit _size = (TextEdit)Controls.Find("demandSize" + index.ToString(), true)[0];
            LabelControl _labelCharge = (LabelControl)Controls.Find("labelDemandCharge" + index.ToString(), true)[0];

            if (double.Parse(_size.EditValue.ToString()) == 0)
            {
                if (index == 1)
                {
                    _labelCharge.Text = "/ " + DemandUnitSymbol() + " for all " + DemandUnitSymbol();
                }
                else
                {
                    _labelCharge.Text = "/ " + DemandUnitSymbol() + " for all remaining " + DemandUnitSymbol();
                }
            }
            else
            {
                if (index == 1)
                {
                    _labelCharge.Text = "/ " + DemandUnitSymbol() + " for the first";
                }
                else
                {
                    _labelCharge.Text = "/ " + DemandUnitSymbol() + " for the next";
                }
            }
        }

        /// <summary>
        /// Enables or disables tier N's size, charge and labels, then recurses to N+1 through 5.
        /// Due to &amp;&amp; binding tighter than ||, and the two helpers, the result is: tier 1 is
        /// always enabled, and tier N &gt; 1 is enabled exactly when tier N-1's size is non-zero.
        /// </summary>
        private void SetDemandChargeControlsAccess(int index)
        {

            TextEdit _size = (TextEdit)Controls.Find("demandSize" + index.ToString(), true)[0];
            // Example with sizes 100, 0, 50, 0, 0: tier 2 is enabled (tier 1 is 100), and tier 3
            // is disabled (tier 2 is 0), so it is zeroed. Tier 4 then sees tier 3 as 0 and is
            // disabled too, because tiers are processed in order.
            var _enabled = double.Parse(_size.Text) != 0 && !isDemandAfterZero(index) || index == 1 || isDemandSizeFirstZero(index);
            if (!_enabled)
            {
                // A disabled tier is set to zero, so its size and charge hold zero instead of a
                // leftover value, and later tiers see it as zero.
                _size.EditValue = 0d;
            }
            _size.Enabled = _enabled;

            TextEdit _charge = (TextEdit)Controls.Find("demandCharge" + index.ToString(), true)[0];
            if (!_enabled)
            {
                _charge.EditValue = 0d;
            }
            _charge.Enabled = _enabled;

            Control _labelCharge = (LabelControl)Controls.Find("labelDemandCharge" + index.ToString(), true)[0];
            _labelCharge.Visible = _enabled;

            Control _labelSize = (LabelControl)Controls.Find("labelDemandSize" + index.ToString(), true)[0];
            // The unit label beside a size is shown only for an enabled tier with a non-zero size;
            // its text always comes from the view model's demand unit.
            _labelSize.Visible = _enabled && (double.Parse(_size.Text) != 0);
            _labelSize.Text = ViewModel.DemandUnit.Symbol;

            if (index < 5)
            {
                SetDemandChargeControlsAccess(index + 1);
            }
        }

        /// <summary>
        /// Returns true when tier N's size is zero and it is either tier 1 or the first zero after
        /// a non-zero tier. For sizes 100, 0, 0, tier 2 returns true and tier 3 returns false.
        /// </summary>
        private bool isDemandSizeFirstZero(int index)
        {
            var _size = (TextEdit)Controls.Find("demandSize" + index.ToString(), true)[0];

            var _isZero = double.Parse(_size.Text) == 0;
            if (_isZero && index > 1)
            {
                int _prevIndex = index - 1;
                _size = (TextEdit)Controls.Find("demandSize" + _prevIndex.ToString(), true)[0];
                if (double.Parse(_size.Text) == 0)
                {
                    _isZero = false;
                }
            }
            return _isZero;
        }

        /// <summary>
        /// Returns true when N &gt; 1 and the previous tier's size is zero; tier 1 never counts as
        /// after a zero.
        /// </summary>
        private bool isDemandAfterZero(int index)
        {
            bool _isAfterZero = index > 1;
            if (_isAfterZero)
            {
                int _prevIndex = index - 1;
                TextEdit _size = (TextEdit)Controls.Find("demandSize" + _prevIndex.ToString(), true)[0];
                if (double.Parse(_size.Text) != 0)
                {
                    _isAfterZero = false;
                }
            }
            return _isAfterZero;
        }

        /// <summary>
        /// The sender must be a CheckEdit. Checked boxes use normal text colour and unchecked boxes
        /// use grey text.
        /// </summary>
        private void CheckBoxSetForeColor(object sender)
        {
            var _dev = (CheckEdit)sender;
            if (_dev.Checked)
            {
                _dev.ForeColor = SystemColors.ControlText;
            }
            else
            {
                _dev.ForeColor = SystemColors.GrayText;
            }
        }

        /// <summary>
        /// Reads the trailing digits of the sender's name as a number, or returns -1 if the name
        /// ends in a non-digit. The loop counts digit characters from the end and stops at the
        /// first non-digit. The name's first character is never examined.
        /// </summary>
        private int ControlNumber(object sender)
        {
            int _index, _val;
            Control _control = (Control)sender;
            for (_index = 1; _index < _control.Name.Length; _index++)
            {
                if (!int.TryParse(_control.Name.Substring(((_control.Name.Length) - _index), 1), out _val))
                {
                    break;
                }
            }
            // The loop leaves _index one past the digit count. For example, "demandSize3" checks
            // '3' (a digit), then 'e' (breaks at 2), so _index becomes 1 and the last character
            // parses to 3.
            _index--;
            if (_index < 1)
            {
                return -1;
            }
            else
            {
                _val = int.Parse(_control.Name.Substring(((_control.Name.Length) - _index), _index));
                return _val;
            }
        }

        #region Event Handling

        private void _demandContractUsed_CheckedChanged(object sender, EventArgs e)
        {

            CheckBoxSetForeColor(sender);

            // Showing or hiding the contract panel changes the heights ResizeForm subtracts, so
            // the resize must follow the visibility change.
            panelMinimumAsContract.Visible = _demandContractUsed.Checked;

            ResizeForm();

        }

        private void _demandHasCredit_CheckedChanged(object sender, EventArgs e)
        {

            CheckBoxSetForeColor(sender);

            panelApplyDemandCredit.Visible = _demandHasCredit.Checked;

            ResizeForm();

        }

        private void _demandHasRatchets_CheckedChanged(object sender, EventArgs e)
        {

            CheckBoxSetForeColor(sender);

            // Turning ratchets off also unchecks both individual ratchet boxes and hides the
            // panel. Turning them on makes the panel editable only if billed demand is calculated,
            // the same rule meteredDemandIsCalculated_CheckedChanged applies.
            if (!_demandHasRatchets.Checked)
            {
                ratchet1Active.Checked = false;
                ratchet2Active.Checked = false;
                panelRatches.Enabled = false;
                panelRatches.Visible = false;
            }
            else
            {
                panelRatches.Visible = true;
                panelRatches.Enabled = _demandHasRatchets.Checked && billedDemandIsCalculated.Checked;
            }

            ResizeForm();

        }

        private void _demandIsProrated_CheckedChanged(object sender, EventArgs e)
        {

            CheckBoxSetForeColor(sender);

            ViewModel.IsProratedByDays = _demandIsProrated.Checked;

            // Unchecking clears the day count. Checking with no day count set defaults it to 30.
            // The editor then shows whatever the view model holds.
            if (!ViewModel.IsProratedByDays && ViewModel.ProratedByDays != null)
            {
                ViewModel.ProratedByDays = null;
            }
            if (ViewModel.IsProratedByDays && ViewModel.ProratedByDays == null)
            {
                ViewModel.ProratedByDays = 30;
            }
            _demandProratedByDays.EditValue = ViewModel.ProratedByDays;


            _demandProratedByDays.Enabled = ViewModel.IsProratedByDays;
            labelDemandProratedDays.Enabled = ViewModel.IsProratedByDays;

        }

        private void checkIfDemandIsBilled_CheckedChanged(object sender, EventArgs e)
        {

            CheckBoxSetForeColor(sender);

            billedIfGreaterThen.Enabled = checkIfDemandIsBilled.Checked;
            labelDemandIsBilled.Enabled = checkIfDemandIsBilled.Checked;

        }

        /// <summary>
        /// The conditions panel follows billedDemandIsCalculated, and the ratchet panel needs both
        /// that box and _demandHasRatchets to be checked.
        /// </summary>
        private void meteredDemandIsCalculated_CheckedChanged(object sender, EventArgs e)
        {

            CheckBoxSetForeColor(sender);

            panelDemandConditions.Enabled = billedDemandIsCalculated.Checked;
            panelRatches.Enabled = _demandHasRatchets.Checked && billedDemandIsCalculated.Checked;

        }

        /// <summary>
        /// Writes the threshold directly into the current tab's period and copies it to
        /// ThresholdDemandAmount. It returns when no tab is selected (index -1). EditValue must
        /// hold a boxed double for the cast to succeed.
        /// </summary>
        private void billedIfGreaterThen_EditValueChanged(object sender, EventArgs e)
        {

            if (tabsTOU.SelectedTabPageIndex < 0) 
            {
                return;
            }
            Data.Model.TouPeriod _touPeriod = (Data.Model.TouPeriod)(tabsTOU.SelectedTabPageIndex == 0 ? 6 : tabsTOU.SelectedTabPageIndex);
            RateDemandTOUPeriodsViewModel _periodObject = ViewModel.TOUPeriods[_touPeriod];

            _periodObject.BilledIfGreaterThen = (double)billedIfGreaterThen.EditValue;
            _periodObject.ThresholdDemandAmount = _periodObject.BilledIfGreaterThen;
        }

        private void considerMinDemand_CheckedChanged(object sender, EventArgs e)
        {

            CheckBoxSetForeColor(sender);

            minDemandAmount.Enabled = considerMinDemand.Checked;
            labelDemandCond2.Enabled = considerMinDemand.Checked;

        }

        private void considerMinOfContract_CheckedChanged(object sender, EventArgs e)
        {

            CheckBoxSetForeColor(sender);

            minOfContractAmount.Enabled = considerMinOfContract.Checked;
            labelDemandCond3.Enabled = considerMinOfContract.Checked;

        }

        private void considerCurrMonthRatchet_CheckedChanged(object sender, EventArgs e)
        {

            CheckBoxSetForeColor(sender);

            currMonthRatchetAmount.Enabled = considerCurrMonthRatchet.Checked;
            labelDemandCond4.Enabled = considerCurrMonthRatchet.Checked;

        }

        private void ratchet1Active_CheckedChanged(object sender, EventArgs e)
        {

            CheckBoxSetForeColor(sender);
            panelDemandRatchet1.Enabled = ratchet1Active.Checked;

        }

        private void ratchet2Active_CheckedChanged(object sender, EventArgs e)
        {

            CheckBoxSetForeColor(sender);
            panelDemandRatchet2.Enabled = ratchet2Active.Checked;

        }

        /// <summary>
        /// The single details panel is reparented into the newly selected page before rebinding, so
        /// the one set of controls serves every period tab.
        /// </summary>
        private void tabsDemandTOU_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            //Move panel to current tab page
            panelDemandDetails.Parent = e.Page;
            int _index = tabsTOU.SelectedTabPageIndex;
            BindDemandTOUViewModel(_index);
        }

        /// <summary>
        /// The tier number comes from the sender's name, so the same handler can serve any
        /// demandSizeN control. It refreshes this tier's label and the next one, then recomputes
        /// access from this tier through tier 5.
        /// </summary>
        private void demandSize1_EditValueChanged(object sender, EventArgs e)
        {
            if (chargeBindingInProcess)
            {
                return;
            }
            var index = ControlNumber(sender);
            SetDemandChargeLabelText(index);
            if (index < 5)
            {
                SetDemandChargeLabelText(index + 1);
            }
            SetDemandChargeControlsAccess(index);
        }


        private void ratchet1PeriodType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Period type 0 enables the month-count fields; any other choice enables the from/to
            // range instead.
            var _enabled = ratchet1PeriodType.SelectedIndex == 0;
            ratchet1NumOfMonths.Enabled = _enabled;
            labelRatchet1Months.Enabled = _enabled;
            ratchet1From.Enabled = !_enabled;
            ratchet1To.Enabled = !_enabled;
            labelRatchet1to.Enabled = !_enabled;
        }

        private void ratchet2PeriodType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var _enabled = ratchet2PeriodType.SelectedIndex == 0;
            ratchet2NumOfMonths.Enabled = _enabled;
            labelRatchet2Months.Enabled = _enabled;
            ratchet2From.Enabled = !_enabled;
            ratchet2To.Enabled = !_enabled;
            labelRatchet2to.Enabled = !_enabled;
        }

        /// <summary>
        /// While the name is being edited, _isUpdating makes touPeriodActive_EditValueChanged
        /// return early.
        /// </summary>
        private void _demandItemName_Modified(object sender, EventArgs e)
        {
            _isUpdating = true;
        }

        private void _demandItemName_Leave(object sender, EventArgs e)
        {
            _isUpdating = false;

            // On leaving the name box, the header label is updated and the item saved, but only
            // when the label is shown and the view model reports a name change.
            if (LabelNameVisible && ViewModel.ItemNameChanged)
            {
                _labelName.Text = "Demand Charge Item: " + ViewModel.ItemName;
                ViewModel.Save(false);
            }
        }

        private void _demandProratedByDays_EditValueChanged(object sender, EventArgs e)
        {
            // A database null from the editor becomes a plain null. A null value leaves
            // ViewModel.ProratedByDays unchanged; any other value is parsed from its text as an
            // integer.
            if (_demandProratedByDays.EditValue == DBNull.Value)
            {
                _demandProratedByDays.EditValue = null;
            }

            if (_demandProratedByDays.EditValue != null)
            {
                ViewModel.ProratedByDays = Int32.Parse(_demandProratedByDays.EditValue.ToString());
            }
        }

        /// <summary>
        /// Cancelling QueryPopUp stops the editor's drop-down from opening.
        /// </summary>
        private void _demandSeasonFrom_QueryPopUp(object sender, CancelEventArgs e)
        {
            //cancel pop up menu
            e.Cancel = true;
        }

        private void applyDemandCredit_CheckedChanged(object sender, EventArgs e)
        {

            CheckBoxSetForeColor(sender);

        }


        #endregion

        private void touPeriodActive_CheckedChanged(object sender, EventArgs e)
        {

            CheckBoxSetForeColor(sender);

        }

        /// <summary>
        /// Collects the checked period-active boxes among the five, in a fixed order; the count and
        /// the first entry are used by the two handlers below.
        /// </summary>
        private List<CheckEdit> ActiveTouPeriodsCount()
        {
            List<CheckEdit> list = new List<CheckEdit>();
            if (_OnPeakActive.Checked) list.Add(_OnPeakActive);
            if (_OffPeakActive.Checked) list.Add(_OffPeakActive);
            if (_PartPeakActive.Checked) list.Add(_PartPeakActive);
            if (_SuperOffPeakActive.Checked) list.Add(_SuperOffPeakActive);
            if (_SuperOnPeakActive.Checked) list.Add(_SuperOnPeakActive);
            return list;
        }

        private void touPeriodActive_EditValueChanging(object sender, ChangingEventArgs e)
        {
            var _activeTouPeriods = ActiveTouPeriodsCount();
            // Cancels unchecking the box when it is the only active period, so at least one period
            // stays active through user edits.
            if(e.NewValue.Equals(false) && _activeTouPeriods.Count == 1 && sender.Equals(_activeTouPeriods[0]))
            {
                e.Cancel = true;
            }
        }

        private void touPeriodActive_EditValueChanged(object sender, EventArgs e)
        {
            // With fewer than two active periods, the combined TOU-and-max-demand option is forced
            // off and its box disabled; it is re-enabled once two or more are active.
            if (_isUpdating) return;
            var sv = ((CheckEdit)sender).EditValue;
            var _activeTouPeriods = ActiveTouPeriodsCount();
            if (_activeTouPeriods.Count < 2)
            {
                ViewModel.HasTOUandMaxDemand = false;
            }
            _demandHasTOUandMax.Enabled = _activeTouPeriods.Count >= 2;
            
            ((CheckEdit)sender).EditValue = sv;
        }

        private void RateDemandItemView_Load(object sender, EventArgs e)
        {
            panelCover.BringToFront();
        }

        private void tabsTOU_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Marking Ctrl+Tab as an input key lets KeyDown see it instead of focus navigation
            // consuming it. The sender is stored as FocusedControl for
            // xtraTabControlDemandOptions_KeyDown.
            if (e.Control && e.KeyCode == Keys.Tab)
            {
                e.IsInputKey = true;
                FocusedControl = (Control)sender;
            }
        }

        /// <summary>
        /// Moves to the next visible tab page, or the previous one with Shift, wrapping at both
        /// ends and skipping pages whose PageVisible is false. With 4 pages on index 3 and page 0
        /// hidden, moving forward wraps to 0, skips it, and lands on 1.
        /// </summary>
        private void tabControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Tab)
            {
                var tabControl = (XtraTabControl)sender;
                e.Handled = e.SuppressKeyPress = true;//Prevent the key down for use for navigation
                if (tabControl == null) return;

                var z = tabControl.TabPages.Count;
                var index = tabControl.SelectedTabPageIndex;
                do
                {
                    index += e.Shift ? -1 : 1;
                    if (index == -1) index = z - 1;
                    else if (index == z) index = 0;
                }
                while (!tabControl.TabPages[index].PageVisible);
                tabControl.Select();
                tabControl.SelectedTabPageIndex = index;
            }
        }

        private void xtraTabControlDemandOptions_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && (e.KeyCode == Keys.Tab))
            {
                // Moves focus from the stored FocusedControl to the next tab-stop control inside
                // the options tab control, or the previous one with Shift, wrapping around. The
                // key is then marked handled.
                xtraTabControlDemandOptions.SelectNextControl(FocusedControl, !e.Shift, true, true, false);
                e.Handled = e.SuppressKeyPress = true;//Prevent the key down for use for navigation
            }
        }
        /// <summary>
        /// Widens the container and then the form to fit panelMain; these steps only ever grow the
        /// widths and never shrink them.
        /// </summary>
        private void panelMain_Resize(object sender, EventArgs e)
        {
            if (panelMain.Width > Width)
            {
                Width = panelMain.Width;
            }
            if (panelMain.Width > panelContainer.Width)
            {
                panelContainer.Width = panelMain.Width;
            }
            if (panelContainer.Width > Width)
            {
                Width = panelContainer.Width;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container before the base class disposes the
            // control itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
