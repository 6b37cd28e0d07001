namespace Sytebex.Shell.View
{
	partial class AdditionalSettingsForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdditionalSettingsForm));
            this.labelControlDataFolder = new DevExpress.XtraEditors.LabelControl();
            this.textEditDataFolder = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDataFolder = new DevExpress.XtraEditors.SimpleButton();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDataFolder.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlDataFolder
            // 
            resources.ApplyResources(this.labelControlDataFolder, "labelControlDataFolder");
            this.labelControlDataFolder.Name = "labelControlDataFolder";
            // 
            // textEditDataFolder
            // 
            resources.ApplyResources(this.textEditDataFolder, "textEditDataFolder");
            this.textEditDataFolder.Name = "textEditDataFolder";
            // 
            // simpleButtonOK
            // 
            resources.ApplyResources(this.simpleButtonOK, "simpleButtonOK");
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // simpleButtonDataFolder
            // 
            resources.ApplyResources(this.simpleButtonDataFolder, "simpleButtonDataFolder");
            this.simpleButtonDataFolder.Name = "simpleButtonDataFolder";
            this.simpleButtonDataFolder.Click += new System.EventHandler(this.simpleButtonDataFolder_Click);
            // 
            // AdditionalSettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.simpleButtonDataFolder);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.textEditDataFolder);
            this.Controls.Add(this.labelControlDataFolder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdditionalSettingsForm";
            this.Load += new System.EventHandler(this.AdditionalSettingsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEditDataFolder.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
		private DevExpress.XtraEditors.LabelControl labelControlDataFolder;
		private DevExpress.XtraEditors.TextEdit textEditDataFolder;
		private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
		private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
		private DevExpress.XtraEditors.SimpleButton simpleButtonDataFolder;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
	}
}
