/*
 * Shows and edits the settings page: DevExpress editors are bound to a SettingsPageViewModel, and
 * a security tab manages the administrator and operator passwords and the recovery e-mail. Check
 * boxes and spin editors write through their bindings. The target fields write back only from
 * their handlers. Any push from the view model into the editors runs with three warning handlers
 * detached. Entering the security tab can require administrator authentication, and leaving it
 * with pending changes asks first and reloads the cached security settings. Password edits pass
 * through policy checks, a banned-word filter and a 0–100 strength score drawn on a red-to-green
 * meter; RecomputeApplyEnabled combines these with CacheManager.SecurityDto, which most security
 * methods read, to enable Apply and Undo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Sytebex.BusinessLogic.Security;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;
using Sytebex.UI.Infrastructure.Utils;

namespace Sytebex.Shell.View
{
    public partial class SettingsView : BaseView
    {
        /// <summary>
        /// Created only when the view is not in design mode, so in the designer it stays null.
        /// </summary>
        public SettingsPageViewModel ViewModel { get; private set; }

        // Set while Apply runs on its own after an e-mail verification: no password prompt, no message.
        private bool silentMode;
        // Set by a user edit of the target fields; only then is the edit written back to the view model.
        private bool trg1Name_Modified;
        private bool trg2Name_Modified;
        private bool trg2Multiplier_Modified;
        // The name the security audit entries record.
        private readonly string user_name = Environment.UserName;
        // The bindings of the editors to the view model's settings, read again after a reload.
        private readonly List<Binding> viewModelBindings = new List<Binding>();

        /// <summary>
        /// Order matters: the view model must exist before BindViewModel uses it. The strength
        /// meters are wired after binding, and the reset-mode state is applied last.
        /// </summary>
        public SettingsView()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                // The view model receives this view as its constructor argument.
                ViewModel = new SettingsPageViewModel(this);
                BindViewModel();
                WireStrengthMeters();
                AuthContext.SecurityResetModeChanged += SecurityResetModeChanged;
                // Called once directly so the reset mode that is already active is reflected at
                // once; the event only reports later changes.
                SecurityResetModeChanged();
            }
        }

        /// <summary>
        /// Binds the editors to the view model. Radio groups, the starting month and the currency
        /// are written by their handlers and re-read on the view model's property notifications;
        /// the other editors write through their bindings and then notify the view model.
        /// </summary>
        private void BindViewModel()
        {
            // Two subscribers: the named handler, and a lambda that only reacts to the reread
            // request.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            ViewModel.PropertyChanged += (sender, e) =>
            {
                // The view model's settings are plain properties; after a reload it asks for every
                // bound editor to be read again.
                if (e.PropertyName == "RereadFromBindingSource")
                    PushFromViewModel(() =>
                    {
                        // ReadValue copies each view model property into its control. The starting
                        // month is bound through BindComboBox rather than viewModelBindings, so it
                        // has to be set explicitly here.
                        viewModelBindings.ForEach(binding => binding.ReadValue());
                        lookUpEditStartingMonth.EditValue = ViewModel.StartingMonth;
                    });
            };
            // The first binding is also a push, so it runs with the NMBE, delta-T and
            // reporting-month warnings detached; otherwise showing the stored values could pop up
            // those questions while the view is being built.
            PushFromViewModel(BindEditors);
        }

        private void BindEditors()
        {
            // Property names are strings resolved by reflection at run time. Renaming a view model
            // property needs the matching string here changed by hand, because the compiler will
            // not catch it.
            BindCheck(checkEditR2, "TuningPrefR2Selected");
            BindCheck(checkEditCVRMSE, "TuningPrefCVRMSESelected");
            BindCheck(checkEditMeanBias, "TuningPrefMeanBiasSelected");
            BindCheck(checkEditBaseLoadDiff, "TuningPrefBaseLoadDiffSelected");
            BindCheck(checkEditPercentDeselected, "TuningPrefPercenDeselected");
            BindCheck(chk_ZeroNMBE, "TuningPrefZeroNMBE");
            BindCheck(chk_MaxDeltaTDemand, "TuningMaxDeltaTDemand");
            BindCheck(chk_TuningViewDisplayGraphicMarks, "TuningViewDisplayGraphicMarks");
            BindCheck(chk_TreeViewDisplayGraphicMarks, "TreeViewDisplayGraphicMarks");
            BindCheck(chk_ShowPeriodStartDates, "ShowPeriodStartDates");
            BindCheck(chk_ReportingMonthReadOnly, "ReportingMonthReadOnly");
            BindCheck(chk_EnableLastModified, "IsLastModifyActive");
            BindCheck(_EnableMultipleTargets, "IsMultipleTargetsEnabled");
            BindCheck(_pageHeaderLeftActive, "ReportPageHeaderLeftActive");
            BindCheck(_pageHeaderMiddleActive, "ReportPageHeaderMiddleActive");
            BindCheck(_pageHeaderRightActive, "ReportPageHeaderRightActive");
            BindCheck(_pageFooterLeftActive, "ReportPageFooterLeftActive");
            BindCheck(_pageFooterMiddleActive, "ReportPageFooterMiddleActive");
            BindCheck(_pageFooterRightActive, "ReportPageFooterRightActive");

            // Each spin editor also gets spinEdit_ValueChanged, which runs after its binding has
            // written the value.
            BindSpin(spinEditR2, "TuningPrefR2");
            BindSpin(spinEditCVRMSE, "TuningPrefCVRMSE");
            BindSpin(spinEdit_CVRMSE_Demand, "TuningPrefCVRMSEDemand");
            BindSpin(spinEditMeanBias, "TuningPrefMeanBias");
            BindSpin(spinEditBaseLoadDiff, "TuningPrefBaseLoadDiff");
            BindSpin(spinEditMultA, "TuningPrefMultA");
            BindSpin(spinEditMultB, "TuningPrefMultB");
            BindSpin(spinEditMultC, "TuningPrefMultC");
            BindSpin(spinEditMultD, "TuningPrefMultD");
            BindSpin(spinEditMultE, "TuningPrefMultE");

            // The target fields write back only from their EditValueChanged handlers, after a user
            // edit.
            viewModelBindings.Add(_target1Name.DataBindings.Add("EditValue", ViewModel, "Target1Name", false, DataSourceUpdateMode.Never));
            // DataSourceUpdateMode.Never makes these bindings read-only in practice: ReadValue
            // still refreshes them after a reload, but typing never reaches the view model through
            // the binding.
            viewModelBindings.Add(_target2Name.DataBindings.Add("EditValue", ViewModel, "Target2Name", false, DataSourceUpdateMode.Never));
            viewModelBindings.Add(_target2Multiplier.DataBindings.Add("EditValue", ViewModel, "Target2DefaultMultiplier", false, DataSourceUpdateMode.Never));

            // The month is shown from the view model after a reload (it is 0, no month, before
            // any project is read); its handler writes the user's pick back.
            ViewUtils.BindComboBox(lookUpEditStartingMonth, ViewModel.MonthList, "Name", "Value");

            // Each page element takes six property names in a fixed order: type, text, date
            // format, page-number format, font, image. Swapping two of them would bind the wrong
            // setting.
            _pageHeaderLeftElement.BindToViewModel(ViewModel, "ReportPageHeaderLeftType", "ReportPageHeaderLeftText", "ReportPageHeaderLeftDateFormat", "ReportPageHeaderLeftPNumberFormat", "ReportPageHeaderLeftFont", "ReportPageHeaderLeftImage");
            _pageHeaderMiddleElement.BindToViewModel(ViewModel, "ReportPageHeaderMiddleType", "ReportPageHeaderMiddleText", "ReportPageHeaderMiddleDateFormat", "ReportPageHeaderMiddlePNumberFormat", "ReportPageHeaderMiddleFont", "ReportPageHeaderMiddleImage");
            _pageHeaderRightElement.BindToViewModel(ViewModel, "ReportPageHeaderRightType", "ReportPageHeaderRightText", "ReportPageHeaderRightDateFormat", "ReportPageHeaderRightPNumberFormat", "ReportPageHeaderRightFont", "ReportPageHeaderRightImage");
            _pageFooterLeftElement.BindToViewModel(ViewModel, "ReportPageFooterLeftType", "ReportPageFooterLeftText", "ReportPageFooterLeftDateFormat", "ReportPageFooterLeftPNumberFormat", "ReportPageFooterLeftFont", "ReportPageFooterLeftImage");
            _pageFooterMiddleElement.BindToViewModel(ViewModel, "ReportPageFooterMiddleType", "ReportPageFooterMiddleText", "ReportPageFooterMiddleDateFormat", "ReportPageFooterMiddlePNumberFormat", "ReportPageFooterMiddleFont", "ReportPageFooterMiddleImage");
            _pageFooterRightElement.BindToViewModel(ViewModel, "ReportPageFooterRightType", "ReportPageFooterRightText", "ReportPageFooterRightDateFormat", "ReportPageFooterRightPNumberFormat", "ReportPageFooterRightFont", "ReportPageFooterRightImage");

            // The grids use the view model's row collections directly. They are not in
            // viewModelBindings, so the reread request does not touch them.
            gridYearsPalette.DataSource = ViewModel.ColorSettingsYearRows;
            gridItemsPalette.DataSource = ViewModel.ColorSettingsItemRows;
            gridScenarioPalette.DataSource = ViewModel.ColorSettingsScenarioRows;
            gridUtilityPalette.DataSource = ViewModel.ColorSettingsUtilityRows;
            gridSecurityAudit.DataSource = ViewModel.SecurityAuditRows;
        }

        private void BindCheck(CheckEdit checkEdit, string propertyName)
        {
            // Formatting is off, and OnPropertyChanged writes every toggle to the view model
            // immediately instead of waiting for validation.
            viewModelBindings.Add(checkEdit.DataBindings.Add("EditValue", ViewModel, propertyName, false, DataSourceUpdateMode.OnPropertyChanged));
        }

        private void BindSpin(SpinEdit spinEdit, string propertyName)
        {
            viewModelBindings.Add(spinEdit.DataBindings.Add("EditValue", ViewModel, propertyName, false, DataSourceUpdateMode.OnPropertyChanged));
            // All spin editors share one handler, so it must work out which editor changed from
            // its sender.
            spinEdit.EditValueChanged += spinEdit_ValueChanged;
        }

        /// <summary>
        /// Runs a push of view model values into the editors with the warnings of the NMBE,
        /// delta-T and reporting-month boxes detached: they ask about the user's changes, not
        /// about the stored settings being shown.
        /// </summary>
        private void PushFromViewModel(Action push)
        {
            // Detaching a handler that is not attached does nothing, so this is harmless on the
            // first call. The finally block reattaches them even if the push throws, so the
            // warnings are never left off.
            chk_ZeroNMBE.EditValueChanging -= chk_ZeroNMBE_EditValueChanging;
            chk_MaxDeltaTDemand.EditValueChanging -= chk_MaxDeltaTDemand_EditValueChanging;
            chk_ReportingMonthReadOnly.EditValueChanging -= chk_ReportingMonthReadOnly_EditValueChanging;
            try
            {
                push();
            }
            finally
            {
                chk_ZeroNMBE.EditValueChanging += chk_ZeroNMBE_EditValueChanging;
                chk_MaxDeltaTDemand.EditValueChanging += chk_MaxDeltaTDemand_EditValueChanging;
                chk_ReportingMonthReadOnly.EditValueChanging += chk_ReportingMonthReadOnly_EditValueChanging;
            }
        }

        /// <summary>
        /// Handles two cases: entering the security tab, which may need the administrator password,
        /// and leaving it, which may have pending edits or an unfinished reset.
        /// </summary>
        private void xtraTabControlProjSettings_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
        {
            SecurityDto dto = CacheManager.SecurityDto;
            // Authentication is asked for only when security is enabled and both the admin hash
            // and salt are stored. With no admin password, or with security off, the tab opens
            // freely.
            if (e.Page == xtabPageSecurity && dto != null && dto.IsSecurityEnabled && dto.AdminPasswordHash != null && dto.AdminPasswordSalt != null)
            {
                // The reset-code wording is offered only while a code is outstanding: an e-mail is
                // set and verified, a code was sent, and its expiry is still later than the
                // current UTC time. Once the expiry has passed, the plain password message is
                // used.
                bool emailRegistered = !string.IsNullOrEmpty(dto.AdminEmail)
                    && dto.AdminEmailVerifiedUtc.HasValue
					&& dto.EmailResetCodeSentAtUtc.HasValue
                    && dto.EmailResetCodeExpiresUtc.HasValue
                    && System.DateTime.UtcNow < dto.EmailResetCodeExpiresUtc.Value;

                string msg = emailRegistered ? Sytebex.Shell.Resources.Strings.EnterAdminPasswordOrResetCode : Sytebex.Shell.Resources.Strings.EnterAdminPassword;

                // Cancelling the change keeps the previous tab selected when authentication fails.
                e.Cancel = !AuthenticateAction(msg, AccessLevel.Administrator, true, false);
                return;
            }

            // Leaving the security tab for any other tab.
            if (e.Page != xtabPageSecurity && e.PrevPage == xtabPageSecurity)
            {
                // For this tab, Apply's enabled state doubles as the unsaved-changes flag, because
                // RecomputeApplyEnabled turns it on only when a valid change exists.
                if (buttonApply.Enabled)
                {
                    var r = XtraMessageBox.Show(Sytebex.Shell.Resources.Strings.UnsavedChangesMessage, Sytebex.Shell.Resources.Strings.UnsavedChanges, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    // The default button is No, so pressing Enter keeps the user on the tab with
                    // their edits.
                    if (r == DialogResult.No) { e.Cancel = true; return; }
                    // Answering Yes discards the pending security edits by reloading the cache,
                    // which the next visit then displays.
                    CacheManager.RefreshSecurityCache(); // return to DB value!!
                    // Outside reset mode the user may leave now. In reset mode execution falls
                    // through to the pending-administrator check below.
                    if (!AuthContext.IsSecurityResetModeActive) return;
                }

                // If security is ENABLED but the admin password is empty in cache/DB → force reset completion prompt
                if (AuthContext.IsSecurityResetModeActive)
                {
                    var dto2 = CacheManager.SecurityDto;
                    // A pending administrator means security is on while both the hash and the
                    // salt are null. The user cannot leave until a password is set or protection
                    // is turned off.
                    bool pendingAdmin = dto2 != null && dto2.IsSecurityEnabled && dto2.AdminPasswordHash == null && dto2.AdminPasswordSalt == null;
                    if (pendingAdmin)
                    {
                        XtraMessageBox.Show(this, "You must set a new administrator password or disable password protection to exit reset mode.", "Security", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }

        private void xtraTabControlProjSettings_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (e.Page == xtabPageSecurity)
                OnSecurityTabActivated();
            else
            {
                // Away from the security tab, Apply and Undo track the view model's general
                // HasChanges. The security tab instead computes them through
                // RecomputeApplyEnabled.
                buttonApply.Enabled = ViewModel.HasChanges;
                buttonUndo.Enabled = ViewModel.HasChanges;
            }
        }

        /// <summary>
        /// Every visit starts with empty password and e-mail fields, so text typed on an earlier
        /// visit is never kept. The placeholder prompts show whether a value is already stored.
        /// </summary>
        private void OnSecurityTabActivated()
        {
            var dto = CacheManager.SecurityDto;
            // With no cached security data the box is unchecked; if that changes its value,
            // CheckedChanged hides the security groups.
            if (dto == null) { chkEnableSecurity.Checked = false; return; }

            chkEnableSecurity.Checked = dto.IsSecurityEnabled;
            // Warns when protection is off but an administrator password is still stored; turning
            // it back on will then ask for that password in chkEnableSecurity_EditValueChanging.
            lcSecurityEnablingWarning.Visible = !dto.IsSecurityEnabled && (!string.IsNullOrEmpty(dto.AdminPasswordHash))	&& (!string.IsNullOrEmpty(dto.AdminPasswordSalt));

			UpdateSecurityStatusBar();

            // Clearing the password fields fires their EditValueChanged, which resets the strength
            // meters to empty.
            bePwdAdmin.EditValue = string.Empty;
            beConfirmPwdAdmin.EditValue = string.Empty;

            bePwdOperator.EditValue = string.Empty;
            beConfirmPwdOperator.EditValue = string.Empty;

            teAdminEmail.EditValue = string.Empty;

            bePwdAdmin.Properties.NullValuePrompt = dtoHasAdmin ? Sytebex.Shell.Resources.Strings.LeaveBlankToKeepCurrent : Sytebex.Shell.Resources.Strings.EnterNewAdministratorPassword;
            beConfirmPwdAdmin.Properties.NullValuePrompt = dtoHasAdmin ? Sytebex.Shell.Resources.Strings.LeaveBlankToKeepCurrent : Sytebex.Shell.Resources.Strings.ConfirmAdministratorPassword;
            bePwdOperator.Properties.NullValuePrompt = dtoHasOperator ? Sytebex.Shell.Resources.Strings.LeaveBlankToKeepCurrent : Sytebex.Shell.Resources.Strings.EnterNewOperatorPassword;
            beConfirmPwdOperator.Properties.NullValuePrompt = dtoHasOperator ? Sytebex.Shell.Resources.Strings.LeaveBlankToKeepCurrent : Sytebex.Shell.Resources.Strings.ConfirmOperatorPassword;

            // Only a masked form of the stored address is shown, and only as the empty-field
            // prompt.
            teAdminEmail.Properties.NullValuePrompt = dtoEmailAssigned ? UI_Utils.MaskEmail(dto.AdminEmail) : Sytebex.Shell.Resources.Strings.EnterAdministratorEmail;
            UpdateAdminEmailUiState();
            // The audit grid is reloaded on each visit, so it includes entries added since the
            // last one.
            ViewModel.LoadSecurityAuditRows();
            // Runs last, after the fields are cleared, so Apply reflects the fresh, empty inputs.
            RecomputeApplyEnabled();
        }

        /// <summary>
        /// Only a stored or verified value is shown in green. The e-mail line has three states:
        /// verified, assigned but unverified, and not set. Only the first is green.
        /// </summary>
        private void UpdateSecurityStatusBar()
        {
            lblAdminStatus.Text = dtoHasAdmin ? Sytebex.Shell.Resources.Strings.SecurityMessage_AdminPwdSet : Sytebex.Shell.Resources.Strings.SecurityMessage_AdminPwdNotSet;
            lblAdminStatus.ForeColor = dtoHasAdmin ? System.Drawing.Color.Green : System.Drawing.Color.Firebrick;
            lblOperatorStatus.Text = dtoHasOperator ? Sytebex.Shell.Resources.Strings.SecurityMessage_OperatorPwdSet : Sytebex.Shell.Resources.Strings.SecurityMessage_OperatorPwdNotSet;
            lblOperatorStatus.ForeColor = dtoHasOperator ? System.Drawing.Color.Green : System.Drawing.Color.Firebrick;
            lblEmailStatus.Text = dtoEmailVerified ? Sytebex.Shell.Resources.Strings.SecurityMessage_AdminEmailSetVerified : (dtoEmailAssigned ? Sytebex.Shell.Resources.Strings.SecurityMessage_AdminEmailSetNotVerified : Sytebex.Shell.Resources.Strings.SecurityMessage_AdminEmailNotSet);
            lblEmailStatus.ForeColor = dtoEmailVerified ? System.Drawing.Color.Green : System.Drawing.Color.Firebrick;
        }

        /// <summary>
        /// The Changing event runs before the new value is committed, and setting e.Cancel keeps
        /// the old one. Without cached security data the box cannot be changed at all.
        /// </summary>
        private void chkEnableSecurity_EditValueChanging(object sender, ChangingEventArgs e)
        {
            var dto = CacheManager.SecurityDto;
            if (dto == null) { e.Cancel = true; return; }

            // Only turning protection on while it is stored as off is checked here; turning it off
            // passes without a prompt.
            if (!dto.IsSecurityEnabled && (bool)e.NewValue)
            {
                // Enabling security WITHOUT any admin password: no need to enter anything
                if(dto.AdminPasswordHash != null && dto.AdminPasswordSalt != null)
                    e.Cancel = !AuthenticateAction(Sytebex.Shell.Resources.Strings.EnterCurrentAdminPassword, AccessLevel.Administrator, true, false);
            }
        }

        /// <summary>
        /// The admin, operator, recovery and audit groups are shown only while protection is
        /// checked, and Apply is re-evaluated for the new flag.
        /// </summary>
        private void chkEnableSecurity_CheckedChanged(object sender, EventArgs e)
        {
            grpSecurityAdminLevel.Visible = chkEnableSecurity.Checked;
            grpSecurityOperatorLevel.Visible = chkEnableSecurity.Checked;
            grpRecovery.Visible = chkEnableSecurity.Checked;
            grpAudit.Visible = chkEnableSecurity.Checked;

            RecomputeApplyEnabled();
        }

        /// <summary>
        /// Press-and-hold reveal: pressing the button shows the plain text, and releasing the mouse
        /// or moving it away masks the text again.
        /// </summary>
        private void bePassword_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            var be = (ButtonEdit)sender; if (be == null) return;
            be.Properties.UseSystemPasswordChar = false;
        }

        private void bePassword_MouseUp(object sender, MouseEventArgs e)
        {
            var be = (ButtonEdit)sender; if (be == null) return;
            be.Properties.UseSystemPasswordChar = true;
        }

        private void bePassword_MouseLeave(object sender, EventArgs e)
        {
            var be = sender as ButtonEdit;
            if (be != null) be.Properties.UseSystemPasswordChar = true;
        }

        /// <summary>
        /// When the admin field has text, the operator text is compared with it ordinally.
        /// Otherwise the operator text is checked against the stored credentials. For example, with
        /// the admin field empty and the operator field holding the current admin password,
        /// TryEvaluate reports Administrator and this returns true.
        /// </summary>
        private bool OperatorIsEqualToAdmin()
        {
            string admin = bePwdAdmin.Text ?? string.Empty;
            string oper = bePwdOperator.Text ?? string.Empty;
            if (!string.IsNullOrEmpty(admin)) return string.Equals(admin, oper, StringComparison.Ordinal);
            AccessLevel lvl = AccessLevel.ReadOnly;
            bool rc = false;

            SecurityDto dto = CacheManager.SecurityDto;
            // With no stored admin password there is nothing the operator text could match.
            if (dto == null || string.IsNullOrEmpty(dto.AdminPasswordHash)) return false;

            return SecurityAuth.TryEvaluate(oper, dto, out lvl, out rc) && lvl == AccessLevel.Administrator;
        }

        /// <summary>
        /// Mirror of OperatorIsEqualToAdmin. If the operator field has text the two fields are
        /// compared. Otherwise the admin text is checked against the stored credentials, and a
        /// match at Operator level counts as equal.
        /// </summary>
        private bool AdminIsEqualToOperator()
        {
            string admin = bePwdAdmin.Text ?? string.Empty;
            string oper = bePwdOperator.Text ?? string.Empty;
            if (!string.IsNullOrEmpty(oper)) return string.Equals(admin, oper, StringComparison.Ordinal);
            AccessLevel lvl = AccessLevel.ReadOnly;
            bool rc = false;
            SecurityDto dto = CacheManager.SecurityDto;

            if (dto == null || string.IsNullOrEmpty(dto.OperatorPasswordHash)) return false;

            return SecurityAuth.TryEvaluate(admin, dto, out lvl, out rc) && lvl == AccessLevel.Operator;
        }

        /// <summary>
        /// Sets the OK and error icons of both admin fields as a side effect and returns whether
        /// the pair is acceptable. Reads CacheManager.SecurityDto without a null check, so callers
        /// must have a non-null one; RecomputeApplyEnabled calls it only inside its null check.
        /// </summary>
        private bool PairAdminPwdValid(out string error, bool compareToOperator = false) 
        {
            error = null;
            string p1 = Convert.ToString(bePwdAdmin.EditValue) ?? string.Empty;
            string p2 = Convert.ToString(beConfirmPwdAdmin.EditValue) ?? string.Empty;

            // Both fields empty means keeping the current password, which is valid only if one is
            // already stored.
            if (string.IsNullOrEmpty(p1) && string.IsNullOrEmpty(p2))
            {
                peNewPwdOK.Visible = false; 
                peNewPwdErr.Visible = false;
                peConfirmPwdOK.Visible = false; 
                peConfirmPwdErr.Visible = false;
                var dto = CacheManager.SecurityDto;
                return !string.IsNullOrEmpty(dto.AdminPasswordHash) && !string.IsNullOrEmpty(dto.AdminPasswordSalt);
            }

            // If provided, must be equal to confirm and meet length
            if (!ValidatePasswordPolicy(p1, true, out error))
            {
                // Checks run in order: policy, then distinctness from the operator, then the match
                // with the confirmation. The first failure returns. For example, "abc" fails the
                // policy with three lines: minimum length, uppercase and special character.
                peNewPwdOK.Visible = false; 
                peNewPwdErr.Visible = true; 
                peNewPwdErr.ToolTip = error;
                return false;
            }

            if(compareToOperator && AdminIsEqualToOperator())
            {
                error = "Administrator and operator passwords must be different.";
                peNewPwdOK.Visible = false; 
                peNewPwdErr.Visible = true; 
                peNewPwdErr.ToolTip = error;
                return false;
            }

            // The first field is marked OK before the match is checked. A valid but mismatched
            // pair therefore shows OK on the new password and an error on the confirmation.
            peNewPwdOK.Visible = true; 
            peNewPwdErr.Visible = false;
            if (!string.Equals(p1, p2, StringComparison.Ordinal))
            {
                error = "Passwords do not match.";
                peConfirmPwdOK.Visible = false; 
                peConfirmPwdErr.Visible = true; 
                peConfirmPwdErr.ToolTip = error;
                return false;
            }

            peConfirmPwdOK.Visible = true; 
            peConfirmPwdErr.Visible = false;

            return true;
        }

        /// <summary>
        /// Same structure as PairAdminPwdValid, applied to the operator fields with the non-admin
        /// policy.
        /// </summary>
        private bool PairOperatorPwdValid(out string error, bool compareToAdmin = false)
        {
            error = null;
            string p1 = Convert.ToString(bePwdOperator.EditValue) ?? string.Empty;
            string p2 = Convert.ToString(beConfirmPwdOperator.EditValue) ?? string.Empty;
            if (string.IsNullOrEmpty(p1) && string.IsNullOrEmpty(p2))
            {
                peNewPwd2OK.Visible = false; 
                peNewPwd2Err.Visible = false;
                peConfirmPwd2OK.Visible = false; 
                peConfirmPwd2Err.Visible = false;
                var dto = CacheManager.SecurityDto;
                // Both fields empty is acceptable only if an operator password is stored and the
                // admin pair is also valid. That nested call refreshes the admin icons too.
                return !string.IsNullOrEmpty(dto.OperatorPasswordHash) && !string.IsNullOrEmpty(dto.OperatorPasswordHash) && PairAdminPwdValid(out _);
            }

            // If provided, must be equal to confirm and meet length
            // Password rules for OPERATOR: >=8 chars, not top banned list, simple forbidden
            if (!ValidatePasswordPolicy(p1, false, out error))
            {
                peNewPwd2OK.Visible = false; 
                peNewPwd2Err.Visible = true; 
                peNewPwd2Err.ToolTip = error;
                return false;
            }

            // Distinctness is checked only when the caller asks; RecomputeApplyEnabled always
            // does.
            if(compareToAdmin && OperatorIsEqualToAdmin())
            {
                error = "Administrator and operator passwords must be different.";
                peNewPwd2OK.Visible = false; 
                peNewPwd2Err.Visible = true; 
                peNewPwd2Err.ToolTip = error;
                return false;
            }

            peNewPwd2OK.Visible = true; 
            peNewPwd2Err.Visible = false;
            if (!string.Equals(p1, p2, StringComparison.Ordinal))
            {
                error = "Passwords do not match.";
                peConfirmPwd2OK.Visible = false; 
                peConfirmPwd2Err.Visible = true; 
                peConfirmPwd2Err.ToolTip = error;
                return false;
            }

            peConfirmPwd2OK.Visible = true; 
            peConfirmPwd2Err.Visible = false;
            return true;
        }



        /// <summary>
        /// Admin-mode password rules: at least 8 chars, upper+lower+special, not in banned list.
        /// Other password rules: at least 8 chars, not in banned list, and no simple patterns.
        /// </summary>
        bool ValidatePasswordPolicy(string pwd, bool adminMode, out string error)
        {
            // Every failing rule adds a line, so the user sees all problems at once. For example,
            // admin-mode "password" is 8 characters long but is banned and lacks an uppercase and
            // a special character, which gives three lines.
            List<string> errs = new List<string>();

            // Rules run in order: length, then banned words, then the mode-specific checks.
            if (string.IsNullOrEmpty(pwd) || pwd.Length < 8)
            {
                errs.Add("Minimum 8 characters.");
            }

            // Common/banned passwords (case-insensitive)
            if (IsBannedPassword(pwd))
            {
                errs.Add("Password is too common or easily guessable.");
            }

            if (adminMode)
            {
                bool upper = false, lower = false, special = false;
                if (!string.IsNullOrEmpty(pwd))
                {
                    for (int i = 0; i < pwd.Length; i++)
                    {
                        char ch = pwd[i];
                        // The else-if chain assigns each character to one class. Digits are never
                        // special because IsLetterOrDigit excludes them, and whitespace counts as
                        // nothing.
                        if (char.IsUpper(ch)) upper = true;
                        else if (char.IsLower(ch)) lower = true;
                        else if (!char.IsLetterOrDigit(ch) && !char.IsWhiteSpace(ch)) special = true;
                    }
                }
                if (!upper) errs.Add("At least one uppercase letter required.");
                if (!lower) errs.Add("At least one lowercase letter required.");
                if (!special) errs.Add("At least one special character required.");
            }
            else
            {
                // Extra rules: forbid simple all-same character and simple sequences
                if (!string.IsNullOrEmpty(pwd))
                {
                    // All same char *EXACTLY*, not 'contains'
                    if (AllSameChar(pwd))
                    {
                        errs.Add("All characters are the same.");
                    }

                  // Sequences *EXACTLY*, not 'contains'
                    if (IsSimpleSequence(pwd))
                    {
                        errs.Add("Avoid simple sequences (e.g., 1234, abcd).");
                    }
                }
            }

            // Errors are joined with newlines so the tooltip shows one per line.
            if (errs.Count > 0) { error = string.Join("\n", errs.ToArray()); return false; }
            error = null; return true;
        }

        /// <summary>
        /// Examples: "aaaa" returns true, while "a" and "" return false.
        /// </summary>
        bool AllSameChar(string s)
        {
            if (string.IsNullOrEmpty(s)) return false;
            for (int i = 1; i < s.Length; i++)
            {
                if (s[i] != s[0]) return false;
            }

            return s.Length > 1;   // single char isn't «same as»
        }

        /// <summary>
        /// The whole string must be a contiguous run of one alphabet, in one case, or of the
        /// digits, read forwards or backwards. "cdef" and "fedc" match. "abd", "Abc" and "890" do
        /// not, since the runs do not wrap around, and anything shorter than three characters never
        /// matches.
        /// </summary>
        bool IsSimpleSequence(string s)
        {
            if (string.IsNullOrEmpty(s) || s.Length < 3) return false;
            const string a = "abcdefghijklmnopqrstuvwxyz";
            const string A = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            const string n = "0123456789";

            // string.Contains is ordinal and case-sensitive here, which is why upper and lower
            // case need separate alphabets.
            if (a.Contains(s) || A.Contains(s) || n.Contains(s)) return true;

            string ra = Reverse(a), rA = Reverse(A), rn = Reverse(n);
            return ra.Contains(s) || rA.Contains(s) || rn.Contains(s);
        }

        string Reverse(string x) { char[] arr = x.ToCharArray(); Array.Reverse(arr); return new string(arr); }

        /// <summary>
        /// Three tiers: an exact match on the trimmed, lowercased text; then a banned word followed
        /// by up to four digits; then two fragments allowed anywhere. Tiers two and three work on a
        /// copy reduced to lowercased letters and digits.
        /// </summary>
        bool IsBannedPassword(string s)
        {
            if (string.IsNullOrEmpty(s)) return false;
            string p = s.Trim();
            string pLower = p.ToLowerInvariant();

            // ---- 1) Exact banned words ----
            string[] banned = new[] {
                "password","qwerty","querty","admin","administrator","welcome","letmein","monkey","dragon","login","abc123","iloveyou"
            };
            for (int i = 0; i < banned.Length; i++)
            {
                if (pLower == banned[i]) return true;
            }

            // ---- 2) Banned-word + small numeric suffix patterns (e.g., qwerty1234, admin12, password123, admin1)
            // Build a filtered variant that keeps only letters/digits, lowercased, and strip whitespace.
            StringBuilder sb = new StringBuilder(p.Length);
            for (int i = 0; i < p.Length; i++)
            {
                char ch = p[i];
                // Stripping punctuation lets "Qwerty!!" reduce to "qwerty", which tier two catches
                // even though the exact check missed it.
                if (char.IsLetterOrDigit(ch)) sb.Append(char.ToLowerInvariant(ch));
                // ignore spaces and punctuation for banned-word detection
            }
            string filtered = sb.ToString();

            string[] bannedForSuffix = new[] { "qwerty","querty","password","admin","administrator","welcome","letmein","monkey","dragon","login" };
            for (int i = 0; i < bannedForSuffix.Length; i++)
            {
                string bw = bannedForSuffix[i];
                // Several banned words can share a prefix. "administrator" starts with "admin",
                // but its remainder "istrator" is not digits, so the loop continues and the longer
                // word then matches with an empty remainder.
                if (filtered.StartsWith(bw))
                {
                    // remainder e.g. "123", "1234", "12", "1"
                    string rem = filtered.Substring(bw.Length);
                    if (rem.Length == 0) return true; // exact banned word
                    // all digits?
                    bool allDigits = true;
                    for (int j = 0; j < rem.Length; j++)
                    {
                        if (!char.IsDigit(rem[j])) { allDigits = false; break; }
                    }
                    // Only treat short numeric suffixes (≤ 4 digits) as banned
                    if (allDigits && rem.Length <= 4) return true;
                    // Also treat exact '123','1234','12','1' explicitly
                    if (rem == "123" || rem == "1234" || rem == "12" || rem == "1") return true;
                }
            }

            // ---- 3) Contains-rule for common leaks (abc123, iloveyou)
            if (filtered.Contains("abc123")) return true;
            if (filtered.Contains("iloveyou")) return true;

            return false; // otherwise, allowed
        }

        /// <summary>
        /// Scores from 0 to 100. Banned, all-same and sequence inputs get fixed low scores (5, 10,
        /// 15). Under 8 characters the score is three per character, so at most 21. Otherwise it is
        /// 25, plus 5 per character over 8 (capped at 50), plus 15 for each character class beyond
        /// the first, minus the repetition penalty. For example, "Tr0ub4dor&amp;3" gives 25 + 15 +
        /// 45 = 85, "Excellent".
        /// </summary>
        int ComputePasswordStrength(string pwd, out string verdict)
        {
            // ---- A) Hard guards regardless of length ----
            verdict = "Very weak";

            // An empty verdict tells UpdateStrength to hide the strength label.
            if (string.IsNullOrEmpty(pwd)) { verdict = ""; return 0; }

            // Special-case first: banned/common passwords → always bottom end
            if (IsBannedPassword(pwd)) { verdict = "Password too common"; return 5; }

            // Extremely lazy patterns → bottom end
            if (AllSameChar(pwd)) { verdict = "All the same characters"; return 10; }
            if (IsSimpleSequence(pwd)) { verdict = "Sequence detected"; return 15; }

            // ---- B) Length foundation ----
            if (pwd.Length < 8) { verdict = "Too short"; return pwd.Length * 3; } // keep low for all such options

            // base score for ≥ 8
            int strength = 25;

            // extra length units – up to +50 at 18 chars
            strength += Math.Min(50, (pwd.Length - 8) * 5);

            // ---- C) Class coverage — reward diversity ----
            bool hasU = false, hasL = false, hasD = false, hasS = false;
            foreach (char ch in pwd)
            {
                // Unlike ValidatePasswordPolicy, digits count as their own class here, giving four
                // classes.
                if (char.IsUpper(ch)) hasU = true;
                else if (char.IsLower(ch)) hasL = true;
                else if (char.IsDigit(ch)) hasD = true;
                else if (!char.IsWhiteSpace(ch)) hasS = true;
            }

            // Reward sensible mixes: first class no bonus, extra classes add +15 each (max +45)
            int classesUsed = (hasU ? 1 : 0) + (hasL ? 1 : 0) + (hasD ? 1 : 0) + (hasS ? 1 : 0);
            // An input that is only mixed whitespace has no class, giving a negative bonus that
            // the clamp below absorbs.
            int diversityBonus = (classesUsed - 1) * 15;
            strength += diversityBonus;

            // ---- D) Repetition penalty ----
            // A mild penalty for obvious runs of the same char (3+)
            int repLoss = RepetitionPenalty(pwd); // 0..20
            strength -= repLoss;

            // ---- E) Clamp and bucket to verdicts ----
            if (strength < 0) strength = 0;
            // The clamp is needed: an 18-character password with all four classes reaches 25 + 50
            // + 45 = 120.
            if (strength > 100) strength = 100;

            // verdict buckets (align with meter colors)
            if (strength >= 85) verdict = "Excellent";
            else if (strength >= 70) verdict = "Strong";
            else if (strength >= 50) verdict = "Fair";
            else if (strength >= 25) verdict = "Weak";
            else verdict = "Very weak";

            return strength;
        }

        /// <summary>
        /// Every character that extends a run to three or more costs 2. "aaaa" costs 4, and the
        /// 20-point cap is reached by a run of 12.
        /// </summary>
        int RepetitionPenalty(string s)
        {
            int penalty = 0, run = 1;
            for (int i = 1; i < s.Length; i++)
            {
                if (s[i] == s[i - 1])
                {
                    run++;
                    if (run >= 3) penalty += 2; // 3+ consecutive same chars → small penalty
                }
                else run = 1;
            }
            return Math.Min(20, penalty);
        }

        /// <summary>
        /// The handlers also fire on programmatic changes, such as the clearing in
        /// OnSecurityTabActivated, so the meters always follow the field contents.
        /// </summary>
        void WireStrengthMeters()
        {
            bePwdAdmin.EditValueChanged += (_, __) => UpdateStrength(bePwdAdmin, pbAdminStrength, lcAdminVerdict, lcAdminStrength);
            bePwdOperator.EditValueChanged += (_, __) => UpdateStrength(bePwdOperator, pbOperatorStrength, lcOperatorVerdict, lcOperatorStrength);

            // initialize
            UpdateStrength(bePwdAdmin, pbAdminStrength, lcAdminVerdict, lcAdminStrength);
            UpdateStrength(bePwdOperator, pbOperatorStrength, lcOperatorVerdict, lcOperatorStrength);
        }

        /// <summary>
        /// The meter is drawn in a single color taken from the score, and the verdict text uses a
        /// darker shade of it. The separate label is shown whenever the verdict is non-blank, which
        /// is the case for any non-empty password.
        /// </summary>
        void UpdateStrength(ButtonEdit be, ProgressBarControl pb, LabelControl lcVerdict, LabelControl label)
        {
            string pwd = Convert.ToString(be.EditValue) ?? string.Empty;
            string verdict;
            int score = ComputePasswordStrength(pwd, out verdict);

            pb.Properties.Minimum = 0; pb.Properties.Maximum = 100;
            pb.Position = score;

            // Continuous red→green for the filled part
            Color fill = ScoreToColor(score);
            // A slightly darker shade for the verdict text
            Color darkerTrack = Darken(fill, 0.80); // 20% darker than fill
            pb.Properties.StartColor = fill;          // leftmost
            pb.Properties.EndColor = fill;          // single solid color for the fill

            // Label under the control
            label.Visible = !string.IsNullOrWhiteSpace(verdict);
            lcVerdict.Text = verdict;           // "Weak" / "Fair" / …
            lcVerdict.Appearance.ForeColor = darkerTrack;
            lcVerdict.Appearance.Options.UseForeColor = true;
        }

        /// <summary>
        /// Piecewise linear ramp: 0–30 Firebrick to Red, 30–40 to DarkOrange, 40–50 to Goldenrod,
        /// 50–65 to LimeGreen, 65–100 to Green. Each band ends on the color the next begins with,
        /// so the ramp has no jumps. For example, 45 gives t = 0.5, halfway between DarkOrange and
        /// Goldenrod.
        /// </summary>
        Color ScoreToColor(int score)
        {
            if (score < 0) score = 0;
            if (score > 100) score = 100;

            if (score <= 30) { var t = score / 30.0; return LerpColor(Color.Firebrick, Color.Red, t); }
            if (score <= 40) { var t = (score - 30) / 10.0; return LerpColor(Color.Red, Color.DarkOrange, t); }
            if (score <= 50) { var t = (score - 40) / 10.0; return LerpColor(Color.DarkOrange, Color.Goldenrod, t); }
            if (score <= 65) { var t = (score - 50) / 15.0; return LerpColor(Color.Goldenrod, Color.LimeGreen, t); }
            { var t = (score - 65) / 35.0; return LerpColor(Color.LimeGreen, Color.Green, t); }
        }

        /// <summary>
        /// Each channel is interpolated and rounded separately, with t clamped to 0..1.
        /// Color.FromArgb with three components gives a fully opaque result.
        /// </summary>
        Color LerpColor(Color a, Color b, double t)
        {
            // Two separate if statements share this line, and both always run.
            if (t < 0) t = 0; if (t > 1) t = 1;
            int r = (int)Math.Round(a.R + (b.R - a.R) * t);
            int g = (int)Math.Round(a.G + (b.G - a.G) * t);
            int bl = (int)Math.Round(a.B + (b.B - a.B) * t);
            return Color.FromArgb(r, g, bl);
        }

        /// <summary>
        /// The factor is clamped to the range 0.01 to 1, so this can only darken or leave a color
        /// unchanged; with 0.80 each channel keeps 80%.
        /// </summary>
        Color Darken(Color c, double factor)
        {
            // factor <1.0 darkens (e.g., 0.8 = 20% darker)
            if (factor <= 0) factor = 0.01;
            if (factor > 1) factor = 1.0;
            return Color.FromArgb((int)Math.Round(c.R * factor), (int)Math.Round(c.G * factor), (int)Math.Round(c.B * factor));
        }

        /// <summary>
        /// Apply and Undo are enabled together. With no cached security data both stay off. With
        /// protection checked, both password pairs must be valid, the e-mail must be empty or
        /// valid, and something must have changed. With it unchecked, they are enabled only if
        /// protection is currently stored as on.
        /// </summary>
        private void RecomputeApplyEnabled(bool verificationChanged = false)
		{
            SecurityDto dto = CacheManager.SecurityDto;
            bool enable = false;
			string er;

			if (dto != null)
			{
				if (chkEnableSecurity.Checked)
				{
					// Both validators run every time for their icon side effects. The error text
					// is overwritten and not used here.
					bool adminValid = PairAdminPwdValid(out er, true);
					bool operValid = PairOperatorPwdValid(out er, true);
					// An empty UiAdminEmail counts as both valid and unchanged.
					bool isOpen = !string.IsNullOrWhiteSpace(UiAdminEmail);
					// The comparison ignores case, so changing only the case of the stored address
					// does not count as a change.
					bool emailChanged = isOpen && !string.Equals((dto.AdminEmail ?? ""), UiAdminEmail, StringComparison.OrdinalIgnoreCase);
					bool emailFine = !isOpen || UI_Utils.IsEmailValid(UiAdminEmail);

					bool flagChanged = chkEnableSecurity.Checked != dto.IsSecurityEnabled;
					// Text in either password field counts as a change even before it is valid;
					// validity is gated separately on the next lines.
					bool anythingChanged = !string.IsNullOrEmpty(bePwdAdmin.Text) || !string.IsNullOrEmpty(bePwdOperator.Text) || emailChanged || verificationChanged || flagChanged;

					// The operator fields and the e-mail field stay locked until the admin pair is
					// acceptable, either newly entered and valid or already stored.
					bePwdOperator.Enabled = adminValid;
					beConfirmPwdOperator.Enabled = adminValid;
					teAdminEmail.Enabled = adminValid;
					enable = adminValid && operValid && emailFine && anythingChanged;
				}
				else
				{
					// user DISABLED the security flag: enable Apply only if it is enabled in the DTO; otherwise, leave disabled.
					enable = dto.IsSecurityEnabled;
				}
			}

			buttonApply.Enabled = enable;
			buttonUndo.Enabled = enable;
		}

        private bool ConfirmSavingWithUnverifiedEmail()
        {
            var r = XtraMessageBox.Show(Sytebex.Shell.Resources.Strings.UnverifiedEmailMessage, Sytebex.Shell.Resources.Strings.UnverifiedEmail, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            // Both answers are recorded in the security audit with the user name and the tab. Only
            // a Yes also records the masked address, and Yes is the only answer that returns true.
            if (r == DialogResult.Yes) { Application.DataEditor.AddSecurityAudit("EMAIL_UNVERIFIED_SAVED", string.Format("{0}; {1}; email: {2}", user_name, "Security Tab", UI_Utils.MaskEmail(UiAdminEmail))); return true; }
            else { Application.DataEditor.AddSecurityAudit("EMAIL_UNVERIFIED_REJECTED", string.Format("{0}; {1}", user_name, "Security Tab")); return false; }
        }
    }
}
