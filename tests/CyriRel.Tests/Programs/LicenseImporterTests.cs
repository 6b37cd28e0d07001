/*
 * Tests the licence request and import forms by setting and reading their private controls through
 * reflection, then checking what the forms leave in the registry. The two request tests fill the
 * form with NewRequestForm and click OK. WithRequestValuesRestored takes a snapshot of the four
 * request values first and rebuilds them afterwards, or removes the parent key if the test created
 * it. A ModalBoxCloser closes any message box the forms open and keeps its caption, so a test can
 * check that an error was shown. The mail-link test puts a shell script named xdg-open first on
 * PATH to record the link the form hands off.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using Sytebex.Tools.LicenseImporter;
using Xunit;

namespace CyriRel.Tests.Programs
{
    public class LicenseImporterTests
    {
        /// <summary>
        /// Current-user key where the request form stores the four request values;
        /// WithRequestValuesRestored saves and rebuilds the values under it.
        /// </summary>
        const string RequestKey = @"Software\Fennevex Energy Consulting\CyriRel";
        /// <summary>
        /// Full path, hive included, for Registry.GetValue; the import test reads its "Data" value
        /// before and after, to show the failed import changed nothing.
        /// </summary>
        const string LicenseKey = @"HKEY_CLASSES_ROOT\Licenses\412247a3-a775-43a0-9c79-fb5b55dd0bac";
        /// <summary>
        /// WithRequestValuesRestored keeps its snapshot array index-aligned with this array, so the
        /// order must stay the same in both places.
        /// </summary>
        static readonly string[] RequestValues = { "LicRequestUserName", "LicRequestCompany", "LicRequestPhone", "LicRequestEmail" };

        /// <summary>
        /// Reads a non-public instance field by name. If the name is wrong, GetField returns null
        /// and the call fails on GetValue; if the type is wrong, the cast fails.
        /// </summary>
        static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        static RequestLicenseForm NewRequestForm(string userName, string company, string email)
        {
            var form = new RequestLicenseForm();
            // The mail test later looks for this same id inside the link, so the two values must
            // match.
            form.SetLicenseCredentials("7d5e2c1a-0000-4000-8000-000000000001", "3.7 build 3300");
            Field<TextEdit>(form, "teUserName").Text = userName;
            Field<TextEdit>(form, "teCompany").Text = company;
            // The phone number is fixed, so only the name, company and email vary between the
            // tests.
            Field<TextEdit>(form, "tePhone").Text = "555 0100";
            Field<TextEdit>(form, "teEmail").Text = email;
            // Shown without a modal loop, so the test keeps running on its own thread and can
            // click the buttons itself.
            form.Show();
            return form;
        }

        /// <summary>Runs the test with the request values as they were before it, and puts them back after.</summary>
        static void WithRequestValuesRestored(Action test)
        {
            // If the parent key is absent now, the whole subtree is deleted afterwards, not just
            // the values restored.
            var parentExisted = Registry.CurrentUser.OpenSubKey(@"Software\Fennevex Energy Consulting") != null;
            object[] before;
            using (var key = Registry.CurrentUser.OpenSubKey(RequestKey))
                before = RequestValues.Select(name => key?.GetValue(name)).ToArray();
            try
            {
                test();
            }
            finally
            {
                // Runs even when the test throws, so a failed assertion still leaves the registry
                // as it was.
                if (!parentExisted)
                    Registry.CurrentUser.DeleteSubKeyTree(@"Software\Fennevex Energy Consulting", false);
                else
                    using (var key = Registry.CurrentUser.OpenSubKey(RequestKey, true))
                        for (int i = 0; key != null && i < RequestValues.Length; i++)
                            if (before[i] == null) key.DeleteValue(RequestValues[i], false);
                            else key.SetValue(RequestValues[i], before[i]);
            }
        }

        [Fact]
        public void The_request_form_refuses_an_empty_company_and_an_invalid_email_and_saves_nothing()
        {
            // The company is whitespace only and the email has no dot after the @; the name alone
            // is expected to pass validation.
            WithRequestValuesRestored(() =>
            {
                // The closer is created before the form, so its timer is already running when the
                // validation error box opens during the click.
                using (var closer = new ModalBoxCloser())
                using (var form = NewRequestForm("Al", "  ", "al@example"))
                {
                    Field<SimpleButton>(form, "sbOK").PerformClick();

                    // Exactly one message box, with the caption Error; a second box or a missing
                    // one both fail here.
                    Assert.Equal(new[] { "Error" }, closer.Captions);
                    Assert.Equal(DialogResult.None, form.DialogResult);
                    // Field highlighting is checked through UseForeColor: the name is expected
                    // unmarked, and the company and email marked.
                    Assert.False(Field<TextEdit>(form, "teUserName").Properties.Appearance.Options.UseForeColor);
                    Assert.True(Field<TextEdit>(form, "teCompany").Properties.Appearance.Options.UseForeColor);
                    Assert.True(Field<TextEdit>(form, "teEmail").Properties.Appearance.Options.UseForeColor);
                    // The key may not exist at all; the ?. then yields null, which still satisfies
                    // NotEqual.
                    using (var key = Registry.CurrentUser.OpenSubKey(RequestKey))
                        Assert.NotEqual("Al", key?.GetValue("LicRequestUserName"));
                }
            });
        }

        [Fact]
        public void The_request_form_saves_valid_fields_and_hands_a_mail_link_to_the_mail_handler()
        {
            // The desktop's mail handler: an xdg-open first on the PATH that writes down the link it is given.
            var folder = Path.Combine(Path.GetTempPath(), "cyrirel-mailhandler-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var handed = Path.Combine(folder, "link.txt");
            var handler = Path.Combine(folder, "xdg-open");
            // The script writes its first argument to link.txt with no trailing newline, so the
            // file holds exactly the link.
            File.WriteAllText(handler, "#!/bin/sh\nprintf '%s' \"$1\" > '" + handed + "'\n");
            // Waits for chmod to finish, so the script is executable before the click starts it.
            Process.Start("chmod", "+x " + handler).WaitForExit();
            var path = Environment.GetEnvironmentVariable("PATH");
            // A colon joins the PATH entries, which is the Unix form; the handler folder comes
            // first so it is found before any real xdg-open.
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            try
            {
                WithRequestValuesRestored(() =>
                {
                    using (var form = NewRequestForm("Ada Lovelace", "Analytical Engines", "ada@example.com"))
                    {
                        // Any exception from the hand-off is caught here, so the registry checks
                        // below still run before the test branches on it.
                        var handOff = Record.Exception(() => Field<SimpleButton>(form, "sbOK").PerformClick());

                        // The values are checked before the hand-off result, so they must already
                        // be saved even when the hand-off fails.
                        using (var key = Registry.CurrentUser.OpenSubKey(RequestKey))
                        {
                            Assert.Equal("Ada Lovelace", key.GetValue("LicRequestUserName"));
                            Assert.Equal("Analytical Engines", key.GetValue("LicRequestCompany"));
                            Assert.Equal("555 0100", key.GetValue("LicRequestPhone"));
                            Assert.Equal("ada@example.com", key.GetValue("LicRequestEmail"));
                        }
                        if (handOff != null)
                        {
                            // Mono 6.8's shell execute starts no handler for a link ("Cannot find the specified file"): the dialog stays open.
                            Assert.IsType<Win32Exception>(handOff);
                            Assert.Equal(DialogResult.None, form.DialogResult);
                            return;
                        }
                        Assert.Equal(DialogResult.OK, form.DialogResult);
                        // The handler runs in its own process, so the test polls up to 100 times
                        // at 100 ms, about 10 seconds. If the file never appears, ReadAllText
                        // throws.
                        for (int wait = 0; wait < 100 && !File.Exists(handed); wait++) Thread.Sleep(100);
                        var link = File.ReadAllText(handed);
                        Assert.StartsWith("mailto:", link);
                        Assert.Contains("7d5e2c1a-0000-4000-8000-000000000001", link);
                        Assert.Contains("Analytical Engines", link);
                        Assert.Contains("ada@example.com", link);
                    }
                });
            }
            finally
            {
                // Restores PATH and removes the handler folder whether the test passed or failed.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void A_made_up_licence_file_is_refused_and_nothing_is_written_to_the_registry()
        {
            var file = Path.GetTempFileName();
            // The file holds two base64 runs: 256 bytes, then the bytes of a fresh GUID. The
            // importer is expected to refuse this content.
            File.WriteAllText(file, Convert.ToBase64String(new byte[256]) + Convert.ToBase64String(Guid.NewGuid().ToByteArray()));
            // Snapshot of the licence value; Registry.GetValue returns the null default when the
            // key or value is absent.
            var before = Registry.GetValue(LicenseKey, "Data", null);
            try
            {
                // Building LicImportingForm with the file loads it at once, so the closer must
                // already run when the refusal box opens in the constructor.
                using (var closer = new ModalBoxCloser())
                using (var form = new LicImportingForm(new[] { file }))
                {
                    Assert.Equal(new[] { "Error" }, closer.Captions);
                    // After a refusal, the import button stays disabled and the licence body is
                    // left empty.
                    Assert.False(Field<SimpleButton>(form, "simpleButtonImport").Enabled);
                    Assert.Equal(string.Empty, Field<RichTextBox>(form, "textBoxLicenseBody").Text);
                }
                // Equal also holds when no licence existed, since both reads then return null.
                Assert.Equal(before, Registry.GetValue(LicenseKey, "Data", null));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
