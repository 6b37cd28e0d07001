/*
 * Handles the security tab of the settings view, the administrator email verification, and the
 * Apply and Undo buttons, plus the editors for target names and the multiplier.
 * ApplySecurityChanges compares the form against the cached security DTO and may ask for the
 * current admin password. It writes new PBKDF2 hashes and the email into the DTO, stamps it,
 * encrypts it with the project's database fingerprint, saves it, refreshes the cache and sets the
 * session's access level. The email handlers send and check verification codes on the same cached
 * DTO. After a successful check they can trigger a silent apply through the shared silentMode
 * field, which buttonApply_Click consumes and resets.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using Sytebex.BusinessLogic.Security;
using Sytebex.Data.Model;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using PIC = Sytebex.UI.Infrastructure.Resources;
using DevExpress.XtraEditors.Repository;


namespace Sytebex.Shell.View
{
    public partial class SettingsView : BaseView
    {
        #region Security Logic
        /// <summary>
        /// Silent mode skips the admin password prompt, the success message and the project save,
        /// but still persists the changes. The method returns without doing anything when the DTO
        /// is missing or nothing needs saving.
        /// </summary>
        private void ApplySecurityChanges(bool _silentMode = false)
        {
            var s = Utils.CacheManager.SecurityDto;
            if (s == null)
            {
                XtraMessageBox.Show(Strings.SecuritySettingsNotAvailable, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // True when the checkbox no longer matches the stored flag, meaning security is being
            // switched on or off.
            bool enchanged = chkEnableSecurity.Checked != s.IsSecurityEnabled;
            // A new admin password counts only when the pair validates and the field is non-empty.
            // A blank field keeps the stored hash, matching the "leave blank to keep current"
            // prompt.
            bool bool1 = PairAdminPwdValid(out var _, true) && !string.IsNullOrEmpty(bePwdAdmin.Text);
            bool bool2 = PairOperatorPwdValid(out var __, true) && !string.IsNullOrEmpty(bePwdOperator.Text);
            bool changeemail = HasEmailInUi;
            // True when a verification or a code send happened after the last save. For example,
            // verified at 10:05 and updated at 10:00 gives true, so a save runs even with
            // unchanged fields. If either timestamp is null, the lifted comparison yields false.
            bool emailSettingsFlow = s.AdminEmailVerifiedUtc > s.UpdatedAtUtc || s.EmailResetCodeSentAtUtc > s.UpdatedAtUtc;

            if (!enchanged && !bool1 && !bool2 && !changeemail && !emailSettingsFlow) return;
            // An unverified email in the form needs the user's explicit consent before anything is
            // written.
            if (UiEmailNotVerified && !ConfirmSavingWithUnverifiedEmail()) return;

            // Re-authentication is only needed when security is currently on and an admin hash and
            // salt already exist. The first setup and silent applies skip it.
            if (s.IsSecurityEnabled && s.AdminPasswordHash != null && s.AdminPasswordSalt != null && !_silentMode)
            {
                // buttonApply_Click turned on the wait cursor, so it is turned off here to make
                // the password dialog usable. The finally block restores it, and the caller's own
                // finally clears it at the end.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                System.Windows.Forms.Application.UseWaitCursor = false;
                System.Windows.Forms.Application.DoEvents();

                // A failed or cancelled authentication returns before any DTO field has been
                // changed.
                try { if (!AuthenticateAction(Strings.EnterCurrentAdminPassword, AccessLevel.Administrator, true, false)) return; }
                finally
                {
                    System.Windows.Forms.Application.UseWaitCursor = true;
                    System.Windows.Forms.Application.DoEvents();
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                }
            }

            try
            {
                string dbFingerprint = string.Empty;

                if (enchanged)
                {
                    s.IsSecurityEnabled = chkEnableSecurity.Checked;
                    var evt = chkEnableSecurity.Checked ? "SECURITY_ENABLED" : "SECURITY_DISABLED";
                    // Each switch is audited under the current user name.
                    Application.DataEditor.AddSecurityAudit(evt, user_name);
                }

                if (bool1)
                {
                    var pwd = Convert.ToString(bePwdAdmin.EditValue) ?? string.Empty;
                    // The salt is 16 cryptographically random bytes. It is stored as base64 and
                    // decoded again for derivation, so the stored string is exactly the salt the
                    // hash was built from.
                    var saltB64 = Convert.ToBase64String(RandomBytes(16));
                    // The 32-byte derived key uses the admin iteration target. That count is
                    // stored next to the hash so a later check can derive the key with the same
                    // settings.
                    var hashB64 = Convert.ToBase64String(Pbkdf2(pwd, Convert.FromBase64String(saltB64), KdfPolicy.IterAdminTarget, 32));
                    s.AdminPasswordSalt = saltB64; s.AdminPasswordHash = hashB64; s.AdminPasswordIter = KdfPolicy.IterAdminTarget;
                    Application.DataEditor.AddSecurityAudit("SET_ADMIN_PWD", user_name);
                }

                if (bool2)
                {
                    var pwd = Convert.ToString(bePwdOperator.EditValue) ?? string.Empty;
                    var saltB64 = Convert.ToBase64String(RandomBytes(16));
                    // Same scheme as the admin password, but with the operator's own iteration
                    // target and fields.
                    var hashB64 = Convert.ToBase64String(Pbkdf2(pwd, Convert.FromBase64String(saltB64), KdfPolicy.IterOperTarget, 32));

                    s.OperatorPasswordSalt = saltB64; s.OperatorPasswordHash = hashB64; s.OperatorPasswordIter = KdfPolicy.IterOperTarget;
                    Application.DataEditor.AddSecurityAudit("SET_OPERATOR_PWD", user_name);
                }

                if (changeemail)
                {
                    string email = UiAdminEmail;
                    if (!string.Equals((s.AdminEmail ?? ""), email, StringComparison.OrdinalIgnoreCase))
                        s.AdminEmailVerifiedUtc = null;
                    s.AdminEmail = email;
                    // Only the masked form of the address goes into the audit log.
                    Application.DataEditor.AddSecurityAudit("SET_ADMIN_EMAIL", Sytebex.UI.Infrastructure.Utils.UI_Utils.MaskEmail(email));
                }

                // Stamped after all edits. This also makes emailSettingsFlow false on the next
                // call until a newer verification or code send occurs.
                s.UpdatedAtUtc = DateTime.UtcNow;
                
                // The project's database fingerprint is passed into the envelope encryption
                // together with the DTO.
                dbFingerprint = Utils.CacheManager.ProjectSettings.DbFingerprint;
                var bytes2 = SecurityEnvelopeUtils.EncryptSecurityEnvelope(s, dbFingerprint);
                Application.DataEditor.SaveSecuritySettings(bytes2);
                
                // The cache is reloaded from what was just saved, so later reads see the persisted
                // state.
                Sytebex.Shell.Utils.CacheManager.RefreshSecurityCache();

                // Marks the project as changed, so the security settings travel with the next
                // project save.
                Application.Context.ProjectInfo.IsDirty = true;
                Application.DataEditor.AddSecurityAudit("SEC_SETTINGS_SAVED", user_name);

                // Turning security on makes the current session Administrator, because the person
                // who enabled it just set or confirmed the admin password. Turning it off leaves
                // the session with no access rights to check.
                if (enchanged)
                {
                    // This runs only when the enabled flag changed. Otherwise the current access
                    // level is left untouched.
                    if (s.IsSecurityEnabled) AuthContext.Set(AccessLevel.Administrator);
                    else AuthContext.Set(AccessLevel.SecurityDisabled);
                }

                // Any reset mode ends once settings are saved. The tab is then rebuilt from the
                // refreshed cache.
                AuthContext.SetSecurityResetMode(false);
                OnSecurityTabActivated();

                if (!_silentMode)
                {
                    // The message reflects the final enabled state. A project save is attempted
                    // right after it.
                    XtraMessageBox.Show(s.IsSecurityEnabled ? Strings.SecuritySettingsUpdatedSuccessfully_Enabled : Strings.SecuritySettingsUpdatedSuccessfully_Disabled, Strings.Security, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    (Application.WinFormsContainer.MainForm as OCMainForm).TryToSaveProject();
                }
            }
            catch (Exception ex) { XtraMessageBox.Show(Strings.FailedToSaveSecuritySettings + ex.Message, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Fills a buffer of n bytes from the platform's cryptographic random number generator.
        /// </summary>
        private static byte[] RandomBytes(int n)
        {
            var b = new byte[n];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(b);
            return b;
        }

        /// <summary>
        /// Derives the requested number of bytes with PBKDF2. With this Rfc2898DeriveBytes
        /// constructor the underlying HMAC is SHA-1.
        /// </summary>
        private static byte[] Pbkdf2(string password, byte[] salt, int iter, int bytes)
        {
            using (var k = new Rfc2898DeriveBytes(password, salt, iter))
                return k.GetBytes(bytes);
        }

        /// <summary>
        /// The confirm boxes get a prompt only when the DTO already holds that password. An empty
        /// password box tells the user that leaving both blank keeps the current password.
        /// </summary>
        private void CheckNullValuePrompt()
        {
            if (dtoHasAdmin)
                beConfirmPwdAdmin.Properties.NullValuePrompt = (string.IsNullOrEmpty(bePwdAdmin.Text)) ? Strings.LeaveBlankToKeepCurrent : Strings.ConfirmAdministratorPassword;
            if (dtoHasOperator)
                beConfirmPwdOperator.Properties.NullValuePrompt = (string.IsNullOrEmpty(bePwdOperator.Text)) ? Strings.LeaveBlankToKeepCurrent : Strings.ConfirmOperatorPassword;
        }

        /// <summary>
        /// Shared by the password editors. It refreshes the confirm prompts first, then
        /// re-evaluates whether Apply can be pressed.
        /// </summary>
        private void bePassword_EditValueChanged(object sender, EventArgs e)
        {
            CheckNullValuePrompt();
            RecomputeApplyEnabled();
        }
        #endregion

        #region Email Verification Logic
        private void teAdminEmail_EditValueChanged(object sender, EventArgs e) => UpdateAdminEmailUiState();

        /// <summary>
        /// Sets the verified and not-verified icons and the two code buttons for four cases: empty
        /// input, invalid input, input matching a verified stored address, and everything else.
        /// </summary>
        private void UpdateAdminEmailUiState()
        {
            var s = Utils.CacheManager.SecurityDto;
            string email = UiAdminEmail;
            bool hasDtoEmail = dtoEmailAssigned;
            bool verified = dtoEmailVerified;
            bool hasActiveCode = dtoEmailCodeSentAndActive;

            // With an empty box, the buttons act on the stored address. Sending is allowed while
            // that address is unverified, and entering a code also needs a code that is still
            // active.
            if (email.Length == 0)
            {
                peVerified.Visible = false;
                peNotVerified.Visible = false;
                peNotVerified.ToolTip = null;
                sbSendVerificationCode.Enabled = hasDtoEmail && !verified;
                sbEnterVerificationCode.Enabled = (hasDtoEmail && !verified) && hasActiveCode;
                return;
            }

            if (!Sytebex.UI.Infrastructure.Utils.UI_Utils.IsEmailValid(email))
            {
                peVerified.Visible = false;
                peNotVerified.Visible = true;
                peNotVerified.ToolTip = "The email address you entered is not valid.";
                sbSendVerificationCode.Enabled = false;
                sbEnterVerificationCode.Enabled = false;
                return;
            }

            // The stored address is trimmed and compared ignoring case, the same rule
            // ApplySecurityChanges uses.
            bool inputMatchesDto = hasDtoEmail && string.Equals(s.AdminEmail.Trim(), email, StringComparison.OrdinalIgnoreCase);
            
            if (inputMatchesDto && verified)
            {
                peVerified.Visible = true;
                peNotVerified.Visible = false;
                peNotVerified.ToolTip = null;
                sbSendVerificationCode.Enabled = false;
                sbEnterVerificationCode.Enabled = false;
            }
            else
            {
                peVerified.Visible = false;
                peNotVerified.Visible = true;
                peNotVerified.ToolTip = "Email is not verified.";
                sbSendVerificationCode.Enabled = true;
                // Entering a code is offered only when the typed address matches the stored one,
                // since the active code belongs to the stored address.
                sbEnterVerificationCode.Enabled = hasActiveCode && inputMatchesDto;
            }
        }

        /// <summary>
        /// Checks the typed address, writes it into the cached DTO if it differs, and asks
        /// EmailRecovery to generate and send a code. The result is audited either way.
        /// </summary>
        private void sbSendVerificationCode_Click(object sender, EventArgs e)
        {
            var s = Utils.CacheManager.SecurityDto;
            string email = UiAdminEmail;

            if (email.Length == 0) { XtraMessageBox.Show(Strings.EnterAdministratorEmail + ".", Strings.Email, MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
            if (!Sytebex.UI.Infrastructure.Utils.UI_Utils.IsEmailValid(email)) { XtraMessageBox.Show(Strings.EmailNotValid, Strings.Email, MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

            // A new address replaces the stored one and loses its verification before the code is
            // sent, so the code goes to the typed address.
            if (string.IsNullOrEmpty(s.AdminEmail) || !string.Equals(s.AdminEmail.Trim(), email, StringComparison.OrdinalIgnoreCase))
            {
                s.AdminEmail = email;
                s.AdminEmailVerifiedUtc = null;
            }

            string error = null;
            if (!EmailRecovery.GenerateAndSendVerificationCode(s, Utils.CacheManager.ProjectSettings.Project.Name, ref error))
            {
                // The audit records the sender's error text, or "unknown" when none came back.
                Application.DataEditor.AddSecurityAudit("EMAIL_VERIFY_SEND_FAIL", error ?? "unknown");
                XtraMessageBox.Show(error ?? Strings.FailedToSendVerificationCode, Strings.Email, MessageBoxButtons.OK, MessageBoxIcon.Error);
                UpdateAdminEmailUiState(); return;
            }

            // The audit entry masks the address, while the message box shows it in full to the
            // user.
            Application.DataEditor.AddSecurityAudit("EMAIL_VERIFY_SENT", string.Format(Strings.VerificationCodeSentTo__, Sytebex.UI.Infrastructure.Utils.UI_Utils.MaskEmail(email)));

            XtraMessageBox.Show(string.Format(Strings.VerificationCodeSentTo__, email), Strings.Email, MessageBoxButtons.OK, MessageBoxIcon.Information);

            UpdateAdminEmailUiState(); UpdateSecurityStatusBar();
            RecomputeApplyEnabled(true);
        }

        /// <summary>
        /// Reads a code from a dialog and checks it against the cached DTO. On success it marks the
        /// email verified and may apply the security settings at once.
        /// </summary>
        private void sbEnterVerificationCode_Click(object sender, EventArgs e)
        {
            var s = Utils.CacheManager.SecurityDto;
            string email = UiAdminEmail;

            if (!HasEmailInUi && !dtoEmailAssigned) { XtraMessageBox.Show(Strings.EnterValidAdministratorEmailFirst, Strings.Email, MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

            string input = string.Empty;
            using (var dlg = new VerificationDialog())
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return; // Operator cancelled the dialog — do not treat as failed attempt

                input = Convert.ToString(dlg.VerificationCode ?? string.Empty).Trim();
            }

            // An empty code is rejected before verification and is not audited as a failure.
            if (input.Length == 0) { XtraMessageBox.Show(Strings.EnterVerificationCodeFromEmail, Strings.Email, MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

            string error = null;
            // A failed check is audited and shown, and the UI state is refreshed to match the DTO.
            if (!EmailRecovery.TryVerifyResetCode(s, input, out error))
            {
                Application.DataEditor.AddSecurityAudit("EMAIL_VERIFY_FAIL", error ?? "invalid code");
                XtraMessageBox.Show(error ?? Strings.VerificationFailed + ".", Strings.Email, MessageBoxButtons.OK, MessageBoxIcon.Error);
                UpdateAdminEmailUiState(); return;
            }

            // Clearing the code and stamping the verification time makes AdminEmailVerifiedUtc
            // later than UpdatedAtUtc, so emailSettingsFlow lets the next apply save this result.
            EmailRecovery.ClearResetCode(s);
            s.AdminEmailVerifiedUtc = DateTime.UtcNow;
            Application.DataEditor.AddSecurityAudit("EMAIL_VERIFY_OK", string.Format(Strings.EmailVerified, Sytebex.UI.Infrastructure.Utils.UI_Utils.MaskEmail(s.AdminEmail)));

            XtraMessageBox.Show(Strings.EmailVerified, Strings.Email, MessageBoxButtons.OK, MessageBoxIcon.Information);
            
            UpdateAdminEmailUiState();
            UpdateSecurityStatusBar();
            RecomputeApplyEnabled();

            // If Apply is still disabled after a normal recompute, the user has no pending edits,
            // so the apply that follows runs silently. For example, with no edits silentMode
            // becomes true, the forced recompute enables Apply, and the verification is saved with
            // no prompt. With pending edits, silentMode stays false and the normal prompted apply
            // runs.
            silentMode = !buttonApply.Enabled;
            RecomputeApplyEnabled(true);
            if (buttonApply.Enabled)
            {
                buttonApply_Click(buttonApply, new EventArgs());
            }

            else silentMode = false;
        }

        #endregion

        #region Underlying tabs signal handlers
        /// <summary>
        /// The return inside try still runs the finally block, so the wait cursor is cleared on
        /// both paths. silentMode is reset after every security apply, so it affects only one call.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.UseWaitCursor = true;
            System.Windows.Forms.Application.DoEvents();
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            try
            {
                if (xtraTabControlProjSettings.SelectedTabPage == xtabPageSecurity)
                {
                    ApplySecurityChanges(silentMode);
                    silentMode = false; // reset silent mode after apply
                    return;
                }
                ViewModel.SaveAndApplySettings();
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                System.Windows.Forms.Application.UseWaitCursor = false;
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// On the security tab, pending edits are discarded by reloading the cache and rebuilding
        /// the tab. Other tabs reload the view model and re-read the three bound editors.
        /// </summary>
        private void buttonUndo_Click(object sender, EventArgs e)
        {
            if (xtraTabControlProjSettings.SelectedTabPage == xtabPageSecurity)
            {
                Sytebex.Shell.Utils.CacheManager.RefreshSecurityCache();
                OnSecurityTabActivated();
                return;
            }

            ViewModel.ReloadSettings();
            _target1Name.DataBindings[0].ReadValue();
            _target2Name.DataBindings[0].ReadValue();
            _target2Multiplier.DataBindings[0].ReadValue();
        }

        private void _EnableMultipleTargets_CheckedChanged(object sender, EventArgs e)
        {
            this.NotifyViewModel();
        }

        private void _target1Name_EditValueChanged(object sender, EventArgs e)
        {
            // The value is written to the binding only after the user edited the field and it
            // differs from the view model. Changes made without the Modified flag set are not
            // written back.
            if (_target1Name.EditValue != null && _target1Name.EditValue.ToString() != ViewModel.Target1Name && trg1Name_Modified)
            {
                _target1Name.DataBindings[0].WriteValue();
                NotifyViewModel();
            }
            else
            {
                // Typing back the view model's value clears the flag, so the next change is again
                // treated as unedited until Modified fires.
                if(_target1Name.EditValue?.ToString() == ViewModel.Target1Name)
                    trg1Name_Modified = false;
            }
        }

        private void _target2Name_EditValueChanged(object sender, EventArgs e)
        {
            if (_target2Name.EditValue != null && _target2Name.EditValue.ToString() != ViewModel.Target2Name && trg2Name_Modified)
            {
                _target2Name.DataBindings[0].WriteValue();
                NotifyViewModel();
            }
            else
            {
                if(_target2Name.EditValue?.ToString() == ViewModel.Target2Name)
                    trg2Name_Modified = false;
            }
        }

        private void _target2Multiplier_EditValueChanged(object sender, EventArgs e)
        {
            if (_target2Multiplier.EditValue != null && Convert.ToDouble(_target2Multiplier.EditValue) != ViewModel.Target2DefaultMultiplier && trg2Multiplier_Modified)
            {
                _target2Multiplier.DataBindings[0].WriteValue();
                NotifyViewModel();
            }
            else
            {
                if (Convert.ToDouble(_target2Multiplier.EditValue) == ViewModel.Target2DefaultMultiplier)
                    trg2Multiplier_Modified = false;
            }
        }

        /// <summary>
        /// Leaving the view clears cached authentication and selects the General tab, so the next
        /// visit starts there and must authenticate again.
        /// </summary>
        private void SettingsView_Leave(object sender, EventArgs e)
        {
            AuthManager.ResetAuthCache();
            xtraTabControlProjSettings.SelectedTabPage = xtabPageGeneral;
        }

        private void _target1Name_Modified(object sender, EventArgs e)
        {
            // Set by the editor's Modified event. It lets the next EditValueChanged push the value
            // to the view model.
            trg1Name_Modified = true;
        }

        private void _target2Name_Modified(object sender, EventArgs e)
        {
            trg2Name_Modified = true;
        }

        private void _target2Multiplier_Modified(object sender, EventArgs e)
        {
            trg2Multiplier_Modified = true;
        }
        #endregion

        #region Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's component container is disposed only on explicit disposal, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
