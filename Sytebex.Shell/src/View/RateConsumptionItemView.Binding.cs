/*
 * Binds one time-of-use period's tier, threshold and charge settings from the view model to the
 * form's controls. It also builds and removes the numbered threshold group panels inside
 * panelThresholds. BindConsumptionTOUViewModel rebinds the simple controls and then creates and
 * binds the threshold groups through BindAllThresholdsToViewModel, AddThresholdGroup and
 * BindThresholdViewModel. It then binds each tier row with BindChargesViewModel and trims surplus
 * groups with DeleteThresholdGroups. The binding methods share suspendCount as a nesting counter,
 * so only the outermost call suspends layout and later hides panelCover. Group controls are found
 * by a name plus a trailing group number, which ControlNumber parses back out, and the selected
 * tab index plus one is cast to TouPeriod.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using GalaSoft.MvvmLight.Command;
using Sytebex.Data.Model;
using Sytebex.Shell.View.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Sytebex.Shell.ViewModel.Rates;
using DevExpress.XtraCharts;

namespace Sytebex.Shell.View
{
    public partial class RateConsumptionItemView : BaseView
    {
        /// <summary>
        /// Rebinds every period-level control to the period shown on tab number index, which is
        /// zero-based. panelCover is shown while the controls are rebound and relaid out, and
        /// chargeBindingInProcess stays raised for the whole rebinding.
        /// </summary>
        private void BindConsumptionTOUViewModel(int index)
        {

            // Cleared again in the finally block, so the flag drops even when a binding step
            // throws.
            chargeBindingInProcess = true;
            panelCover.Visible = true;
            // Nested calls from the threshold methods find suspendCount above zero and only
            // increment it, so layout is suspended once and resumed once, by whichever call brings
            // the count back to zero.
            if (suspendCount == 0) SuspendLayout();
            suspendCount++;
            try
            {

                // Tabs are zero-based but the period keys are one higher: tab 0 selects
                // (TouPeriod)1 and tab 2 selects (TouPeriod)3.
                index++;
                TouPeriod touPeriod = (TouPeriod)index;

                // It's simplest just to remove all the databindings and then 
                // add them back in.
                _radioHasTiers.DataBindings.Clear();
                // The radio's SelectedIndex is bound straight to the integer HasTiers, so radio
                // position and property value must line up. OnPropertyChanged writes each click to
                // the model at once rather than on validation. ResizeForm treats HasTiers == 0 as
                // the tiered layout.
                _radioHasTiers.DataBindings.Add("SelectedIndex", ViewModel.TOUPeriods[touPeriod], "HasTiers", false, DataSourceUpdateMode.OnPropertyChanged);

                _radioHasThresholds.DataBindings.Clear();
                _radioHasThresholds.DataBindings.Add("SelectedIndex", ViewModel.TOUPeriods[touPeriod], "HasThresholds", false, DataSourceUpdateMode.OnPropertyChanged);

                _comboTierSizesUnit.DataBindings.Clear();
                _comboTierSizesUnit.DataBindings.Add("SelectedIndex", ViewModel.TOUPeriods[touPeriod], "TierSizesUnit", false, DataSourceUpdateMode.OnPropertyChanged);

                _comboDenominator.DataBindings.Clear();
                _comboDenominator.DataBindings.Add("SelectedIndex", ViewModel.TOUPeriods[touPeriod], "Denominator", false, DataSourceUpdateMode.OnPropertyChanged);

                _demandTouPeriod.DataBindings.Clear();
                // The lookup's column list is emptied before ViewUtils.BindComboBox runs, so each
                // rebind starts from no columns.
                _demandTouPeriod.Properties.Columns.Clear();
                ViewUtils.BindComboBox(_demandTouPeriod, ViewModel.TOUPeriods[touPeriod], ViewModel.DemandTOUperiods, "DemandTOUperiod", "Value");
                // One drop-down row per demand period, so every choice shows without scrolling.
                _demandTouPeriod.Properties.DropDownRows = ViewModel.DemandTOUperiods.Count;

                editConsumptionCharge.DataBindings.Clear();
                // The value is copied in before the binding is added so the editor shows the
                // period's first charge at once. Charges[0] is also the object tier row 1 binds to
                // in BindChargesViewModel.
                editConsumptionCharge.EditValue = ViewModel.TOUPeriods[touPeriod].Charges[0].ChargeValue;
                editConsumptionCharge.DataBindings.Add("EditValue", ViewModel.TOUPeriods[touPeriod].Charges[0], "ChargeValue", false, DataSourceUpdateMode.OnPropertyChanged);

                // Besides binding, this creates any group panels the period needs beyond those
                // already on the form.
                BindAllThresholdsToViewModel(touPeriod); // bind in the thresholds before the tiers.

                // chargeNumber is one-based: a period with 3 charges binds tier rows 1 to 3 to
                // Charges[0] to Charges[2].
                for (int i = 1; i <= ViewModel.TOUPeriods[touPeriod].Charges.Count; i++)
                {
                    BindChargesViewModel(touPeriod, i);
                }
                // Only when the form holds more than one threshold panel and more panels than this
                // period uses does it reach DeleteThresholdGroups, passing the radio group of the
                // period's last threshold. It runs after the tiers are bound, so the group texts it
                // renumbers are this period's.
                int thresholdsCount = ThresholdsCount();
                if (thresholdsCount > 1 && thresholdsCount > ViewModel.TOUPeriods[touPeriod].ThresholdsCount)
                {
                    // Math.Max keeps the kept group at least 1. For example, a period with 0
                    // thresholds while 3 panels exist passes _radioThreshold1, so groups 2 and 3
                    // are removed. Controls.Find with true searches nested panels too, and [0]
                    // takes the first match.
                    RadioGroup radio = (RadioGroup)Controls.Find("_radioThreshold" + Math.Max(1, ViewModel.TOUPeriods[touPeriod].ThresholdsCount), true)[0];
                    DeleteThresholdGroups(radio);
                }

                // All ten tier rows get their labels refreshed, whatever the period's charge
                // count.
                for (int i = 1; i <= 10; i++)
                    SetConsumptionChargeLabelText(i);
                SetSizeUnitLabels();
                SetChargeControlsAccess(1);
            }
            finally
            {
                // Runs even if binding throws, so the counter stays balanced and the cover is
                // hidden once the outermost call ends.
                suspendCount--;
                if (suspendCount == 0)
                {
                    ResumeLayout();
                    panelCover.Visible = false;
                }
                chargeBindingInProcess = false;
            }

        }

        /// <summary>
        /// Walks the period's thresholds in order, 1 to ThresholdsCount. Whenever the form has
        /// fewer panels than the current number, it appends one before binding. For example, 3
        /// thresholds and 1 panel adds panels 2 and 3. Panels beyond the period's count are left in
        /// place here. When a tab is selected, AddThresholdGroup already binds its new group, so
        /// such a group is bound twice.
        /// </summary>
        private void BindAllThresholdsToViewModel(TouPeriod touPeriod)
        {
            panelCover.Visible = true;
            if (suspendCount == 0) SuspendLayout();
            suspendCount++;

            try
            {
                for (int i = 1; i <= ViewModel.TOUPeriods[touPeriod].ThresholdsCount; i++)
                {
                    // The panel count is read again on each pass because AddThresholdGroup has
                    // just added a panel.
                    if (i > ThresholdsCount())
                    {
                        AddThresholdGroup();
                    }
                    BindThresholdViewModel(touPeriod, i);
                }
            }
            finally
            {
                suspendCount--;
                if (suspendCount == 0)
                {
                    ResumeLayout();
                    panelCover.Visible = false;
                }
            }
        }

        /// <summary>
        /// Binds group thresholdNumber to Thresholds[thresholdNumber - 1], so group 1 uses the
        /// list's first entry. It relabels the group's unit choices and radio option with the
        /// current unit symbols. It then calls the unit combo's change handler directly, so
        /// whatever that handler derives from the selected unit is applied for the newly bound
        /// value.
        /// </summary>
        private void BindThresholdViewModel(TouPeriod touPeriod, int thresholdNumber)
        {
            panelCover.Visible = true;
            if (suspendCount == 0) SuspendLayout();
            suspendCount++;

            try
            {
                ComboBoxEdit comboThresholdUnit = (ComboBoxEdit)Controls.Find("_comboThresholdUnit" + thresholdNumber, true)[0];
                RadioGroup radioThreshold = (RadioGroup)Controls.Find("_radioThreshold" + thresholdNumber, true)[0];

                // Item 0 is the plain consumption unit and item 1 is consumption per demand unit.
                // These positions are what the integer ThresholdUnit, bound to SelectedIndex
                // below, selects between.
                comboThresholdUnit.Properties.Items[0] = ViewModel.ConsumptionUnit.Symbol;
                comboThresholdUnit.Properties.Items[1] = ConsumptionUnitSymbol() + "/" + DemandUnitSymbol();

                comboThresholdUnit.DataBindings.Clear();
                comboThresholdUnit.DataBindings.Add("SelectedIndex", ViewModel.TOUPeriods[touPeriod].Thresholds[thresholdNumber - 1], "ThresholdUnit", false, DataSourceUpdateMode.OnPropertyChanged);

                // Option 0 of the radio reads "for all remaining" plus the unit, and ApplyForAll
                // holds the selected position. EnableThresholdControls enables the value box only
                // at position 1.
                radioThreshold.Properties.Items[0].Description = "for all remaining " + ConsumptionUnitSymbol();
                radioThreshold.DataBindings.Clear();
                radioThreshold.DataBindings.Add("SelectedIndex", ViewModel.TOUPeriods[touPeriod].Thresholds[thresholdNumber - 1], "ApplyForAll", false, DataSourceUpdateMode.OnPropertyChanged);

                System.Windows.Forms.Control editThreshold = (TextEdit)Controls.Find("_editThreshold" + thresholdNumber, true)[0];
                editThreshold.DataBindings.Clear();
                // The threshold value itself is live only when the radio is on position 1, but it
                // stays bound either way.
                editThreshold.DataBindings.Add("EditValue", ViewModel.TOUPeriods[touPeriod].Thresholds[thresholdNumber - 1], "ThresholdValue", false, DataSourceUpdateMode.OnPropertyChanged);

                _comboThresholdUnit_SelectedIndexChanged(comboThresholdUnit, new EventArgs());
            }
            finally
            {
                suspendCount--;
                if (suspendCount == 0)
                {
                    ResumeLayout();
                    panelCover.Visible = false;
                }
            }
        }

        /// <summary>
        /// Binds tier row chargeNumber (1 to 10) to Charges[chargeNumber - 1]. The row has four
        /// editors: group, charge, size and size unit. Each editor is seeded with the model value
        /// before its binding is added. The group editor holds the charge's Threshold number as
        /// text, which TierSizeUnitForGroup, DeleteThresholdGroups and the isGroup helpers read
        /// back as an integer.
        /// </summary>
        private void BindChargesViewModel(TouPeriod touPeriod, int chargeNumber)
        {
            #region binding the viewModel

            tierColumn_Group[chargeNumber - 1].DataBindings.Clear();
            tierColumn_Group[chargeNumber - 1].EditValue = ViewModel.TOUPeriods[touPeriod].Charges[chargeNumber - 1].Threshold;
            tierColumn_Group[chargeNumber - 1].DataBindings.Add("EditValue", ViewModel.TOUPeriods[touPeriod].Charges[chargeNumber - 1], "Threshold", false, DataSourceUpdateMode.OnPropertyChanged);

            tierColumn_Charge[chargeNumber - 1].DataBindings.Clear();
            tierColumn_Charge[chargeNumber - 1].EditValue = ViewModel.TOUPeriods[touPeriod].Charges[chargeNumber - 1].ChargeValue;
            tierColumn_Charge[chargeNumber - 1].DataBindings.Add("EditValue", ViewModel.TOUPeriods[touPeriod].Charges[chargeNumber - 1], "ChargeValue", false, DataSourceUpdateMode.OnPropertyChanged);

            tierColumn_Size[chargeNumber - 1].DataBindings.Clear();
            tierColumn_Size[chargeNumber - 1].EditValue = ViewModel.TOUPeriods[touPeriod].Charges[chargeNumber - 1].SizeValue;
            tierColumn_Size[chargeNumber - 1].DataBindings.Add("EditValue", ViewModel.TOUPeriods[touPeriod].Charges[chargeNumber - 1], "SizeValue", false, DataSourceUpdateMode.OnPropertyChanged);
            
            tierColumn_Unit[chargeNumber - 1].DataBindings.Clear();
            tierColumn_Unit[chargeNumber - 1].EditValue = ViewModel.TOUPeriods[touPeriod].Charges[chargeNumber - 1].SizeUnit;
            tierColumn_Unit[chargeNumber - 1].DataBindings.Add("EditValue", ViewModel.TOUPeriods[touPeriod].Charges[chargeNumber - 1], "SizeUnit", false, DataSourceUpdateMode.OnPropertyChanged);

            #endregion // binding the viewModel
        }


        /// <summary>
        /// Places the three charge panels below the questions panel, with a 5-pixel gap scaled for
        /// display density. When the thresholds panel is showing, the panels go below it as well.
        /// For example, a 120-pixel questions panel at a scaling factor of 1.25 gives 120 +
        /// floor(6.25) = 126. With an 80-pixel thresholds panel that becomes 206. With no tab
        /// selected, nothing moves.
        /// </summary>
        private void AdjustTieredChargesPanel()
        {
            #region adjust tiered charges down if threshold panel is not visible

            // Calculated from the tabs top down, so the later sections are
            // immune to changes in the height of the upper sections.

            if (tabsTOU.SelectedTabPageIndex == -1)
                return;

            TouPeriod SelectedTouPeriod = (TouPeriod)(tabsTOU.SelectedTabPageIndex + 1);

            int Movement = panelConsumptionQuestions.Height + (int)Math.Floor(5 * ViewUtils.DisplayScalingFactor());

            // The ViewModel null check comes first so the later terms never read from a null
            // model.
            if (ViewModel != null &&
                ViewModel.Utility.AllowThresholds &&
                ViewModel.TOUPeriods.Count > 0 &&
                SelectedTouPeriod > 0 &&
                ViewModel.TOUPeriods[SelectedTouPeriod].HasThresholds == 0)
            {
                // HasThresholds 0 is the state in which tier rows belong to threshold groups
                // (SetSizeUnitLabels reads group units then). Only then is room left for the
                // threshold panel, and only if the utility allows thresholds.
                Movement += panelThresholds.Height;
            }

            panelGroupCharges.Top = Movement;
            panelTieredCharges.Top = Movement;
            panelGroupCover.Top = Movement;
            #endregion // adjust tiered charges down if threshold panel is not visible
        }

        /// <summary>
        /// Sets panelMain and the form height from the selected period's layout, plus a 50-pixel
        /// scaled margin. With HasTiers 0 the height runs to the bottom of the tiered panel. For
        /// example, options 60 + top 206 + tiered height 300 + 50 gives 616 at scale 1. Otherwise
        /// it is options plus questions plus 50. The name panel's height is added when the name
        /// label is visible.
        /// </summary>
        private void ResizeForm()
        {
            #region resize panelMain and the entire form

            if (tabsTOU.SelectedTabPageIndex == -1)
                return;
            TouPeriod SelectedTouPeriod = (TouPeriod)(tabsTOU.SelectedTabPageIndex + 1);

            // Must run first because the tiered height below reads panelTieredCharges.Top, which
            // this call sets.
            AdjustTieredChargesPanel();

            int minHeight;
            if (ViewModel != null &&
                ViewModel.TOUPeriods.Count > 0 &&
                SelectedTouPeriod > 0 &&
                ViewModel.TOUPeriods[SelectedTouPeriod].HasTiers == 0)
            {
                // tiered charges
                minHeight = panelConsumptionOptions.Height + panelTieredCharges.Top + panelTieredCharges.Height + (int)Math.Floor(50 * ViewUtils.DisplayScalingFactor());
            }
            else
            {
                // standard charges
                minHeight = panelConsumptionOptions.Height + panelConsumptionQuestions.Height + (int)Math.Floor(50 * ViewUtils.DisplayScalingFactor());
            }
            panelMain.Height = minHeight;
            Height = LabelNameVisible ? minHeight + panelName.Height : minHeight;
            #endregion // resize panelMain
        }

        /// <summary>
        /// Returns the displayed unit of the threshold group named in row Index's group editor. For
        /// example, a row showing "2" reads _comboThresholdUnit2. It returns an empty string when
        /// no control with that name exists. int.Parse throws if the group editor's text is not a
        /// whole number.
        /// </summary>
        private string TierSizeUnitForGroup(int Index)
        {
            int GroupNumber = int.Parse(tierColumn_Group[Index - 1].Text);
            System.Windows.Forms.Control[] comboGroupThresholdUnit = Controls.Find("_comboThresholdUnit" + GroupNumber, true);
            if (comboGroupThresholdUnit == null || comboGroupThresholdUnit.Count() == 0)
                return "";
            return ((ComboBoxEdit)comboGroupThresholdUnit[0]).Text;
        }

        /// <summary>
        /// Sets the size-unit label on each of the ten tier rows. When thresholds are in use (radio
        /// position 0), each row shows its own group's unit and the second label is hidden. When
        /// the tier size unit is position 2, both units are shown, with a filled marker on the
        /// row's chosen one. In the other cases every row shows the single unit chosen before the
        /// loop.
        /// </summary>
        private void SetSizeUnitLabels()
        {
            string ConsumptionUnit = ConsumptionUnitSymbol();
            // Despite its name, this holds the ratio of the consumption unit to the demand unit,
            // the same text BindThresholdViewModel puts in unit item 1.
            string DemandUnit = ConsumptionUnitSymbol() + "/" + DemandUnitSymbol();

            string UnitLabel = ConsumptionUnit;
            if (_comboTierSizesUnit.SelectedIndex == 1)
            {
                UnitLabel = DemandUnit;
            }

            for (int i = 1; i <= 10; i++)
            {
                if (_radioHasThresholds.SelectedIndex == 0)
                {
                    // Reassigned on every row here, so one group's unit never carries into the
                    // next row.
                    UnitLabel = TierSizeUnitForGroup(i);
                    tierColumnLabel_Size2[i - 1].Visible = false;
                }
                else if (_comboTierSizesUnit.SelectedIndex == 2)
                {
                    // A size unit of "0" marks the ratio label as chosen and the plain consumption
                    // label as unchosen. Any other value reverses the markers.
                    if (tierColumn_Unit[i - 1].EditValue.ToString() == "0")
                    {
                        UnitLabel = "● " + DemandUnit;
                        tierColumnLabel_Size2[i - 1].Text = "o " + (ConsumptionUnit);
                    }
                    else
                    {
                        UnitLabel = "o " + DemandUnit;
                        tierColumnLabel_Size2[i - 1].Text = "● " + (ConsumptionUnit);
                    }
                    tierColumnLabel_Size2[i - 1].Visible = true;
                }
                else
                {
                    tierColumnLabel_Size2[i - 1].Visible = false;
                }

                tierColumnLabel_Size[i - 1].Text = UnitLabel;

            }
        }

        /// <summary>
        /// Returns the number formed by the trailing digits of the control's name, or -1 when the
        /// name ends in a non-digit. Tracing "_radioThreshold12": i = 1 reads '2' and i = 2 reads
        /// '1', then i = 3 reads 'd' and breaks. The decrement leaves i = 2, so "12" is parsed and
        /// 12 is returned.
        /// </summary>
        private int ControlNumber(Object sender)
        {
            #region Control Number
            int i, CharsInName, N;
            System.Windows.Forms.Control crlSender = (System.Windows.Forms.Control)sender;
            for (i = 1; i < crlSender.Name.Length; i++)
            {
                if (!int.TryParse(crlSender.Name.Substring(crlSender.Name.Length-i, 1), out N))
                {
                    break;
                }
            }
            // The loop stops one past the last digit it accepted, so i is stepped back to the
            // count of trailing digits.
            i--;
            if (i < 1)
            {
                return -1;
            }
            else
            {
                N = int.Parse(crlSender.Name.Substring(crlSender.Name.Length - i, i));
                return N;
            }
            #endregion // Control Number
        }

        /// <summary>
        /// Keeps threshold groups 1 to the sender's trailing number and removes every
        /// higher-numbered group panel. For each removed group it moves the tier rows in that group
        /// down one group number, in both the editor text and the model. It then shrinks
        /// panelThresholds, resizes the form and lowers the period's ThresholdsCount. It does
        /// nothing when the sender's name has no trailing number or no tab is selected.
        /// </summary>
        private void DeleteThresholdGroups(Object sender)
        {
            #region discard all threshold panels/groups above the group of the current element

            int GroupNumber = ControlNumber(sender);
            if (GroupNumber < 1)
            {
                return;
            }

            if (tabsTOU.SelectedTabPageIndex < 0)
                return;
            TouPeriod thisTOUPeriod = (TouPeriod)(tabsTOU.SelectedTabPageIndex + 1);

            int i = 0;
            // i is not advanced after a removal because the next child control slides into
            // position i.
            while (i < panelThresholds.Controls.Count)
            {
                if (panelThresholds.Controls[i].Name.Contains("panelThreshold"))
                {
                    int GroupNo = ControlNumber(panelThresholds.Controls[i]);
                    if (GroupNo > GroupNumber)
                    {
                        Panel thisPanel = (Panel)panelThresholds.Controls[i];

                        ComboBoxEdit comboGroupThresholdUnit = (ComboBoxEdit)Controls.Find("_comboThresholdUnit" + GroupNo, true)[0];
                        RadioGroup radioThreshold = (RadioGroup)Controls.Find("_radioThreshold" + GroupNo, true)[0];

                        // Detaches the handlers AddThresholdGroup attached before the controls are
                        // disposed.
                        comboGroupThresholdUnit.SelectedIndexChanged -= new EventHandler(_comboThresholdUnit_SelectedIndexChanged);
                        radioThreshold.SelectedIndexChanged -= new EventHandler(_radioThreshold1_SelectedIndexChanged);

                        thisPanel.Visible = false;
                        // Each of the ten rows still assigned to the removed group moves to the
                        // next lower group. The model's Charges[j - 1].Threshold is set to the
                        // same number so the view and model agree.
                        for (int j = 10; j > 0; j--)
                        {
                            TextEdit TextEditGroup = tierColumn_Group[j - 1];
                            if (TextEditGroup.Text == GroupNo.ToString())
                            {
                                TextEditGroup.Text = (GroupNo-1).ToString();

                                #region updating viewModel

                                ViewModel.TOUPeriods[thisTOUPeriod].Charges[j - 1].Threshold = GroupNo - 1;

                                #endregion
                            }
                        }
                        panelThresholds.Controls.Remove(thisPanel);
                        thisPanel.Dispose();
                    }
                    else
                    {
                        i++;
                    }
                }
                else
                {
                    i++;
                }
            }
            // Same height rule as AddThresholdGroup: kept panels stacked, top margin above and
            // below, plus one pixel. For example, 2 panels of 30 with a top of 4 give 60 + 8 + 1 =
            // 69.
            panelThresholds.Height = GroupNumber * panelThreshold1.Height + panelThreshold1.Top * 2 + 1;
            ResizeForm();


            // Only lowers the count and never raises it.
            if (ViewModel.TOUPeriods[thisTOUPeriod].ThresholdsCount > GroupNumber)
            {
                ViewModel.TOUPeriods[thisTOUPeriod].ThresholdsCount = GroupNumber;
            }

            #endregion // discard all threshold panels/groups above selected one
        }

        /// <summary>
        /// Enables the threshold value box and its two labels for the sender's group only when the
        /// group's radio is on position 1. Position 0 means the group applies to all remaining
        /// consumption.
        /// </summary>
        private void EnableThresholdControls(Object sender)
        {
            #region Enable/Disable Controls Of Threshold
            int GroupNumber = ControlNumber(sender);
            RadioGroup radioThreshold = (RadioGroup)Controls.Find("_radioThreshold" + GroupNumber, true)[0];
            System.Windows.Forms.Control editThreshold = Controls.Find("_editThreshold" + GroupNumber, true)[0];
            System.Windows.Forms.Control label3Threshold = Controls.Find("label3Threshold" + GroupNumber, true)[0];
            System.Windows.Forms.Control label4Threshold = Controls.Find("label4Threshold" + GroupNumber, true)[0];
            editThreshold.Enabled = radioThreshold.SelectedIndex == 1;
            label3Threshold.Enabled = radioThreshold.SelectedIndex == 1;
            label4Threshold.Enabled = radioThreshold.SelectedIndex == 1;
            #endregion // Enable/Disable Controls Of Threshold
        }


        /// <summary>
        /// Counts the children of panelThresholds whose names contain "panelThreshold", whether or
        /// not they are visible. Other children of the panel are ignored.
        /// </summary>
        private int ThresholdsCount()
        {
            #region count created thresholds

            int thresholdsCount = 0;
            for (int i = 0; i < panelThresholds.Controls.Count; i++)
            {
                if (panelThresholds.Controls[i].Name.Contains("panelThreshold"))
                {
                    thresholdsCount++;
                }
            }
            return thresholdsCount;
            #endregion // count created thresholds
        }

        /// <summary>
        /// Appends the next threshold group, up to five, by copying the layout of group 1's
        /// designer controls. Each new control gets the group number as its name suffix so
        /// Controls.Find and ControlNumber can reach it. It then grows panelThresholds, resizes the
        /// form, raises the period's ThresholdsCount if needed and binds the new group.
        /// </summary>
        private void AddThresholdGroup()
        {
            panelCover.Visible = true;
            if (suspendCount == 0) SuspendLayout();
            suspendCount++;

            try
            {
                int NewThresholdsCount = ThresholdsCount() + 1;
                // Returning inside try still runs the finally block, so the counter stays balanced
                // when the five-group limit is reached.
                if (NewThresholdsCount > 5)
                    return;

                Panel panelNewThreshold = new Panel()
                {
                    Name = "panelThreshold" + NewThresholdsCount,
                    Width = panelThreshold1.Width,
                    Height = panelThreshold1.Height,
                    Left = panelThreshold1.Left,
                    Top = (NewThresholdsCount - 1) * panelThreshold1.Height + panelThreshold1.Top,
                    Visible = false
                };

                LabelControl label1New = new LabelControl();
                label1New.Left = labelThreshold1.Left;
                label1New.Top = labelThreshold1.Top;
                label1New.Text = "Group" + NewThresholdsCount + "'s";
                panelNewThreshold.Controls.Add(label1New);

                ComboBoxEdit comboNewThresholdUnit = new ComboBoxEdit()
                {
                    Name = "_comboThresholdUnit" + NewThresholdsCount,
                    Left = _comboThresholdUnit1.Left,
                    Top = _comboThresholdUnit1.Top,
                    Width = _comboThresholdUnit1.Width,
                    Height = _comboThresholdUnit1.Height,
                };
                // Copies the choices as text from group 1. BindThresholdViewModel later rewrites
                // items 0 and 1 with the current unit symbols.
                for (int i = 0; i < _comboThresholdUnit1.Properties.Items.Count; i++)
                {
                    comboNewThresholdUnit.Properties.Items.Add(_comboThresholdUnit1.Properties.Items[i].ToString());
                }
                comboNewThresholdUnit.SelectedIndex = 0;
                comboNewThresholdUnit.SelectedIndexChanged += new EventHandler(_comboThresholdUnit_SelectedIndexChanged);
                panelNewThreshold.Controls.Add(comboNewThresholdUnit);
                // Tab order runs group by group: group 2's combo, radio and value box get 31, 32
                // and 33.
                comboNewThresholdUnit.TabIndex = NewThresholdsCount * 10 + 11;

                LabelControl label2New = new LabelControl();
                label2New.Left = labelThreshold2.Left;
                label2New.Top = labelThreshold2.Top;
                label2New.Text = labelThreshold2.Text;
                panelNewThreshold.Controls.Add(label2New);

                RadioGroup radioThresholdNew = new RadioGroup()
                {
                    Name = "_radioThreshold" + NewThresholdsCount,
                    TabStop = true,
                };
                radioThresholdNew.Properties.BeginInit();
                radioThresholdNew.Properties.Appearance.BackColor = _radioThreshold1.Properties.Appearance.BackColor;
                radioThresholdNew.Properties.Appearance.Options.UseBackColor = true;
                radioThresholdNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

                // see bug: http://www.devexpress.com/Support/Center/Question/Resolver?id=D2342F00-622B-47D4-9510-AB0E63E8CF0F
                radioThresholdNew.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(_radioThreshold1.Properties.Items[0].Value, _radioThreshold1.Properties.Items[0].Description));
                // Both options keep group 1's values and descriptions, so SelectedIndex maps onto
                // ApplyForAll the same way in every group.
                radioThresholdNew.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(_radioThreshold1.Properties.Items[1].Value, _radioThreshold1.Properties.Items[1].Description));

                radioThresholdNew.SelectedIndexChanged += new EventHandler(_radioThreshold1_SelectedIndexChanged);
                radioThresholdNew.Left = _radioThreshold1.Left;
                radioThresholdNew.Top = _radioThreshold1.Top;
                radioThresholdNew.Width = _radioThreshold1.Width;
                radioThresholdNew.Height = _radioThreshold1.Height;
                radioThresholdNew.Properties.EndInit();
                panelNewThreshold.Controls.Add(radioThresholdNew);
                radioThresholdNew.TabIndex = NewThresholdsCount * 10 + 12;
                radioThresholdNew.SendToBack();

                // The fifth and last group cannot take a threshold value, so it can only apply to
                // all remaining consumption.
                if (NewThresholdsCount == 5)
                {
                    radioThresholdNew.Properties.Items[1].Enabled = false;
                }

                TextEdit editThresholdNew = new TextEdit();
                editThresholdNew.Name = "_editThreshold" + NewThresholdsCount;
                editThresholdNew.Left = _editThreshold1.Left;
                editThresholdNew.Top = _editThreshold1.Top;
                editThresholdNew.Width = _editThreshold1.Width;
                editThresholdNew.Height = _editThreshold1.Height;
                // The value box and both labels start disabled, and EnableThresholdControls turns
                // them on when the radio moves to position 1.
                editThresholdNew.Enabled = false;
                panelNewThreshold.Controls.Add(editThresholdNew);
                editThresholdNew.Properties.BeginInit();
                editThresholdNew.Properties.Appearance.Options.UseTextOptions = true;
                editThresholdNew.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                editThresholdNew.Properties.DisplayFormat.FormatType = FormatType.Numeric;
                // "n0" display, edit format and mask limit the threshold to whole numbers shown
                // with group separators, starting at decimal zero.
                editThresholdNew.Properties.DisplayFormat.FormatString = "n0";
                editThresholdNew.Properties.EditFormat.FormatType = FormatType.Numeric;
                editThresholdNew.Properties.EditFormat.FormatString = "n0";
                editThresholdNew.Properties.Mask.MaskType = MaskType.Numeric;
                editThresholdNew.Properties.Mask.EditMask = "n0";
                editThresholdNew.EditValue = (decimal)(0);
                editThresholdNew.TabIndex = NewThresholdsCount * 10 + 13;
                editThresholdNew.Properties.EndInit();
                editThresholdNew.BringToFront();

                LabelControl label3New = new LabelControl();
                label3New.Name = "label3Threshold" + NewThresholdsCount;
                label3New.Left = label3Threshold1.Left;
                label3New.Top = label3Threshold1.Top;
                // Takes the ratio unit text from the new combo at the time of creation.
                label3New.Text = comboNewThresholdUnit.Properties.Items[1].ToString();
                label3New.Enabled = false;
                panelNewThreshold.Controls.Add(label3New);

                LabelControl label4New = new LabelControl();
                label4New.Name = "label4Threshold" + NewThresholdsCount;
                // Placed to the right of label3, with a 6-pixel scaled gap.
                label4New.Left = label3New.Left + label3New.Width + (int)Math.Floor(6 * ViewUtils.DisplayScalingFactor());
                label4New.Top = label3New.Top;
                label4New.Text = label4Threshold1.Text;
                label4New.Enabled = false;
                panelNewThreshold.Controls.Add(label4New);

                int thresholdsHeight = NewThresholdsCount * panelThreshold1.Height + panelThreshold1.Top * 2 + 1;
                // This is the same offset AdjustTieredChargesPanel gives when the thresholds panel
                // is shown.
                int p = panelConsumptionQuestions.Height + thresholdsHeight + (int)Math.Floor(5 * ViewUtils.DisplayScalingFactor());
                panelTieredCharges.Top = p;
                panelGroupCharges.Top = p;
                panelGroupCover.Top = p;

                panelThresholds.Height = thresholdsHeight;

                panelThresholds.Controls.Add(panelNewThreshold);
                panelNewThreshold.Visible = true;
                // ResizeForm calls AdjustTieredChargesPanel, which recomputes the panel tops just
                // set. When the period's HasThresholds is not 0, the thresholds height is dropped
                // again.
                ResizeForm();

                #region updating viewModel

                // The model is updated and bound only when a tab is selected. Otherwise the panel
                // exists on screen without a threshold behind it.
                if (tabsTOU.SelectedTabPageIndex >= 0)
                {
                    TouPeriod selectedTouPeriod = (TouPeriod)(tabsTOU.SelectedTabPageIndex + 1);
                    if (ViewModel.TOUPeriods[selectedTouPeriod].ThresholdsCount < NewThresholdsCount)
                    {
                        ViewModel.TOUPeriods[selectedTouPeriod].ThresholdsCount = NewThresholdsCount;
                    }
                    BindThresholdViewModel(selectedTouPeriod, NewThresholdsCount);
                }

                #endregion

            }
            finally
            {
                suspendCount--;
                if (suspendCount == 0)
                {
                    ResumeLayout();
                    panelCover.Visible = false;
                }
            }
        }

        /// <summary>
        /// Row 1 is always first. When thresholds are in use, a later row is first when its group
        /// number is higher than the row above. For example, groups 1, 1, 2 make row 3 first and
        /// row 2 not. Without thresholds, only row 1 is first.
        /// </summary>
        private bool isGroupFirstRow(int index)
        // Returns true if this group is the first row of its group
        {
            bool isFirstGroupRow = (index == 1);
            if (_radioHasThresholds.SelectedIndex == 0 && index > 1)
            {
                int thisGroup = int.Parse(tierColumn_Group[index - 2].Text);
                isFirstGroupRow = int.Parse(tierColumn_Group[index - 1].Text) > thisGroup;
            }
            return isFirstGroupRow;
        }

        /// <summary>
        /// With sizes 5, 0, 0 in one group, row 2 is the first zero-size row and row 3 is not.
        /// Without thresholds, every row counts as group 1. A zero-size row that starts a new group
        /// still counts as first.
        /// </summary>
        private bool isGroupFirstZero(int index)
        // returns true if this group is the first row of its group AND the size is zero
        {
            bool isFirstZeroRow = (double.Parse(tierColumn_Size[index - 1].Text) == 0);
            if (isFirstZeroRow && index > 1)
            {
                int thisGroup = 1;
                int previousGroup = 1;
                if (_radioHasThresholds.SelectedIndex == 0)
                {
                    thisGroup = int.Parse(tierColumn_Group[index - 1].Text);
                    previousGroup = int.Parse(tierColumn_Group[index - 2].Text);
                }
                if (double.Parse(tierColumn_Size[index - 2].Text) == 0 && thisGroup == previousGroup)
                {
                    isFirstZeroRow = false;
                }
            }
            return isFirstZeroRow;
        }

        /// <summary>
        /// Row 1 is never after a zero. With sizes 0 and 4 in rows 2 and 3 of the same group, row 3
        /// returns true. If row 3 is in the next group it returns false. Without thresholds, all
        /// rows share group 1.
        /// </summary>
        private bool isGroupAfterZero(int index)
        // returns true if the previous row belongs to the same group AND its size is zero
        {
            bool isAfterZeroRow = (index > 1);
            if (isAfterZeroRow)
            {
                if (double.Parse(tierColumn_Size[index - 2].Text) == 0)
                {
                    int thisGroup = 1;
                    int previousGroup = 1;
                    if (_radioHasThresholds.SelectedIndex == 0)
                    {
                        thisGroup = int.Parse(tierColumn_Group[index - 1].Text);
                        previousGroup = int.Parse(tierColumn_Group[index - 2].Text);
                    }
                    if (thisGroup != previousGroup)
                    {
                        isAfterZeroRow = false;
                    }
                }
                else
                {
                    isAfterZeroRow = false;
                }
            }
            return isAfterZeroRow;
        }

    }
}
