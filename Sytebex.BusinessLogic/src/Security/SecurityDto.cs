/*
 * Holds security settings as plain properties: an enable flag, the operator and admin password
 * hashes with their salts and iteration counts, an admin email, a one-time email reset code with
 * its expiry and session, recovery lockout counters and timestamps, and a database fingerprint.
 */
using System;

namespace Sytebex.BusinessLogic.Security
{
    public class SecurityDto
    {
        /// <summary>
        /// Version starts at 1 when no other value is assigned.
        /// </summary>
        public int Version { get; set; } = 1;
        public bool IsSecurityEnabled { get; set; }

        // Operator credentials
        public string OperatorPasswordHash { get; set; }
        public string OperatorPasswordSalt { get; set; }

        // Admin credentials
        public string AdminPasswordHash { get; set; }
        public string AdminPasswordSalt { get; set; }


        /// <summary>
        /// The iteration counts are nullable, so a record can lack them.
        /// </summary>
        public int? AdminPasswordIter { get; set; }
        public int? OperatorPasswordIter { get; set; }

        // Admin email (plaintext, non-secret)
        public string AdminEmail { get; set; }
        public DateTime? AdminEmailVerifiedUtc { get; set; }

        // Email reset code verification (salt/hash of one-time code)
        public string EmailResetCodeSalt { get; set; }
        public string EmailResetCodeHash { get; set; }
        public int? EmailResetCodeIter { get; set; }
        public DateTime? EmailResetCodeExpiresUtc { get; set; }
        public DateTime? EmailResetCodeSentAtUtc { get; set; }
        public string EmailResetSessionId { get; set; }

        // Lockouts / anti-bruteforce
        public int FailedRecoveryAttempts { get; set; }
        public DateTime? RecoveryLockedUntilUtc { get; set; }
        public DateTime? LastRecoveryAtUtc { get; set; }

        // Misc
        public DateTime CreatedAtUtc { get; set; }
        public DateTime UpdatedAtUtc { get; set; }
        public string DbFingerprint { get; set; }
    }
}
