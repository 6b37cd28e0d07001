namespace Sytebex.UI.Reporting.UI.View
{
    partial class UserControlGuaranteedSavingsReportParameterBlock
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlGuaranteedSavingsReportParameterBlock));
            this.txe_ReportTitle = new DevExpress.XtraEditors.TextEdit();
            this.lbl_ReportTitle = new DevExpress.XtraEditors.LabelControl();
            this.chk_IncludeGuaranteedSavings = new DevExpress.XtraEditors.CheckEdit();
            this.chk_IncludeActualSavings = new DevExpress.XtraEditors.CheckEdit();
            this.chk_IncludeOverUnder = new DevExpress.XtraEditors.CheckEdit();
            this.chk_IncludeTarget = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.txe_ReportTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_IncludeGuaranteedSavings.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_IncludeActualSavings.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_IncludeOverUnder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_IncludeTarget.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txe_ReportTitle
            // 
            resources.ApplyResources(this.txe_ReportTitle, "txe_ReportTitle");
            this.txe_ReportTitle.Name = "txe_ReportTitle";
            this.txe_ReportTitle.Properties.AccessibleDescription = resources.GetString("txe_ReportTitle.Properties.AccessibleDescription");
            this.txe_ReportTitle.Properties.AccessibleName = resources.GetString("txe_ReportTitle.Properties.AccessibleName");
            this.txe_ReportTitle.Properties.AutoHeight = ((bool)(resources.GetObject("txe_ReportTitle.Properties.AutoHeight")));
            this.txe_ReportTitle.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txe_ReportTitle.Properties.Mask.AutoComplete")));
            this.txe_ReportTitle.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txe_ReportTitle.Properties.Mask.BeepOnError")));
            this.txe_ReportTitle.Properties.Mask.EditMask = resources.GetString("txe_ReportTitle.Properties.Mask.EditMask");
            this.txe_ReportTitle.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txe_ReportTitle.Properties.Mask.IgnoreMaskBlank")));
            this.txe_ReportTitle.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txe_ReportTitle.Properties.Mask.MaskType")));
            this.txe_ReportTitle.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txe_ReportTitle.Properties.Mask.PlaceHolder")));
            this.txe_ReportTitle.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txe_ReportTitle.Properties.Mask.SaveLiteral")));
            this.txe_ReportTitle.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txe_ReportTitle.Properties.Mask.ShowPlaceHolders")));
            this.txe_ReportTitle.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txe_ReportTitle.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txe_ReportTitle.Properties.NullValuePrompt = resources.GetString("txe_ReportTitle.Properties.NullValuePrompt");
            this.txe_ReportTitle.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txe_ReportTitle.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lbl_ReportTitle
            // 
            resources.ApplyResources(this.lbl_ReportTitle, "lbl_ReportTitle");
            this.lbl_ReportTitle.Name = "lbl_ReportTitle";
            // 
            // chk_IncludeGuaranteedSavings
            // 
            resources.ApplyResources(this.chk_IncludeGuaranteedSavings, "chk_IncludeGuaranteedSavings");
            this.chk_IncludeGuaranteedSavings.Name = "chk_IncludeGuaranteedSavings";
            this.chk_IncludeGuaranteedSavings.Properties.AccessibleDescription = resources.GetString("chk_IncludeGuaranteedSavings.Properties.AccessibleDescription");
            this.chk_IncludeGuaranteedSavings.Properties.AccessibleName = resources.GetString("chk_IncludeGuaranteedSavings.Properties.AccessibleName");
            this.chk_IncludeGuaranteedSavings.Properties.AutoHeight = ((bool)(resources.GetObject("chk_IncludeGuaranteedSavings.Properties.AutoHeight")));
            this.chk_IncludeGuaranteedSavings.Properties.Caption = resources.GetString("chk_IncludeGuaranteedSavings.Properties.Caption");
            this.chk_IncludeGuaranteedSavings.Properties.DisplayValueChecked = resources.GetString("chk_IncludeGuaranteedSavings.Properties.DisplayValueChecked");
            this.chk_IncludeGuaranteedSavings.Properties.DisplayValueGrayed = resources.GetString("chk_IncludeGuaranteedSavings.Properties.DisplayValueGrayed");
            this.chk_IncludeGuaranteedSavings.Properties.DisplayValueUnchecked = resources.GetString("chk_IncludeGuaranteedSavings.Properties.DisplayValueUnchecked");
            // 
            // chk_IncludeActualSavings
            // 
            resources.ApplyResources(this.chk_IncludeActualSavings, "chk_IncludeActualSavings");
            this.chk_IncludeActualSavings.Name = "chk_IncludeActualSavings";
            this.chk_IncludeActualSavings.Properties.AccessibleDescription = resources.GetString("chk_IncludeActualSavings.Properties.AccessibleDescription");
            this.chk_IncludeActualSavings.Properties.AccessibleName = resources.GetString("chk_IncludeActualSavings.Properties.AccessibleName");
            this.chk_IncludeActualSavings.Properties.AutoHeight = ((bool)(resources.GetObject("chk_IncludeActualSavings.Properties.AutoHeight")));
            this.chk_IncludeActualSavings.Properties.Caption = resources.GetString("chk_IncludeActualSavings.Properties.Caption");
            this.chk_IncludeActualSavings.Properties.DisplayValueChecked = resources.GetString("chk_IncludeActualSavings.Properties.DisplayValueChecked");
            this.chk_IncludeActualSavings.Properties.DisplayValueGrayed = resources.GetString("chk_IncludeActualSavings.Properties.DisplayValueGrayed");
            this.chk_IncludeActualSavings.Properties.DisplayValueUnchecked = resources.GetString("chk_IncludeActualSavings.Properties.DisplayValueUnchecked");
            // 
            // chk_IncludeOverUnder
            // 
            resources.ApplyResources(this.chk_IncludeOverUnder, "chk_IncludeOverUnder");
            this.chk_IncludeOverUnder.Name = "chk_IncludeOverUnder";
            this.chk_IncludeOverUnder.Properties.AccessibleDescription = resources.GetString("chk_IncludeOverUnder.Properties.AccessibleDescription");
            this.chk_IncludeOverUnder.Properties.AccessibleName = resources.GetString("chk_IncludeOverUnder.Properties.AccessibleName");
            this.chk_IncludeOverUnder.Properties.AutoHeight = ((bool)(resources.GetObject("chk_IncludeOverUnder.Properties.AutoHeight")));
            this.chk_IncludeOverUnder.Properties.Caption = resources.GetString("chk_IncludeOverUnder.Properties.Caption");
            this.chk_IncludeOverUnder.Properties.DisplayValueChecked = resources.GetString("chk_IncludeOverUnder.Properties.DisplayValueChecked");
            this.chk_IncludeOverUnder.Properties.DisplayValueGrayed = resources.GetString("chk_IncludeOverUnder.Properties.DisplayValueGrayed");
            this.chk_IncludeOverUnder.Properties.DisplayValueUnchecked = resources.GetString("chk_IncludeOverUnder.Properties.DisplayValueUnchecked");
            // 
            // chk_IncludeTarget
            // 
            resources.ApplyResources(this.chk_IncludeTarget, "chk_IncludeTarget");
            this.chk_IncludeTarget.Name = "chk_IncludeTarget";
            this.chk_IncludeTarget.Properties.AccessibleDescription = resources.GetString("chk_IncludeTarget.Properties.AccessibleDescription");
            this.chk_IncludeTarget.Properties.AccessibleName = resources.GetString("chk_IncludeTarget.Properties.AccessibleName");
            this.chk_IncludeTarget.Properties.AutoHeight = ((bool)(resources.GetObject("chk_IncludeTarget.Properties.AutoHeight")));
            this.chk_IncludeTarget.Properties.Caption = resources.GetString("chk_IncludeTarget.Properties.Caption");
            this.chk_IncludeTarget.Properties.DisplayValueChecked = resources.GetString("chk_IncludeTarget.Properties.DisplayValueChecked");
            this.chk_IncludeTarget.Properties.DisplayValueGrayed = resources.GetString("chk_IncludeTarget.Properties.DisplayValueGrayed");
            this.chk_IncludeTarget.Properties.DisplayValueUnchecked = resources.GetString("chk_IncludeTarget.Properties.DisplayValueUnchecked");
            // 
            // groupControl1
            // 
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Controls.Add(this.lbl_ReportTitle);
            this.groupControl1.Controls.Add(this.chk_IncludeTarget);
            this.groupControl1.Controls.Add(this.chk_IncludeGuaranteedSavings);
            this.groupControl1.Controls.Add(this.chk_IncludeOverUnder);
            this.groupControl1.Controls.Add(this.txe_ReportTitle);
            this.groupControl1.Controls.Add(this.chk_IncludeActualSavings);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            // 
            // UserControlGuaranteedSavingsReportParameterBlock
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("UserControlGuaranteedSavingsReportParameterBlock.Appearance.BackColor")));
            this.Appearance.FontSizeDelta = ((int)(resources.GetObject("UserControlGuaranteedSavingsReportParameterBlock.Appearance.FontSizeDelta")));
            this.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("UserControlGuaranteedSavingsReportParameterBlock.Appearance.FontStyleDelta")));
            this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("UserControlGuaranteedSavingsReportParameterBlock.Appearance.GradientMode")));
            this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("UserControlGuaranteedSavingsReportParameterBlock.Appearance.Image")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "UserControlGuaranteedSavingsReportParameterBlock";
            ((System.ComponentModel.ISupportInitialize)(this.txe_ReportTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_IncludeGuaranteedSavings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_IncludeActualSavings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_IncludeOverUnder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_IncludeTarget.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.TextEdit txe_ReportTitle;
        private DevExpress.XtraEditors.LabelControl lbl_ReportTitle;
        private DevExpress.XtraEditors.CheckEdit chk_IncludeGuaranteedSavings;
        private DevExpress.XtraEditors.CheckEdit chk_IncludeActualSavings;
        private DevExpress.XtraEditors.CheckEdit chk_IncludeOverUnder;
        private DevExpress.XtraEditors.CheckEdit chk_IncludeTarget;
        private DevExpress.XtraEditors.GroupControl groupControl1;
    }
}
