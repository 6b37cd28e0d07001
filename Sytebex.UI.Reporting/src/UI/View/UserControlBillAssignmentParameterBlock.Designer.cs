namespace Sytebex.UI.Reporting.UI.View
{
    partial class UserControlBillAssignmentParameterBlock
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlBillAssignmentParameterBlock));
            this.radioGroupBillAssignment = new DevExpress.XtraEditors.RadioGroup();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupBillAssignment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioGroupBillAssignment
            // 
            resources.ApplyResources(this.radioGroupBillAssignment, "radioGroupBillAssignment");
            this.radioGroupBillAssignment.Name = "radioGroupBillAssignment";
            this.radioGroupBillAssignment.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupBillAssignment.Properties.Appearance.BackColor")));
            this.radioGroupBillAssignment.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupBillAssignment.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupBillAssignment.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupBillAssignment.Properties.Items"), resources.GetString("radioGroupBillAssignment.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupBillAssignment.Properties.Items2"), resources.GetString("radioGroupBillAssignment.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupBillAssignment.Properties.Items4"), resources.GetString("radioGroupBillAssignment.Properties.Items5"))});
            this.radioGroupBillAssignment.Properties.PropertiesChanged += new System.EventHandler(this.radioGroupBillAssignment_Properties_PropertiesChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.radioGroupBillAssignment);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.UseDisabledStatePainter = false;
            // 
            // UserControlBillAssignmentParameterBlock
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("UserControlBillAssignmentParameterBlock.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "UserControlBillAssignmentParameterBlock";
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupBillAssignment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.RadioGroup radioGroupBillAssignment;
        private DevExpress.XtraEditors.GroupControl groupControl1;
    }
}
