/*
 * Lets the user pick a data folder and stores it as the DataFolder value under a per-user registry
 * key. Load fills the text box and the picker from the registry, the folder button replaces the
 * text from the picker, OK writes the text back, and Cancel only closes.
 */
using Sytebex.Shell.Resources;
using Sytebex.UI.Infrastructure.Utils;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows.Forms;

namespace Sytebex.Shell.View
{
	public partial class AdditionalSettingsForm : DevExpress.XtraEditors.XtraForm
	{
		public AdditionalSettingsForm()
		{
			InitializeComponent();
		}

		private void simpleButtonDataFolder_Click(object sender, EventArgs e)
		{
			this.folderBrowserDialog.Description = Strings.SelectDataFolder;
			this.folderBrowserDialog.ShowNewFolderButton = false;

			// The picker is shown through a helper on an STA thread, owned by this window's
			// handle. The text box changes only when the result is OK.
			if (ThreadUtils.ShowDialogInSTAthread(this.folderBrowserDialog, this.Handle) == DialogResult.OK)
			{
				string folder = this.folderBrowserDialog.SelectedPath;
				this.textEditDataFolder.Text = folder;
			}
		}

		private void simpleButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// The key is opened for writing and the text is stored as typed, even when it is
				// empty. If the key is missing or the write fails, the exception is caught and
				// discarded, and the form still closes with OK.
				RegistryKey regkey = Registry.CurrentUser.OpenSubKey("Software\\Fennevex Energy Consulting\\CyriRel", true);
				regkey.SetValue("DataFolder", this.textEditDataFolder.Text);
			}
			catch(Exception ex)
			{
				ex.ToString();
			}

			this.DialogResult = DialogResult.OK;
		}

		private void simpleButtonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// If the key or value cannot be read, the default is "CyriRel Files" under Documents, and
		/// it is written back to the registry. The dialog and the text box both start from the
		/// resulting folder.
		/// </summary>
		private void AdditionalSettingsForm_Load(object sender, EventArgs e)
		{
			string folder = string.Empty;
			try
			{
				RegistryKey regkey = Registry.CurrentUser.OpenSubKey("Software\\Fennevex Energy Consulting\\CyriRel");
				folder = regkey.GetValue("DataFolder").ToString();
			}
			catch
			{
				try
				{
					folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "CyriRel Files");
					RegistryKey regkey = Registry.CurrentUser.CreateSubKey("Software\\Fennevex Energy Consulting\\CyriRel");
					regkey.SetValue("DataFolder", folder);
				}
				catch(Exception ex)
				{
					ex.ToString();
				}
			}

			// Seeding the picker makes it open at the folder currently in use.
			this.folderBrowserDialog.SelectedPath = folder;
			this.textEditDataFolder.Text = folder;
		}
	}
}
