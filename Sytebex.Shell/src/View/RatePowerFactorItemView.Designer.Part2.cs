/*
 * Lays out the power-factor rule grid, where each row reads "If [edit] ≥ PF ≥ [edit] Then PF
 * Charge = [edit] of Total Bill". Every label and editor starts disabled. Only the two bound
 * editors in each row raise PFtabEdit1_EditValueChanged; the charge editors have no handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using Button = DevExpress.XtraEditors.SimpleButton;
using ButtonEdit = DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit;
using CheckEdit = DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
using ComboBox = DevExpress.XtraEditors.Repository.RepositoryItemComboBox;
using DateEdit = DevExpress.XtraEditors.DateEdit;
using Label = System.Windows.Forms.Label;
using MemoEdit = DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit;
using NumbericEdit = DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit;
using TextEdit = DevExpress.XtraEditors.Repository.RepositoryItemTextEdit;
using TimeEdit = DevExpress.XtraEditors.TimeEdit;

using DevExpress.XtraEditors.Controls;
using Sytebex.Shell.ViewModel;
namespace Sytebex.Shell.View
{
    public partial class RatePowerFactorItemView : BaseView
    {
        /// <summary>
        /// Rows sit 19 pixels apart (y 64, 83, 102, …), and columns sit at x 68, 83, 154, 210, 297,
        /// 394 and 453. Each editor starts at decimal 0.0 (scale 1) and uses the "p1" percent
        /// format, so 0.05 shows as 5.0 %.
        /// </summary>
        private void InitializeComponentPart2()
        {
            PFtabEdit2_2.Properties.Appearance.Options.UseForeColor = true;
            PFtabEdit2_2.Properties.Appearance.Options.UseTextOptions = true;
            PFtabEdit2_2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            PFtabEdit2_2.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            PFtabEdit2_2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            PFtabEdit2_2.Properties.DisplayFormat.FormatString = "p1";
            PFtabEdit2_2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            PFtabEdit2_2.Properties.EditFormat.FormatString = "p1";
            PFtabEdit2_2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit2_2.Properties.Mask.EditMask = "p1";
            this.PFtabEdit2_2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit2_2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit2_2.Size = new System.Drawing.Size(71, 20);
            this.PFtabEdit2_2.TabIndex = 213;
            this.PFtabEdit2_2.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabLabel3_2
            // 
            this.PFtabLabel3_2.Enabled = false;
            this.PFtabLabel3_2.Location = new System.Drawing.Point(297, 67);
            this.PFtabLabel3_2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel3_2.Name = "PFtabLabel3_2";
            this.PFtabLabel3_2.Size = new System.Drawing.Size(91, 13);
            this.PFtabLabel3_2.TabIndex = 214;
            this.PFtabLabel3_2.Text = "Then PF Charge = ";
            // 
            // PFtabLabel1_14
            // 
            this.PFtabLabel1_14.Enabled = false;
            this.PFtabLabel1_14.Location = new System.Drawing.Point(68, 295);
            this.PFtabLabel1_14.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel1_14.Name = "PFtabLabel1_14";
            this.PFtabLabel1_14.Size = new System.Drawing.Size(9, 13);
            this.PFtabLabel1_14.TabIndex = 294;
            this.PFtabLabel1_14.Text = "If";
            // 
            // PFtabEdit3_2
            // 
            this.PFtabEdit3_2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit3_2.Enabled = false;
            this.PFtabEdit3_2.EnterMoveNextControl = true;
            this.PFtabEdit3_2.Location = new System.Drawing.Point(394, 64);
            this.PFtabEdit3_2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit3_2.Name = "PFtabEdit3_2";
            this.PFtabEdit3_2.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit3_2.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit3_2.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit3_2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit3_2.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit3_2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit3_2.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit3_2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_2.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit3_2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_2.Properties.Mask.EditMask = "p1";
            this.PFtabEdit3_2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit3_2.Size = new System.Drawing.Size(53, 20);
            this.PFtabEdit3_2.TabIndex = 215;
            // 
            // PFtabLabel4_13
            // 
            this.PFtabLabel4_13.Enabled = false;
            this.PFtabLabel4_13.Location = new System.Drawing.Point(453, 276);
            this.PFtabLabel4_13.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel4_13.Name = "PFtabLabel4_13";
            this.PFtabLabel4_13.Size = new System.Drawing.Size(52, 13);
            this.PFtabLabel4_13.TabIndex = 293;
            this.PFtabLabel4_13.Text = "of Total Bill";
            // 
            // PFtabLabel4_2
            // 
            this.PFtabLabel4_2.Enabled = false;
            this.PFtabLabel4_2.Location = new System.Drawing.Point(453, 67);
            this.PFtabLabel4_2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel4_2.Name = "PFtabLabel4_2";
            this.PFtabLabel4_2.Size = new System.Drawing.Size(52, 13);
            this.PFtabLabel4_2.TabIndex = 216;
            this.PFtabLabel4_2.Text = "of Total Bill";
            // 
            // PFtabLabel1_3
            // 
            this.PFtabLabel1_3.Enabled = false;
            this.PFtabLabel1_3.Location = new System.Drawing.Point(68, 86);
            this.PFtabLabel1_3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel1_3.Name = "PFtabLabel1_3";
            this.PFtabLabel1_3.Size = new System.Drawing.Size(9, 13);
            this.PFtabLabel1_3.TabIndex = 217;
            this.PFtabLabel1_3.Text = "If";
            // 
            // PFtabLabel3_13
            // 
            this.PFtabLabel3_13.Enabled = false;
            this.PFtabLabel3_13.Location = new System.Drawing.Point(297, 276);
            this.PFtabLabel3_13.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel3_13.Name = "PFtabLabel3_13";
            this.PFtabLabel3_13.Size = new System.Drawing.Size(91, 13);
            this.PFtabLabel3_13.TabIndex = 291;
            this.PFtabLabel3_13.Text = "Then PF Charge = ";
            // 
            // PFtabEdit1_3
            // 
            this.PFtabEdit1_3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit1_3.Enabled = false;
            this.PFtabEdit1_3.EnterMoveNextControl = true;
            this.PFtabEdit1_3.Location = new System.Drawing.Point(83, 83);
            this.PFtabEdit1_3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit1_3.Name = "PFtabEdit1_3";
            this.PFtabEdit1_3.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit1_3.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit1_3.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit1_3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit1_3.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit1_3.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit1_3.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit1_3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit1_3.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit1_3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit1_3.Properties.Mask.EditMask = "p1";
            this.PFtabEdit1_3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit1_3.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit1_3.Size = new System.Drawing.Size(65, 20);
            this.PFtabEdit1_3.TabIndex = 218;
            this.PFtabEdit1_3.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabLabel2_3
            // 
            this.PFtabLabel2_3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PFtabLabel2_3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.PFtabLabel2_3.Enabled = false;
            this.PFtabLabel2_3.Location = new System.Drawing.Point(154, 86);
            this.PFtabLabel2_3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel2_3.Name = "PFtabLabel2_3";
            this.PFtabLabel2_3.Size = new System.Drawing.Size(50, 13);
            this.PFtabLabel2_3.TabIndex = 219;
            this.PFtabLabel2_3.Text = "≥   PF   ≥";
            // 
            // PFtabLabel2_13
            // 
            this.PFtabLabel2_13.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PFtabLabel2_13.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.PFtabLabel2_13.Enabled = false;
            this.PFtabLabel2_13.Location = new System.Drawing.Point(154, 276);
            this.PFtabLabel2_13.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel2_13.Name = "PFtabLabel2_13";
            this.PFtabLabel2_13.Size = new System.Drawing.Size(50, 13);
            this.PFtabLabel2_13.TabIndex = 289;
            this.PFtabLabel2_13.Text = "≥   PF   ≥";
            // 
            // PFtabEdit2_3
            // 
            this.PFtabEdit2_3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit2_3.Enabled = false;
            this.PFtabEdit2_3.EnterMoveNextControl = true;
            this.PFtabEdit2_3.Location = new System.Drawing.Point(210, 83);
            this.PFtabEdit2_3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit2_3.Name = "PFtabEdit2_3";
            this.PFtabEdit2_3.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit2_3.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit2_3.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit2_3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit2_3.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit2_3.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit2_3.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit2_3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit2_3.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit2_3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit2_3.Properties.Mask.EditMask = "p1";
            this.PFtabEdit2_3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit2_3.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit2_3.Size = new System.Drawing.Size(71, 20);
            this.PFtabEdit2_3.TabIndex = 220;
            this.PFtabEdit2_3.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabLabel3_3
            // 
            this.PFtabLabel3_3.Enabled = false;
            this.PFtabLabel3_3.Location = new System.Drawing.Point(297, 86);
            this.PFtabLabel3_3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel3_3.Name = "PFtabLabel3_3";
            this.PFtabLabel3_3.Size = new System.Drawing.Size(91, 13);
            this.PFtabLabel3_3.TabIndex = 221;
            this.PFtabLabel3_3.Text = "Then PF Charge = ";
            // 
            // PFtabLabel1_13
            // 
            this.PFtabLabel1_13.Enabled = false;
            this.PFtabLabel1_13.Location = new System.Drawing.Point(68, 276);
            this.PFtabLabel1_13.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel1_13.Name = "PFtabLabel1_13";
            this.PFtabLabel1_13.Size = new System.Drawing.Size(9, 13);
            this.PFtabLabel1_13.TabIndex = 287;
            this.PFtabLabel1_13.Text = "If";
            // 
            // PFtabEdit3_3
            // 
            this.PFtabEdit3_3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit3_3.Enabled = false;
            this.PFtabEdit3_3.EnterMoveNextControl = true;
            this.PFtabEdit3_3.Location = new System.Drawing.Point(394, 83);
            this.PFtabEdit3_3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit3_3.Name = "PFtabEdit3_3";
            this.PFtabEdit3_3.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit3_3.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit3_3.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit3_3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit3_3.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit3_3.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit3_3.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit3_3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_3.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit3_3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_3.Properties.Mask.EditMask = "p1";
            this.PFtabEdit3_3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit3_3.Size = new System.Drawing.Size(53, 20);
            this.PFtabEdit3_3.TabIndex = 222;
            // 
            // PFtabLabel4_12
            // 
            this.PFtabLabel4_12.Enabled = false;
            this.PFtabLabel4_12.Location = new System.Drawing.Point(453, 257);
            this.PFtabLabel4_12.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel4_12.Name = "PFtabLabel4_12";
            this.PFtabLabel4_12.Size = new System.Drawing.Size(52, 13);
            this.PFtabLabel4_12.TabIndex = 286;
            this.PFtabLabel4_12.Text = "of Total Bill";
            // 
            // PFtabLabel4_3
            // 
            this.PFtabLabel4_3.Enabled = false;
            this.PFtabLabel4_3.Location = new System.Drawing.Point(453, 86);
            this.PFtabLabel4_3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel4_3.Name = "PFtabLabel4_3";
            this.PFtabLabel4_3.Size = new System.Drawing.Size(52, 13);
            this.PFtabLabel4_3.TabIndex = 223;
            this.PFtabLabel4_3.Text = "of Total Bill";
            // 
            // PFtabLabel1_4
            // 
            this.PFtabLabel1_4.Enabled = false;
            this.PFtabLabel1_4.Location = new System.Drawing.Point(68, 105);
            this.PFtabLabel1_4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel1_4.Name = "PFtabLabel1_4";
            this.PFtabLabel1_4.Size = new System.Drawing.Size(9, 13);
            this.PFtabLabel1_4.TabIndex = 224;
            this.PFtabLabel1_4.Text = "If";
            // 
            // PFtabLabel3_12
            // 
            this.PFtabLabel3_12.Enabled = false;
            this.PFtabLabel3_12.Location = new System.Drawing.Point(297, 257);
            this.PFtabLabel3_12.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel3_12.Name = "PFtabLabel3_12";
            this.PFtabLabel3_12.Size = new System.Drawing.Size(91, 13);
            this.PFtabLabel3_12.TabIndex = 284;
            this.PFtabLabel3_12.Text = "Then PF Charge = ";
            // 
            // PFtabEdit1_4
            // 
            this.PFtabEdit1_4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit1_4.Enabled = false;
            this.PFtabEdit1_4.EnterMoveNextControl = true;
            this.PFtabEdit1_4.Location = new System.Drawing.Point(83, 102);
            this.PFtabEdit1_4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit1_4.Name = "PFtabEdit1_4";
            this.PFtabEdit1_4.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit1_4.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit1_4.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit1_4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit1_4.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit1_4.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit1_4.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit1_4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit1_4.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit1_4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit1_4.Properties.Mask.EditMask = "p1";
            this.PFtabEdit1_4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit1_4.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit1_4.Size = new System.Drawing.Size(65, 20);
            this.PFtabEdit1_4.TabIndex = 225;
            this.PFtabEdit1_4.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabLabel2_4
            // 
            this.PFtabLabel2_4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PFtabLabel2_4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.PFtabLabel2_4.Enabled = false;
            this.PFtabLabel2_4.Location = new System.Drawing.Point(154, 105);
            this.PFtabLabel2_4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel2_4.Name = "PFtabLabel2_4";
            this.PFtabLabel2_4.Size = new System.Drawing.Size(50, 13);
            this.PFtabLabel2_4.TabIndex = 226;
            this.PFtabLabel2_4.Text = "≥   PF   ≥";
            // 
            // PFtabLabel2_12
            // 
            this.PFtabLabel2_12.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PFtabLabel2_12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.PFtabLabel2_12.Enabled = false;
            this.PFtabLabel2_12.Location = new System.Drawing.Point(154, 257);
            this.PFtabLabel2_12.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel2_12.Name = "PFtabLabel2_12";
            this.PFtabLabel2_12.Size = new System.Drawing.Size(50, 13);
            this.PFtabLabel2_12.TabIndex = 282;
            this.PFtabLabel2_12.Text = "≥   PF   ≥";
            // 
            // PFtabEdit2_4
            // 
            this.PFtabEdit2_4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit2_4.Enabled = false;
            this.PFtabEdit2_4.EnterMoveNextControl = true;
            this.PFtabEdit2_4.Location = new System.Drawing.Point(210, 102);
            this.PFtabEdit2_4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit2_4.Name = "PFtabEdit2_4";
            this.PFtabEdit2_4.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit2_4.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit2_4.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit2_4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit2_4.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit2_4.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit2_4.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit2_4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit2_4.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit2_4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit2_4.Properties.Mask.EditMask = "p1";
            this.PFtabEdit2_4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit2_4.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit2_4.Size = new System.Drawing.Size(71, 20);
            this.PFtabEdit2_4.TabIndex = 227;
            this.PFtabEdit2_4.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabLabel3_4
            // 
            this.PFtabLabel3_4.Enabled = false;
            this.PFtabLabel3_4.Location = new System.Drawing.Point(297, 105);
            this.PFtabLabel3_4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel3_4.Name = "PFtabLabel3_4";
            this.PFtabLabel3_4.Size = new System.Drawing.Size(91, 13);
            this.PFtabLabel3_4.TabIndex = 228;
            this.PFtabLabel3_4.Text = "Then PF Charge = ";
            // 
            // PFtabLabel1_12
            // 
            this.PFtabLabel1_12.Enabled = false;
            this.PFtabLabel1_12.Location = new System.Drawing.Point(68, 257);
            this.PFtabLabel1_12.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel1_12.Name = "PFtabLabel1_12";
            this.PFtabLabel1_12.Size = new System.Drawing.Size(9, 13);
            this.PFtabLabel1_12.TabIndex = 280;
            this.PFtabLabel1_12.Text = "If";
            // 
            // PFtabEdit3_4
            // 
            this.PFtabEdit3_4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit3_4.Enabled = false;
            this.PFtabEdit3_4.EnterMoveNextControl = true;
            this.PFtabEdit3_4.Location = new System.Drawing.Point(394, 102);
            this.PFtabEdit3_4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit3_4.Name = "PFtabEdit3_4";
            this.PFtabEdit3_4.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit3_4.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit3_4.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit3_4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit3_4.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit3_4.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit3_4.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit3_4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_4.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit3_4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_4.Properties.Mask.EditMask = "p1";
            this.PFtabEdit3_4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit3_4.Size = new System.Drawing.Size(53, 20);
            this.PFtabEdit3_4.TabIndex = 229;
            // 
            // PFtabLabel4_11
            // 
            this.PFtabLabel4_11.Enabled = false;
            this.PFtabLabel4_11.Location = new System.Drawing.Point(453, 238);
            this.PFtabLabel4_11.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel4_11.Name = "PFtabLabel4_11";
            this.PFtabLabel4_11.Size = new System.Drawing.Size(52, 13);
            this.PFtabLabel4_11.TabIndex = 279;
            this.PFtabLabel4_11.Text = "of Total Bill";
            // 
            // PFtabLabel4_4
            // 
            this.PFtabLabel4_4.Enabled = false;
            this.PFtabLabel4_4.Location = new System.Drawing.Point(453, 105);
            this.PFtabLabel4_4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel4_4.Name = "PFtabLabel4_4";
            this.PFtabLabel4_4.Size = new System.Drawing.Size(52, 13);
            this.PFtabLabel4_4.TabIndex = 230;
            this.PFtabLabel4_4.Text = "of Total Bill";
            // 
            // PFtabLabel1_5
            // 
            this.PFtabLabel1_5.Enabled = false;
            this.PFtabLabel1_5.Location = new System.Drawing.Point(68, 124);
            this.PFtabLabel1_5.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel1_5.Name = "PFtabLabel1_5";
            this.PFtabLabel1_5.Size = new System.Drawing.Size(9, 13);
            this.PFtabLabel1_5.TabIndex = 231;
            this.PFtabLabel1_5.Text = "If";
            // 
            // PFtabLabel3_11
            // 
            this.PFtabLabel3_11.Enabled = false;
            this.PFtabLabel3_11.Location = new System.Drawing.Point(297, 238);
            this.PFtabLabel3_11.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel3_11.Name = "PFtabLabel3_11";
            this.PFtabLabel3_11.Size = new System.Drawing.Size(91, 13);
            this.PFtabLabel3_11.TabIndex = 277;
            this.PFtabLabel3_11.Text = "Then PF Charge = ";
            // 
            // PFtabEdit1_5
            // 
            this.PFtabEdit1_5.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit1_5.Enabled = false;
            this.PFtabEdit1_5.EnterMoveNextControl = true;
            this.PFtabEdit1_5.Location = new System.Drawing.Point(83, 121);
            this.PFtabEdit1_5.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit1_5.Name = "PFtabEdit1_5";
            this.PFtabEdit1_5.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit1_5.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit1_5.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit1_5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit1_5.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit1_5.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit1_5.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit1_5.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit1_5.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit1_5.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit1_5.Properties.Mask.EditMask = "p1";
            this.PFtabEdit1_5.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit1_5.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit1_5.Size = new System.Drawing.Size(65, 20);
            this.PFtabEdit1_5.TabIndex = 232;
            this.PFtabEdit1_5.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabLabel2_5
            // 
            this.PFtabLabel2_5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PFtabLabel2_5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.PFtabLabel2_5.Enabled = false;
            this.PFtabLabel2_5.Location = new System.Drawing.Point(154, 124);
            this.PFtabLabel2_5.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel2_5.Name = "PFtabLabel2_5";
            this.PFtabLabel2_5.Size = new System.Drawing.Size(50, 13);
            this.PFtabLabel2_5.TabIndex = 233;
            this.PFtabLabel2_5.Text = "≥   PF   ≥";
            // 
            // PFtabLabel2_11
            // 
            this.PFtabLabel2_11.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PFtabLabel2_11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.PFtabLabel2_11.Enabled = false;
            this.PFtabLabel2_11.Location = new System.Drawing.Point(154, 238);
            this.PFtabLabel2_11.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel2_11.Name = "PFtabLabel2_11";
            this.PFtabLabel2_11.Size = new System.Drawing.Size(50, 13);
            this.PFtabLabel2_11.TabIndex = 275;
            this.PFtabLabel2_11.Text = "≥   PF   ≥";
            // 
            // PFtabEdit2_5
            // 
            this.PFtabEdit2_5.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit2_5.Enabled = false;
            this.PFtabEdit2_5.EnterMoveNextControl = true;
            this.PFtabEdit2_5.Location = new System.Drawing.Point(210, 121);
            this.PFtabEdit2_5.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit2_5.Name = "PFtabEdit2_5";
            this.PFtabEdit2_5.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit2_5.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit2_5.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit2_5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit2_5.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit2_5.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit2_5.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit2_5.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit2_5.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit2_5.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit2_5.Properties.Mask.EditMask = "p1";
            this.PFtabEdit2_5.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit2_5.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit2_5.Size = new System.Drawing.Size(71, 20);
            this.PFtabEdit2_5.TabIndex = 234;
            this.PFtabEdit2_5.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabLabel3_5
            // 
            this.PFtabLabel3_5.Enabled = false;
            this.PFtabLabel3_5.Location = new System.Drawing.Point(297, 124);
            this.PFtabLabel3_5.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel3_5.Name = "PFtabLabel3_5";
            this.PFtabLabel3_5.Size = new System.Drawing.Size(91, 13);
            this.PFtabLabel3_5.TabIndex = 235;
            this.PFtabLabel3_5.Text = "Then PF Charge = ";
            // 
            // PFtabLabel1_11
            // 
            this.PFtabLabel1_11.Enabled = false;
            this.PFtabLabel1_11.Location = new System.Drawing.Point(68, 238);
            this.PFtabLabel1_11.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel1_11.Name = "PFtabLabel1_11";
            this.PFtabLabel1_11.Size = new System.Drawing.Size(9, 13);
            this.PFtabLabel1_11.TabIndex = 273;
            this.PFtabLabel1_11.Text = "If";
            // 
            // PFtabEdit3_5
            // 
            this.PFtabEdit3_5.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit3_5.Enabled = false;
            this.PFtabEdit3_5.EnterMoveNextControl = true;
            this.PFtabEdit3_5.Location = new System.Drawing.Point(394, 121);
            this.PFtabEdit3_5.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit3_5.Name = "PFtabEdit3_5";
            this.PFtabEdit3_5.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit3_5.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit3_5.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit3_5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit3_5.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit3_5.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit3_5.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit3_5.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_5.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit3_5.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_5.Properties.Mask.EditMask = "p1";
            this.PFtabEdit3_5.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit3_5.Size = new System.Drawing.Size(53, 20);
            this.PFtabEdit3_5.TabIndex = 236;
            // 
            // PFtabLabel4_10
            // 
            this.PFtabLabel4_10.Enabled = false;
            this.PFtabLabel4_10.Location = new System.Drawing.Point(453, 219);
            this.PFtabLabel4_10.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel4_10.Name = "PFtabLabel4_10";
            this.PFtabLabel4_10.Size = new System.Drawing.Size(52, 13);
            this.PFtabLabel4_10.TabIndex = 272;
            this.PFtabLabel4_10.Text = "of Total Bill";
            // 
            // PFtabLabel4_5
            // 
            this.PFtabLabel4_5.Enabled = false;
            this.PFtabLabel4_5.Location = new System.Drawing.Point(453, 124);
            this.PFtabLabel4_5.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel4_5.Name = "PFtabLabel4_5";
            this.PFtabLabel4_5.Size = new System.Drawing.Size(52, 13);
            this.PFtabLabel4_5.TabIndex = 237;
            this.PFtabLabel4_5.Text = "of Total Bill";
            // 
            // PFtabLabel1_6
            // 
            this.PFtabLabel1_6.Enabled = false;
            this.PFtabLabel1_6.Location = new System.Drawing.Point(68, 143);
            this.PFtabLabel1_6.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel1_6.Name = "PFtabLabel1_6";
            this.PFtabLabel1_6.Size = new System.Drawing.Size(9, 13);
            this.PFtabLabel1_6.TabIndex = 238;
            this.PFtabLabel1_6.Text = "If";
            // 
            // PFtabLabel3_10
            // 
            this.PFtabLabel3_10.Enabled = false;
            this.PFtabLabel3_10.Location = new System.Drawing.Point(297, 219);
            this.PFtabLabel3_10.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel3_10.Name = "PFtabLabel3_10";
            this.PFtabLabel3_10.Size = new System.Drawing.Size(91, 13);
            this.PFtabLabel3_10.TabIndex = 270;
            this.PFtabLabel3_10.Text = "Then PF Charge = ";
            // 
            // PFtabEdit1_6
            // 
            this.PFtabEdit1_6.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit1_6.Enabled = false;
            this.PFtabEdit1_6.EnterMoveNextControl = true;
            this.PFtabEdit1_6.Location = new System.Drawing.Point(83, 140);
            this.PFtabEdit1_6.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit1_6.Name = "PFtabEdit1_6";
            this.PFtabEdit1_6.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit1_6.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit1_6.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit1_6.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit1_6.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit1_6.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit1_6.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit1_6.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit1_6.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit1_6.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit1_6.Properties.Mask.EditMask = "p1";
            this.PFtabEdit1_6.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit1_6.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit1_6.Size = new System.Drawing.Size(65, 20);
            this.PFtabEdit1_6.TabIndex = 239;
            this.PFtabEdit1_6.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabLabel2_6
            // 
            this.PFtabLabel2_6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PFtabLabel2_6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.PFtabLabel2_6.Enabled = false;
            this.PFtabLabel2_6.Location = new System.Drawing.Point(154, 143);
            this.PFtabLabel2_6.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel2_6.Name = "PFtabLabel2_6";
            this.PFtabLabel2_6.Size = new System.Drawing.Size(50, 13);
            this.PFtabLabel2_6.TabIndex = 240;
            this.PFtabLabel2_6.Text = "≥   PF   ≥";
            // 
            // PFtabLabel2_10
            // 
            this.PFtabLabel2_10.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PFtabLabel2_10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.PFtabLabel2_10.Enabled = false;
            this.PFtabLabel2_10.Location = new System.Drawing.Point(154, 219);
            this.PFtabLabel2_10.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel2_10.Name = "PFtabLabel2_10";
            this.PFtabLabel2_10.Size = new System.Drawing.Size(50, 13);
            this.PFtabLabel2_10.TabIndex = 268;
            this.PFtabLabel2_10.Text = "≥   PF   ≥";
            // 
            // PFtabEdit2_6
            // 
            this.PFtabEdit2_6.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit2_6.Enabled = false;
            this.PFtabEdit2_6.EnterMoveNextControl = true;
            this.PFtabEdit2_6.Location = new System.Drawing.Point(210, 140);
            this.PFtabEdit2_6.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit2_6.Name = "PFtabEdit2_6";
            this.PFtabEdit2_6.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit2_6.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit2_6.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit2_6.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit2_6.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit2_6.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit2_6.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit2_6.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit2_6.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit2_6.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit2_6.Properties.Mask.EditMask = "p1";
            this.PFtabEdit2_6.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit2_6.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit2_6.Size = new System.Drawing.Size(71, 20);
            this.PFtabEdit2_6.TabIndex = 241;
            this.PFtabEdit2_6.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabLabel3_6
            // 
            this.PFtabLabel3_6.Enabled = false;
            this.PFtabLabel3_6.Location = new System.Drawing.Point(297, 143);
            this.PFtabLabel3_6.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel3_6.Name = "PFtabLabel3_6";
            this.PFtabLabel3_6.Size = new System.Drawing.Size(91, 13);
            this.PFtabLabel3_6.TabIndex = 242;
            this.PFtabLabel3_6.Text = "Then PF Charge = ";
            // 
            // PFtabLabel1_10
            // 
            this.PFtabLabel1_10.Enabled = false;
            this.PFtabLabel1_10.Location = new System.Drawing.Point(68, 219);
            this.PFtabLabel1_10.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel1_10.Name = "PFtabLabel1_10";
            this.PFtabLabel1_10.Size = new System.Drawing.Size(9, 13);
            this.PFtabLabel1_10.TabIndex = 266;
            this.PFtabLabel1_10.Text = "If";
            // 
            // PFtabEdit3_6
            // 
            this.PFtabEdit3_6.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit3_6.Enabled = false;
            this.PFtabEdit3_6.EnterMoveNextControl = true;
            this.PFtabEdit3_6.Location = new System.Drawing.Point(394, 140);
            this.PFtabEdit3_6.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit3_6.Name = "PFtabEdit3_6";
            this.PFtabEdit3_6.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit3_6.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit3_6.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit3_6.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit3_6.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit3_6.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit3_6.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit3_6.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_6.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit3_6.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_6.Properties.Mask.EditMask = "p1";
            this.PFtabEdit3_6.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit3_6.Size = new System.Drawing.Size(53, 20);
            this.PFtabEdit3_6.TabIndex = 243;
            // 
            // PFtabLabel4_9
            // 
            this.PFtabLabel4_9.Enabled = false;
            this.PFtabLabel4_9.Location = new System.Drawing.Point(453, 200);
            this.PFtabLabel4_9.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel4_9.Name = "PFtabLabel4_9";
            this.PFtabLabel4_9.Size = new System.Drawing.Size(52, 13);
            this.PFtabLabel4_9.TabIndex = 265;
            this.PFtabLabel4_9.Text = "of Total Bill";
            // 
            // PFtabLabel4_6
            // 
            this.PFtabLabel4_6.Enabled = false;
            this.PFtabLabel4_6.Location = new System.Drawing.Point(453, 143);
            this.PFtabLabel4_6.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        }
    }
}
