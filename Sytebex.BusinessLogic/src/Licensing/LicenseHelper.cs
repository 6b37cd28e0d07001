/*
 * Reads the stored license from the Windows registry and classifies it. ReadLicenseFromRegistry
 * decrypts the computer GUID and a trial date with one RSA key, keeps the license body when
 * LicenseBuilder can decode it, and computes the trial's remaining days. It then calls
 * SetLicenseType and GenerateLicenseMesage in that order, because the message depends on the type
 * and state set first. SetLicenseType checks a full license against the computer GUID, its
 * expiration, the entry-assembly version and the release date passed to the constructor.
 * LicenseImportLogic separately launches an external importer process for a license file.
 */
namespace Sytebex.BusinessLogic.Licensing
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;
    using Sytebex.BusinessLogic.Resources;
    using Microsoft.Win32;

    public class LicenseHelper
    {
        public static bool isLicenseImportingToolRunning { get; set; } = false;
        public static Process LicenseImportingToolProcessHandle { get; set; } = null;
        /// <summary>
        /// LicenseBuilder has no fields, so one static instance serves every LicenseHelper.
        /// </summary>
        private static readonly LicenseBuilder _licensebuilder = new LicenseBuilder();
        /// <summary>
        /// Release date of the running build, compared in SetLicenseType with the license's
        /// MaxReleaseDate; a later build marks the license MaxReleaseDateViolated.
        /// </summary>
        private DateTime releasedDate;

        public LicenseHelper(DateTime releasedDate)
        {
            this.releasedDate = releasedDate;
        }

        /// <summary>
        /// Returns null when the Guid value is absent, and an empty string when reading or
        /// decrypting throws, because the exception is swallowed before the assignment.
        /// </summary>
        public string ReadComputerGuidFromRegistry()
        {
            string computerGUID = string.Empty;
            try
            {
                string registryKey = @"HKEY_CLASSES_ROOT\Licenses\412247a3-a775-43a0-9c79-fb5b55dd0bac";
                UnicodeEncoding ByteConverter = new UnicodeEncoding();
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider(1024);
                RSA.FromXmlString("GUID_RSA_KEY_XML_PLACEHOLDER");

                object registryValue = Registry.GetValue(registryKey, "Guid", null);
                // The registry value is RSA ciphertext decrypted with OAEP padding and then read
                // as UTF-16 text.
                computerGUID = registryValue != null ? ByteConverter.GetString(RSA.Decrypt((byte[])registryValue, true)) : null;
            }
            catch (Exception) { }

            return computerGUID;
        }

        /// <summary>
        /// Builds LicenseData from three values under one registry key: Guid and Usage hold
        /// OAEP-encrypted UTF-16 text, and Data holds the license as UTF-16 text. It returns true
        /// whenever it completes; exceptions from decryption or Guid parsing are not caught and
        /// reach the caller.
        /// </summary>
        public bool ReadLicenseFromRegistry(out LicenseData licenseData)
        {
            licenseData = new LicenseData();

            string registryKey = @"HKEY_CLASSES_ROOT\Licenses\412247a3-a775-43a0-9c79-fb5b55dd0bac";
            string valueName = "Guid";
            string providerXML = "GUID_RSA_KEY_XML_PLACEHOLDER";

            UnicodeEncoding ByteConverter = new UnicodeEncoding();
            RSACryptoServiceProvider RSA = new RSACryptoServiceProvider(1024);
            RSA.FromXmlString(providerXML);

            object registryValue = Registry.GetValue(registryKey, valueName, null);
            string registryGuid = registryValue != null ? ByteConverter.GetString(RSA.Decrypt((byte[])registryValue, true)) : null;
            // A missing or empty GUID leaves ComputerGuid as Guid.Empty.
            if (!string.IsNullOrEmpty(registryGuid))
            {
                licenseData.ComputerGuid = new Guid(registryGuid);
            }

            valueName = "Data";
            registryValue = Registry.GetValue(registryKey, valueName, null);
            if (registryValue != null)
            {
                // The body is kept in its encoded registry form, and only if it decrypts to
                // non-empty text; SetLicenseType decodes it again for validation.
                var decodedLicense = _licensebuilder.GetDecodedLicense(ByteConverter.GetString((byte[])registryValue), "LICENSE_RSA_KEY_XML_PLACEHOLDER");
                if (!string.IsNullOrEmpty(decodedLicense))
                {
                    licenseData.LicenseBody = ByteConverter.GetString((byte[])registryValue);
                }
            }

            // DaysLeft stays 0 unless the Usage date lies 0 to 30 whole days in the past and there
            // is no license body.
            licenseData.DaysLeft = 0;
            valueName = "Usage";
            registryValue = Registry.GetValue(registryKey, valueName, null);
            if (registryValue != null)
            {
                string registryExpDate = ByteConverter.GetString(RSA.Decrypt((byte[])registryValue, true));
                DateTime regDate;
                bool validDate = DateTime.TryParseExact(registryExpDate, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out regDate);
                if (!string.IsNullOrEmpty(registryExpDate) && validDate)
                {
                    licenseData.ExpirationDate = regDate;

                    if (DateTime.Now > licenseData.ExpirationDate)
                    {
                        // In that case the expiration moves 31 days on, and DaysLeft counts whole
                        // days to it: a midnight date ten days and some hours ago gives 20 days
                        // left. A date still ahead, or 31 or more whole days past, leaves DaysLeft
                        // at 0, which SetLicenseType treats as an expired trial.
                        if ((DateTime.Now - licenseData.ExpirationDate.Value).Days <= 30)
                        {
                            if (string.IsNullOrEmpty(licenseData.LicenseBody))
                            {
                                licenseData.ExpirationDate = licenseData.ExpirationDate.Value.AddDays(31);
                                licenseData.DaysLeft = (licenseData.ExpirationDate.Value - DateTime.Now).Days;
                            }
                        }
                    }
                }
            }

            // The message is chosen from the type and state set by this call, so the order must
            // stay.
            this.SetLicenseType(licenseData);
            this.GenerateLicenseMesage(licenseData);

            return true;
        }

        /// <summary>
        /// With no body the license is a trial, active only while DaysLeft is positive. With a body
        /// it is Full, and ValidateEncodedLicense writes its dates, version cap and report flag
        /// straight into licenseData, replacing the trial expiration read from Usage. The state
        /// keeps its default Active unless a check fails, and any exception gives Full and Broken.
        /// </summary>
        private void SetLicenseType(LicenseData licenseData)
        {
            try
            {
                if (string.IsNullOrEmpty(licenseData.LicenseBody))
                {
                    if (licenseData.DaysLeft > 0)
                    {
                        licenseData.LicenseType = LicenseTypeEnum.Trial;
                        licenseData.LicenseState = LicenseStateEnum.Active;
                    }
                    else
                    {
                        licenseData.LicenseType = LicenseTypeEnum.Trial;
                        licenseData.LicenseState = LicenseStateEnum.Expired;
                    }
                }
                else
                {   // full version
                    licenseData.LicenseType = LicenseTypeEnum.Full;

                    if (_licensebuilder.ValidateEncodedLicense(licenseData.ComputerGuid.ToString(), licenseData.LicenseBody, "LICENSE_RSA_KEY_XML_PLACEHOLDER",
                                                                        out licenseData.ExpirationDate, out licenseData.MaxReleaseDate, out licenseData.MaxVersion,
                                                                        out licenseData.CustomReportStateOfGarvivikVisible))
                    {
                        // Expiration counts through the last second of its day in local time, so a
                        // license stays valid until 23:59:59 of its end date; no expiration date
                        // means no limit.
                        if (!licenseData.ExpirationDate.HasValue || new DateTime(
                                                        licenseData.ExpirationDate.Value.Year,
                                                        licenseData.ExpirationDate.Value.Month,
                                                        licenseData.ExpirationDate.Value.Day, 23, 59, 59) >= DateTime.Now)
                        {   // Expiration validated successfully
                            licenseData.LicenseType = LicenseTypeEnum.Full;
                        }
                        else
                        {   // Expiration break
                            licenseData.LicenseState = LicenseStateEnum.Expired;
                        }

                        // The type stays Full in this branch, so the version and release-date
                        // checks still run after an expiration break and overwrite Expired; an
                        // expired license whose build is past its release cap ends as
                        // MaxReleaseDateViolated.
                        if (licenseData.LicenseType == LicenseTypeEnum.Full && licenseData.MaxVersion != null)
                        {
                            // Only major and minor count, so a running 2.5.3 passes a cap of 2.5
                            // and 2.6 does not; a null entry assembly throws into the catch below
                            // and marks the license Broken.
                            var runningVersion = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;

                            if (new Version(runningVersion.Major, runningVersion.Minor) <= licenseData.MaxVersion)
                            {   // Version validated successfully
                                licenseData.LicenseType = LicenseTypeEnum.Full;
                            }
                            else
                            {   // Version break
                                licenseData.LicenseState = LicenseStateEnum.MaxVersionViolated;
                            }
                        }

                        if (licenseData.LicenseType == LicenseTypeEnum.Full && licenseData.MaxReleaseDate != null)
                        {
                            // A releasedDate equal to the cap passes.
                            if (releasedDate <= licenseData.MaxReleaseDate)
                            {
                                // Release date validated successfully
                                licenseData.LicenseType = LicenseTypeEnum.Full;
                            }
                            else
                            {   // Release date break
                                licenseData.LicenseState = LicenseStateEnum.MaxReleaseDateViolated;
                            }
                        }
                    }
                    else
                    {   // License is Broken
                        // A decryption failure, a wrong computer ID and a malformed field all
                        // arrive here as the single Broken state.
                        licenseData.LicenseState = LicenseStateEnum.Broken;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);

                licenseData.LicenseType = LicenseTypeEnum.Full;
                licenseData.LicenseState = LicenseStateEnum.Broken;
            }
        }

        /// <summary>
        /// The trial-active text is the only one formatted with DaysLeft; among full-license
        /// states, the last branch catches the one not listed, Broken.
        /// </summary>
        private void GenerateLicenseMesage(LicenseData licenseData)
        {
            if (licenseData.LicenseType.Equals(LicenseTypeEnum.Trial))
            {
                if (licenseData.LicenseState.Equals(LicenseStateEnum.Active))
                {
                    licenseData.LicenseMessage = string.Format(LocalizedStrings.LicenseHelper_GenerateLicenseMesage__30_days_trial___0__left_, licenseData.DaysLeft);
                }
                else
                {
                    licenseData.LicenseMessage = string.Format(LocalizedStrings.LicenseHelper_GenerateLicenseMesage_trial_expired);
                }
            }
            else
            {
                if (licenseData.LicenseState.Equals(LicenseStateEnum.Active))
                {
                    licenseData.LicenseMessage = string.Format(LocalizedStrings.LicenseHelper_GenerateLicenseMesage_active);
                }
                else if (licenseData.LicenseState.Equals(LicenseStateEnum.Expired))
                {
                    licenseData.LicenseMessage = string.Format(LocalizedStrings.LicenseHelper_GenerateLicenseMesage_expired);
                }
                else if (licenseData.LicenseState.Equals(LicenseStateEnum.MaxReleaseDateViolated))
                {
                    licenseData.LicenseMessage = string.Format(LocalizedStrings.LicenseHelper_GenerateLicenseMesage_maxrelease);
                }
                else if (licenseData.LicenseState.Equals(LicenseStateEnum.MaxVersionViolated))
                {
                    licenseData.LicenseMessage = string.Format(LocalizedStrings.LicenseHelper_GenerateLicenseMesage_maxversion);
                }
                else
                {
                    licenseData.LicenseMessage = string.Format(LocalizedStrings.LicenseHelper_GenerateLicenseMesage_broken);
                }
            }
        }

        /// <summary>
        /// Starts the license importer with filename as its only argument. The executable is looked
        /// for first in the current working directory and then at a relative build-output path; if
        /// neither exists, an error box is shown and false returned. processHandle is always a new
        /// Process but is started only on success, and a start failure is traced and returns false.
        /// </summary>
        public static bool LicenseImportLogic(string filename, out Process processHandle)
        {
            bool status = true;
            processHandle = new Process();

            try
            {
                if (File.Exists("CyriRel.Tools.LicenseImporter.exe"))
                {
                    processHandle.StartInfo.FileName = "CyriRel.Tools.LicenseImporter.exe";
                }
                else if (
                    File.Exists(@"..\..\..\Sytebex.Tools.LicenseImporter\bin\Debug\CyriRel.Tools.LicenseImporter.exe"))
                {
                    processHandle.StartInfo.FileName =
                        @"..\..\..\Sytebex.Tools.LicenseImporter\bin\Debug\CyriRel.Tools.LicenseImporter.exe";
                }
                else
                {
                    MessageBox.Show(LocalizedStrings.LicenseHelper_LicenseImportLogic_Application_broken__Please_reinstall_the_package_,
                                    @"Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    status = false;
                }

                if (status)
                {
                    // Embedded double quotes are stripped and the name is wrapped in quotes, so a
                    // path with spaces arrives as one argument; a null filename gives an empty
                    // quoted argument.
                    processHandle.StartInfo.Arguments = $@"""{filename?.Replace("\"", string.Empty)}""";
                    processHandle.StartInfo.CreateNoWindow = true;
                    processHandle.Start();
                }
            }
            catch (Exception ex)
            {
                status = false;
                Trace.TraceError(ex.Message);
            }

            return status;
        }
    }
}
