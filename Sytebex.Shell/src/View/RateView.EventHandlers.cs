/*
 * Event handlers for the rate editor form. They accept or discard popup date picks, enable the
 * proration and escalation panels from their check boxes, and blank the displayed values when a
 * feature is switched off. The toolbar items send EditorChange request messages that open an
 * editor for a new child item of the current rate. Ctrl+Tab and Ctrl+Shift+Tab cycle through the
 * rate tabs. The handlers share state only through the controls and ViewModel, and the Ctrl+Tab
 * handling needs PreviewKeyDown to run before KeyDown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Sytebex.Shell.Model.Message;
using Sytebex.Shell.ViewModel.Rates;

namespace Sytebex.Shell.View
{
    public partial class RateView : BaseView
    {
        private void _seasonFromDay_CloseUp(object sender, CloseUpEventArgs e)
        {
            // The chosen value is kept only on a normal close, such as confirming the popup; a
            // cancelled close leaves the old value in place.
            e.AcceptValue = e.CloseMode == PopupCloseMode.Normal;
        }

        private void _seasonFromDay_Closed(object sender, ClosedEventArgs e)
        {
            var edit = sender as PopupContainerEdit;
            edit.Properties.HideSelection = true;
            edit.SelectAll();
            // Validation runs only after a normal close, so a cancelled popup does not trigger
            // validation. The text is selected either way.
            if(e.CloseMode == PopupCloseMode.Normal) { edit.DoValidate(); }
        }

        private void _prorateMonthlyCharges_CheckedChanged(object sender, EventArgs e)
        {
            // The unchecked state is shown in gray text, and the proration panel and its label are
            // disabled along with it.
            if(_prorateMonthlyCharges.Checked) { _prorateMonthlyCharges.ForeColor = SystemColors.ControlText; }
            else { _prorateMonthlyCharges.ForeColor = SystemColors.GrayText; }
            panelProration.Enabled = _prorateMonthlyCharges.Checked;
            labelProration.Enabled = _prorateMonthlyCharges.Checked;
        }

        private void _isEscalated_CheckedChanged(object sender, EventArgs e)
        {
            panelEscalation.Enabled = _isEscalated.Checked;
        }

        private void ValidateEsaclationStartDate()
        {
            // The escalation start must come after the effective date. If it is equal to or
            // earlier than EffectiveFrom, it is moved to exactly one year after EffectiveFrom.
            if(ViewModel.IsEscalated && ViewModel.EscalationStart <= ViewModel.EffectiveFrom)
            {
                ViewModel.EscalationStart = ViewModel.EffectiveFrom.AddYears(1);
            }
        }

        private void _annualEscalation_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Only the shown text is blanked while escalation is off; the stored value itself is
            // left unchanged. The sales tax and effective date handlers below work the same way.
            if(!_isEscalated.Checked) { e.DisplayText = ""; }
        }

        private void _salesTax_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if(!_isTaxed.Checked) { e.DisplayText = ""; }
        }

        private void _newConsumptionItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A new consumption item is requested for the current rate, with the rate's Id as the
            // parent. The next three handlers differ only in EntityType.
            Messages.Request.EditorChange.Send(new EditorChangeMessage
            {
                EntityType = typeof(Data.Model.RateConsumptionItem),
                IsCreateNew = true,
                ParentEntityId = ViewModel.Rate.Id,
                ParentEntityType = typeof(Data.Model.Rate)
            });
        }

        private void newDemandItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            Messages.Request.EditorChange.Send(new EditorChangeMessage
            {
                EntityType = typeof(Data.Model.RateDemandItem),
                IsCreateNew = true,
                ParentEntityId = ViewModel.Rate.Id,
                ParentEntityType = typeof(Data.Model.Rate)
            });
        }

        private void newPowerFactorItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            Messages.Request.EditorChange.Send(new EditorChangeMessage
            {
                EntityType = typeof(Data.Model.RatePowerFactorItem),
                IsCreateNew = true,
                ParentEntityId = ViewModel.Rate.Id,
                ParentEntityType = typeof(Data.Model.Rate)
            });
        }

        private void newMaxMinMonthlyItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            Messages.Request.EditorChange.Send(new EditorChangeMessage
            {
                EntityType = typeof(Data.Model.RateMaxMinMonthlyItem),
                IsCreateNew = true,
                ParentEntityId = ViewModel.Rate.Id,
                ParentEntityType = typeof(Data.Model.Rate)
            });
        }

        private void RateView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Marking Ctrl+Tab as an input key stops the form's default navigation from consuming
            // it, so the tab control's KeyDown receives it.
            if(e.Control && e.KeyCode == Keys.Tab) { e.IsInputKey = true; }
        }

        private void _ratetabs_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Control && e.KeyCode == Keys.Tab)
            {
                // Both flags are set so the key is not processed any further once the tab has been
                // switched here.
                e.Handled = true;
                e.SuppressKeyPress = true;

                var tabCount = _ratetabs.TabPages.Count;
                var next = _ratetabs.SelectedTabPageIndex + (e.Shift ? -1 : 1);

                // The index wraps at both ends. With 4 tabs, forward from index 3 gives 4, which
                // becomes 0; Shift from index 0 gives -1, which becomes 3.
                if(next == -1)          { next = tabCount - 1; }
                else if(next == tabCount) { next = 0; }

                // The tab control is focused before the page changes, so the next Ctrl+Tab comes
                // back to this handler.
                _ratetabs.Select();
                _ratetabs.SelectedTabPageIndex = next;
            }
        }

        private void _effectiveDate_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if(!ViewModel.EffectiveDatesEnabled) { e.DisplayText = ""; }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on explicit disposal, not
            // during finalization.
            if(disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
