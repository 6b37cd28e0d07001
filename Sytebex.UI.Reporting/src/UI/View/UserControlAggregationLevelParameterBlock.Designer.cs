namespace Sytebex.UI.Reporting.UI.View
{
    partial class UserControlAggregationLevelParameterBlock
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlAggregationLevelParameterBlock));
            this.labelReportLevel = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEditReportLevel = new DevExpress.XtraEditors.LookUpEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditReportLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelReportLevel
            // 
            resources.ApplyResources(this.labelReportLevel, "labelReportLevel");
            this.labelReportLevel.Name = "labelReportLevel";
            // 
            // lookUpEditReportLevel
            // 
            resources.ApplyResources(this.lookUpEditReportLevel, "lookUpEditReportLevel");
            this.lookUpEditReportLevel.Name = "lookUpEditReportLevel";
            this.lookUpEditReportLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditReportLevel.Properties.Buttons"))))});
            this.lookUpEditReportLevel.Popup += new System.EventHandler(this.lookUpEditReportLevel_Popup);
            this.lookUpEditReportLevel.EditValueChanged += new System.EventHandler(this.lookUpEditReportLevel_EditValueChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.labelReportLevel);
            this.groupControl1.Controls.Add(this.lookUpEditReportLevel);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.UseDisabledStatePainter = false;
            // 
            // UserControlAggregationLevelParameterBlock
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("UserControlAggregationLevelParameterBlock.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "UserControlAggregationLevelParameterBlock";
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditReportLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl labelReportLevel;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditReportLevel;
        private DevExpress.XtraEditors.GroupControl groupControl1;
    }
}
