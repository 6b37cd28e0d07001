namespace Sytebex.UI.Reporting.UI.View {
  partial class UserControlSignaturesParameterBlock {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlSignaturesParameterBlock));
      this.txe_CustComp = new DevExpress.XtraEditors.TextEdit();
      this.txe_ContrComp = new DevExpress.XtraEditors.TextEdit();
      this.lbl_CustComp = new DevExpress.XtraEditors.LabelControl();
      this.lbl_ContrComp = new DevExpress.XtraEditors.LabelControl();
      this.txe_CustName = new DevExpress.XtraEditors.TextEdit();
      this.txe_ContrName = new DevExpress.XtraEditors.TextEdit();
      this.lbl_CustName = new DevExpress.XtraEditors.LabelControl();
      this.lbl_ContrName = new DevExpress.XtraEditors.LabelControl();
      this.chk_AddSignature = new DevExpress.XtraEditors.CheckEdit();
      this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
      ((System.ComponentModel.ISupportInitialize)(this.txe_CustComp.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txe_ContrComp.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txe_CustName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txe_ContrName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chk_AddSignature.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
      this.groupControl1.SuspendLayout();
      this.SuspendLayout();
      // 
      // txe_CustComp
      // 
      resources.ApplyResources(this.txe_CustComp, "txe_CustComp");
      this.txe_CustComp.Name = "txe_CustComp";
      // 
      // txe_ContrComp
      // 
      resources.ApplyResources(this.txe_ContrComp, "txe_ContrComp");
      this.txe_ContrComp.Name = "txe_ContrComp";
      // 
      // lbl_CustComp
      // 
      resources.ApplyResources(this.lbl_CustComp, "lbl_CustComp");
      this.lbl_CustComp.Name = "lbl_CustComp";
      // 
      // lbl_ContrComp
      // 
      resources.ApplyResources(this.lbl_ContrComp, "lbl_ContrComp");
      this.lbl_ContrComp.Name = "lbl_ContrComp";
      // 
      // txe_CustName
      // 
      resources.ApplyResources(this.txe_CustName, "txe_CustName");
      this.txe_CustName.Name = "txe_CustName";
      // 
      // txe_ContrName
      // 
      resources.ApplyResources(this.txe_ContrName, "txe_ContrName");
      this.txe_ContrName.Name = "txe_ContrName";
      // 
      // lbl_CustName
      // 
      resources.ApplyResources(this.lbl_CustName, "lbl_CustName");
      this.lbl_CustName.Name = "lbl_CustName";
      // 
      // lbl_ContrName
      // 
      resources.ApplyResources(this.lbl_ContrName, "lbl_ContrName");
      this.lbl_ContrName.Name = "lbl_ContrName";
      // 
      // chk_AddSignature
      // 
      resources.ApplyResources(this.chk_AddSignature, "chk_AddSignature");
      this.chk_AddSignature.Name = "chk_AddSignature";
      this.chk_AddSignature.Properties.Caption = resources.GetString("chk_AddSignature.Properties.Caption");
      this.chk_AddSignature.CheckedChanged += new System.EventHandler(this.chk_AddSignature_CheckedChanged);
      // 
      // groupControl1
      // 
      this.groupControl1.Controls.Add(this.chk_AddSignature);
      this.groupControl1.Controls.Add(this.txe_CustComp);
      this.groupControl1.Controls.Add(this.lbl_ContrName);
      this.groupControl1.Controls.Add(this.txe_ContrComp);
      this.groupControl1.Controls.Add(this.lbl_CustName);
      this.groupControl1.Controls.Add(this.lbl_CustComp);
      this.groupControl1.Controls.Add(this.txe_ContrName);
      this.groupControl1.Controls.Add(this.lbl_ContrComp);
      this.groupControl1.Controls.Add(this.txe_CustName);
      resources.ApplyResources(this.groupControl1, "groupControl1");
      this.groupControl1.Name = "groupControl1";
      // 
      // UserControlSignaturesParameterBlock
      // 
      this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("UserControlSignaturesParameterBlock.Appearance.BackColor")));
      this.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupControl1);
      this.Name = "UserControlSignaturesParameterBlock";
      this.Resize += new System.EventHandler(this.UserControlSignatures_Resize);
      ((System.ComponentModel.ISupportInitialize)(this.txe_CustComp.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txe_ContrComp.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txe_CustName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txe_ContrName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chk_AddSignature.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
      this.groupControl1.ResumeLayout(false);
      this.groupControl1.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraEditors.TextEdit txe_CustComp;
    private DevExpress.XtraEditors.TextEdit txe_ContrComp;
    private DevExpress.XtraEditors.LabelControl lbl_CustComp;
    private DevExpress.XtraEditors.LabelControl lbl_ContrComp;
    private DevExpress.XtraEditors.TextEdit txe_CustName;
    private DevExpress.XtraEditors.TextEdit txe_ContrName;
    private DevExpress.XtraEditors.LabelControl lbl_CustName;
    private DevExpress.XtraEditors.LabelControl lbl_ContrName;
    private DevExpress.XtraEditors.CheckEdit chk_AddSignature;
    private DevExpress.XtraEditors.GroupControl groupControl1;
  }
}
