/*
 * Finds, downloads, verifies and installs a newer release of the application from a
 * password-protected web directory listing. CheckForUpdates reads the listing, picks the highest
 * build the license allows, and stores that file name. DownloadUpdate fetches that installer into
 * the temp folder, or reuses an earlier copy of the same size. The installer must pass a Windows
 * signature check and share a signing certificate with the installed executable before an
 * update-ready message is sent. LaunchUpdateAndExit then runs an elevated script that reinstalls
 * and restarts the application, and ends this process. Each step reads fields set by the step
 * before it.
 */
using System;
using System.IO;
using System.Net;
using System.ComponentModel;
using System.Threading;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Sytebex.Shell.Utils;
using Sytebex.Shell.Model.Message;
using Sytebex.BusinessLogic.Licensing;

namespace Sytebex.Shell.View
{
    public class UpdateManager
    {
        /// <summary>
        /// One installer entry read from the listing: the matched file name and the timestamp found
        /// on the same line.
        /// </summary>
        private class UpdateFileInfo
        {
            public string FileName { get; set; }
            public DateTime LastModified { get; set; }
        }

        private string updateUrl;
        private string username;
        private string password;
        /// <summary>
        /// File name chosen by CheckForUpdates, appended to updateUrl to form the download address.
        /// </summary>
        private string downloadFileRef;
        /// <summary>
        /// Temp-folder path of the installer, set by DownloadUpdate and read by the completion
        /// handler, the signature check and LaunchUpdateAndExit.
        /// </summary>
        private string targetPath;
        /// <summary>
        /// Stays null until a check completes without an exception.
        /// </summary>
        private bool? updatesAvailable;
        private LicenseData appLicenseData;

        public bool UpdatesAvailable
        {
            // The first read runs a check and later reads reuse its answer; a check that threw
            // leaves the field null, so the next read tries again.
            get { return updatesAvailable ?? CheckForUpdates(); }
        }

        public UpdateManager(string _updateUrl, string _username, string _password, LicenseData _appLicenseData)
        {
            updateUrl = _updateUrl;
            username = _username;
            password = _password;
            appLicenseData = _appLicenseData;
        }

        /// <summary>
        /// License limits are flattened to Major * 100 + Minor, so a cap of 3.2 becomes 302:
        /// SetupCyriRel-3.1.45.msi (301) passes and any 3.3 file (303) does not. A missing cap or
        /// date means no limit. Among passing files the highest Build wins, and it must exceed the
        /// running assembly's Revision. Any exception is caught, and the previous result, or false,
        /// is returned.
        /// </summary>
        public bool CheckForUpdates()
        {
            try
            {
                var currentAppVersion = Assembly.GetExecutingAssembly().GetName().Version;
                var client = new WebClient();
                client.Credentials = new NetworkCredential(username, password);

                string htmlContent = client.DownloadString(updateUrl);
                var htmlDocument = new HtmlAgilityPack.HtmlDocument();
                htmlDocument.LoadHtml(htmlContent);

                int maxMajorMinorVersion = appLicenseData.MaxVersion != null ? appLicenseData.MaxVersion.Major * 100 + appLicenseData.MaxVersion.Minor : int.MaxValue;
                DateTime maxReleaseDate = appLicenseData.MaxReleaseDate.HasValue ? appLicenseData.MaxReleaseDate.Value : DateTime.MaxValue;

                var availableFiles = GetFileListWithDates(htmlContent);

                int currentVersionBuild = 0;
                string latestVersionFileName = "";
                foreach (var file in availableFiles)
                {
                    Version fileVersion;
                    // Removing the prefix and extension leaves text such as 3.1.45; names that do
                    // not parse as a Version are skipped.
                    if (Version.TryParse(file.FileName.Replace("SetupCyriRel-", "").Replace(".msi", ""), out fileVersion))
                    {
                        // The strict comparison keeps the first listed file when two share a
                        // build.
                        if (fileVersion.Build > currentAppVersion.Revision &&
                            fileVersion.Build > currentVersionBuild &&
                            (fileVersion.Major * 100 + fileVersion.Minor) <= maxMajorMinorVersion &&
                            file.LastModified <= maxReleaseDate)
                        {
                            currentVersionBuild = fileVersion.Build;
                            latestVersionFileName = file.FileName;
                        }
                    }
                }

                updatesAvailable = !String.IsNullOrEmpty(latestVersionFileName);
                downloadFileRef = updatesAvailable.Value ? latestVersionFileName : "";
            }
            catch
            { }
            return updatesAvailable ?? false;
        }

