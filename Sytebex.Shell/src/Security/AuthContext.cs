using System;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View;

namespace Sytebex.Shell.Security
{
    /// <summary>
    /// Process-wide, never-persisted record of the access level the user has unlocked
    /// this session, plus the password and security reset mode toggles.
    /// </summary>
    public static class AuthContext
    {
        /// <summary>
        /// Level granted this session. Defaults to AccessLevel.ReadOnly when no session
        /// has been established yet.
        /// </summary>
        public static AccessLevel GrantedLevel { get; private set; }

        /// <summary>
        /// UTC timestamp of the last grant. Null if no grant has happened this session.
        /// </summary>
        public static DateTime? GrantedAtUtc { get; private set; }

        /// <summary>
        /// "Password Reset Mode" toggle.
        /// </summary>
        public static bool IsPasswordResetModeActive { get; private set; }

        /// <summary>
        /// "Security Reset Mode" toggle.
        /// </summary>
        public static bool IsSecurityResetModeActive { get; private set; }

        /// <summary>
        /// True when GrantedLevel is AccessLevel.Administrator or higher.
        /// </summary>
        public static bool IsAdministrator
        {
            // Relies on AccessLevel values rising with privilege.
            get { return GrantedLevel >= AccessLevel.Administrator; }
        }

        /// <summary>
        /// True when GrantedLevel is at least Operator.
        /// </summary>
        public static bool IsOperatorOrAbove
        {
            get { return GrantedLevel >= AccessLevel.Operator; }
        }

        /// <summary>
        /// Raised with the new level each time a level is granted.
        /// </summary>
        public static event Action<AccessLevel> AccessLevelChanged;

        /// <summary>
        /// Raised when the Password Reset Mode toggle changes.
        /// </summary>
        public static event Action PasswordResetModeChanged;

        /// <summary>Raised when the Security Reset Mode toggle changes.</summary>
        public static event Action SecurityResetModeChanged;

        /// <summary>
        /// Always restamps the time and raises AccessLevelChanged, even for the same or a lower
        /// level. Reset-mode toggles are not changed. The status bar is updated before subscribers
        /// run.
        /// </summary>
        public static void Set(AccessLevel level)
        {
            GrantedLevel = level;
            GrantedAtUtc = DateTime.UtcNow;
            TryUpdateStatusBar(level);
            SafeInvoke(AccessLevelChanged, level);
        }

        /// <summary>
        /// Downgrade to AccessLevel.ReadOnly and clear both reset-mode toggles in one step,
        /// raising the change event of each toggle that was active.
        /// </summary>
        public static void Reset()
        {
            // Both toggles are cleared before any event fires, so every subscriber sees the final
            // state. AccessLevelChanged is not raised here.
            GrantedLevel = AccessLevel.ReadOnly;
            GrantedAtUtc = null;
            bool passwordModeChanged = false;
            if (IsPasswordResetModeActive)
            {
                IsPasswordResetModeActive = false;
                passwordModeChanged = true;
            }
            bool securityModeChanged = false;
            if (IsSecurityResetModeActive)
            {
                IsSecurityResetModeActive = false;
                securityModeChanged = true;
            }
            TryUpdateStatusBar(GrantedLevel);
            if (passwordModeChanged)
            {
                SafeInvoke(PasswordResetModeChanged);
            }
            if (securityModeChanged)
            {
                SafeInvoke(SecurityResetModeChanged);
            }
        }

        /// <summary>
        /// Sets the "Password Reset Mode" toggle and raises PasswordResetModeChanged
        /// when the value changes.
        /// </summary>
        public static void SetPasswordResetMode(bool active)
        {
            // No event when the value is unchanged.
            if (IsPasswordResetModeActive == active)
            {
                return;
            }
            IsPasswordResetModeActive = active;
            SafeInvoke(PasswordResetModeChanged);
        }

        /// <summary>Explicit toggle setter for Security Reset Mode — see IsSecurityResetModeActive.</summary>
        public static void SetSecurityResetMode(bool active)
        {
            // No event when the value is unchanged.
            if (IsSecurityResetModeActive == active)
            {
                return;
            }
            IsSecurityResetModeActive = active;
            SafeInvoke(SecurityResetModeChanged);
        }

        /// <summary>
        /// Asks listening containers to open the security settings.
        /// </summary>
        public static void FireRequestOpenSecuritySettings()
        {
            SafeInvoke(RequestOpenSecuritySettings);
        }

        public static event Action RequestOpenSecuritySettings;

        // Pushes the current level into the main form's status bar. Does nothing when the
        // main form isn't available yet or has been disposed.
        private static void TryUpdateStatusBar(AccessLevel level)
        {
            try
            {
                if (Shell.Application.WinFormsContainer == null)
                {
                    return;
                }
                var main = Shell.Application.WinFormsContainer.MainForm as OCMainForm;
                if (main == null || main.IsDisposed)
                {
                    return;
                }
                // With BeginInvoke the status bar may update after Set returns. Each queued call
                // carries its own level, and calls run in queue order.
                if (main.InvokeRequired)
                {
                    // Dispatch to the UI thread without blocking the caller.
                    main.BeginInvoke(new Action(() => SafeSetStatus(main, level)));
                }
                else
                {
                    SafeSetStatus(main, level);
                }
            }
            catch
            {
                // Status bar display only — a failure here must not break the caller.
            }
        }

        /// <summary>
        /// This needs its own catch. When dispatched through BeginInvoke it runs later on the UI
        /// thread, outside TryUpdateStatusBar's try block.
        /// </summary>
        private static void SafeSetStatus(OCMainForm main, AccessLevel level)
        {
            try
            {
                main.SetStatusBarAccessLevel(level);
            }
            catch
            {
                // Same rationale as TryUpdateStatusBar's outer swallow.
            }
        }

        // A subscriber throwing must not propagate to the caller.
        private static void SafeInvoke(Action evt)
        {
            // A throwing subscriber stops the multicast call, so handlers after it in the
            // invocation list are not called.
            try
            {
                // Nothing happens when there are no subscribers.
                evt?.Invoke();
            }
            catch
            {
                // A misbehaving subscriber must not become this class's problem.
            }
        }

        // Variant for Action<T> events — same containment rationale as the plain
        // Action variant directly above.
        private static void SafeInvoke<T>(Action<T> evt, T arg)
        {
            try
            {
                evt?.Invoke(arg);
            }
            catch
            {
                // Same containment rationale as SafeInvoke(Action) above.
            }
        }
    }
}
