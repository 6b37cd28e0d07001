namespace Sytebex.Shell.View
{
    partial class TouTypeView
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TouTypeView));
            this.panelControlMain = new DevExpress.XtraEditors.PanelControl();
            this.checkEditDeatailedRates = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDeatailedCost = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSuperOnPeak = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSuperOffPeak = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPartPeak = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditOffPeak = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditOnPeak = new DevExpress.XtraEditors.CheckEdit();
            this.lookUpEditUnits = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControlUtilityName = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).BeginInit();
            this.panelControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDeatailedRates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDeatailedCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSuperOnPeak.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSuperOffPeak.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPartPeak.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOffPeak.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOnPeak.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditUnits.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlMain
            // 
            this.panelControlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlMain.Controls.Add(this.checkEditDeatailedRates);
            this.panelControlMain.Controls.Add(this.checkEditDeatailedCost);
            this.panelControlMain.Controls.Add(this.checkEditSuperOnPeak);
            this.panelControlMain.Controls.Add(this.checkEditSuperOffPeak);
            this.panelControlMain.Controls.Add(this.checkEditPartPeak);
            this.panelControlMain.Controls.Add(this.checkEditOffPeak);
            this.panelControlMain.Controls.Add(this.checkEditOnPeak);
            this.panelControlMain.Controls.Add(this.lookUpEditUnits);
            this.panelControlMain.Controls.Add(this.labelControlUtilityName);
            resources.ApplyResources(this.panelControlMain, "panelControlMain");
            this.panelControlMain.Name = "panelControlMain";
            // 
            // checkEditDeatailedRates
            // 
            resources.ApplyResources(this.checkEditDeatailedRates, "checkEditDeatailedRates");
            this.checkEditDeatailedRates.Name = "checkEditDeatailedRates";
            this.checkEditDeatailedRates.Properties.Caption = resources.GetString("checkEditDeatailedRates.Properties.Caption");
            // 
            // checkEditDeatailedCost
            // 
            resources.ApplyResources(this.checkEditDeatailedCost, "checkEditDeatailedCost");
            this.checkEditDeatailedCost.Name = "checkEditDeatailedCost";
            this.checkEditDeatailedCost.Properties.Caption = resources.GetString("checkEditDeatailedCost.Properties.Caption");
            this.checkEditDeatailedCost.CheckedChanged += new System.EventHandler(this.checkEditOnPeak_CheckedChanged);
            this.checkEditDeatailedCost.Modified += new System.EventHandler(this.checkEditOnPeak_Modified);
            this.checkEditDeatailedCost.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.checkEditDeatailedCost_EditValueChanging);
            this.checkEditDeatailedCost.Validated += new System.EventHandler(this.checkEditOnPeak_Validated);
            // 
            // checkEditSuperOnPeak
            // 
            resources.ApplyResources(this.checkEditSuperOnPeak, "checkEditSuperOnPeak");
            this.checkEditSuperOnPeak.Name = "checkEditSuperOnPeak";
            this.checkEditSuperOnPeak.Properties.Caption = resources.GetString("checkEditSuperOnPeak.Properties.Caption");
            this.checkEditSuperOnPeak.CheckedChanged += new System.EventHandler(this.checkEditOnPeak_CheckedChanged);
            this.checkEditSuperOnPeak.Modified += new System.EventHandler(this.checkEditOnPeak_Modified);
            this.checkEditSuperOnPeak.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.checkEditOnPeak_EditValueChanging);
            this.checkEditSuperOnPeak.Validated += new System.EventHandler(this.checkEditOnPeak_Validated);
            // 
            // checkEditSuperOffPeak
            // 
            resources.ApplyResources(this.checkEditSuperOffPeak, "checkEditSuperOffPeak");
            this.checkEditSuperOffPeak.Name = "checkEditSuperOffPeak";
            this.checkEditSuperOffPeak.Properties.Caption = resources.GetString("checkEditSuperOffPeak.Properties.Caption");
            this.checkEditSuperOffPeak.CheckedChanged += new System.EventHandler(this.checkEditOnPeak_CheckedChanged);
            this.checkEditSuperOffPeak.Modified += new System.EventHandler(this.checkEditOnPeak_Modified);
            this.checkEditSuperOffPeak.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.checkEditOnPeak_EditValueChanging);
            this.checkEditSuperOffPeak.Validated += new System.EventHandler(this.checkEditOnPeak_Validated);
            // 
            // checkEditPartPeak
            // 
            resources.ApplyResources(this.checkEditPartPeak, "checkEditPartPeak");
            this.checkEditPartPeak.Name = "checkEditPartPeak";
            this.checkEditPartPeak.Properties.Caption = resources.GetString("checkEditPartPeak.Properties.Caption");
            this.checkEditPartPeak.CheckedChanged += new System.EventHandler(this.checkEditOnPeak_CheckedChanged);
            this.checkEditPartPeak.Modified += new System.EventHandler(this.checkEditOnPeak_Modified);
            this.checkEditPartPeak.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.checkEditOnPeak_EditValueChanging);
            this.checkEditPartPeak.Validated += new System.EventHandler(this.checkEditOnPeak_Validated);
            // 
            // checkEditOffPeak
            // 
            resources.ApplyResources(this.checkEditOffPeak, "checkEditOffPeak");
            this.checkEditOffPeak.Name = "checkEditOffPeak";
            this.checkEditOffPeak.Properties.Caption = resources.GetString("checkEditOffPeak.Properties.Caption");
            this.checkEditOffPeak.CheckedChanged += new System.EventHandler(this.checkEditOnPeak_CheckedChanged);
            this.checkEditOffPeak.Modified += new System.EventHandler(this.checkEditOnPeak_Modified);
            this.checkEditOffPeak.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.checkEditOnPeak_EditValueChanging);
            this.checkEditOffPeak.Validated += new System.EventHandler(this.checkEditOnPeak_Validated);
            // 
            // checkEditOnPeak
            // 
            resources.ApplyResources(this.checkEditOnPeak, "checkEditOnPeak");
            this.checkEditOnPeak.Name = "checkEditOnPeak";
            this.checkEditOnPeak.Properties.Caption = resources.GetString("checkEditOnPeak.Properties.Caption");
            this.checkEditOnPeak.CheckedChanged += new System.EventHandler(this.checkEditOnPeak_CheckedChanged);
            this.checkEditOnPeak.Modified += new System.EventHandler(this.checkEditOnPeak_Modified);
            this.checkEditOnPeak.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.checkEditOnPeak_EditValueChanging);
            this.checkEditOnPeak.Validated += new System.EventHandler(this.checkEditOnPeak_Validated);
            // 
            // lookUpEditUnits
            // 
            resources.ApplyResources(this.lookUpEditUnits, "lookUpEditUnits");
            this.lookUpEditUnits.Name = "lookUpEditUnits";
            this.lookUpEditUnits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditUnits.Properties.Buttons"))))});
            this.lookUpEditUnits.Properties.UseDropDownRowsAsMaxCount = true;
            this.lookUpEditUnits.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.lookUpEditUnits_ListChanged);
            this.lookUpEditUnits.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lookUpEditUnits_EditValueChanging);
            // 
            // labelControlUtilityName
            // 
            resources.ApplyResources(this.labelControlUtilityName, "labelControlUtilityName");
            this.labelControlUtilityName.Name = "labelControlUtilityName";
            // 
            // TouTypeView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControlMain);
            this.DoubleBuffered = true;
            this.Name = "TouTypeView";
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).EndInit();
            this.panelControlMain.ResumeLayout(false);
            this.panelControlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDeatailedRates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDeatailedCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSuperOnPeak.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSuperOffPeak.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPartPeak.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOffPeak.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOnPeak.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditUnits.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControlMain;
        private DevExpress.XtraEditors.CheckEdit checkEditOnPeak;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditUnits;
        private DevExpress.XtraEditors.CheckEdit checkEditOffPeak;
        private DevExpress.XtraEditors.CheckEdit checkEditDeatailedCost;
        private DevExpress.XtraEditors.CheckEdit checkEditSuperOnPeak;
        private DevExpress.XtraEditors.CheckEdit checkEditSuperOffPeak;
        private DevExpress.XtraEditors.CheckEdit checkEditPartPeak;
        private DevExpress.XtraEditors.LabelControl labelControlUtilityName;
        private DevExpress.XtraEditors.CheckEdit checkEditDeatailedRates;
    }
}