        /// <summary>
        /// Works on raw text lines, so an entry counts only when the installer name and a
        /// yyyy-MM-dd HH:mm timestamp appear on the same line. The name match stops at '&gt;' or
        /// whitespace, and a line whose timestamp fails DateTime.TryParse is dropped.
        /// </summary>
        private List<UpdateFileInfo> GetFileListWithDates(string htmlContent)
        {
            var result = new List<UpdateFileInfo>();
            var lines = htmlContent.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var line in lines)
            {
                if (line.Contains("SetupCyriRel-") && line.Contains(".msi"))
                {
                    var fileNameMatch = Regex.Match(line, @"(SetupCyriRel-[^>\s]+\.msi)");
                    if (fileNameMatch.Success)
                    {
                        string fileName = fileNameMatch.Groups[1].Value;
                        var dateMatch = Regex.Match(line, @"(\d{4}-\d{2}-\d{2}\s+\d{2}:\d{2})");
                        if (dateMatch.Success)
                        {
                            DateTime lastModified;
                            if (DateTime.TryParse(dateMatch.Groups[1].Value, out lastModified))
                            {
                                result.Add(new UpdateFileInfo { FileName = fileName, LastModified = lastModified });
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Does nothing unless a qualifying installer was found, and runs a check first if none has
        /// run yet. An existing temp copy is reused when a HEAD request reports the same nonzero
        /// Content-Length. Otherwise the download runs asynchronously and this method returns
        /// before it finishes.
        /// </summary>
        public void DownloadUpdate()
        {
            if (UpdatesAvailable && !String.IsNullOrEmpty(downloadFileRef))
            {
                targetPath = Path.Combine(Path.GetTempPath(), downloadFileRef);
                
                if (File.Exists(targetPath))
                {
                    long serverFileSize = 0;
                    WebRequest request = WebRequest.Create(updateUrl + downloadFileRef);
                    request.Method = "HEAD";
                    request.Credentials = new NetworkCredential(username, password);
                    using (WebResponse response = request.GetResponse())
                        long.TryParse(response.Headers.Get("Content-Length"), out serverFileSize);

                    var fileInfo = new FileInfo(targetPath);
                    // A missing or unparsable Content-Length leaves the size at 0, which forces a
                    // fresh download.
                    bool isSameSize = serverFileSize > 0 && fileInfo.Length == serverFileSize;

                    if (isSameSize)
                    {
                        TargetFileExists();
                        return;
                    }
                }

                var client = new System.Net.WebClient();
                client.Credentials = new NetworkCredential(username, password);
                client.DownloadFileCompleted += new AsyncCompletedEventHandler(DownloadFileCompleted);
                // The .download side file keeps an incomplete transfer away from targetPath until
                // the completion handler renames it.
                client.DownloadFileAsync(new Uri(updateUrl + downloadFileRef), targetPath + ".download");
            }
        }

        /// <summary>
        /// A cancelled or failed transfer sends no message. On success any older copy is deleted
        /// first, because File.Move throws when the destination exists.
        /// </summary>
        private void DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Cancelled || e.Error != null)
                return;

            if (File.Exists(targetPath))
                File.Delete(targetPath);
            
            File.Move(targetPath + ".download", targetPath);
            TargetFileExists();
        }

        /// <summary>
        /// Blocks the calling thread for one second. It announces the update only if verification
        /// passes, and a failed check reports nothing.
        /// </summary>
        private void TargetFileExists()
        {
            Thread.Sleep(1000);

            if (VerifyMsiSignature2())
                Messages.Event.ApplicationUpdateIsReady.Send(new ApplicationUpdateReadyMessage());
        }

        /// <summary>
        /// The installed executable comes from the HKLM open command, minus its trailing "%1"
        /// argument, or from this assembly's location when that value is empty. The installer
        /// passes only if Windows accepts its signature and both files' signing certificates have
        /// equal thumbprints.
        /// </summary>
        private bool VerifyMsiSignature2()
        {
            var regValue = SmallUtils.GetHKLMRegistryValue(@"SOFTWARE\Classes\CyriRel.exe\shell\open\command", "").ToString().Replace(" \"%1\"", "");
            var appPath = Path.GetFullPath(String.IsNullOrEmpty(regValue) ? Assembly.GetExecutingAssembly().Location : regValue.ToString());

            var msiCert = GetSignatureCertificate(targetPath);
            var exeCert = GetSignatureCertificate(appPath);

            return IsSignatureValid(targetPath) && msiCert != null && exeCert != null && msiCert.Thumbprint == exeCert.Thumbprint;
        }

        /// <summary>
        /// Returns null when the file is unsigned or its signature cannot be read.
        /// </summary>
        private X509Certificate2 GetSignatureCertificate(string filePath)
        {
            try
            {
                var signer = X509Certificate.CreateFromSignedFile(filePath);
                return new X509Certificate2(signer);
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        /// <summary>
        /// Must match the native WINTRUST_FILE_INFO layout, so the field order and Unicode
        /// marshalling must not change.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WinTrustFileInfo
        {
            public uint cbStruct;
            public string pcwszFilePath;
            public IntPtr hFile;
            public IntPtr pgKnownSubject;
        }

        /// <summary>
        /// Mirrors the native WINTRUST_DATA field for field, and cbStruct carries its size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WinTrustData
        {
            public uint cbStruct;
            public IntPtr pPolicyCallbackData;
            public IntPtr pSIPClientData;
            public uint dwUIChoice;
            public uint fdwRevocationChecks;
            public uint dwUnionChoice;
            public IntPtr pFile;
            public uint dwStateAction;
            public IntPtr hWVTStateData;
            public IntPtr pwszURLReference;
            public uint dwProvFlags;
            public uint dwUIContext;
            public IntPtr pSignatureSettings;
        }

        [DllImport("wintrust.dll", CharSet = CharSet.Unicode)]
        private static extern int WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionID, ref WinTrustData pWVTData);

        /// <summary>
        /// Copies the file info into unmanaged memory and asks WinVerifyTrust for the generic
        /// verify action with no UI and no revocation check. Only a return of 0 counts as valid.
        /// The finally block frees the marshalled path string and then the buffer, even when the
        /// call throws.
        /// </summary>
        private static bool IsSignatureValid(string filePath)
        {
            var fileInfo = new WinTrustFileInfo { cbStruct = (uint)Marshal.SizeOf(typeof(WinTrustFileInfo)), pcwszFilePath = filePath };
            IntPtr pFile = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinTrustFileInfo)));
            try
            {
                Marshal.StructureToPtr(fileInfo, pFile, false);
                var data = new WinTrustData
                {
                    cbStruct = (uint)Marshal.SizeOf(typeof(WinTrustData)),
                    dwUIChoice = 2, // WTD_UI_NONE
                    fdwRevocationChecks = 0, // WTD_REVOKE_NONE
                    dwUnionChoice = 1, // WTD_CHOICE_FILE
                    pFile = pFile
                };
                var action = new Guid("00AAC56B-CD44-11d0-8CC2-00C04FC295EE"); // WINTRUST_ACTION_GENERIC_VERIFY_V2
                return WinVerifyTrust(IntPtr.Zero, action, ref data) == 0;
            }
            finally
            {
                Marshal.DestroyStructure(pFile, typeof(WinTrustFileInfo));
                Marshal.FreeHGlobal(pFile);
            }
        }

        /// <summary>
        /// Needs targetPath from DownloadUpdate. The install folder comes from InstallLocation,
        /// then from the registered open command, then from this assembly's location, and always
        /// ends in a backslash. The script runs the registered uninstall command when there is one,
        /// installs the package into that folder, and logs both steps to one file, because /l*v+
        /// appends. It then restarts the executable if it exists.
        /// </summary>
        public void LaunchUpdateAndExit()
        {
            var currDir = SmallUtils.GetRegistryValue("InstallLocation")?.ToString();

            if (String.IsNullOrEmpty(currDir))
                currDir = SmallUtils.GetHKLMRegistryValue(@"SOFTWARE\Classes\CyriRel.exe\shell\open\command", "").ToString().Replace(" \"%1\"", "");
            
            
            var dir = Path.GetDirectoryName(String.IsNullOrEmpty(currDir) ? Assembly.GetExecutingAssembly().Location : currDir.ToString()) + @"\";
            var exePath = Path.Combine(dir, Path.GetFileName(Assembly.GetExecutingAssembly().Location));
            var uninstallString = FindUninstallString();

            var logFile = Path.Combine(Path.GetTempPath(), "setupCyriRel.log");
            var batchFile = Path.Combine(Path.GetTempPath(), "setupCyriRel.cmd");
            
            using (StreamWriter writer = new StreamWriter(batchFile))
            {
                if (!string.IsNullOrEmpty(uninstallString))
                {
                    writer.WriteLine($"{uninstallString} /qb /l*v \"{logFile}\"");
                    writer.WriteLine($"msiexec /i \"{targetPath}\" /qb /l*v+ \"{logFile}\" INSTALLFOLDER=\"{dir}\"");
                }
                else
                {
                    writer.WriteLine($"msiexec /i \"{targetPath}\" /qb /l*v \"{logFile}\" INSTALLFOLDER=\"{dir}\"");
                }
                writer.WriteLine();
                writer.WriteLine($"if exist \"{exePath}\" start \"\" \"{exePath}\"");
            }

            var p = new Process();
            var pi = new ProcessStartInfo();
            pi.FileName = "cmd.exe";
            pi.Arguments = $"/C \"{batchFile}\"";
            pi.WindowStyle = ProcessWindowStyle.Hidden;
            // The runas verb asks for elevation and needs shell execution, which is why
            // UseShellExecute is true.
            pi.UseShellExecute = true;
            pi.Verb = "runas";

            p.StartInfo = pi;
            p.Start();

            // The process ends right after starting the script and does not wait for it.
            Environment.Exit(0);
        }

        /// <summary>
        /// Looks only in the 32-bit view of the HKLM uninstall keys for an exact DisplayName match.
        /// It returns that entry's UninstallString, or null when nothing matches.
        /// </summary>
        private string FindUninstallString()
        {
            string nameToSearch = "CyriRel";
            string registryPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

            foreach (var hive in new[] { Microsoft.Win32.RegistryHive.LocalMachine })
            {
                using (var baseKey = Microsoft.Win32.RegistryKey.OpenBaseKey(hive, Microsoft.Win32.RegistryView.Registry32))
                using (var uninstallKey = baseKey.OpenSubKey(registryPath))
                {
                    if (uninstallKey == null) continue;

                    foreach (var subKeyName in uninstallKey.GetSubKeyNames())
                    {
                        using (var subKey = uninstallKey.OpenSubKey(subKeyName))
                        {
                            if (subKey == null) continue;
                            var displayName = subKey.GetValue("DisplayName");
                            if (displayName != null && displayName.ToString() == nameToSearch)
                            {
                                var uninstallString = subKey.GetValue("UninstallString");
                                if (uninstallString != null)
                                    return uninstallString.ToString();
                            }
                        }
                    }
                }
            }

            return null;
        }
    }
}
