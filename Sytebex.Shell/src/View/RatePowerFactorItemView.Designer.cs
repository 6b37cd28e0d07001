using DevExpress.XtraEditors;
using Sytebex.Shell.ViewModel.Rates;

namespace Sytebex.Shell.View
{
    partial class RatePowerFactorItemView
    {
        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region "PF items"
        private void _opt2Cond3Active_CheckedChanged(object sender, System.EventArgs e)
        {
            ViewModel.Opt2Cond3Active = _opt2Cond3Active.Checked;
            CheckBoxSetForeColor(sender);

            //Condition option
            if (ViewModel.Opt2Cond3Active)
            {
                ViewModel.Opt2Cond1Active = false;
                ViewModel.Opt2Cond2Active = false;
                ViewModel.Opt2Cond3Active = true;
            }
        }

        private void _opt2Calc1Active_CheckedChanged(object sender, System.EventArgs e)
        {
            ViewModel.Opt2Calc1Active = _opt2Calc1Active.Checked;
            CheckBoxSetForeColor(sender);
            PFlabel8.ForeColor = _opt2Calc1Active.ForeColor;

            PFpanel3.Enabled = _opt2Calc1Active.Checked;

            if (ViewModel.Opt2Calc1Active || ViewModel.Opt2Calc2Active)
            {
                ViewModel.Opt2Calc3Active = false;
            }
        }

        private void _opt2Calc2Active_CheckedChanged(object sender, System.EventArgs e)
        {
            ViewModel.Opt2Calc2Active = _opt2Calc2Active.Checked;
            CheckBoxSetForeColor(sender);
            PFlabel15.ForeColor = _opt2Calc2Active.ForeColor;

            _opt2Calc2Value1.Enabled = _opt2Calc2Active.Checked;
            _penaltyOption.Enabled = _opt2Calc2Active.Checked;

            if (ViewModel.Opt2Calc1Active || ViewModel.Opt2Calc2Active)
            {
                ViewModel.Opt2Calc3Active = false;
            }
        }

        private void _opt2Calc1Value1Active_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBoxSetForeColor(sender);
            _opt2Calc1Value1d1.Enabled = _opt2Calc1Value1Active.Checked;
            _opt2Calc1Value1d2.Enabled = _opt2Calc1Value1Active.Checked;

            PFlabel9d1.ForeColor = _opt2Calc1Value1Active.ForeColor;
            PFlabel9d2.ForeColor = _opt2Calc1Value1Active.ForeColor;
        }

        private void _opt2Calc1Value2Active_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBoxSetForeColor(sender);
            _opt2Calc1Value2d1.Enabled = _opt2Calc1Value2Active.Checked;
            _opt2Calc1Value2d2.Enabled = _opt2Calc1Value2Active.Checked;

