using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.Utils;

namespace Sytebex.Shell.View
{
    public partial class RatePowerFactorItemView : BaseView
    {
        private void InitializeComponentPart3()
        {
            this.PFtabLabel4_6.Name = "PFtabLabel4_6";
            this.PFtabLabel4_6.Size = new System.Drawing.Size(52, 13);
            this.PFtabLabel4_6.TabIndex = 244;
            this.PFtabLabel4_6.Text = "of Total Bill";
            // 
            // PFtabLabel1_7
            // 
            this.PFtabLabel1_7.Enabled = false;
            this.PFtabLabel1_7.Location = new System.Drawing.Point(68, 162);
            this.PFtabLabel1_7.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel1_7.Name = "PFtabLabel1_7";
            this.PFtabLabel1_7.Size = new System.Drawing.Size(9, 13);
            this.PFtabLabel1_7.TabIndex = 245;
            this.PFtabLabel1_7.Text = "If";
            // 
            // PFtabLabel3_9
            // 
            this.PFtabLabel3_9.Enabled = false;
            this.PFtabLabel3_9.Location = new System.Drawing.Point(297, 200);
            this.PFtabLabel3_9.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel3_9.Name = "PFtabLabel3_9";
            this.PFtabLabel3_9.Size = new System.Drawing.Size(91, 13);
            this.PFtabLabel3_9.TabIndex = 263;
            this.PFtabLabel3_9.Text = "Then PF Charge = ";
            // 
            // PFtabEdit1_7
            // 
            this.PFtabEdit1_7.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit1_7.Enabled = false;
            this.PFtabEdit1_7.EnterMoveNextControl = true;
            this.PFtabEdit1_7.Location = new System.Drawing.Point(83, 159);
            this.PFtabEdit1_7.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit1_7.Name = "PFtabEdit1_7";
            this.PFtabEdit1_7.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit1_7.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit1_7.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit1_7.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.PFtabEdit1_7.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit1_7.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit1_7.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit1_7.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit1_7.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit1_7.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit1_7.Properties.Mask.EditMask = "p1";
            this.PFtabEdit1_7.Properties.Mask.MaskType = MaskType.Numeric;
            this.PFtabEdit1_7.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit1_7.Size = new System.Drawing.Size(65, 20);
            this.PFtabEdit1_7.TabIndex = 246;
            this.PFtabEdit1_7.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabLabel2_7
            // 
            this.PFtabLabel2_7.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.PFtabLabel2_7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.PFtabLabel2_7.Enabled = false;
            this.PFtabLabel2_7.Location = new System.Drawing.Point(154, 162);
            this.PFtabLabel2_7.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel2_7.Name = "PFtabLabel2_7";
            this.PFtabLabel2_7.Size = new System.Drawing.Size(50, 13);
            this.PFtabLabel2_7.TabIndex = 247;
            this.PFtabLabel2_7.Text = "≥   PF   ≥";
            // 
            // PFtabLabel2_9
            // 
            this.PFtabLabel2_9.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.PFtabLabel2_9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.PFtabLabel2_9.Enabled = false;
            this.PFtabLabel2_9.Location = new System.Drawing.Point(154, 200);
            this.PFtabLabel2_9.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel2_9.Name = "PFtabLabel2_9";
            this.PFtabLabel2_9.Size = new System.Drawing.Size(50, 13);
            this.PFtabLabel2_9.TabIndex = 261;
            this.PFtabLabel2_9.Text = "≥   PF   ≥";
            // 
            // PFtabEdit2_7
            // 
            this.PFtabEdit2_7.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit2_7.Enabled = false;
            this.PFtabEdit2_7.EnterMoveNextControl = true;
            this.PFtabEdit2_7.Location = new System.Drawing.Point(210, 159);
            this.PFtabEdit2_7.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit2_7.Name = "PFtabEdit2_7";
            this.PFtabEdit2_7.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit2_7.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit2_7.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit2_7.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.PFtabEdit2_7.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit2_7.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit2_7.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit2_7.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit2_7.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit2_7.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit2_7.Properties.Mask.EditMask = "p1";
            this.PFtabEdit2_7.Properties.Mask.MaskType = MaskType.Numeric;
            this.PFtabEdit2_7.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit2_7.Size = new System.Drawing.Size(71, 20);
            this.PFtabEdit2_7.TabIndex = 248;
            this.PFtabEdit2_7.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabLabel3_7
            // 
            this.PFtabLabel3_7.Enabled = false;
            this.PFtabLabel3_7.Location = new System.Drawing.Point(297, 162);
            this.PFtabLabel3_7.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel3_7.Name = "PFtabLabel3_7";
            this.PFtabLabel3_7.Size = new System.Drawing.Size(91, 13);
            this.PFtabLabel3_7.TabIndex = 249;
            this.PFtabLabel3_7.Text = "Then PF Charge = ";
            // 
            // PFtabLabel1_9
            // 
            this.PFtabLabel1_9.Enabled = false;
            this.PFtabLabel1_9.Location = new System.Drawing.Point(68, 200);
            this.PFtabLabel1_9.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel1_9.Name = "PFtabLabel1_9";
            this.PFtabLabel1_9.Size = new System.Drawing.Size(9, 13);
            this.PFtabLabel1_9.TabIndex = 259;
            this.PFtabLabel1_9.Text = "If";
            // 
            // PFtabEdit3_7
            // 
            this.PFtabEdit3_7.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit3_7.Enabled = false;
            this.PFtabEdit3_7.EnterMoveNextControl = true;
            this.PFtabEdit3_7.Location = new System.Drawing.Point(394, 159);
            this.PFtabEdit3_7.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit3_7.Name = "PFtabEdit3_7";
            this.PFtabEdit3_7.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit3_7.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit3_7.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit3_7.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.PFtabEdit3_7.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit3_7.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit3_7.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit3_7.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit3_7.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit3_7.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit3_7.Properties.Mask.EditMask = "p1";
            this.PFtabEdit3_7.Properties.Mask.MaskType = MaskType.Numeric;
            this.PFtabEdit3_7.Size = new System.Drawing.Size(53, 20);
            this.PFtabEdit3_7.TabIndex = 250;
            // 
            // PFtabLabel4_8
            // 
            this.PFtabLabel4_8.Enabled = false;
            this.PFtabLabel4_8.Location = new System.Drawing.Point(453, 181);
            this.PFtabLabel4_8.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel4_8.Name = "PFtabLabel4_8";
            this.PFtabLabel4_8.Size = new System.Drawing.Size(52, 13);
            this.PFtabLabel4_8.TabIndex = 258;
            this.PFtabLabel4_8.Text = "of Total Bill";
            // 
            // PFtabLabel4_7
            // 
            this.PFtabLabel4_7.Enabled = false;
            this.PFtabLabel4_7.Location = new System.Drawing.Point(453, 162);
            this.PFtabLabel4_7.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel4_7.Name = "PFtabLabel4_7";
            this.PFtabLabel4_7.Size = new System.Drawing.Size(52, 13);
            this.PFtabLabel4_7.TabIndex = 251;
            this.PFtabLabel4_7.Text = "of Total Bill";
            // 
            // PFtabEdit3_8
            // 
            this.PFtabEdit3_8.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit3_8.Enabled = false;
            this.PFtabEdit3_8.EnterMoveNextControl = true;
            this.PFtabEdit3_8.Location = new System.Drawing.Point(394, 178);
            this.PFtabEdit3_8.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit3_8.Name = "PFtabEdit3_8";
            this.PFtabEdit3_8.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit3_8.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit3_8.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit3_8.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.PFtabEdit3_8.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit3_8.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit3_8.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit3_8.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit3_8.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit3_8.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit3_8.Properties.Mask.EditMask = "p1";
            this.PFtabEdit3_8.Properties.Mask.MaskType = MaskType.Numeric;
            this.PFtabEdit3_8.Size = new System.Drawing.Size(53, 20);
            this.PFtabEdit3_8.TabIndex = 257;
            // 
            // PFtabLabel1_8
            // 
            this.PFtabLabel1_8.Enabled = false;
            this.PFtabLabel1_8.Location = new System.Drawing.Point(68, 181);
            this.PFtabLabel1_8.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel1_8.Name = "PFtabLabel1_8";
            this.PFtabLabel1_8.Size = new System.Drawing.Size(9, 13);
            this.PFtabLabel1_8.TabIndex = 252;
            this.PFtabLabel1_8.Text = "If";
            // 
            // PFtabLabel3_8
            // 
            this.PFtabLabel3_8.Enabled = false;
            this.PFtabLabel3_8.Location = new System.Drawing.Point(297, 181);
            this.PFtabLabel3_8.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel3_8.Name = "PFtabLabel3_8";
            this.PFtabLabel3_8.Size = new System.Drawing.Size(91, 13);
            this.PFtabLabel3_8.TabIndex = 256;
            this.PFtabLabel3_8.Text = "Then PF Charge = ";
            // 
            // PFtabEdit2_8
            // 
            this.PFtabEdit2_8.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit2_8.Enabled = false;
            this.PFtabEdit2_8.EnterMoveNextControl = true;
            this.PFtabEdit2_8.Location = new System.Drawing.Point(210, 178);
            this.PFtabEdit2_8.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit2_8.Name = "PFtabEdit2_8";
            this.PFtabEdit2_8.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit2_8.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit2_8.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit2_8.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.PFtabEdit2_8.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit2_8.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit2_8.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit2_8.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit2_8.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit2_8.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit2_8.Properties.Mask.EditMask = "p1";
            this.PFtabEdit2_8.Properties.Mask.MaskType = MaskType.Numeric;
            this.PFtabEdit2_8.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit2_8.Size = new System.Drawing.Size(71, 20);
            this.PFtabEdit2_8.TabIndex = 255;
            this.PFtabEdit2_8.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabLabel2_8
            // 
            this.PFtabLabel2_8.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.PFtabLabel2_8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.PFtabLabel2_8.Enabled = false;
            this.PFtabLabel2_8.Location = new System.Drawing.Point(154, 181);
            this.PFtabLabel2_8.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel2_8.Name = "PFtabLabel2_8";
            this.PFtabLabel2_8.Size = new System.Drawing.Size(50, 13);
            this.PFtabLabel2_8.TabIndex = 254;
            this.PFtabLabel2_8.Text = "≥   PF   ≥";
            // 
            // PFtabEdit1_8
            // 
            this.PFtabEdit1_8.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit1_8.Enabled = false;
            this.PFtabEdit1_8.EnterMoveNextControl = true;
            this.PFtabEdit1_8.Location = new System.Drawing.Point(83, 178);
            this.PFtabEdit1_8.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit1_8.Name = "PFtabEdit1_8";
            this.PFtabEdit1_8.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit1_8.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit1_8.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit1_8.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.PFtabEdit1_8.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit1_8.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit1_8.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit1_8.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit1_8.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit1_8.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit1_8.Properties.Mask.EditMask = "p1";
            this.PFtabEdit1_8.Properties.Mask.MaskType = MaskType.Numeric;
            this.PFtabEdit1_8.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit1_8.Size = new System.Drawing.Size(65, 20);
            this.PFtabEdit1_8.TabIndex = 253;
            this.PFtabEdit1_8.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabEdit1_9
            // 
            this.PFtabEdit1_9.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit1_9.Enabled = false;
            this.PFtabEdit1_9.EnterMoveNextControl = true;
            this.PFtabEdit1_9.Location = new System.Drawing.Point(83, 197);
            this.PFtabEdit1_9.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit1_9.Name = "PFtabEdit1_9";
            this.PFtabEdit1_9.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit1_9.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit1_9.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit1_9.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.PFtabEdit1_9.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit1_9.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit1_9.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit1_9.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit1_9.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit1_9.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit1_9.Properties.Mask.EditMask = "p1";
            this.PFtabEdit1_9.Properties.Mask.MaskType = MaskType.Numeric;
            this.PFtabEdit1_9.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit1_9.Size = new System.Drawing.Size(65, 20);
            this.PFtabEdit1_9.TabIndex = 260;
            this.PFtabEdit1_9.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabEdit1_10
            // 
            this.PFtabEdit1_10.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit1_10.Enabled = false;
            this.PFtabEdit1_10.EnterMoveNextControl = true;
            this.PFtabEdit1_10.Location = new System.Drawing.Point(83, 216);
            this.PFtabEdit1_10.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit1_10.Name = "PFtabEdit1_10";
            this.PFtabEdit1_10.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit1_10.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit1_10.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit1_10.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.PFtabEdit1_10.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit1_10.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit1_10.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit1_10.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit1_10.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit1_10.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit1_10.Properties.Mask.EditMask = "p1";
            this.PFtabEdit1_10.Properties.Mask.MaskType = MaskType.Numeric;
            this.PFtabEdit1_10.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit1_10.Size = new System.Drawing.Size(65, 20);
            this.PFtabEdit1_10.TabIndex = 267;
            this.PFtabEdit1_10.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabEdit1_11
            // 
            this.PFtabEdit1_11.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit1_11.Enabled = false;
            this.PFtabEdit1_11.EnterMoveNextControl = true;
            this.PFtabEdit1_11.Location = new System.Drawing.Point(83, 235);
            this.PFtabEdit1_11.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit1_11.Name = "PFtabEdit1_11";
            this.PFtabEdit1_11.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit1_11.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit1_11.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit1_11.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.PFtabEdit1_11.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit1_11.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit1_11.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit1_11.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit1_11.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit1_11.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit1_11.Properties.Mask.EditMask = "p1";
            this.PFtabEdit1_11.Properties.Mask.MaskType = MaskType.Numeric;
            this.PFtabEdit1_11.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit1_11.Size = new System.Drawing.Size(65, 20);
            this.PFtabEdit1_11.TabIndex = 274;
            this.PFtabEdit1_11.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabEdit1_12
            // 
            this.PFtabEdit1_12.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit1_12.Enabled = false;
            this.PFtabEdit1_12.EnterMoveNextControl = true;
            this.PFtabEdit1_12.Location = new System.Drawing.Point(83, 254);
            this.PFtabEdit1_12.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit1_12.Name = "PFtabEdit1_12";
            this.PFtabEdit1_12.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit1_12.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit1_12.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit1_12.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.PFtabEdit1_12.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit1_12.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit1_12.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit1_12.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit1_12.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit1_12.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit1_12.Properties.Mask.EditMask = "p1";
            this.PFtabEdit1_12.Properties.Mask.MaskType = MaskType.Numeric;
            this.PFtabEdit1_12.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit1_12.Size = new System.Drawing.Size(65, 20);
            this.PFtabEdit1_12.TabIndex = 281;
            this.PFtabEdit1_12.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabEdit1_13
            // 
            this.PFtabEdit1_13.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit1_13.Enabled = false;
            this.PFtabEdit1_13.EnterMoveNextControl = true;
            this.PFtabEdit1_13.Location = new System.Drawing.Point(83, 273);
            this.PFtabEdit1_13.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit1_13.Name = "PFtabEdit1_13";
            this.PFtabEdit1_13.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit1_13.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit1_13.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit1_13.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.PFtabEdit1_13.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit1_13.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit1_13.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit1_13.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit1_13.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit1_13.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit1_13.Properties.Mask.EditMask = "p1";
            this.PFtabEdit1_13.Properties.Mask.MaskType = MaskType.Numeric;
            this.PFtabEdit1_13.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit1_13.Size = new System.Drawing.Size(65, 20);
            this.PFtabEdit1_13.TabIndex = 288;
            this.PFtabEdit1_13.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabEdit1_14
            // 
            this.PFtabEdit1_14.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit1_14.Enabled = false;
            this.PFtabEdit1_14.EnterMoveNextControl = true;
            this.PFtabEdit1_14.Location = new System.Drawing.Point(83, 292);
            this.PFtabEdit1_14.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit1_14.Name = "PFtabEdit1_14";
            this.PFtabEdit1_14.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit1_14.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit1_14.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit1_14.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.PFtabEdit1_14.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit1_14.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit1_14.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit1_14.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit1_14.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit1_14.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit1_14.Properties.Mask.EditMask = "p1";
            this.PFtabEdit1_14.Properties.Mask.MaskType = MaskType.Numeric;
            this.PFtabEdit1_14.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit1_14.Size = new System.Drawing.Size(65, 20);
            this.PFtabEdit1_14.TabIndex = 295;
            this.PFtabEdit1_14.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabEdit1_15
            // 
            this.PFtabEdit1_15.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit1_15.Enabled = false;
            this.PFtabEdit1_15.EnterMoveNextControl = true;
            this.PFtabEdit1_15.Location = new System.Drawing.Point(83, 311);
            this.PFtabEdit1_15.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit1_15.Name = "PFtabEdit1_15";
            this.PFtabEdit1_15.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit1_15.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit1_15.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit1_15.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.PFtabEdit1_15.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit1_15.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit1_15.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit1_15.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit1_15.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit1_15.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit1_15.Properties.Mask.EditMask = "p1";
            this.PFtabEdit1_15.Properties.Mask.MaskType = MaskType.Numeric;
            this.PFtabEdit1_15.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit1_15.Size = new System.Drawing.Size(65, 20);
            this.PFtabEdit1_15.TabIndex = 302;
            this.PFtabEdit1_15.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabEdit2_9
            // 
            this.PFtabEdit2_9.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit2_9.Enabled = false;
            this.PFtabEdit2_9.EnterMoveNextControl = true;
            this.PFtabEdit2_9.Location = new System.Drawing.Point(210, 197);
            this.PFtabEdit2_9.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit2_9.Name = "PFtabEdit2_9";
            this.PFtabEdit2_9.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit2_9.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit2_9.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit2_9.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.PFtabEdit2_9.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit2_9.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit2_9.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit2_9.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit2_9.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit2_9.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit2_9.Properties.Mask.EditMask = "p1";
            this.PFtabEdit2_9.Properties.Mask.MaskType = MaskType.Numeric;
            this.PFtabEdit2_9.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit2_9.Size = new System.Drawing.Size(71, 20);
            this.PFtabEdit2_9.TabIndex = 262;
            this.PFtabEdit2_9.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabEdit2_10
            // 
            this.PFtabEdit2_10.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit2_10.Enabled = false;
            this.PFtabEdit2_10.EnterMoveNextControl = true;
            this.PFtabEdit2_10.Location = new System.Drawing.Point(210, 216);
            this.PFtabEdit2_10.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit2_10.Name = "PFtabEdit2_10";
            this.PFtabEdit2_10.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit2_10.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit2_10.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit2_10.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.PFtabEdit2_10.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit2_10.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit2_10.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit2_10.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit2_10.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit2_10.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit2_10.Properties.Mask.EditMask = "p1";
            this.PFtabEdit2_10.Properties.Mask.MaskType = MaskType.Numeric;
            this.PFtabEdit2_10.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit2_10.Size = new System.Drawing.Size(71, 20);
            this.PFtabEdit2_10.TabIndex = 269;
            this.PFtabEdit2_10.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabEdit2_11
            // 
            this.PFtabEdit2_11.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit2_11.Enabled = false;
            this.PFtabEdit2_11.EnterMoveNextControl = true;
            this.PFtabEdit2_11.Location = new System.Drawing.Point(210, 235);
            this.PFtabEdit2_11.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit2_11.Name = "PFtabEdit2_11";
            this.PFtabEdit2_11.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit2_11.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit2_11.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit2_11.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.PFtabEdit2_11.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit2_11.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit2_11.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit2_11.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit2_11.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit2_11.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit2_11.Properties.Mask.EditMask = "p1";
            this.PFtabEdit2_11.Properties.Mask.MaskType = MaskType.Numeric;
            this.PFtabEdit2_11.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit2_11.Size = new System.Drawing.Size(71, 20);
            this.PFtabEdit2_11.TabIndex = 276;
            this.PFtabEdit2_11.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabEdit2_12
            // 
            this.PFtabEdit2_12.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit2_12.Enabled = false;
            this.PFtabEdit2_12.EnterMoveNextControl = true;
            this.PFtabEdit2_12.Location = new System.Drawing.Point(210, 254);
            this.PFtabEdit2_12.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit2_12.Name = "PFtabEdit2_12";
            this.PFtabEdit2_12.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit2_12.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit2_12.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit2_12.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.PFtabEdit2_12.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit2_12.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit2_12.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit2_12.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit2_12.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit2_12.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit2_12.Properties.Mask.EditMask = "p1";
            this.PFtabEdit2_12.Properties.Mask.MaskType = MaskType.Numeric;
            this.PFtabEdit2_12.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit2_12.Size = new System.Drawing.Size(71, 20);
            this.PFtabEdit2_12.TabIndex = 283;
            this.PFtabEdit2_12.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabEdit2_13
            // 
            this.PFtabEdit2_13.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit2_13.Enabled = false;
            this.PFtabEdit2_13.EnterMoveNextControl = true;
            this.PFtabEdit2_13.Location = new System.Drawing.Point(210, 273);
            this.PFtabEdit2_13.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit2_13.Name = "PFtabEdit2_13";
            this.PFtabEdit2_13.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit2_13.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit2_13.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit2_13.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.PFtabEdit2_13.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit2_13.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit2_13.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit2_13.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit2_13.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit2_13.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit2_13.Properties.Mask.EditMask = "p1";
            this.PFtabEdit2_13.Properties.Mask.MaskType = MaskType.Numeric;
            this.PFtabEdit2_13.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit2_13.Size = new System.Drawing.Size(71, 20);
            this.PFtabEdit2_13.TabIndex = 290;
            this.PFtabEdit2_13.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabEdit2_14
            // 
            this.PFtabEdit2_14.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit2_14.Enabled = false;
            this.PFtabEdit2_14.EnterMoveNextControl = true;
            this.PFtabEdit2_14.Location = new System.Drawing.Point(210, 292);
            this.PFtabEdit2_14.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit2_14.Name = "PFtabEdit2_14";
            this.PFtabEdit2_14.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit2_14.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit2_14.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit2_14.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.PFtabEdit2_14.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit2_14.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit2_14.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit2_14.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit2_14.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit2_14.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit2_14.Properties.Mask.EditMask = "p1";
            this.PFtabEdit2_14.Properties.Mask.MaskType = MaskType.Numeric;
            this.PFtabEdit2_14.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit2_14.Size = new System.Drawing.Size(71, 20);
            this.PFtabEdit2_14.TabIndex = 297;
            this.PFtabEdit2_14.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabEdit2_15
            // 
            this.PFtabEdit2_15.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit2_15.Enabled = false;
            this.PFtabEdit2_15.EnterMoveNextControl = true;
            this.PFtabEdit2_15.Location = new System.Drawing.Point(210, 311);
            this.PFtabEdit2_15.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit2_15.Name = "PFtabEdit2_15";
            this.PFtabEdit2_15.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit2_15.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit2_15.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit2_15.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.PFtabEdit2_15.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit2_15.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit2_15.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit2_15.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit2_15.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit2_15.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.PFtabEdit2_15.Properties.Mask.EditMask = "p1";
            this.PFtabEdit2_15.Properties.Mask.MaskType = MaskType.Numeric;
        }
    }
}
