/*
 * Shows a modal password prompt that checks the typed text against the cached security record. It
 * reports the outcome through GrantedLevel, NeedsRehash, PasswordInput and UsedResetCode rather
 * than through DialogResult, because btnOK_Click closes with OK on success and on failure alike.
 * It also runs email password recovery: the forgot-password link sends a reset code and switches
 * AuthContext into reset mode, after which OK also accepts that code as an alternative to the
 * password. Every change to the security record is written by PersistEnvelope, and actions are
 * audited through TryAudit. The label and buttons follow AuthContext's reset-mode flag through
 * UpdateResetModeUi, which runs again whenever AuthContext raises its change event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Sytebex.BusinessLogic.Security;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using Sytebex.Shell.Properties;
using Sytebex.UI.Infrastructure.Utils;

namespace Sytebex.Shell.View
{
    /// <summary>
    /// Password entry dialog used for protected operations.
    /// </summary>
    public class AuthenticationDialog : XtraForm
    {
        /// <summary>
        /// Backs GrantedLevel; btnOK_Click resets it to ReadOnly on every attempt and raises it
        /// only when access is given.
        /// </summary>
        AccessLevel _grantedLevel;
        /// <summary>
        /// Minimum level a password must reach; it also chooses between the admin and the normal
        /// default prompt.
        /// </summary>
        readonly AccessLevel _requiredLevel;
        /// <summary>
        /// Caller context appended to audit details; null is stored as an empty string.
        /// </summary>
        readonly string _authDetails;
        /// <summary>
        /// The caller's own prompt, kept apart from labelPrompt.Text so it comes back after reset
        /// mode has overwritten the label.
        /// </summary>
        string userPrompt;
        private System.ComponentModel.IContainer components;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private LabelControl labelPrompt;
        private ButtonEdit bePassword;
        private LabelControl linkForgotPassword;
        private SimpleButton btnDismissResetMode;
        public AccessLevel GrantedLevel => _grantedLevel;
        /// <summary>
        /// Copied from SecurityAuth.TryEvaluate's out value on a password login; false after a
        /// reset-code login or a failure.
        /// </summary>
        public bool NeedsRehash { get; private set; }
        /// <summary>
        /// The accepted password text, set only when a password login succeeds and null after any
        /// other OK outcome.
        /// </summary>
        public string PasswordInput { get; private set; }
        /// <summary>
        /// True only when access came from an emailed reset code, in which case the stored admin
        /// password fields have been cleared.
        /// </summary>
        public bool UsedResetCode { get; private set; }

        /// <summary>
        /// The getter returns whatever the label shows, which in reset mode is the reset message
        /// and not the value that was set; the setter stores the text and re-renders so reset mode
        /// still wins.
        /// </summary>
        public string Prompt
        {
            get => labelPrompt.Text;
            set
            {
                userPrompt = value;
                UpdateResetModeUi();
            }
        }

        /// <summary>
        /// InitializeComponent must run before UpdateResetModeUi, which reads and writes the
        /// controls.
        /// </summary>
        public AuthenticationDialog(AccessLevel requiredLevel, string authDetails)
        {
            _requiredLevel = requiredLevel;
            _authDetails = authDetails ?? string.Empty;
            InitializeComponent();
            UpdateResetModeUi();
            // The handler registered here is removed in OnFormClosed, so a closed dialog stops
            // reacting to reset-mode changes.
            AuthContext.PasswordResetModeChanged += OnPasswordResetModeChanged;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            AuthContext.PasswordResetModeChanged -= OnPasswordResetModeChanged;
            base.OnFormClosed(e);
        }

        /// <summary>
        /// The event may arrive after disposal or from another thread: a disposed form ignores it,
        /// and an off-thread call is posted with BeginInvoke so only the owning thread touches
        /// controls.
        /// </summary>
        private void OnPasswordResetModeChanged()
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new Action(UpdateResetModeUi));
                return;
            }
            UpdateResetModeUi();
        }

        /// <summary>
        /// Reset mode takes precedence: it hides the forgot link, shows the dismiss button and
        /// replaces the prompt. Otherwise a blank custom prompt falls back to a default, e.g.
        /// Administrator required with no Prompt set shows Strings.EnterAdminPassword.
        /// </summary>
        private void UpdateResetModeUi()
        {
            var inReset = AuthContext.IsPasswordResetModeActive;
            linkForgotPassword.Visible = !inReset;
            btnDismissResetMode.Visible = inReset;
            if (inReset)
            {
                labelPrompt.Text = "Password reset mode activated.\n" + Strings.EnterAdminPasswordOrResetCode;
            }
            else if (string.IsNullOrWhiteSpace(userPrompt))
            {
                labelPrompt.Text = _requiredLevel == AccessLevel.Administrator
                    ? Strings.EnterAdminPassword
                    : Strings.EnterPassword;
            }
            else
            {
                labelPrompt.Text = userPrompt;
            }
        }

        /// <summary>
        /// Pressing the Show glyph turns masking off so the text is visible; bePassword_MouseUp
        /// turns it back on when the mouse is released.
        /// </summary>
        private void bePassword_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            var buttonEdit = sender as ButtonEdit;
            if ( buttonEdit == null )
            {
                return;
            }
            buttonEdit.Properties.UseSystemPasswordChar = false;
        }

        private void bePassword_MouseUp(object sender, MouseEventArgs e)
        {
            var buttonEdit = sender as ButtonEdit;
            if ( buttonEdit == null )
            {
                return;
            }
            buttonEdit.Properties.UseSystemPasswordChar = true;
        }

        /// <summary>
        /// Tries three outcomes in order: password login, then the input as a reset code while
        /// reset mode is active, then plain failure. Every path sets DialogResult.OK, so callers
        /// must read GrantedLevel to learn whether access was given.
        /// </summary>
        void btnOK_Click(object sender, EventArgs e)
        {
            // All outputs are reset first, so every early exit reports ReadOnly with no input, even
            // when the dialog is closed again.
            _grantedLevel = AccessLevel.ReadOnly;
            NeedsRehash = false;
            PasswordInput = null;
            UsedResetCode = false;
            // Without a cached security record nothing can be checked, so the attempt is audited
            // as a failure and the dialog closes with ReadOnly.
            var dto = CacheManager.SecurityDto;
            if ( dto == null )
            {
                TryAudit("AUTH_FAIL", "no SecurityDto; " + _authDetails);
                DialogResult = DialogResult.OK;
                return;
            }

            var input = bePassword.Text ?? string.Empty;
            var granted = AccessLevel.ReadOnly;
            var needsRehash = false;
            // Any evaluation that grants at least the required level wins, even while a reset is
            // pending. The enum's integer order is taken as the privilege order, so ReadOnly must
            // stay below every granting level.
            if ( SecurityAuth.TryEvaluate(input, dto, out granted, out needsRehash) &&
                 (int) granted >= (int) _requiredLevel )
            {
                // A good login while a reset is pending cancels that reset: the code is cleared
                // and saved, and both reset flags are turned off before the grant is recorded.
                if (AuthContext.IsPasswordResetModeActive)
                {
                    EmailRecovery.ClearResetCode(dto);
                    PersistEnvelope(dto);
                    AuthContext.SetPasswordResetMode(false);
                    AuthContext.SetSecurityResetMode(false);
                    TryAudit("EMAIL_RESET_CANCELED_BY_ADMIN", null);
                }
                _grantedLevel = granted;
                NeedsRehash = needsRehash;
                PasswordInput = input;
                TryAudit(granted == AccessLevel.Administrator ? "AUTH_ADMIN_OK" : "AUTH_OPERATOR_OK", _authDetails);
                // Clears the typed password from the editor; the accepted value is kept only in
                // PasswordInput.
                bePassword.EditValue = string.Empty;
                DialogResult = DialogResult.OK;
                return;
            }

            // Reached when the password failed or ranked below _requiredLevel; in reset mode the
            // same input is then tried as a reset code.
            if (AuthContext.IsPasswordResetModeActive)
            {
                if (EmailRecovery.TryVerifyResetCode(dto, input, out var verifyErr))
                {
                    // A verified code wipes the admin salt, hash and iteration count, moves
                    // AuthContext from password reset into security reset mode and grants
                    // Administrator without any password. The record is saved after the flags
                    // change, and security settings are requested so a new password can be set.
                    dto.AdminPasswordSalt = null;
                    dto.AdminPasswordHash = null;
                    dto.AdminPasswordIter = null;
                    dto.UpdatedAtUtc = DateTime.UtcNow;
                    AuthContext.SetPasswordResetMode(false);
                    AuthContext.SetSecurityResetMode(true);
                    PersistEnvelope(dto);
                    UsedResetCode = true;
                    _grantedLevel = AccessLevel.Administrator;
                    TryAudit("EMAIL_RESET_OK", _authDetails);
                    AuthContext.FireRequestOpenSecuritySettings();
                    bePassword.EditValue = string.Empty;
                    DialogResult = DialogResult.OK;
                    return;
                }

                // Only an error text containing "expired" in any case gets a message box; other
                // verification errors are just audited.
                if (!string.IsNullOrEmpty(verifyErr) &&
                    verifyErr.IndexOf("expired", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    XtraMessageBox.Show(this, @"The reset code has expired. Please request a new code.", @"Recovery",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                TryAudit("EMAIL_RESET_FAIL_VERIFY", verifyErr);
                DialogResult = DialogResult.OK;
                return;
            }

            // Wrong input outside reset mode is audited, and the dialog closes with the ReadOnly
            // set at the top.
            TryAudit("AUTH_FAIL", "Invalid input; " + _authDetails);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// After a confirmation, cancels reset mode the same way a good login does, but keeps the
        /// dialog open and refreshes its UI. With no cached record it does nothing.
        /// </summary>
        private void btnDismissResetMode_Click(object sender, EventArgs e)
        {
            var dto = CacheManager.SecurityDto;
            if (dto == null)
            {
                return;
            }
            if (XtraMessageBox.Show(this,
                    @"Cancel password reset mode and invalidate the current reset code?",
                    @"Recovery",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            EmailRecovery.ClearResetCode(dto);
            PersistEnvelope(dto);
            AuthContext.SetPasswordResetMode(false);
            AuthContext.SetSecurityResetMode(false);
            TryAudit("EMAIL_RESET_DISMISSED", null);
            UpdateResetModeUi();
        }

        /// <summary>
        /// Acts only after ResetPasswordDialog returns OK. A code is sent only when an admin email
        /// exists and has a verification time; if sending fails, the error is audited, the project
        /// is marked dirty and reset mode is not started.
        /// </summary>
        private void linkForgotPassword_Click(object sender, EventArgs e)
        {
            using (var d = new ResetPasswordDialog())
            {
                d.StartPosition = FormStartPosition.CenterParent;
                if (d.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                var dto = CacheManager.SecurityDto;
                // DoEvents lets the wait cursor paint before the send blocks; the finally block
                // restores the cursor on every exit, including the early returns.
                System.Windows.Forms.Application.UseWaitCursor = true;
                Cursor.Current = Cursors.WaitCursor;
                System.Windows.Forms.Application.DoEvents();
                try
                {
                    if (dto == null)
                    {
                        XtraMessageBox.Show(this, @"Security settings are not available.",
                            @"Recovery", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        return;
                    }

                    if (string.IsNullOrEmpty(dto.AdminEmail) || !dto.AdminEmailVerifiedUtc.HasValue)
                    {
                        XtraMessageBox.Show(this,
                            @"Email recovery is not available. Configure and verify administrator email in Settings → Security.",
                            @"Recovery",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    if (!EmailRecovery.GenerateAndSendResetCode(
                            dto, CacheManager.ProjectSettings.Project.Name, out var mailError))
                    {
                        Application.DataEditor.AddSecurityAudit("EMAIL_RESET_FAIL_SEND", mailError);
                        Application.Context.ProjectInfo.IsDirty = true;
                        XtraMessageBox.Show(this, mailError, @"Recovery", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }

                    PersistEnvelope(dto);
                    AuthContext.SetPasswordResetMode(true);
                    TryAudit("EMAIL_RESET_SENT", null);
                }
                finally
                {
                    System.Windows.Forms.Application.UseWaitCursor = false;
                    Cursor.Current = Cursors.Default;
                }

                // The form is fully transparent while the confirmation box is up and is restored
                // afterwards; the prompt then switches to reset mode and the editor is focused for
                // entering the code.
                this.Opacity = 0.0;
                var masked = UI_Utils.MaskEmail(dto.AdminEmail);
                XtraMessageBox.Show(this,
                    @"Password reset mode is activated." + "\n" +
                    @"The reset code has been sent to: " +
                    (string.IsNullOrEmpty(masked) ? @"administrator email" : masked) + "\n" +
                    @"It is valid for 15 minutes.",
                    @"Recovery", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Opacity = 1.0;
                UpdateResetModeUi();
                bePassword.SelectAll();
                bePassword.Focus();
            }
        }

        /// <summary>
        /// Encrypts the whole record with the project's DbFingerprint, which is null when no
        /// project settings are loaded. It saves the result through the data editor, marks the
        /// project dirty and refreshes the cache so CacheManager.SecurityDto reflects the save. An
        /// exception is audited and shown, not rethrown, so callers go on with their flag changes.
        /// </summary>
        private void PersistEnvelope(SecurityDto dto)
        {
            try
            {
                var fp = CacheManager.ProjectSettings != null
                    ? CacheManager.ProjectSettings.DbFingerprint
                    : null;
                var blob = SecurityEnvelopeUtils.EncryptSecurityEnvelope(dto, fp);
                Application.DataEditor.SaveSecuritySettings(blob);
                Application.Context.ProjectInfo.IsDirty = true;
                CacheManager.RefreshSecurityCache();
            }
            catch (Exception ex)
            {
                Application.DataEditor.AddSecurityAudit("SECURITY_ENVELOPE_SAVE_FAIL", ex.Message);
                Application.Context.ProjectInfo.IsDirty = true;
                XtraMessageBox.Show(this, @"Failed to persist security settings: " + ex.Message,
                    @"Security", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Audit writes are best effort: any exception is discarded, so a logging failure never
        /// changes how a login ends.
        /// </summary>
        private static void TryAudit(string action, string details)
        {
            try
            {
                Application.DataEditor.AddSecurityAudit(action, details);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Enter runs the OK logic directly; marking the key handled stops any further processing
        /// of it.
        /// </summary>
        private void AuthenticationDialog_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                btnOK_Click(sender, e);
            }
        }

        /// <summary>
        /// Same Enter handling as the form handler, attached to the password editor itself.
        /// </summary>
        private void bePassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                btnOK_Click(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The dismiss button sits where the forgot link is and starts hidden, since
        /// UpdateResetModeUi shows only one of them. The password editor masks its text by default
        /// and limits it to 128 characters.
        /// </summary>
        private void InitializeComponent()
        {
            var serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.btnCancel = new SimpleButton();
            this.btnOK = new SimpleButton();
            this.labelPrompt = new LabelControl();
            this.bePassword = new ButtonEdit();
            this.linkForgotPassword = new LabelControl();
            this.btnDismissResetMode = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.bePassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(278, 87);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(197, 87);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // labelPrompt
            // 
            this.labelPrompt.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelPrompt.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelPrompt.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelPrompt.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelPrompt.Location = new Point(24, 12);
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.Size = new Size(329, 31);
            this.labelPrompt.TabIndex = 5;
            this.labelPrompt.Text = "Enter Password";
            // 
            // bePassword
            // 
            this.bePassword.EnterMoveNextControl = true;
            this.bePassword.Location = new Point(24, 49);
            this.bePassword.Name = "bePassword";
            this.bePassword.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, ImageLocation.MiddleCenter,
                    Properties.Resources.show_16x16, new DevExpress.Utils.KeyShortcut(Keys.None),
                    serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3,
                    serializableAppearanceObject4, "Show", null, null, true)});
            this.bePassword.Properties.MaxLength = 128;
            this.bePassword.Properties.NullValuePrompt = "Enter password…";
            this.bePassword.Properties.NullValuePromptShowForEmptyValue = true;
            this.bePassword.Properties.UseSystemPasswordChar = true;
            this.bePassword.Size = new Size(329, 22);
            this.bePassword.TabIndex = 1;
            this.bePassword.ButtonPressed += new ButtonPressedEventHandler(this.bePassword_ButtonPressed);
            this.bePassword.KeyPress += new KeyPressEventHandler(this.bePassword_KeyPress);
            this.bePassword.MouseUp += new MouseEventHandler(this.bePassword_MouseUp);
            // 
            // linkForgotPassword
            // 
            this.linkForgotPassword.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Underline);
            this.linkForgotPassword.Appearance.ForeColor = SystemColors.HotTrack;
            this.linkForgotPassword.Cursor = Cursors.Hand;
            this.linkForgotPassword.Location = new Point(24, 92);
            this.linkForgotPassword.Name = "linkForgotPassword";
            this.linkForgotPassword.Size = new Size(86, 13);
            this.linkForgotPassword.TabIndex = 8;
            this.linkForgotPassword.Text = "Forgot password?";
            this.linkForgotPassword.Click += new EventHandler(this.linkForgotPassword_Click);
            // 
            // btnDismissResetMode
            // 
            this.btnDismissResetMode.Location = new Point(23, 86);
            this.btnDismissResetMode.Name = "btnDismissResetMode";
            this.btnDismissResetMode.Size = new Size(156, 23);
            this.btnDismissResetMode.TabIndex = 9;
            this.btnDismissResetMode.Text = "Dismiss password reset mode";
            this.btnDismissResetMode.Visible = false;
            this.btnDismissResetMode.Click += new EventHandler(this.btnDismissResetMode_Click);
            // 
            // AuthenticationDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(380, 131);
            this.Controls.Add(this.btnDismissResetMode);
            this.Controls.Add(this.linkForgotPassword);
            this.Controls.Add(this.bePassword);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labelPrompt);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AuthenticationDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Authentication";
            this.KeyPress += new KeyPressEventHandler(this.AuthenticationDialog_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.bePassword.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
