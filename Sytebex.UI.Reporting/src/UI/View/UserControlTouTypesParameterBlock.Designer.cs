namespace Sytebex.UI.Reporting.UI.View {
  partial class UserControlTouTypesParameterBlock {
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
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this._useConsumption = new DevExpress.XtraEditors.CheckEdit();
            this._useDemand = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._useConsumption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._useDemand.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this._useConsumption);
            this.groupControl1.Controls.Add(this._useDemand);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(300, 80);
            this.groupControl1.TabIndex = 20;
            this.groupControl1.Text = "TOU Type Options";
            // 
            // _useConsumption
            // 
            this._useConsumption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._useConsumption.Location = new System.Drawing.Point(15, 29);
            this._useConsumption.Name = "_useConsumption";
            this._useConsumption.Properties.Caption = "Consumption";
            this._useConsumption.Size = new System.Drawing.Size(271, 19);
            this._useConsumption.TabIndex = 18;
            this._useConsumption.CheckedChanged += new System.EventHandler(this._useConsumption_CheckedChanged);
            // 
            // _useDemand
            // 
            this._useDemand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._useDemand.Location = new System.Drawing.Point(15, 49);
            this._useDemand.Name = "_useDemand";
            this._useDemand.Properties.Caption = "Demand";
            this._useDemand.Size = new System.Drawing.Size(271, 19);
            this._useDemand.TabIndex = 12;
            this._useDemand.CheckedChanged += new System.EventHandler(this._useDemand_CheckedChanged);
            // 
            // UserControlTouTypesParameterBlock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "UserControlTouTypesParameterBlock";
            this.Size = new System.Drawing.Size(300, 80);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._useConsumption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._useDemand.Properties)).EndInit();
            this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraEditors.GroupControl groupControl1;
    private DevExpress.XtraEditors.CheckEdit _useConsumption;
    private DevExpress.XtraEditors.CheckEdit _useDemand;
  }
}
