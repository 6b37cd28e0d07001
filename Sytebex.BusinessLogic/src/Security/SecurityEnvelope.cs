/*
 * Plain data record for a sealed payload: algorithm and key-derivation labels, the derivation
 * salt, nonce, tag and ciphertext bytes, a fingerprint string and the sealing time.
 */
using System;

namespace Sytebex.BusinessLogic.Security
{
    public class SecurityEnvelope
    {
        public int Version { get; set; } = 1;       // envelope version
        public string Algo { get; set; }
        public string Kdf { get; set; }
        public byte[] KdfSalt { get; set; }
        public byte[] Nonce { get; set; }
        public byte[] Tag { get; set; }
        public byte[] Ciphertext { get; set; }
        public string AadFingerprint { get; set; }
        public DateTime SealedAtUtc { get; set; }
    }
}
