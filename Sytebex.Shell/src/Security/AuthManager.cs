/*
 * Decides and records the session's access level for an open project by prompting for passwords
 * through AuthenticationDialog and writing audit entries. AuthenticateOnProjectOpen clears the
 * context and the admin cache, then sets ReadOnly, SecurityDisabled or the level the dialog
 * grants. Demand checks one action against a minimum level, and a one-minute Administrator cache,
 * held in a static field, lets repeated admin checks skip the prompt. When the dialog reports that
 * a matched password needs rehashing, the secret is re-derived with a fresh salt, encrypted into
 * the security envelope and saved.
 */
using DevExpress.XtraEditors;
using Sytebex.BusinessLogic.Security;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View;
using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Sytebex.Shell.Security
{
  public static class AuthManager
  {
    /// <summary>
    /// Expiry instant of the Administrator cache; null means no cache is active.
    /// </summary>
    private static DateTime? _adminAuthCacheUntilUtc;
    public static void AuthenticateOnProjectOpen(IWin32Window owner, string projectLabel)
    {
      // Resetting first keeps the previous project's level and admin cache from carrying over.
      AuthContext.Reset();
      ResetAuthCache();
      var dto = CacheManager.SecurityDto;
      if (dto == null)
      {
        // Missing security settings fall back to read-only instead of failing the open.
        TryAudit("LOGIN_FALLBACK", "no SecurityDto");
        AuthContext.Set(AccessLevel.ReadOnly);
        return;
      }
      if (!dto.IsSecurityEnabled)
      {
        AuthContext.Set(AccessLevel.SecurityDisabled);
        TryAudit("LOGIN_OK_ADMIN", "security disabled");
        return;
      }
      // Only a Yes to the retry question loops again; every other path breaks out.
      while (true)
      {
        using (var dlg = new AuthenticationDialog(AccessLevel.ReadOnly, SafeAuthDetails("Open Project: " + projectLabel)))
        {
          dlg.Prompt = Strings.EnterPasswordToUnlockEditing;
          if (dlg.ShowDialog(owner) != DialogResult.OK)
          {
            TryAudit("LOGIN_CANCEL", null);
            AuthContext.Set(AccessLevel.ReadOnly);
            break;
          }
          var granted = dlg.GrantedLevel;
          // A ReadOnly grant is treated as a failed password, so the user is asked whether to try
          // again.
          if (granted == AccessLevel.ReadOnly)
          {
            if (XtraMessageBox.Show(owner, Strings.InvalidPasswordTryAgain, Strings.Authentication, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
              continue;
            AuthContext.Set(AccessLevel.ReadOnly);
            break;
          }
          AuthContext.Set(granted);
          // The rehash runs after the level is set, so a rehash failure never changes the granted
          // access.
          if (dlg.NeedsRehash && !string.IsNullOrEmpty(dlg.PasswordInput))
            TryRehashMatchedSecret(dto, granted, dlg.PasswordInput);
        }
        break;
      }
    }
    public static void ResetAuthCache()
    {
      _adminAuthCacheUntilUtc = null;
    }
    /// <summary>Проверяет, действителен ли кэш авторизации Admin (1 мин после ввода пароля).</summary>
    public static bool IsAdminAuthCacheValid()
    {
      // Reset modes disable the cache, so every admin check prompts again.
      if (AuthContext.IsSecurityResetModeActive || AuthContext.IsPasswordResetModeActive)
        return false;
      // The bound is inclusive: activated at 12:00:00, the cache is still valid at exactly
      // 12:01:00.
      return _adminAuthCacheUntilUtc.HasValue && DateTime.UtcNow <= _adminAuthCacheUntilUtc.Value;
    }
    private static readonly TimeSpan AdminAuthCacheTtl = TimeSpan.FromMinutes(1);
    /// <summary>Включает кэш авторизации Admin на 1 минуту от текущего момента.</summary>
    public static void ActivateAdminAuthCache()
    {
      if (AuthContext.IsSecurityResetModeActive || AuthContext.IsPasswordResetModeActive)
        return;
      _adminAuthCacheUntilUtc = DateTime.UtcNow.Add(AdminAuthCacheTtl);
    }
    /// <summary>
    /// Only the current grant decides the fast path. A password entered here does not update
    /// AuthContext; an Administrator grant only starts the admin cache.
    /// </summary>
    public static bool Demand(AccessLevel minLevel, IWin32Window owner, string actionDetails, bool allowRecoveryMode = false, bool forceAskPwd = false)
    {
      // fast allow
      if (AuthContext.GrantedLevel >= minLevel)
        return true;
      var dto = CacheManager.SecurityDto;
      if (dto == null)
        return false;
      // With security disabled, forceAskPwd still forces the prompt.
      if (!dto.IsSecurityEnabled && !forceAskPwd)
        return true;
      // Проверяем: если кэш активен — пропускаем повторный запрос пароля.
      if (minLevel == AccessLevel.Administrator && IsAdminAuthCacheValid())
        return true;
      while (true)
      {
        // Each retry builds a fresh dialog.
        using (var dlg = new AuthenticationDialog(minLevel, SafeAuthDetails(actionDetails)))
        {
          // Recovery текст показываем только если email существует, верифицирован и окно активно.
          allowRecoveryMode = allowRecoveryMode &&
          !string.IsNullOrEmpty(dto.AdminEmail) &&
          dto.AdminEmailVerifiedUtc != null &&
          dto.EmailResetCodeSentAtUtc != null &&
          dto.EmailResetCodeExpiresUtc != null &&
          DateTime.UtcNow < dto.EmailResetCodeExpiresUtc.Value;
          // The reset-code prompt applies only to Administrator demands. Because allowRecoveryMode
          // is ANDed with itself, once false it stays false on later retries.
          dlg.Prompt = minLevel == AccessLevel.Administrator
            ? (allowRecoveryMode ? Strings.EnterAdminPasswordOrResetCode : Strings.EnterAdminPasswordToContinue)
            : Strings.EnterPasswordToContinue;
          if (dlg.ShowDialog(owner) != DialogResult.OK)
            return false;
          var granted = dlg.GrantedLevel;
          // This relies on AccessLevel values being ordered from lower to higher access.
          if (granted < minLevel)
          {
            if (XtraMessageBox.Show(owner, Strings.InvalidPasswordTryAgain, Strings.Authentication, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
              continue;
            return false;
          }
          // Only an Administrator grant starts the cache, even when a lower level was demanded.
          if (granted == AccessLevel.Administrator)
            ActivateAdminAuthCache();
          if (dlg.NeedsRehash && !string.IsNullOrEmpty(dlg.PasswordInput))
            TryRehashMatchedSecret(dto, granted, dlg.PasswordInput);
          return true;
        }
      }
    }
    private static void TryRehashMatchedSecret(SecurityDto dto, AccessLevel matchedLevel, string plainPassword)
    {
      try
      {
        // The new iteration target depends on which level's password matched.
        var target = matchedLevel == AccessLevel.Administrator ? KdfPolicy.IterAdminTarget : KdfPolicy.IterOperTarget;
        // A 16-byte random salt and a 32-byte PBKDF2 hash, both stored as Base64.
        var saltB64 = Convert.ToBase64String(RandomBytes(16));
        var hashB64 = Convert.ToBase64String(Pbkdf2(plainPassword, Convert.FromBase64String(saltB64), target, 32));
        if (matchedLevel == AccessLevel.Administrator)
        {
          dto.AdminPasswordSalt = saltB64;
          dto.AdminPasswordHash = hashB64;
          dto.AdminPasswordIter = target;
        }
        else if (matchedLevel == AccessLevel.Operator)
        {
          dto.OperatorPasswordSalt = saltB64;
          dto.OperatorPasswordHash = hashB64;
          dto.OperatorPasswordIter = target;
        }
        // The DB fingerprint is null when no project settings are loaded, and it is passed on as
        // null.
        dto.UpdatedAtUtc = DateTime.UtcNow;
        var dbFp = CacheManager.ProjectSettings != null ? CacheManager.ProjectSettings.DbFingerprint : null;
        var envelope = SecurityEnvelopeUtils.EncryptSecurityEnvelope(dto, dbFp);
        Application.DataEditor.SaveSecuritySettings(envelope);
        // The cache is refreshed only after the envelope is saved.
        CacheManager.RefreshSecurityCache();
        TryAudit("PWD_REHASH", matchedLevel == AccessLevel.Administrator ? "admin" : "operator");
      }
      catch (Exception ex)
      {
        // A failure is audited, not rethrown, so authentication still succeeds with the stored
        // hash unchanged.
        TryAudit("PWD_REHASH_FAIL", ex.Message);
      }
    }
    /// <summary>
    /// Trims the text and caps it at 256 characters; a 300-character detail keeps its first 256.
    /// </summary>
    private static string SafeAuthDetails(string s)
    {
      if (string.IsNullOrEmpty(s)) return string.Empty;
      s = s.Trim();
      if (s.Length > 256) s = s.Substring(0, 256);
      return s;
    }
    private static void TryAudit(string action, string details)
    {
      // Audit errors are swallowed so logging never interrupts authentication.
      try { Application.DataEditor.AddSecurityAudit(action, details); } catch { }
    }
    private static byte[] RandomBytes(int n) { var b = new byte[n]; using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(b); return b; }
    /// <summary>
    /// This Rfc2898DeriveBytes constructor uses HMAC-SHA1 as its pseudo-random function.
    /// </summary>
    private static byte[] Pbkdf2(string password, byte[] salt, int iter, int bytes)
    { using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iter)) { return pbkdf2.GetBytes(bytes); } }
  }
}
