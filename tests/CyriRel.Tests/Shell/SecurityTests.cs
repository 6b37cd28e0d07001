using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Sytebex.BusinessLogic.Security;
using Xunit;

namespace CyriRel.Tests.Shell
{
    /// <summary>
    /// The project's password protection as the shell uses it: the settings view stores each
    /// password as a PBKDF2 hash with the role's KdfPolicy iterations, the authentication dialog
    /// checks what is typed with SecurityAuth, and a forgotten administrator password is reset
    /// with a code mailed by EmailRecovery.
    /// </summary>
    public class SecurityTests
    {
        [Fact]
        public void TryEvaluate_TellsTheRoleOfThePassword_AndWhenItsHashIsStale()
        {
            var dto = new SecurityDto { IsSecurityEnabled = true };
            SetSecret(dto, admin: true, password: "admin-secret", iterations: KdfPolicy.IterAdminTarget);
            SetSecret(dto, admin: false, password: "operator-secret", iterations: 1000);

            Assert.True(SecurityAuth.TryEvaluate("admin-secret", dto, out var level, out var needsRehash));
            Assert.Equal(AccessLevel.Administrator, level);
            Assert.False(needsRehash);

            // The operator's hash was made with fewer iterations than its target.
            Assert.True(SecurityAuth.TryEvaluate("operator-secret", dto, out level, out needsRehash));
            Assert.Equal(AccessLevel.Operator, level);
            Assert.True(needsRehash);

            Assert.False(SecurityAuth.TryEvaluate("Admin-secret", dto, out level, out needsRehash));
            Assert.Equal(AccessLevel.ReadOnly, level);
        }

        [Fact]
        public void ResetCode_MailedToTheAdministrator_IsAcceptedOnlyWhileValid_AndNotAfterTooManyWrongCodes()
        {
            var mails = new List<string[]>();
            EmailRecovery.Sender = new RecordingSender(mails);
            var dto = new SecurityDto { AdminEmail = "admin@example.org", AdminEmailVerifiedUtc = DateTime.UtcNow };

            Assert.True(EmailRecovery.GenerateAndSendResetCode(dto, "Plant 7", out var error), error);
            Assert.Equal("admin@example.org", Assert.Single(mails)[0]);
            var code = Regex.Match(mails[0][2], @"\b\d{6}\b").Value;
            Assert.NotEqual(code, dto.EmailResetCodeHash);
            Assert.True(dto.EmailResetCodeExpiresUtc > DateTime.UtcNow);

            Assert.False(EmailRecovery.TryVerifyResetCode(dto, "x" + code, out error));
            Assert.True(EmailRecovery.TryVerifyResetCode(dto, code, out error), error);

            // The authentication dialog tells an expired code by the word in the error.
            dto.EmailResetCodeExpiresUtc = DateTime.UtcNow.AddMinutes(-1);
            Assert.False(EmailRecovery.TryVerifyResetCode(dto, code, out error));
            Assert.Contains("expired", error);

            // After five wrong codes even the right one is refused for a while.
            Assert.True(EmailRecovery.GenerateAndSendResetCode(dto, "Plant 7", out error), error);
            code = Regex.Match(mails[1][2], @"\b\d{6}\b").Value;
            for (int i = 0; i < 5; i++)
                Assert.False(EmailRecovery.TryVerifyResetCode(dto, "wrong", out error));
            Assert.False(EmailRecovery.TryVerifyResetCode(dto, code, out error));

            EmailRecovery.ClearResetCode(dto);
            Assert.Null(dto.EmailResetCodeHash);
            Assert.Null(dto.EmailResetCodeExpiresUtc);
        }

        [Fact]
        public void ResetCode_ThatCannotBeSent_IsNotKept()
        {
            EmailRecovery.Sender = new FailingSender();
            var dto = new SecurityDto { AdminEmail = "admin@example.org" };

            Assert.False(EmailRecovery.GenerateAndSendResetCode(dto, "Plant 7", out var error));
            Assert.Equal("Mailbox unavailable", error);
            Assert.Null(dto.EmailResetCodeHash);
            Assert.Null(dto.EmailResetCodeSentAtUtc);
        }

        /// <summary>
        /// As the settings view stores a password: a 16-byte salt and 32 bytes of PBKDF2, Base64.
        /// </summary>
        private static void SetSecret(SecurityDto dto, bool admin, string password, int iterations)
        {
            var salt = new byte[16];
            using (var random = RandomNumberGenerator.Create()) random.GetBytes(salt);
            string hash;
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iterations)) hash = Convert.ToBase64String(pbkdf2.GetBytes(32));
            if (admin)
            {
                dto.AdminPasswordSalt = Convert.ToBase64String(salt);
                dto.AdminPasswordHash = hash;
                dto.AdminPasswordIter = iterations;
            }
            else
            {
                dto.OperatorPasswordSalt = Convert.ToBase64String(salt);
                dto.OperatorPasswordHash = hash;
                dto.OperatorPasswordIter = iterations;
            }
        }

        private sealed class RecordingSender : IEmailSender
        {
            private readonly List<string[]> mails;

            public RecordingSender(List<string[]> mails) => this.mails = mails;

            public void Send(string to, string subject, string body, bool isHtml) => mails.Add(new[] { to, subject, body });
        }

        private sealed class FailingSender : IEmailSender
        {
            public void Send(string to, string subject, string body, bool isHtml) => throw new System.Net.Mail.SmtpException("Mailbox unavailable");
        }
    }
}