            PFlabel10d1.ForeColor = _opt2Calc1Value2Active.ForeColor;
            PFlabel10d2.ForeColor = _opt2Calc1Value2Active.ForeColor;
        }

        private void _opt2Calc1Value3Active_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBoxSetForeColor(sender);
            _opt2Calc1Value3.Enabled = _opt2Calc1Value3Active.Checked;

            PFlabel11.ForeColor = _opt2Calc1Value3Active.ForeColor;
        }

        private void _opt2Calc1Value4Active_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBoxSetForeColor(sender);
            _opt2Calc1Value4d1.Enabled = _opt2Calc1Value4Active.Checked;

            PFlabel12.ForeColor = _opt2Calc1Value4Active.ForeColor;

            _opt2Calc1Value4d2.Enabled = _opt2Calc1Value4Active.Checked;

            PFlabel13.ForeColor = _opt2Calc1Value4Active.ForeColor;
        }

        #endregion 

        #region "PF grids"
        private void ClearPFtabControls(int fromIndex)
        {
            if (validatingPFtabControls) return;

            validatingPFtabControls = true;

            try
            {

                for (int a = fromIndex; a <= 15; a++)
                {
                    ViewModel.TableCharges[a - 1].Value1 = 0;
                    ViewModel.TableCharges[a - 1].Value2 = 0;
                    ViewModel.TableCharges[a - 1].Value3 = 0;

                    EnablePFtabControls(a, false);
                }
            }
            finally
            {
                validatingPFtabControls = false;
            }
        }

        private void EnablePFtabControls(int index, bool enable)
        {
            for (int i = 1; i <= 3; i++)
                this.Controls.Find("PFtabEdit" + i.ToString() + "_" + index.ToString(), true)[0].Enabled = enable;

            for (int i = 1; i <= 4; i++)
                this.Controls.Find("PFtabLabel" + i.ToString() + "_" + index.ToString(), true)[0].Enabled = enable;
        }

        private void RowValuesAreOutOfRange(double valueHigh, double valueLow, int index, out bool valHiValid, out bool valLoValid)
        {

            //If both values are zero, the values are invalid
            if (valueHigh == 0 && valueLow == 0)
            {
                valHiValid = false;
                valLoValid = false;

                return;
            }

            //If high value is less than low value, the values are invalid
            if (valueHigh < valueLow)
            {
                valHiValid = false;
                valLoValid = false;

                return;
            }

            TextEdit lowEditValue = (TextEdit)this.Controls.Find("PFtabEdit1_" + index.ToString(), true)[0];
            TextEdit highEditValue = (TextEdit)this.Controls.Find("PFtabEdit2_" + index.ToString(), true)[0];

            double lowValue = double.Parse(lowEditValue.EditValue.ToString());
            double highValue = double.Parse(highEditValue.EditValue.ToString());

            //If the high and low values are zero, then everything is valid
            if (highValue == 0 && lowValue == 0)
            {
                valHiValid = true;
                valLoValid = true;

                return;
            }

            //The value pair is not between the two columns, the values are valid
            if (valueHigh < highValue || valueLow > lowValue)
            {
                valHiValid = true;
                valLoValid = true;

                return;
            }

            //The values are within the two columns
            valHiValid = (valueHigh < highValue || valueHigh > lowValue);
            valLoValid = ((valueHigh < highValue && valueLow < highValue) || (valueHigh > lowValue && valueLow > lowValue));
        }

        /// <summary>
        /// Validation of the value range in the PF grid
        /// </summary>
        /// <param name="index"></param>
        /// <returns>true is valid, false is invalid</returns>
        private bool ValidatePFtabEditValue(int index)
        {
            TextEdit textInput = (TextEdit)this.Controls.Find("PFtabEdit1_" + index.ToString(), true)[0];
            double highValue = double.Parse(textInput.EditValue.ToString());

            TextEdit textInput2 = (TextEdit)this.Controls.Find("PFtabEdit2_" + index.ToString(), true)[0];
            double lowValue = double.Parse(textInput2.EditValue.ToString());

            bool highValueValid = true;
            bool lowValueValid = true;

            for (int i = 1; i <= 15; i++)
            {
                bool hiValid = true;
                bool loValid = true;

                if (i != index)
                    RowValuesAreOutOfRange(highValue, lowValue, i, out  hiValid, out  loValid);

                if (!hiValid) highValueValid = false;
                if (!loValid) lowValueValid = false;
            }

            if (highValueValid || (highValue == 0 && lowValue == 0))
                textInput.ForeColor = System.Drawing.SystemColors.WindowText;
            else
                textInput.ForeColor = System.Drawing.Color.Red;

            if (lowValueValid || (highValue == 0 && lowValue == 0))
                textInput2.ForeColor = System.Drawing.SystemColors.WindowText;
            else
                textInput2.ForeColor = System.Drawing.Color.Red;

            return highValueValid && lowValueValid;
        }
        private void PFtabEdit1_EditValueChanged(object sender, System.EventArgs e)
        {
            if (validatingPFtabControls) return;
            if (!((TextEdit)sender).IsModified) return;

            int number = ControlNumber(sender);

            bool hightValueValid = ValidatePFtabEditValue(number);

            if (number < 15)
            {
                if (hightValueValid)
                {
                    EnablePFtabControls(number + 1, true);
                    ValidatePFtabEditValue(number + 1);
                }
                else
                {
                    ClearPFtabControls(number + 1);
                }
            }

        }

        private void PFlabel1_Click(object sender, System.EventArgs e)
        {
            PFradioOption1.EditValue = 0;
        }

        private void PFlabel3_Click(object sender, System.EventArgs e)
        {
            PFradioOption1.EditValue = 1;
        }
        #endregion

        private void _penaltyOption_EnabledChanged(object sender, System.EventArgs e)
        {
            if (!_penaltyOption.Enabled)
            {
                penaltyOptionSelectedIndex = _penaltyOption.SelectedIndex;
                _penaltyOption.SelectedIndex = -1;
            }
            else
            {
                _penaltyOption.SelectedIndex = penaltyOptionSelectedIndex;
            }
        }

        private void _independedVariable_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_independedVariable.SelectedIndex == 0) //Power factor
            {
                for (int a = 1; a <= 15; a++)
                {
                    ((LabelControl)PFtabPanel.Controls.Find("PFtabLabel2_" + a.ToString(), true)[0]).Text = "≥   PF   ≥";

                    TextEdit te = (TextEdit)PFtabPanel.Controls.Find("PFtabEdit1_" + a.ToString(), true)[0];
                    te.Properties.DisplayFormat.FormatString = "p1";
                    te.Properties.EditFormat.FormatString = "p1";
                    te.Properties.Mask.EditMask = "p1";

                    TextEdit te2 = (TextEdit)PFtabPanel.Controls.Find("PFtabEdit2_" + a.ToString(), true)[0];
                    te2.Properties.DisplayFormat.FormatString = "p1";
                    te2.Properties.EditFormat.FormatString = "p1";
                    te2.Properties.Mask.EditMask = "p1";

                }
            }
            else
            {
                for (int a = 1; a <= 15; a++)
                {
                    ((LabelControl)PFtabPanel.Controls.Find("PFtabLabel2_" + a.ToString(), true)[0]).Text = "≥  kVAr  ≥";

                    TextEdit te = (TextEdit)PFtabPanel.Controls.Find("PFtabEdit1_" + a.ToString(), true)[0];
                    te.Properties.DisplayFormat.FormatString = "n0";
                    te.Properties.EditFormat.FormatString = "n0";
                    te.Properties.Mask.EditMask = "n0";

                    TextEdit te2 = (TextEdit)PFtabPanel.Controls.Find("PFtabEdit2_" + a.ToString(), true)[0];
                    te2.Properties.DisplayFormat.FormatString = "n0";
                    te2.Properties.EditFormat.FormatString = "n0";
                    te2.Properties.Mask.EditMask = "n0";

                }
            }
        }

        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            //If we are on the tab page items
            if (xtraTabControl1.SelectedTabPageIndex == 1)
            {
                for (int a = 2; a <= 15; a++)
                {
                    if (ValidatePFtabEditValue(a - 1))
                    {
                        EnablePFtabControls(a, true);
                    }
                    else
                    {
                        EnablePFtabControls(a, false);
                    }
                }
            }
        }

        /// <summary>
        /// Allow cntl+tab for each page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xtraTabControl1_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            if (e.Control && e.KeyCode == System.Windows.Forms.Keys.Tab)
            {
                e.IsInputKey = true;
            }
        }

        private void xtraTabControl1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == System.Windows.Forms.Keys.Tab)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;

                int pageCount = xtraTabControl1.TabPages.Count;
                int nextPageIndex = xtraTabControl1.SelectedTabPageIndex;
                do
                {
                    nextPageIndex += e.Shift ? -1 : 1;
                    if (nextPageIndex == -1)
                        nextPageIndex = pageCount - 1;

                    else if (nextPageIndex == pageCount)
                        nextPageIndex = 0;

                } while (!xtraTabControl1.TabPages[nextPageIndex].PageVisible);

                xtraTabControl1.Select();
                xtraTabControl1.SelectedTabPageIndex = nextPageIndex;

            }
        }

        private void _opt2Calc3Active_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBoxSetForeColor(sender);

        }
    }
}
