namespace Sytebex.UI.Reporting.UI.View
{
    partial class FormDiagnosticOptions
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
            this.btn_OK = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDefaultSettings = new DevExpress.XtraEditors.SimpleButton();
            this.RateVsAverageOpts = new Sytebex.UI.Reporting.UI.View.UserControlDiagOptItem();
            this.DemandVsPrevYearOpts = new Sytebex.UI.Reporting.UI.View.UserControlDiagOptItem();
            this.DemandVsAverageOpts = new Sytebex.UI.Reporting.UI.View.UserControlDiagOptItem();
            this.CostVsPrevYearOpts = new Sytebex.UI.Reporting.UI.View.UserControlDiagOptItem();
            this.CostVsAverageOpts = new Sytebex.UI.Reporting.UI.View.UserControlDiagOptItem();
            this.UsageVsPrevYearOpts = new Sytebex.UI.Reporting.UI.View.UserControlDiagOptItem();
            this.UsageVsAverageOpts = new Sytebex.UI.Reporting.UI.View.UserControlDiagOptItem();
            this.LoadFactorOpts = new Sytebex.UI.Reporting.UI.View.UserControlDiagOptItem();
            this.BillPeriodOpts = new Sytebex.UI.Reporting.UI.View.UserControlDiagOptItem();
            this.SuspendLayout();
            // 
            // btn_OK
            // 
            this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_OK.Location = new System.Drawing.Point(700, 466);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 0;
            this.btn_OK.Text = "OK";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Cancel.Location = new System.Drawing.Point(781, 466);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 1;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // simpleButtonDefaultSettings
            // 
            this.simpleButtonDefaultSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonDefaultSettings.Location = new System.Drawing.Point(522, 466);
            this.simpleButtonDefaultSettings.Name = "simpleButtonDefaultSettings";
            this.simpleButtonDefaultSettings.Size = new System.Drawing.Size(163, 23);
            this.simpleButtonDefaultSettings.TabIndex = 12;
            this.simpleButtonDefaultSettings.Text = "Default";
            this.simpleButtonDefaultSettings.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // RateVsAverageOpts
            // 
            this.RateVsAverageOpts.Location = new System.Drawing.Point(12, 399);
            this.RateVsAverageOpts.Name = "RateVsAverageOpts";
            this.RateVsAverageOpts.Size = new System.Drawing.Size(251, 90);
            this.RateVsAverageOpts.TabIndex = 11;
            this.RateVsAverageOpts.Value1 = -1;
            this.RateVsAverageOpts.Value2 = -1;
            // 
            // DemandVsPrevYearOpts
            // 
            this.DemandVsPrevYearOpts.Location = new System.Drawing.Point(328, 303);
            this.DemandVsPrevYearOpts.Name = "DemandVsPrevYearOpts";
            this.DemandVsPrevYearOpts.Size = new System.Drawing.Size(239, 90);
            this.DemandVsPrevYearOpts.TabIndex = 10;
            this.DemandVsPrevYearOpts.Value1 = -1;
            this.DemandVsPrevYearOpts.Value2 = -1;
            // 
            // DemandVsAverageOpts
            // 
            this.DemandVsAverageOpts.Location = new System.Drawing.Point(12, 303);
            this.DemandVsAverageOpts.Name = "DemandVsAverageOpts";
            this.DemandVsAverageOpts.Size = new System.Drawing.Size(251, 90);
            this.DemandVsAverageOpts.TabIndex = 9;
            this.DemandVsAverageOpts.Value1 = -1;
            this.DemandVsAverageOpts.Value2 = -1;
            // 
            // CostVsPrevYearOpts
            // 
            this.CostVsPrevYearOpts.Location = new System.Drawing.Point(328, 207);
            this.CostVsPrevYearOpts.Name = "CostVsPrevYearOpts";
            this.CostVsPrevYearOpts.Size = new System.Drawing.Size(239, 90);
            this.CostVsPrevYearOpts.TabIndex = 8;
            this.CostVsPrevYearOpts.Value1 = -1;
            this.CostVsPrevYearOpts.Value2 = -1;
            // 
            // CostVsAverageOpts
            // 
            this.CostVsAverageOpts.Location = new System.Drawing.Point(12, 207);
            this.CostVsAverageOpts.Name = "CostVsAverageOpts";
            this.CostVsAverageOpts.Size = new System.Drawing.Size(251, 90);
            this.CostVsAverageOpts.TabIndex = 7;
            this.CostVsAverageOpts.Value1 = -1;
            this.CostVsAverageOpts.Value2 = -1;
            // 
            // UsageVsPrevYearOpts
            // 
            this.UsageVsPrevYearOpts.Location = new System.Drawing.Point(328, 111);
            this.UsageVsPrevYearOpts.Name = "UsageVsPrevYearOpts";
            this.UsageVsPrevYearOpts.Size = new System.Drawing.Size(239, 90);
            this.UsageVsPrevYearOpts.TabIndex = 6;
            this.UsageVsPrevYearOpts.Value1 = -1;
            this.UsageVsPrevYearOpts.Value2 = -1;
            // 
            // UsageVsAverageOpts
            // 
            this.UsageVsAverageOpts.Location = new System.Drawing.Point(12, 111);
            this.UsageVsAverageOpts.Name = "UsageVsAverageOpts";
            this.UsageVsAverageOpts.Size = new System.Drawing.Size(251, 90);
            this.UsageVsAverageOpts.TabIndex = 5;
            this.UsageVsAverageOpts.Value1 = -1;
            this.UsageVsAverageOpts.Value2 = -1;
            // 
            // LoadFactorOpts
            // 
            this.LoadFactorOpts.Location = new System.Drawing.Point(328, 15);
            this.LoadFactorOpts.Name = "LoadFactorOpts";
            this.LoadFactorOpts.Size = new System.Drawing.Size(239, 90);
            this.LoadFactorOpts.TabIndex = 4;
            this.LoadFactorOpts.Value1 = -1;
            this.LoadFactorOpts.Value2 = -1;
            // 
            // BillPeriodOpts
            // 
            this.BillPeriodOpts.Location = new System.Drawing.Point(12, 15);
            this.BillPeriodOpts.Name = "BillPeriodOpts";
            this.BillPeriodOpts.Size = new System.Drawing.Size(251, 90);
            this.BillPeriodOpts.TabIndex = 3;
            this.BillPeriodOpts.Value1 = -1;
            this.BillPeriodOpts.Value2 = -1;
            // 
            // FormDiagnosticOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(868, 501);
            this.Controls.Add(this.simpleButtonDefaultSettings);
            this.Controls.Add(this.RateVsAverageOpts);
            this.Controls.Add(this.DemandVsPrevYearOpts);
            this.Controls.Add(this.DemandVsAverageOpts);
            this.Controls.Add(this.CostVsPrevYearOpts);
            this.Controls.Add(this.CostVsAverageOpts);
            this.Controls.Add(this.UsageVsPrevYearOpts);
            this.Controls.Add(this.UsageVsAverageOpts);
            this.Controls.Add(this.LoadFactorOpts);
            this.Controls.Add(this.BillPeriodOpts);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormDiagnosticOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select the tests you want to perform";
            this.Load += new System.EventHandler(this.FormDiagnosticOptions_Load);
            this.Resize += new System.EventHandler(this.FormDiagnosticOptions_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btn_OK;
        private DevExpress.XtraEditors.SimpleButton btn_Cancel;
        private UserControlDiagOptItem BillPeriodOpts;
        private UserControlDiagOptItem LoadFactorOpts;
        private UserControlDiagOptItem UsageVsPrevYearOpts;
        private UserControlDiagOptItem UsageVsAverageOpts;
        private UserControlDiagOptItem CostVsPrevYearOpts;
        private UserControlDiagOptItem CostVsAverageOpts;
        private UserControlDiagOptItem DemandVsPrevYearOpts;
        private UserControlDiagOptItem DemandVsAverageOpts;
        private UserControlDiagOptItem RateVsAverageOpts;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDefaultSettings;



    }
}
