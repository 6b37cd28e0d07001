/*
 * Starts the shell in a fixed order: the MVVM Light dispatcher helper is initialized, both
 * settings stores are upgraded once, an application context is created and filled from settings,
 * and then the context and a new WinForms container are passed to Application.Initialize.
 */
using GalaSoft.MvvmLight.Threading;
using Sytebex.Shell.Model.Context;
using Sytebex.Shell.Utils;

namespace Sytebex.Shell.Utils
{
    public class ApplicationLauncher
    {
        public void Launch()
        {
            DispatcherHelper.Initialize();
            UpgradeSettings();

            ApplicationContext appContext = new ApplicationContext();
            appContext.ApplySettings();

            WinFormsContainer winFormsContainer = new WinFormsContainer();
            Application.Initialize(appContext, winFormsContainer);
        }

        /// <summary>
        /// Each store runs Upgrade only while its IsUpgraded flag is false, then sets and saves the
        /// flag so later launches skip it; this runs before ApplySettings reads the settings.
        /// </summary>
        private static void UpgradeSettings()
        {
            var settings = Sytebex.Shell.Properties.Settings.Default;
            if (!settings.IsUpgraded)
            {
                settings.Upgrade();
                settings.IsUpgraded = true;
                settings.Save();
            }

            var importExportSettings = Sytebex.Shell.Properties.ImportExportSettings.Default;
            if (!importExportSettings.IsUpgraded)
            {
                importExportSettings.Upgrade();
                importExportSettings.IsUpgraded = true;
                importExportSettings.Save();
            }
        }
    }
}
