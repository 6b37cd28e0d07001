using System;
using System.Security.Cryptography;

namespace Sytebex.BusinessLogic.Security
{
    /// <summary>
    /// One-time codes sent to the administrator's email: a reset code that clears a forgotten
    /// administrator password, and a code that verifies the address. Only the code's salt and hash
    /// are kept in the security settings, with the time it was sent and the time it expires.
    /// </summary>
    public static class EmailRecovery
    {
        private static readonly TimeSpan CodeValidity = TimeSpan.FromMinutes(15);
        private static readonly TimeSpan RecoveryLockTime = TimeSpan.FromMinutes(15);
        private const int MaxFailedRecoveryAttempts = 5;
        private const int CodeIterations = 10000;

        /// <summary>
        /// Sends the mails; the application sets it at start.
        /// </summary>
        public static IEmailSender Sender { get; set; }

        /// <summary>
        /// Sends a reset code to the administrator email. False, with the reason in error, when
        /// there is no sender or no address, or when sending fails; no code is kept then.
        /// </summary>
        public static bool GenerateAndSendResetCode(SecurityDto dto, string projectName, out string error)
        {
            return GenerateAndSend(dto,
                string.Format("{0}: password reset code", projectName),
                "The code to reset the administrator password of the project \"{0}\" is {1}.\nIt is valid for {2} minutes.",
                projectName, out error);
        }

        /// <summary>
        /// Sends a code that verifies the administrator email; it is checked with TryVerifyResetCode.
        /// </summary>
        public static bool GenerateAndSendVerificationCode(SecurityDto dto, string projectName, ref string error)
        {
            return GenerateAndSend(dto,
                string.Format("{0}: email verification code", projectName),
                "The code to verify this administrator email for the project \"{0}\" is {1}.\nIt is valid for {2} minutes.",
                projectName, out error);
        }

        /// <summary>
        /// True when the input is the code last sent and it has not expired. A wrong code counts as a
        /// failed attempt; after MaxFailedRecoveryAttempts of them no code is accepted for a while.
        /// The code stays stored: the caller clears it once it is used.
        /// </summary>
        public static bool TryVerifyResetCode(SecurityDto dto, string input, out string error)
        {
            error = null;
            if (dto == null || string.IsNullOrEmpty(dto.EmailResetCodeHash) || string.IsNullOrEmpty(dto.EmailResetCodeSalt))
            {
                error = "No code has been sent.";
                return false;
            }

            var now = DateTime.UtcNow;
            if (dto.RecoveryLockedUntilUtc.HasValue && now < dto.RecoveryLockedUntilUtc.Value)
            {
                error = "Too many wrong codes. Please try again later.";
                return false;
            }

            if (!dto.EmailResetCodeExpiresUtc.HasValue || now >= dto.EmailResetCodeExpiresUtc.Value)
            {
                error = "The code has expired.";
                return false;
            }

            if (!SecurityAuth.Matches((input ?? string.Empty).Trim(), dto.EmailResetCodeSalt, dto.EmailResetCodeHash, dto.EmailResetCodeIter ?? CodeIterations))
            {
                dto.FailedRecoveryAttempts++;
                if (dto.FailedRecoveryAttempts >= MaxFailedRecoveryAttempts)
                {
                    dto.RecoveryLockedUntilUtc = now.Add(RecoveryLockTime);
                    dto.FailedRecoveryAttempts = 0;
                }
                error = "The code is not valid.";
                return false;
            }

            dto.FailedRecoveryAttempts = 0;
            dto.RecoveryLockedUntilUtc = null;
            dto.LastRecoveryAtUtc = now;
            return true;
        }

        public static void ClearResetCode(SecurityDto dto)
        {
            if (dto == null)
                return;

            dto.EmailResetCodeSalt = null;
            dto.EmailResetCodeHash = null;
            dto.EmailResetCodeIter = null;
            dto.EmailResetCodeExpiresUtc = null;
            dto.EmailResetCodeSentAtUtc = null;
            dto.EmailResetSessionId = null;
        }

        private static bool GenerateAndSend(SecurityDto dto, string subject, string bodyFormat, string projectName, out string error)
        {
            error = null;
            if (dto == null || string.IsNullOrEmpty(dto.AdminEmail))
            {
                error = "No administrator email is set.";
                return false;
            }
            if (Sender == null)
            {
                error = "Sending email is not configured.";
                return false;
            }

            var code = NewCode();
            var salt = RandomBytes(16);
            string hash;
            using (var pbkdf2 = new Rfc2898DeriveBytes(code, salt, CodeIterations))
            {
                hash = Convert.ToBase64String(pbkdf2.GetBytes(32));
            }

            try
            {
                Sender.Send(dto.AdminEmail.Trim(), subject,
                    string.Format(bodyFormat, projectName, code, (int)CodeValidity.TotalMinutes), false);
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }

            var now = DateTime.UtcNow;
            dto.EmailResetCodeSalt = Convert.ToBase64String(salt);
            dto.EmailResetCodeHash = hash;
            dto.EmailResetCodeIter = CodeIterations;
            dto.EmailResetCodeSentAtUtc = now;
            dto.EmailResetCodeExpiresUtc = now.Add(CodeValidity);
            dto.EmailResetSessionId = Guid.NewGuid().ToString("N");
            dto.FailedRecoveryAttempts = 0;
            return true;
        }

        /// <summary>
        /// Six random digits.
        /// </summary>
        private static string NewCode()
        {
            var bytes = RandomBytes(4);
            var value = BitConverter.ToUInt32(bytes, 0) % 1000000;
            return value.ToString("D6");
        }

        private static byte[] RandomBytes(int count)
        {
            var bytes = new byte[count];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            return bytes;
        }
    }
}
