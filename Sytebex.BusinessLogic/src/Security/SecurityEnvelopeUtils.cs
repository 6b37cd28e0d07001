using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Sytebex.BusinessLogic.Security
{
    /// <summary>
    /// Seals a SecurityDto into the SecurityEnvelope stored as the security settings blob, and
    /// opens it again. The envelope is bound to the database fingerprint: the key is derived from
    /// it and it is kept as the envelope's AadFingerprint, so a blob only opens in its own
    /// database. Version 0 blobs were the SecurityDto as plain JSON.
    /// </summary>
    public static class SecurityEnvelopeUtils
    {
        private const string Algorithm = "AES-256-CBC+HMAC-SHA256";
        private const string KeyDerivation = "PBKDF2-SHA256";
        private const int KeyDerivationIterations = 10000;

        public static byte[] EncryptSecurityEnvelope(SecurityDto dto, string dbFingerprint)
        {
            var salt = RandomBytes(16);
            var iv = RandomBytes(16);
            DeriveKeys(dbFingerprint, salt, out var encryptionKey, out var macKey);

            var plainText = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dto));
            byte[] cipherText;
            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(encryptionKey, iv))
            {
                cipherText = encryptor.TransformFinalBlock(plainText, 0, plainText.Length);
            }

            var envelope = new SecurityEnvelope
            {
                Algo = Algorithm,
                Kdf = KeyDerivation,
                KdfSalt = salt,
                Nonce = iv,
                Ciphertext = cipherText,
                AadFingerprint = dbFingerprint,
                SealedAtUtc = DateTime.UtcNow
            };
            envelope.Tag = ComputeTag(macKey, envelope);
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(envelope));
        }

        /// <summary>
        /// Throws a CryptographicException when the envelope belongs to another fingerprint or has
        /// been altered.
        /// </summary>
        public static SecurityDto DecryptSecurityEnvelope(byte[] blob, string dbFingerprint)
        {
            var envelope = JsonConvert.DeserializeObject<SecurityEnvelope>(Encoding.UTF8.GetString(blob));
            if (!string.Equals(envelope.AadFingerprint, dbFingerprint, StringComparison.OrdinalIgnoreCase))
                throw new CryptographicException("The security settings belong to another database.");

            DeriveKeys(dbFingerprint, envelope.KdfSalt, out var encryptionKey, out var macKey);
            if (!ComputeTag(macKey, envelope).SequenceEqual(envelope.Tag ?? new byte[0]))
                throw new CryptographicException("The security settings have been altered.");

            byte[] plainText;
            using (var aes = Aes.Create())
            using (var decryptor = aes.CreateDecryptor(encryptionKey, envelope.Nonce))
            {
                plainText = decryptor.TransformFinalBlock(envelope.Ciphertext, 0, envelope.Ciphertext.Length);
            }
            return JsonConvert.DeserializeObject<SecurityDto>(Encoding.UTF8.GetString(plainText));
        }

        /// <summary>
        /// True when the blob is a version 0 SecurityDto written as plain JSON; its fingerprint is
        /// handed back. A sealed envelope, an empty blob or anything that is not JSON gives false.
        /// </summary>
        public static bool TryParseEnvelopeV0(byte[] blob, out string dbFingerprint)
        {
            dbFingerprint = null;
            if (blob == null || blob.Length == 0)
                return false;

            try
            {
                var json = JObject.Parse(Encoding.UTF8.GetString(blob));
                if (json.Property(nameof(SecurityEnvelope.Ciphertext)) != null)
                    return false;

                dbFingerprint = json.ToObject<SecurityDto>().DbFingerprint;
                return true;
            }
            catch (JsonException)
            {
                return false;
            }
        }

        private static void DeriveKeys(string dbFingerprint, byte[] salt, out byte[] encryptionKey, out byte[] macKey)
        {
            using (var kdf = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(dbFingerprint ?? string.Empty), salt, KeyDerivationIterations, HashAlgorithmName.SHA256))
            {
                encryptionKey = kdf.GetBytes(32);
                macKey = kdf.GetBytes(32);
            }
        }

        /// <summary>
        /// The tag covers the fingerprint, the IV and the ciphertext.
        /// </summary>
        private static byte[] ComputeTag(byte[] macKey, SecurityEnvelope envelope)
        {
            using (var stream = new MemoryStream())
            using (var hmac = new HMACSHA256(macKey))
            {
                var fingerprint = Encoding.UTF8.GetBytes(envelope.AadFingerprint ?? string.Empty);
                stream.Write(fingerprint, 0, fingerprint.Length);
                stream.Write(envelope.Nonce, 0, envelope.Nonce.Length);
                stream.Write(envelope.Ciphertext, 0, envelope.Ciphertext.Length);
                return hmac.ComputeHash(stream.ToArray());
            }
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
