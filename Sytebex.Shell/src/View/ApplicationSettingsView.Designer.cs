namespace Sytebex.Shell.View
{
    partial class ApplicationSettingsView
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraBars.Ribbon.GalleryControl galleryControlSkins;
        private DevExpress.XtraBars.Ribbon.GalleryControlClient galleryControlClient1;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditLocale;
        private DevExpress.XtraEditors.CheckEdit chk_OpenLastProject;
        private DevExpress.XtraEditors.LabelControl labelMaxRecentFolders;
        private DevExpress.XtraEditors.LabelControl labelMaxRecentProjects;
        private DevExpress.XtraEditors.SpinEdit spinEditMaxFolders;
        private DevExpress.XtraEditors.SpinEdit spinEditMaxProjects;
        private DevExpress.XtraEditors.CheckEdit chk_RestoreMainWindowBounds;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdditionalSettings;
        private DevExpress.XtraEditors.CheckEdit chk_MouseWheel;
        private DevExpress.XtraEditors.CheckEdit chk_CheckForUpdates;
        private DevExpress.XtraEditors.CheckEdit chk_BackupBeforeSaving;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationSettingsView));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.chk_BackupBeforeSaving = new DevExpress.XtraEditors.CheckEdit();
            this.chk_CheckForUpdates = new DevExpress.XtraEditors.CheckEdit();
            this.chk_MouseWheel = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonAdditionalSettings = new DevExpress.XtraEditors.SimpleButton();
            this.chk_RestoreMainWindowBounds = new DevExpress.XtraEditors.CheckEdit();
            this.spinEditMaxFolders = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditMaxProjects = new DevExpress.XtraEditors.SpinEdit();
            this.labelMaxRecentFolders = new DevExpress.XtraEditors.LabelControl();
            this.labelMaxRecentProjects = new DevExpress.XtraEditors.LabelControl();
            this.chk_OpenLastProject = new DevExpress.XtraEditors.CheckEdit();
            this.lookUpEditLocale = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.galleryControlSkins = new DevExpress.XtraBars.Ribbon.GalleryControl();
            this.galleryControlClient1 = new DevExpress.XtraBars.Ribbon.GalleryControlClient();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chk_BackupBeforeSaving.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_CheckForUpdates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_MouseWheel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_RestoreMainWindowBounds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMaxFolders.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMaxProjects.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_OpenLastProject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditLocale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.galleryControlSkins)).BeginInit();
            this.galleryControlSkins.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.simpleButton1);
            this.panelControl1.Controls.Add(this.chk_BackupBeforeSaving);
            this.panelControl1.Controls.Add(this.chk_CheckForUpdates);
            this.panelControl1.Controls.Add(this.chk_MouseWheel);
            this.panelControl1.Controls.Add(this.simpleButtonAdditionalSettings);
            this.panelControl1.Controls.Add(this.chk_RestoreMainWindowBounds);
            this.panelControl1.Controls.Add(this.spinEditMaxFolders);
            this.panelControl1.Controls.Add(this.spinEditMaxProjects);
            this.panelControl1.Controls.Add(this.labelMaxRecentFolders);
            this.panelControl1.Controls.Add(this.labelMaxRecentProjects);
            this.panelControl1.Controls.Add(this.chk_OpenLastProject);
            this.panelControl1.Controls.Add(this.lookUpEditLocale);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.galleryControlSkins);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // simpleButton1
            // 
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // chk_BackupBeforeSaving
            // 
            resources.ApplyResources(this.chk_BackupBeforeSaving, "chk_BackupBeforeSaving");
            this.chk_BackupBeforeSaving.Name = "chk_BackupBeforeSaving";
            this.chk_BackupBeforeSaving.Properties.Caption = resources.GetString("chk_BackupBeforeSaving.Properties.Caption");
            // 
            // chk_CheckForUpdates
            // 
            resources.ApplyResources(this.chk_CheckForUpdates, "chk_CheckForUpdates");
            this.chk_CheckForUpdates.Name = "chk_CheckForUpdates";
            this.chk_CheckForUpdates.Properties.Caption = resources.GetString("chk_CheckForUpdates.Properties.Caption");
            // 
            // chk_MouseWheel
            // 
            resources.ApplyResources(this.chk_MouseWheel, "chk_MouseWheel");
            this.chk_MouseWheel.Name = "chk_MouseWheel";
            this.chk_MouseWheel.Properties.Caption = resources.GetString("chk_MouseWheel.Properties.Caption");
            // 
            // simpleButtonAdditionalSettings
            // 
            resources.ApplyResources(this.simpleButtonAdditionalSettings, "simpleButtonAdditionalSettings");
            this.simpleButtonAdditionalSettings.Name = "simpleButtonAdditionalSettings";
            this.simpleButtonAdditionalSettings.Click += new System.EventHandler(this.simpleButtonAdditionalSettings_Click);
            // 
            // chk_RestoreMainWindowBounds
            // 
            resources.ApplyResources(this.chk_RestoreMainWindowBounds, "chk_RestoreMainWindowBounds");
            this.chk_RestoreMainWindowBounds.Name = "chk_RestoreMainWindowBounds";
            this.chk_RestoreMainWindowBounds.Properties.AutoWidth = true;
            this.chk_RestoreMainWindowBounds.Properties.Caption = resources.GetString("chk_RestoreMainWindowBounds.Properties.Caption");
            // 
            // spinEditMaxFolders
            // 
            resources.ApplyResources(this.spinEditMaxFolders, "spinEditMaxFolders");
            this.spinEditMaxFolders.Name = "spinEditMaxFolders";
            this.spinEditMaxFolders.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditMaxFolders.Properties.IsFloatValue = false;
            this.spinEditMaxFolders.Properties.Mask.EditMask = resources.GetString("spinEditMaxFolders.Properties.Mask.EditMask");
            this.spinEditMaxFolders.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditMaxFolders.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // spinEditMaxProjects
            // 
            resources.ApplyResources(this.spinEditMaxProjects, "spinEditMaxProjects");
            this.spinEditMaxProjects.Name = "spinEditMaxProjects";
            this.spinEditMaxProjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditMaxProjects.Properties.IsFloatValue = false;
            this.spinEditMaxProjects.Properties.Mask.EditMask = resources.GetString("spinEditMaxProjects.Properties.Mask.EditMask");
            this.spinEditMaxProjects.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditMaxProjects.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelMaxRecentFolders
            // 
            resources.ApplyResources(this.labelMaxRecentFolders, "labelMaxRecentFolders");
            this.labelMaxRecentFolders.Name = "labelMaxRecentFolders";
            // 
            // labelMaxRecentProjects
            // 
            resources.ApplyResources(this.labelMaxRecentProjects, "labelMaxRecentProjects");
            this.labelMaxRecentProjects.Name = "labelMaxRecentProjects";
            // 
            // chk_OpenLastProject
            // 
            resources.ApplyResources(this.chk_OpenLastProject, "chk_OpenLastProject");
            this.chk_OpenLastProject.Name = "chk_OpenLastProject";
            this.chk_OpenLastProject.Properties.Caption = resources.GetString("chk_OpenLastProject.Properties.Caption");
            // 
            // lookUpEditLocale
            // 
            resources.ApplyResources(this.lookUpEditLocale, "lookUpEditLocale");
            this.lookUpEditLocale.Name = "lookUpEditLocale";
            this.lookUpEditLocale.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditLocale.Properties.Buttons"))))});
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // galleryControlSkins
            // 
            resources.ApplyResources(this.galleryControlSkins, "galleryControlSkins");
            this.galleryControlSkins.Controls.Add(this.galleryControlClient1);
            this.galleryControlSkins.DesignGalleryGroupIndex = 0;
            this.galleryControlSkins.DesignGalleryItemIndex = 0;
            this.galleryControlSkins.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.galleryControlSkins_Gallery_ItemClick);
            this.galleryControlSkins.Name = "galleryControlSkins";
            // 
            // galleryControlClient1
            // 
            this.galleryControlClient1.GalleryControl = this.galleryControlSkins;
            resources.ApplyResources(this.galleryControlClient1, "galleryControlClient1");
            // 
            // ApplicationSettingsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "ApplicationSettingsView";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chk_BackupBeforeSaving.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_CheckForUpdates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_MouseWheel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_RestoreMainWindowBounds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMaxFolders.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMaxProjects.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_OpenLastProject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditLocale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.galleryControlSkins)).EndInit();
            this.galleryControlSkins.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
