using System;
using System.Security.Cryptography;

namespace Sytebex.BusinessLogic.Security
{
    /// <summary>
    /// Checks a password against the secrets of the security settings: the administrator's first,
    /// then the operator's. Each secret is a PBKDF2 hash (32 bytes, Base64) of the password with its
    /// own salt and iteration count.
    /// </summary>
    public static class SecurityAuth
    {
        /// <summary>
        /// True when the password matches a stored secret; level is then Administrator or Operator.
        /// Otherwise level is ReadOnly. needsRehash tells that the matched hash was made with fewer
        /// iterations than the role's KdfPolicy target (or with no stored count).
        /// </summary>
        public static bool TryEvaluate(string password, SecurityDto dto, out AccessLevel level, out bool needsRehash)
        {
            level = AccessLevel.ReadOnly;
            needsRehash = false;
            if (dto == null || password == null)
                return false;

            if (Matches(password, dto.AdminPasswordSalt, dto.AdminPasswordHash, dto.AdminPasswordIter ?? KdfPolicy.IterAdminTarget))
            {
                level = AccessLevel.Administrator;
                needsRehash = (dto.AdminPasswordIter ?? 0) < KdfPolicy.IterAdminTarget;
                return true;
            }

            if (Matches(password, dto.OperatorPasswordSalt, dto.OperatorPasswordHash, dto.OperatorPasswordIter ?? KdfPolicy.IterOperTarget))
            {
                level = AccessLevel.Operator;
                needsRehash = (dto.OperatorPasswordIter ?? 0) < KdfPolicy.IterOperTarget;
                return true;
            }

            return false;
        }

        /// <summary>
        /// A secret without salt or hash matches nothing.
        /// </summary>
        internal static bool Matches(string input, string saltB64, string hashB64, int iterations)
        {
            if (string.IsNullOrEmpty(saltB64) || string.IsNullOrEmpty(hashB64))
                return false;

            byte[] expected;
            byte[] salt;
            try
            {
                expected = Convert.FromBase64String(hashB64);
                salt = Convert.FromBase64String(saltB64);
            }
            catch (FormatException)
            {
                return false;
            }

            byte[] actual;
            using (var pbkdf2 = new Rfc2898DeriveBytes(input, salt, iterations))
            {
                actual = pbkdf2.GetBytes(expected.Length);
            }

            // Every byte is compared, so the time taken does not tell how much of the hash matched.
            int difference = 0;
            for (int i = 0; i < expected.Length; i++)
            {
                difference |= expected[i] ^ actual[i];
            }
            return difference == 0;
        }
    }
}
