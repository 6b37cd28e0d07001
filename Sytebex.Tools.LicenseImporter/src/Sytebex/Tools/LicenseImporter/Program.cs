/*
 * Starts the license tool: applies the DevExpress skin named in the current user's CyriRel
 * settings, or a fixed default, then runs LicImportingForm with the command line arguments, whose
 * first entry, if present, is imported silently.
 */
using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace Sytebex.Tools.LicenseImporter
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {            
            Application.EnableVisualStyles();

            // Get current Skin
            string skinName;
            try
            {
                // If the subkey or the value is missing, OpenSubKey or GetValue returns null and
                // the chained call throws, so the catch selects the default skin.
                skinName = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Fennevex Energy Consulting\CyriRel").GetValue("SkinName").ToString();
            }
            catch
            {
                skinName = "Office 2016 Colorful";
            }

            DevExpress.Skins.SkinManager.EnableFormSkins();
            DevExpress.UserSkins.BonusSkins.Register();
            UserLookAndFeel.Default.SetSkinStyle(skinName);   
            
            Application.Run(new LicImportingForm(args));            
        }

    }
}
