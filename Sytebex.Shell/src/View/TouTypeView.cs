/*
 * Shows one meter TOU type record: a title label, check boxes for the time-of-use periods and the
 * detailed cost and rates options, and a unit dropdown. ApplyBindings must run before any user
 * edit, because the event handlers read the ViewModel field it sets. A check box edit passes
 * through Modified (marks the record dirty and flags a user action), then EditValueChanging (may
 * veto an uncheck), then CheckedChanged (clears and disables the detailed options once no period
 * is checked), then Validated (saves if dirty). Only administrators can edit, and this is
 * re-applied whenever the access level changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Security;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.BindingSupport;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Sytebex.Shell.View
{
    public partial class TouTypeView : BaseView
    {
        public MeterTouTypeRecordViewModel BindedRecordViewModel { get; set; }
        /// <summary>
        /// Set by ApplyBindings; every check box and unit handler dereferences it.
        /// </summary>
        MeterTouTypeRecordViewModel ViewModel;
        public TouTypeView()
        { 
            InitializeComponent();
            // The setting is applied once right away with a null message, which is allowed because
            // the handler never reads the message.
            Messages.Event.AppSettingsChanged.Register(this, AppSettingsChangedTask);
            AppSettingsChangedTask(null);
            AuthContext.AccessLevelChanged += OnAccessLevelChanged;
        }

        private void OnAccessLevelChanged(AccessLevel level)
        {
            SetEditingEnabled();
        }

        private void AppSettingsChangedTask(AppSettingsChangedMessage msg)
        {
            lookUpEditUnits.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        }

        /// <summary>
        /// The proxy puts the TOU record's own properties and the view model's Title into one
        /// binding source, so each control binds by property name. Visibility is bound to the
        /// record view model itself, not the proxy.
        /// </summary>
        public void ApplyBindings(MeterTouTypeRecordViewModel recordViewModel)
        {
            this.ViewModel = recordViewModel; 
            VmBindingProxy VmBindingProxy = new VmBindingProxy();
            VmBindingProxy.AddFromType(recordViewModel.MeterTOUTypeRecord);
            VmBindingProxy.AddProperty(recordViewModel, "Title", r => r.Title);

            this.labelControlUtilityName.DataBindings.Add("Text", VmBindingProxy, "Title");

            this.checkEditOnPeak.BindCheckBox(VmBindingProxy, "HasOnPeak");
            this.checkEditOffPeak.BindCheckBox(VmBindingProxy, "HasOffPeak");
            this.checkEditPartPeak.BindCheckBox(VmBindingProxy, "HasPartPeak");
            this.checkEditSuperOffPeak.BindCheckBox(VmBindingProxy, "HasSuperOffPeak");
            this.checkEditSuperOnPeak.BindCheckBox(VmBindingProxy, "HasSuperOnPeak");
            this.checkEditDeatailedCost.BindCheckBox(VmBindingProxy, "HasDetailedCost");
            this.checkEditDeatailedRates.BindCheckBox(VmBindingProxy, "HasDetailedRates");

            this.lookUpEditUnits.BindComboBox(VmBindingProxy, recordViewModel.Units, "DisplayUnit");

            // On-peak is never hidden; the other period boxes and both detailed options appear
            // only when the record is broken by TOU.
            this.checkEditOffPeak.DataBindings.Add("Visible", recordViewModel, "IsBrokenByTOU");
            this.checkEditPartPeak.DataBindings.Add("Visible", recordViewModel, "IsBrokenByTOU");
            this.checkEditSuperOffPeak.DataBindings.Add("Visible", recordViewModel, "IsBrokenByTOU");
            this.checkEditSuperOnPeak.DataBindings.Add("Visible", recordViewModel, "IsBrokenByTOU");
            this.checkEditDeatailedCost.DataBindings.Add("Visible", recordViewModel, "IsBrokenByTOU");
            this.checkEditDeatailedRates.DataBindings.Add("Visible", recordViewModel, "IsBrokenByTOU");

            
            this.DataBindings.Add("Visible", recordViewModel, "IsVisible");

            ViewModel.PropertyChanged += Editor_PropertyChanged;
        }


        /// <summary>
        /// Read-only, rather than disabled, still lets a non-administrator see the values.
        /// </summary>
        public void SetEditingEnabled()
        {
            bool isAdmin = AuthContext.IsAdministrator;
            lookUpEditUnits.ReadOnly = !isAdmin;
            checkEditOnPeak.ReadOnly = !isAdmin;
            checkEditOffPeak.ReadOnly = !isAdmin;
            checkEditPartPeak.ReadOnly = !isAdmin;
            checkEditSuperOnPeak.ReadOnly = !isAdmin;
            checkEditSuperOffPeak.ReadOnly = !isAdmin;
            checkEditDeatailedCost.ReadOnly = !isAdmin;
            checkEditDeatailedRates.ReadOnly = !isAdmin;
        }



        void Editor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A DisplayUnit change in the view model is re-read into the first binding of the
            // lookup so its edit value follows. The count check skips this while no bindings
            // exist.
            if (e.PropertyName == "DisplayUnit")
            {
                if ((lookUpEditUnits.DataBindings.Count > 0))
                    lookUpEditUnits.DataBindings[0].ReadValue();// Force edit value to change
            }
        }

        private void lookUpEditUnits_ListChanged(object sender, ListChangedEventArgs e)
        {
            // The data source is cast, so it must be a BindingList of Unit or null. For example,
            // 20 units give 15 dropdown rows and 3 units give 3; a null or empty list disables the
            // editor and gives 0 rows.
            var dataSource = (BindingList<Unit>)lookUpEditUnits.Properties.DataSource;
            lookUpEditUnits.Enabled = dataSource != null && dataSource.Count > 0;
            lookUpEditUnits.Properties.DropDownRows = Math.Min(15, dataSource == null ? 0 : dataSource.Count);            
        }

        /// <summary>
        /// Set by Modified and cleared at the end of every CheckedChanged, so only a change that
        /// follows a user edit unchecks the detailed options; changes pushed in by bindings only
        /// update their Enabled state.
        /// </summary>
        bool isUserAction;
        private void checkEditOnPeak_CheckedChanged(object sender, EventArgs e)
        {
            bool anyCurrentlyChecked = checkEditOnPeak.Checked || checkEditOffPeak.Checked ||
                                       checkEditPartPeak.Checked || checkEditSuperOffPeak.Checked ||
                                       checkEditSuperOnPeak.Checked;

            if (isUserAction && !anyCurrentlyChecked && checkEditDeatailedCost.Checked)
            {
                // Setting this fires the same handler again before returning, and that nested call
                // can clear detailed rates and reset the flag.
                checkEditDeatailedCost.Checked = false;
            }

            if (isUserAction && !anyCurrentlyChecked && checkEditDeatailedRates.Checked)
            {
                checkEditDeatailedRates.Checked = false;
            }
            checkEditDeatailedCost.Enabled = anyCurrentlyChecked;
            checkEditDeatailedRates.Enabled = anyCurrentlyChecked;

            isUserAction = false;
        }

        /// <summary>
        /// Runs for the five period boxes while the box being unchecked still reads as checked.
        /// </summary>
        private void checkEditOnPeak_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if ((bool)e.NewValue)
                return;

            var meterRecord = (MeterRecordViewModel) ViewModel.ParentRecordViewModel;
            if (meterRecord.MeterRecord.PricingModeValue.Value != PricingModeKind.UtilityRate)
                return;

            TouType type = ViewModel.MeterTOUTypeRecord.TOUType;

            // Starting at -1 discounts the box being unchecked. With on-peak and off-peak checked,
            // unchecking off-peak gives 1 and is allowed; with only on-peak checked it gives 0 and
            // the last-period rule applies.
            int count = -1;
            if (checkEditOnPeak.Checked) count++;
            if (checkEditOffPeak.Checked) count++;
            if (checkEditPartPeak.Checked) count++;
            if (checkEditSuperOffPeak.Checked) count++;
            if (checkEditSuperOnPeak.Checked) count++;

            if (count > 0)
                return;

            // The last period may not be unchecked under utility-rate pricing when the rate groups
            // have rates of this record's type (demand or consumption).
            if (type == TouType.Demand && meterRecord.ViewModel.RateGroupsViewModel.HasDemand ||
                type == TouType.Consumption && meterRecord.ViewModel.RateGroupsViewModel.HasConsumption)
            {
                XtraMessageBox.Show(Application.WinFormsContainer.MainForm, Strings.UncheckingAllTouPeriodsIsNotAllowed, Strings.Dialog_Warning, MessageBoxButtons.OK);
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// The same rule as for the period boxes, applied to detailed cost without counting
        /// periods.
        /// </summary>
        private void checkEditDeatailedCost_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if ((bool)e.NewValue)
                return;

            var meterRecord = (MeterRecordViewModel) ViewModel.ParentRecordViewModel;
            if (meterRecord.MeterRecord.PricingModeValue.Value != PricingModeKind.UtilityRate)
                return;

            TouType type = ViewModel.MeterTOUTypeRecord.TOUType;

            if (type == TouType.Demand && meterRecord.ViewModel.RateGroupsViewModel.HasDemand ||
                type == TouType.Consumption && meterRecord.ViewModel.RateGroupsViewModel.HasConsumption)
            {
                XtraMessageBox.Show(Application.WinFormsContainer.MainForm, Strings.UncheckingIsNotAllowed, Strings.Dialog_Warning, MessageBoxButtons.OK);
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Writes once the edited control loses focus, and only if Modified marked the record
        /// dirty.
        /// </summary>
        private void checkEditOnPeak_Validated(object sender, EventArgs e)
        {
            if (ViewModel.IsDirty)
                ViewModel.Save();
        }

        private void checkEditOnPeak_Modified(object sender, EventArgs e)
        {
            isUserAction = true;
            ViewModel.IsDirty = true;
        }

        /// <summary>
        /// Ignores a null value and a reselection of the same unit Id. A real unit change is
        /// cancelled with an error while the meter's tuning is closed.
        /// </summary>
        private void lookUpEditUnits_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (e.NewValue == null || 
                e.OldValue != null && (e.OldValue as Unit).Id == (e.NewValue as Unit).Id) return; // No changes, ignore

            // Tuning closed
            var meterRecordViewModel = (MeterRecordViewModel)ViewModel.ParentRecordViewModel;
            if (meterRecordViewModel != null && meterRecordViewModel.MeterRecord.IsTuningClosed)
            {
                ShowTuningClosedMessage();
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Widens the error box so the message fits on one line where it can. For example, a
        /// 32-pixel icon adds 72 to the measured text width, and the result is capped at the
        /// screen's working width minus 60.
        /// </summary>
        private DialogResult ShowTuningClosedMessage()
        {
            var args = new XtraMessageBoxArgs
            {
                Caption = Strings.Error,
                Text = Strings.TouTypeView_TuningClosed_Message,
                Buttons = new DialogResult[] { DialogResult.OK },
                Icon = XtraMessageBox.MessageBoxIconToIcon(MessageBoxIcon.Error)
            };
            args.Showing += (s, e) =>
            {
                var text = Strings.TouTypeView_TuningClosed_Message;

                int iconWidth = 40 + (args.Icon == null ? 0 : args.Icon.Width);
                int textWidth = TextRenderer.MeasureText(text, e.Form.Font).Width + iconWidth;
                textWidth = Math.Min(textWidth, Screen.GetWorkingArea(e.Form).Width - 60);
                e.Form.Width = textWidth;
                e.Form.MinimumSize = new Size(textWidth, 0);
            };

            // SmartTextWrap is a static setting, so it is switched off only for this call and then
            // restored.
            bool oldSmartTextWrapValue = XtraMessageBox.SmartTextWrap;
            XtraMessageBox.SmartTextWrap = false;
            var result = XtraMessageBox.Show(args);
            XtraMessageBox.SmartTextWrap = oldSmartTextWrapValue;

            return result;
        }
    }
}
