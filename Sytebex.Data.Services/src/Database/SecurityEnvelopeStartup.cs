/*
 * Upgrades a project's stored security settings to the version-1 envelope inside one SQLite
 * transaction. It makes sure ProjectSettings has a fingerprint, then reads the ObjectData of
 * SecuritySettings row Id 1. If that blob is missing, empty or accepted by TryParseEnvelopeV0, it
 * writes a disabled version-1 settings object encrypted with the fingerprint and records audit
 * rows. Any other blob is left as it is. All reads and writes share the transaction, so they
 * commit together.
 */
using System;
using System.Data;
using System.Data.SQLite;
using Sytebex.BusinessLogic.Security;

namespace Sytebex.Data.Database
{
    public static class SecurityEnvelopeStartup
    {
        /// <summary>
        /// Applies the format without converting the value, so the caller must pass a UTC time. The
        /// literal Z and three-digit milliseconds give strings such as ...T14:05:09.250Z.
        /// </summary>
        private static string ToIsoUtc(DateTime utc)
            => utc.ToString("yyyy-MM-ddTHH:mm:ss.fff'Z'");

        public static void EnsureUpgradedEnvelopeToV1(SQLiteConnection connection)
        {
            // A closed connection is opened here and stays open after the method returns.
            if (connection.State != ConnectionState.Open) connection.Open();

            using (var tx = connection.BeginTransaction())
            {
                // 1) ensure proj.dbfp
                var projFp = GetOrSeedDbFingerprint(connection, tx);

                // 2) load current SecuritySettings ObjectData blob (if any)
                bool rowExists;
                var existing = GetSecurityBlob(connection, tx, out rowExists);

                // If blob is raw JSON, this is an upgrade of old data
                string v0Fp;
                // v0Fp is the out value and is checked below whether or not the parse succeeded.
                bool looksRawJson = SecurityEnvelopeUtils.TryParseEnvelopeV0(existing, out v0Fp);

                if ((existing == null || existing.Length == 0) || looksRawJson)
                {
                    // Replace/create minimal disabled v1 (zero blocks)
                    if (!string.IsNullOrEmpty(v0Fp) && !v0Fp.Equals(projFp, StringComparison.OrdinalIgnoreCase))
                        InsertAudit(connection, tx, "SEC_V0_FP_MISMATCH", $"v0.dbfp={v0Fp}, proj.dbfp={projFp}");

                    // Security is disabled, every credential and recovery field is empty, the
                    // counter is zero, and the fingerprint is bound to this project.
                    var minimal = new SecurityDto
                    {
                        Version = 1,
                        IsSecurityEnabled = false,
                        AdminPasswordHash = null,
                        AdminPasswordSalt = null,
                        AdminPasswordIter = null,
                        OperatorPasswordHash = null,
                        OperatorPasswordSalt = null,
                        OperatorPasswordIter = null,
                        AdminEmail = null,
                        AdminEmailVerifiedUtc = null,
                        EmailResetCodeExpiresUtc = null,
                        EmailResetCodeHash = null,
                        EmailResetCodeIter = null,
                        EmailResetCodeSalt = null,
                        EmailResetCodeSentAtUtc = null,
                        EmailResetSessionId = null,
                        FailedRecoveryAttempts = 0,
                        RecoveryLockedUntilUtc = null,
                        LastRecoveryAtUtc = null,
                        CreatedAtUtc = DateTime.UtcNow,
                        UpdatedAtUtc = DateTime.UtcNow,
                        DbFingerprint = projFp
                    };

                    var wrapped = SecurityEnvelopeUtils.EncryptSecurityEnvelope(minimal, projFp);
                    // rowExists chooses update or insert, so a row that exists with NULL
                    // ObjectData is updated rather than inserted a second time.
                    UpsertSecurityBlob(connection, tx, wrapped, rowExists);
                    InsertAudit(connection, tx, "SEC_INIT_CREATED", null);
                }

                tx.Commit();
            }
        }

        // ---------- helpers ----------
        private static string GetOrSeedDbFingerprint(SQLiteConnection conn, SQLiteTransaction tx)
        {
            // Only the first row is read, and a value that is only whitespace counts as missing.
            using (var cmd = new SQLiteCommand("SELECT DbFingerprint FROM ProjectSettings LIMIT 1;", conn, tx))
            {
                var val = cmd.ExecuteScalar() as string;
                if (!string.IsNullOrWhiteSpace(val)) return val.Trim();
            }

            // If no row or empty, generate & upsert now
            var fp = Guid.NewGuid().ToString("N"); // 32 hex chars

            // Blank or NULL fingerprints are filled in place, so an existing settings row is
            // reused rather than duplicated.
            using (var upd = new SQLiteCommand(
                "UPDATE ProjectSettings SET DbFingerprint = @fp WHERE DbFingerprint IS NULL OR length(trim(DbFingerprint)) = 0;",
                conn, tx))
            {
                upd.Parameters.AddWithValue("@fp", fp);
                var changed = upd.ExecuteNonQuery();
                // When no row was changed, no blank row existed, so the table is taken to be empty
                // and a row is inserted.
                if (changed == 0)
                {
                    using (var ins = new SQLiteCommand(
                        "INSERT INTO ProjectSettings (DbFingerprint) VALUES (@fp);",
                        conn, tx))
                    {
                        ins.Parameters.AddWithValue("@fp", fp);
                        ins.ExecuteNonQuery();
                    }
                }
            }

            return fp;
        }

        private static byte[] GetSecurityBlob(SQLiteConnection conn, SQLiteTransaction tx, out bool exists)
        {
            using (var cmd = new SQLiteCommand("SELECT ObjectData FROM SecuritySettings WHERE Id = 1;", conn, tx))
            using (var rdr = cmd.ExecuteReader(CommandBehavior.SingleRow))
            {
                if (rdr.Read())
                {
                    exists = true;
                    // A row whose ObjectData is NULL still reports exists as true and returns a
                    // null blob.
                    return rdr.IsDBNull(0) ? null : (byte[])rdr["ObjectData"];
                }
            }
            exists = false;
            return null;
        }

        private static void UpsertSecurityBlob(SQLiteConnection conn, SQLiteTransaction tx, byte[] blob, bool rowExists)
        {
            if (rowExists)
            {
                using (var upd = new SQLiteCommand(
                    "UPDATE SecuritySettings SET ObjectData = @b WHERE Id = 1;", conn, tx))
                {
                    // The parameter is typed as Binary so the encrypted bytes are stored as a
                    // BLOB.
                    upd.Parameters.Add("@b", DbType.Binary).Value = blob;
                    upd.ExecuteNonQuery();
                }
            }
            else
            {
                using (var ins = new SQLiteCommand(
                    @"INSERT INTO SecuritySettings (Id, ObjectData) VALUES (1, @b);", conn, tx))
                {
                    ins.Parameters.Add("@b", DbType.Binary).Value = blob;
                    ins.ExecuteNonQuery();
                }
            }
        }

        private static void InsertAudit(SQLiteConnection conn, SQLiteTransaction tx, string action, string details)
        {
            using (var cmd = new SQLiteCommand(
                "INSERT INTO SecurityAudit (AtUtc, Action, Details) VALUES (@t, @a, @d);", conn, tx))
            {
                cmd.Parameters.AddWithValue("@t", ToIsoUtc(DateTime.UtcNow));
                // A null action or null details are stored as empty strings rather than NULL.
                cmd.Parameters.AddWithValue("@a", action ?? string.Empty);
                cmd.Parameters.AddWithValue("@d", details ?? string.Empty);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
