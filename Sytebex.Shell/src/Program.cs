/*
 * Starts the desktop application: it runs the launcher, applies the culture and skin named in the
 * settings, wires the global exception handlers, then checks the license. Only with a valid
 * license does it create the main form, prepare email support and run the message loop. Without
 * one it shows an error box and Main returns. The exception handlers all hand off to
 * ExceptionHelper.
 */
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.XtraEditors;
using Sytebex.BusinessLogic.Licensing;
using Sytebex.BusinessLogic.Security;
using Sytebex.Shell.Emailing;
using Sytebex.Shell.ExceptionHandling;
using Sytebex.Shell.Model;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View;
using Sytebex.UI.Infrastructure.Resources;
using System;
using System.Globalization;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Application = Sytebex.Shell.Application;

namespace Sytebex.Shell
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // Only the first command-line argument is used, as the file the main form opens at
            // startup; with no arguments an empty string is passed instead.
            string startupFile = "";
            if (args.Length > 0)
            {
                startupFile = args[0];
            }

            var applicationLauncer = new ApplicationLauncher();
            applicationLauncer.Launch();

            // The settings are read only after Launch has run. The same culture is given to the UI
            // thread and to the resource class, so localized strings and formatting agree.
            CultureInfo culture = new CultureInfo(Application.Settings.LocaleName);
            Thread.CurrentThread.CurrentUICulture = culture;
            Strings.Culture = culture;

            // Both calls must come before any window is created; WinForms throws if
            // SetCompatibleTextRenderingDefault is called after the first window exists.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            DevExpress.Skins.SkinManager.EnableFormSkins();
            BonusSkins.Register();
            string skin = Application.Settings.SkinName;
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(skin);
            // The applied skin name is also stored in the registry under "SkinName".
            SmallUtils.SaveToRegistry("SkinName", skin);

            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.UnhandledException += Application_UnhandledExceptionHandler;
            // CatchException routes UI-thread exceptions to ThreadException instead of ending the
            // process, and it must be set before controls are created. Exceptions on other threads
            // still reach the AppDomain handler.
            System.Windows.Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            System.Windows.Forms.Application.ThreadException += Application_ThreadException;
            // FirstChanceException fires for every thrown exception, including ones that are later
            // caught.
            currentDomain.FirstChanceException += Application_FirstChanceException;

            LicenseData license;
            if (CheckLicense(out license))
            {
                // assign license processed
                ApplicationLicense.Assign(license);

                OCMainForm form = new OCMainForm(startupFile);
                if (form != null && !form.IsDisposed)
                {
                    // Email settings are reloaded and the recovery sender is set before Run, so
                    // both are ready once the message loop starts.
                    AppEmail.Reload();
                    EmailRecovery.Sender = new AppEmailSender();
                    System.Windows.Forms.Application.Run(form);
                }
            }
            else
            {
                XtraMessageBox.Show("Application is not valid. Please reinstall the package.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static void Application_FirstChanceException(object sender,
            FirstChanceExceptionEventArgs e)
        {
            ExceptionHelper.HandleFirstChanceException(e.Exception);
        }

        static void Application_ThreadException(object sender,
            ThreadExceptionEventArgs e)
        {
            Exception exception = e.Exception;

            // Any UI-thread exception whose message contains "Drag" (case-sensitive) is dropped
            // without being handed on.
            if (exception.Message.Contains("Drag"))
            {
                return;
            }

            ExceptionHelper.HandleThreadException(exception);
        }

        static void Application_UnhandledExceptionHandler(object sender,
            UnhandledExceptionEventArgs args)
        {
            // ExceptionObject is typed as object and is cast to Exception before it is handed on.
            ExceptionHelper.HandleUnhandledException((Exception)args.ExceptionObject);
        }

        private static bool CheckLicense(out LicenseData licenseData)
        {
            bool result = false;

            // The helper is built with the build's release date. The result is true only when a
            // license is read from the registry, and licenseData is whatever the helper returned
            // through its out parameter.
            LicenseHelper licenseHelper = new LicenseHelper(Versioning.VersionInfo.ReleaseDate);
            if (licenseHelper.ReadLicenseFromRegistry(out licenseData)) return true;

            return result;
        }

        static void _licenseValidator_LicenseInvalidated(Rhino.Licensing.InvalidationType obj)
        {
        }
    }
}
