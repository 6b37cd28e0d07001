using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Sytebex.Shell.View
{
    public partial class RateConsumptionItemView : BaseView
    {
        void InitializeComponentPart4()
    	{
    		this.editConsumptionCharge5.EnterMoveNextControl = true;
    		this.editConsumptionCharge5.Location = new System.Drawing.Point(7, 98);
    		this.editConsumptionCharge5.Name = "editConsumptionCharge5";
    		this.editConsumptionCharge5.Properties.Appearance.Options.UseTextOptions = true;
    		this.editConsumptionCharge5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.editConsumptionCharge5.Properties.DisplayFormat.FormatString = "c6";
    		this.editConsumptionCharge5.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
    		this.editConsumptionCharge5.Properties.EditFormat.FormatString = "n6";
    		this.editConsumptionCharge5.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
    		this.editConsumptionCharge5.Properties.Mask.EditMask = "n6";
    		this.editConsumptionCharge5.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.editConsumptionCharge5.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.tierEditor_Properties_BeforeShowMenu);
    		this.editConsumptionCharge5.Size = new System.Drawing.Size(100, 20);
    		this.editConsumptionCharge5.TabIndex = 114;
    		this.editConsumptionCharge5.Enter += new System.EventHandler(this.editConsumptionCharge_Enter);
    		this.editConsumptionCharge5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessKeyDown);
    		this.editConsumptionCharge5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
    		this.editConsumptionCharge5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
    		this.editConsumptionCharge5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
    		this.editConsumptionCharge5.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textEditGroup1_PreviewKeyDown);
    		// 
    		// labelConsumptionCharge4
    		// 
    		this.labelConsumptionCharge4.Location = new System.Drawing.Point(110, 82);
    		this.labelConsumptionCharge4.Name = "labelConsumptionCharge4";
    		this.labelConsumptionCharge4.Size = new System.Drawing.Size(107, 13);
    		this.labelConsumptionCharge4.TabIndex = 128;
    		this.labelConsumptionCharge4.Text = "/ kWh for all remaining";
    		this.labelConsumptionCharge4.Visible = false;
    		this.labelConsumptionCharge4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
    		this.labelConsumptionCharge4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
    		this.labelConsumptionCharge4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
    		// 
    		// editConsumptionSize4
    		// 
    		this.editConsumptionSize4.EditValue = ((short)(0));
    		this.editConsumptionSize4.Enabled = false;
    		this.editConsumptionSize4.EnterMoveNextControl = true;
    		this.editConsumptionSize4.Location = new System.Drawing.Point(253, 79);
    		this.editConsumptionSize4.Name = "editConsumptionSize4";
    		this.editConsumptionSize4.Properties.Appearance.Options.UseTextOptions = true;
    		this.editConsumptionSize4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.editConsumptionSize4.Properties.DisplayFormat.FormatString = "n0";
    		this.editConsumptionSize4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
    		this.editConsumptionSize4.Properties.EditFormat.FormatString = "n0";
    		this.editConsumptionSize4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
    		this.editConsumptionSize4.Properties.Mask.EditMask = "n0";
    		this.editConsumptionSize4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.editConsumptionSize4.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.tierEditor_Properties_BeforeShowMenu);
    		this.editConsumptionSize4.Size = new System.Drawing.Size(99, 20);
    		this.editConsumptionSize4.TabIndex = 112;
    		this.editConsumptionSize4.EditValueChanged += new System.EventHandler(this.editConsumptionSize1_EditValueChanged);
    		this.editConsumptionSize4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessKeyDown);
    		this.editConsumptionSize4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
    		this.editConsumptionSize4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
    		this.editConsumptionSize4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
    		this.editConsumptionSize4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textEditGroup1_PreviewKeyDown);
    		// 
    		// editConsumptionCharge4
    		// 
    		this.editConsumptionCharge4.EditValue = "$0.000000";
    		this.editConsumptionCharge4.Enabled = false;
    		this.editConsumptionCharge4.EnterMoveNextControl = true;
    		this.editConsumptionCharge4.Location = new System.Drawing.Point(7, 79);
    		this.editConsumptionCharge4.Name = "editConsumptionCharge4";
    		this.editConsumptionCharge4.Properties.Appearance.Options.UseTextOptions = true;
    		this.editConsumptionCharge4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.editConsumptionCharge4.Properties.DisplayFormat.FormatString = "c6";
    		this.editConsumptionCharge4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
    		this.editConsumptionCharge4.Properties.EditFormat.FormatString = "n6";
    		this.editConsumptionCharge4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
    		this.editConsumptionCharge4.Properties.Mask.EditMask = "n6";
    		this.editConsumptionCharge4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.editConsumptionCharge4.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.tierEditor_Properties_BeforeShowMenu);
    		this.editConsumptionCharge4.Size = new System.Drawing.Size(100, 20);
    		this.editConsumptionCharge4.TabIndex = 111;
    		this.editConsumptionCharge4.Enter += new System.EventHandler(this.editConsumptionCharge_Enter);
    		this.editConsumptionCharge4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessKeyDown);
    		this.editConsumptionCharge4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
    		this.editConsumptionCharge4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
    		this.editConsumptionCharge4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
    		this.editConsumptionCharge4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textEditGroup1_PreviewKeyDown);
    		// 
    		// labelConsumptionCharge3
    		// 
    		this.labelConsumptionCharge3.Location = new System.Drawing.Point(110, 63);
    		this.labelConsumptionCharge3.Name = "labelConsumptionCharge3";
    		this.labelConsumptionCharge3.Size = new System.Drawing.Size(107, 13);
    		this.labelConsumptionCharge3.TabIndex = 124;
    		this.labelConsumptionCharge3.Text = "/ kWh for all remaining";
    		this.labelConsumptionCharge3.Visible = false;
    		this.labelConsumptionCharge3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
    		this.labelConsumptionCharge3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
    		this.labelConsumptionCharge3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
    		// 
    		// editConsumptionSize3
    		// 
    		this.editConsumptionSize3.EditValue = ((short)(0));
    		this.editConsumptionSize3.Enabled = false;
    		this.editConsumptionSize3.EnterMoveNextControl = true;
    		this.editConsumptionSize3.Location = new System.Drawing.Point(253, 60);
    		this.editConsumptionSize3.Name = "editConsumptionSize3";
    		this.editConsumptionSize3.Properties.Appearance.Options.UseTextOptions = true;
    		this.editConsumptionSize3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.editConsumptionSize3.Properties.DisplayFormat.FormatString = "n0";
    		this.editConsumptionSize3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
    		this.editConsumptionSize3.Properties.EditFormat.FormatString = "n0";
    		this.editConsumptionSize3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
    		this.editConsumptionSize3.Properties.Mask.EditMask = "n0";
    		this.editConsumptionSize3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.editConsumptionSize3.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.tierEditor_Properties_BeforeShowMenu);
    		this.editConsumptionSize3.Size = new System.Drawing.Size(99, 20);
    		this.editConsumptionSize3.TabIndex = 109;
    		this.editConsumptionSize3.EditValueChanged += new System.EventHandler(this.editConsumptionSize1_EditValueChanged);
    		this.editConsumptionSize3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessKeyDown);
    		this.editConsumptionSize3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
    		this.editConsumptionSize3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
    		this.editConsumptionSize3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
    		this.editConsumptionSize3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textEditGroup1_PreviewKeyDown);
    		// 
    		// editConsumptionCharge3
    		// 
    		this.editConsumptionCharge3.EditValue = "$0.000000";
    		this.editConsumptionCharge3.Enabled = false;
    		this.editConsumptionCharge3.EnterMoveNextControl = true;
    		this.editConsumptionCharge3.Location = new System.Drawing.Point(7, 60);
    		this.editConsumptionCharge3.Name = "editConsumptionCharge3";
    		this.editConsumptionCharge3.Properties.Appearance.Options.UseTextOptions = true;
    		this.editConsumptionCharge3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.editConsumptionCharge3.Properties.DisplayFormat.FormatString = "c6";
    		this.editConsumptionCharge3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
    		this.editConsumptionCharge3.Properties.EditFormat.FormatString = "n6";
    		this.editConsumptionCharge3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
    		this.editConsumptionCharge3.Properties.Mask.EditMask = "n6";
    		this.editConsumptionCharge3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.editConsumptionCharge3.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.tierEditor_Properties_BeforeShowMenu);
    		this.editConsumptionCharge3.Size = new System.Drawing.Size(100, 20);
    		this.editConsumptionCharge3.TabIndex = 108;
    		this.editConsumptionCharge3.Enter += new System.EventHandler(this.editConsumptionCharge_Enter);
    		this.editConsumptionCharge3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessKeyDown);
    		this.editConsumptionCharge3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
    		this.editConsumptionCharge3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
    		this.editConsumptionCharge3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
    		this.editConsumptionCharge3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textEditGroup1_PreviewKeyDown);
    		// 
    		// editConsumptionCharge2
    		// 
    		this.editConsumptionCharge2.EditValue = "$0.000000";
    		this.editConsumptionCharge2.EnterMoveNextControl = true;
    		this.editConsumptionCharge2.Location = new System.Drawing.Point(7, 41);
    		this.editConsumptionCharge2.Name = "editConsumptionCharge2";
    		this.editConsumptionCharge2.Properties.Appearance.Options.UseTextOptions = true;
    		this.editConsumptionCharge2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.editConsumptionCharge2.Properties.DisplayFormat.FormatString = "c6";
    		this.editConsumptionCharge2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
    		this.editConsumptionCharge2.Properties.EditFormat.FormatString = "n6";
    		this.editConsumptionCharge2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
    		this.editConsumptionCharge2.Properties.Mask.EditMask = "n6";
    		this.editConsumptionCharge2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.editConsumptionCharge2.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.tierEditor_Properties_BeforeShowMenu);
    		this.editConsumptionCharge2.Size = new System.Drawing.Size(100, 20);
    		this.editConsumptionCharge2.TabIndex = 106;
    		this.editConsumptionCharge2.Enter += new System.EventHandler(this.editConsumptionCharge_Enter);
    		this.editConsumptionCharge2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessKeyDown);
    		this.editConsumptionCharge2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
    		this.editConsumptionCharge2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
    		this.editConsumptionCharge2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
    		this.editConsumptionCharge2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textEditGroup1_PreviewKeyDown);
    		// 
    		// editConsumptionSize2
    		// 
    		this.editConsumptionSize2.EditValue = ((short)(0));
    		this.editConsumptionSize2.Enabled = false;
    		this.editConsumptionSize2.Location = new System.Drawing.Point(253, 41);
    		this.editConsumptionSize2.Name = "editConsumptionSize2";
    		this.editConsumptionSize2.Properties.Appearance.Options.UseTextOptions = true;
    		this.editConsumptionSize2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.editConsumptionSize2.Properties.DisplayFormat.FormatString = "n0";
    		this.editConsumptionSize2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
    		this.editConsumptionSize2.Properties.EditFormat.FormatString = "n0";
    		this.editConsumptionSize2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
    		this.editConsumptionSize2.Properties.Mask.EditMask = "n0";
    		this.editConsumptionSize2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.editConsumptionSize2.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.tierEditor_Properties_BeforeShowMenu);
    		this.editConsumptionSize2.Size = new System.Drawing.Size(99, 20);
    		this.editConsumptionSize2.TabIndex = 107;
    		this.editConsumptionSize2.EditValueChanged += new System.EventHandler(this.editConsumptionSize1_EditValueChanged);
    		this.editConsumptionSize2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessKeyDown);
    		this.editConsumptionSize2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
    		this.editConsumptionSize2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
    		this.editConsumptionSize2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
    		this.editConsumptionSize2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textEditGroup1_PreviewKeyDown);
    		// 
    		// editConsumptionSize1
    		// 
    		this.editConsumptionSize1.EditValue = ((short)(0));
    		this.editConsumptionSize1.EnterMoveNextControl = true;
    		this.editConsumptionSize1.Location = new System.Drawing.Point(253, 22);
    		this.editConsumptionSize1.Name = "editConsumptionSize1";
    		this.editConsumptionSize1.Properties.Appearance.Options.UseTextOptions = true;
    		this.editConsumptionSize1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.editConsumptionSize1.Properties.DisplayFormat.FormatString = "n0";
    		this.editConsumptionSize1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
    		this.editConsumptionSize1.Properties.EditFormat.FormatString = "n0";
    		this.editConsumptionSize1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
    		this.editConsumptionSize1.Properties.Mask.EditMask = "n0";
    		this.editConsumptionSize1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.editConsumptionSize1.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.tierEditor_Properties_BeforeShowMenu);
    		this.editConsumptionSize1.Size = new System.Drawing.Size(99, 20);
    		this.editConsumptionSize1.TabIndex = 105;
    		this.editConsumptionSize1.EditValueChanged += new System.EventHandler(this.editConsumptionSize1_EditValueChanged);
    		this.editConsumptionSize1.Enter += new System.EventHandler(this.editConsumptionSize_Enter);
    		this.editConsumptionSize1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessKeyDown);
    		this.editConsumptionSize1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
    		this.editConsumptionSize1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
    		this.editConsumptionSize1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
    		this.editConsumptionSize1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textEditGroup1_PreviewKeyDown);
    		// 
    		// editConsumptionCharge1
    		// 
    		this.editConsumptionCharge1.AllowDrop = true;
    		this.editConsumptionCharge1.EditValue = "$0.000000";
    		this.editConsumptionCharge1.EnterMoveNextControl = true;
    		this.editConsumptionCharge1.Location = new System.Drawing.Point(7, 22);
    		this.editConsumptionCharge1.Name = "editConsumptionCharge1";
    		this.editConsumptionCharge1.Properties.Appearance.Options.UseTextOptions = true;
    		this.editConsumptionCharge1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.editConsumptionCharge1.Properties.DisplayFormat.FormatString = "c6";
    		this.editConsumptionCharge1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
    		this.editConsumptionCharge1.Properties.EditFormat.FormatString = "n6";
    		this.editConsumptionCharge1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
    		this.editConsumptionCharge1.Properties.Mask.EditMask = "n6";
    		this.editConsumptionCharge1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.editConsumptionCharge1.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.tierEditor_Properties_BeforeShowMenu);
    		this.editConsumptionCharge1.Size = new System.Drawing.Size(100, 20);
    		this.editConsumptionCharge1.TabIndex = 104;
    		this.editConsumptionCharge1.Enter += new System.EventHandler(this.editConsumptionCharge_Enter);
    		this.editConsumptionCharge1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessKeyDown);
    		this.editConsumptionCharge1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
    		this.editConsumptionCharge1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
    		this.editConsumptionCharge1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
    		this.editConsumptionCharge1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textEditGroup1_PreviewKeyDown);
    		// 
    		// panelGroupCover
    		// 
    		this.panelGroupCover.Location = new System.Drawing.Point(3, 101);
    		this.panelGroupCover.Name = "panelGroupCover";
    		this.panelGroupCover.Size = new System.Drawing.Size(133, 231);
    		this.panelGroupCover.TabIndex = 13;
    		this.panelGroupCover.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseClick);
    		this.panelGroupCover.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
    		this.panelGroupCover.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
    		this.panelGroupCover.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
    		// 
    		// barDockControlLeft
    		// 
    		this.barDockControlLeft.CausesValidation = false;
    		this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
    		this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
    		this.barDockControlLeft.Size = new System.Drawing.Size(0, 335);
    		// 
    		// barDockControlRight
    		// 
    		this.barDockControlRight.CausesValidation = false;
    		this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
    		this.barDockControlRight.Location = new System.Drawing.Point(611, 0);
    		this.barDockControlRight.Size = new System.Drawing.Size(0, 335);
    		// 
    		// barDockControlBottom
    		// 
    		this.barDockControlBottom.CausesValidation = false;
    		this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
    		this.barDockControlBottom.Location = new System.Drawing.Point(0, 335);
    		this.barDockControlBottom.Size = new System.Drawing.Size(611, 0);
    		// 
    		// barDockControlTop
    		// 
    		this.barDockControlTop.CausesValidation = false;
    		this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
    		this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
    		this.barDockControlTop.Size = new System.Drawing.Size(611, 0);
    		// 
    		// _tabOffPeak
    		// 
    		this._tabOffPeak.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
    		this._tabOffPeak.Appearance.PageClient.Options.UseBackColor = true;
    		this._tabOffPeak.Name = "_tabOffPeak";
    		this._tabOffPeak.PageVisible = false;
    		this._tabOffPeak.Size = new System.Drawing.Size(611, 335);
    		this._tabOffPeak.Text = "Off Peak";
    		// 
    		// _tabPartPeak
    		// 
    		this._tabPartPeak.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
    		this._tabPartPeak.Appearance.PageClient.Options.UseBackColor = true;
    		this._tabPartPeak.Name = "_tabPartPeak";
    		this._tabPartPeak.PageVisible = false;
    		this._tabPartPeak.Size = new System.Drawing.Size(611, 335);
    		this._tabPartPeak.Text = "Part Peak";
    		// 
    		// _tabSuperOffPeak
    		// 
    		this._tabSuperOffPeak.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
    		this._tabSuperOffPeak.Appearance.PageClient.Options.UseBackColor = true;
    		this._tabSuperOffPeak.Name = "_tabSuperOffPeak";
    		this._tabSuperOffPeak.PageVisible = false;
    		this._tabSuperOffPeak.Size = new System.Drawing.Size(611, 335);
    		this._tabSuperOffPeak.Text = "Super Off Peak";
    		// 
    		// _tabSuperOnPeak
    		// 
    		this._tabSuperOnPeak.Name = "_tabSuperOnPeak";
    		this._tabSuperOnPeak.PageVisible = false;
    		this._tabSuperOnPeak.Size = new System.Drawing.Size(611, 335);
    		this._tabSuperOnPeak.Text = "Super On Peak";
    		// 
    		// panelConsumptionOptions
    		// 
    		this.panelConsumptionOptions.Controls.Add(this.xtraTabControl4);
    		this.panelConsumptionOptions.Dock = System.Windows.Forms.DockStyle.Top;
    		this.panelConsumptionOptions.Location = new System.Drawing.Point(2, 2);
    		this.panelConsumptionOptions.Name = "panelConsumptionOptions";
    		this.panelConsumptionOptions.Padding = new System.Windows.Forms.Padding(5, 5, 1, 1);
    		this.panelConsumptionOptions.Size = new System.Drawing.Size(623, 169);
    		this.panelConsumptionOptions.TabIndex = 2;
    		// 
    		// xtraTabControl4
    		// 
    		this.xtraTabControl4.Dock = System.Windows.Forms.DockStyle.Fill;
    		this.xtraTabControl4.Location = new System.Drawing.Point(5, 5);
    		this.xtraTabControl4.MultiLine = DevExpress.Utils.DefaultBoolean.False;
    		this.xtraTabControl4.Name = "xtraTabControl4";
    		this.xtraTabControl4.SelectedTabPage = this.xtraTabPage4;
    		this.xtraTabControl4.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
    		this.xtraTabControl4.Size = new System.Drawing.Size(617, 163);
    		this.xtraTabControl4.TabIndex = 113;
    		this.xtraTabControl4.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
    		this.xtraTabPage4});
    		this.xtraTabControl4.TabStop = false;
    		this.xtraTabControl4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtraTabControl4_KeyDown);
    				
    		// xtraTabPage4
    					
    		this.xtraTabPage4.Controls.Add(this.panel1);
    		this.xtraTabPage4.Controls.Add(this.labelControl1);
    		this.xtraTabPage4.Controls.Add(this._effectiveTo);
    		this.xtraTabPage4.Controls.Add(this._effectiveFrom);
    		this.xtraTabPage4.Controls.Add(this._season);
    		this.xtraTabPage4.Controls.Add(this._consumptionItemName);
    		this.xtraTabPage4.Controls.Add(this._comboStraddleSeasons);
    		this.xtraTabPage4.Controls.Add(this.labelChargeName);
    		this.xtraTabPage4.Controls.Add(this.labelChargesFor);
    		this.xtraTabPage4.Controls.Add(this.labelSeasonFrom);
    		this.xtraTabPage4.Controls.Add(this.labelStraddleSeasons);
    		this.xtraTabPage4.Controls.Add(this.labelSeasonTo);
    		this.xtraTabPage4.Name = "xtraTabPage4";
    		this.xtraTabPage4.Size = new System.Drawing.Size(611, 157);
    		this.xtraTabPage4.Text = "xtraTabPage4";
    		
    		// panel1
    		// 
    		
    		this.panel1.Controls.Add(this.touPeriodsPanel);
    		this.panel1.Controls.Add(this.touPeriodsBorder);
    		this.panel1.Location = new System.Drawing.Point(86, 112);
    		this.panel1.Name = "panel1";
    		this.panel1.Padding = new System.Windows.Forms.Padding(2);
    		this.panel1.Size = new System.Drawing.Size(497, 29);
    		this.panel1.TabIndex = 131;
    		// 
    		// touPeriodsPanel
    		// 
    		this.touPeriodsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    		this.touPeriodsPanel.Controls.Add(this._SuperOnPeakActive);
    		this.touPeriodsPanel.Controls.Add(this._OnPeakActive);
    		this.touPeriodsPanel.Controls.Add(this._SuperOffPeakActive);
    		this.touPeriodsPanel.Controls.Add(this._PartPeakActive);
    		this.touPeriodsPanel.Controls.Add(this._OffPeakActive);
    		this.touPeriodsPanel.Location = new System.Drawing.Point(3, 3);
    		this.touPeriodsPanel.Name = "touPeriodsPanel";
    		this.touPeriodsPanel.Size = new System.Drawing.Size(491, 23);
    		this.touPeriodsPanel.TabIndex = 129;
    		// 
    		// _SuperOnPeakActive
    		// 
    		this._SuperOnPeakActive.Location = new System.Drawing.Point(391, 2);
    		this._SuperOnPeakActive.Name = "_SuperOnPeakActive";
    		this._SuperOnPeakActive.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
    		this._SuperOnPeakActive.Properties.Appearance.Options.UseForeColor = true;
    		this._SuperOnPeakActive.Properties.AutoWidth = true;
    		this._SuperOnPeakActive.Properties.Caption = "Super On Peak";
    		this._SuperOnPeakActive.Size = new System.Drawing.Size(93, 19);
    		this._SuperOnPeakActive.TabIndex = 5;
    		this._SuperOnPeakActive.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
    		this._SuperOnPeakActive.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.touPeriodActive_EditValueChanging);
    		this._SuperOnPeakActive.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
    		// 
    		// _OnPeakActive
    		// 
    		this._OnPeakActive.Location = new System.Drawing.Point(6, 2);
    		this._OnPeakActive.Name = "_OnPeakActive";
    		this._OnPeakActive.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
    		this._OnPeakActive.Properties.Appearance.Options.UseForeColor = true;
    		this._OnPeakActive.Properties.AutoWidth = true;
    		this._OnPeakActive.Properties.Caption = "On Peak";
    		this._OnPeakActive.Size = new System.Drawing.Size(62, 19);
    		this._OnPeakActive.TabIndex = 1;
    		this._OnPeakActive.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
    		this._OnPeakActive.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.touPeriodActive_EditValueChanging);
    		this._OnPeakActive.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
    		// 
    		// _SuperOffPeakActive
    		// 
    		this._SuperOffPeakActive.Location = new System.Drawing.Point(272, 2);
    		this._SuperOffPeakActive.Name = "_SuperOffPeakActive";
    		this._SuperOffPeakActive.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
    		this._SuperOffPeakActive.Properties.Appearance.Options.UseForeColor = true;
    		this._SuperOffPeakActive.Properties.AutoWidth = true;
    		this._SuperOffPeakActive.Properties.Caption = "Super Off Peak";
    		this._SuperOffPeakActive.Size = new System.Drawing.Size(95, 19);
    		this._SuperOffPeakActive.TabIndex = 4;
    		this._SuperOffPeakActive.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
    		this._SuperOffPeakActive.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.touPeriodActive_EditValueChanging);
    		this._SuperOffPeakActive.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
    		// 
    		// _PartPeakActive
    		// 
    		this._PartPeakActive.Location = new System.Drawing.Point(180, 2);
    		this._PartPeakActive.Name = "_PartPeakActive";
    		this._PartPeakActive.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
    		this._PartPeakActive.Properties.Appearance.Options.UseForeColor = true;
    		this._PartPeakActive.Properties.AutoWidth = true;
    		this._PartPeakActive.Properties.Caption = "Part Peak";
    		this._PartPeakActive.Size = new System.Drawing.Size(68, 19);
    		this._PartPeakActive.TabIndex = 3;
    		this._PartPeakActive.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
    		this._PartPeakActive.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.touPeriodActive_EditValueChanging);
    		this._PartPeakActive.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
    		// 
    		// _OffPeakActive
    		// 
    		this._OffPeakActive.Location = new System.Drawing.Point(92, 2);
    		this._OffPeakActive.Name = "_OffPeakActive";
    		this._OffPeakActive.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
    		this._OffPeakActive.Properties.Appearance.Options.UseForeColor = true;
    		this._OffPeakActive.Properties.AutoWidth = true;
    		this._OffPeakActive.Properties.Caption = "Off Peak";
    		this._OffPeakActive.Size = new System.Drawing.Size(64, 19);
    		this._OffPeakActive.TabIndex = 2;
    		this._OffPeakActive.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
    		this._OffPeakActive.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.touPeriodActive_EditValueChanging);
    		this._OffPeakActive.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
    		// 
    		// touPeriodsBorder
    		// 
    		this.touPeriodsBorder.Dock = System.Windows.Forms.DockStyle.Fill;
    		this.touPeriodsBorder.Location = new System.Drawing.Point(2, 2);
    		this.touPeriodsBorder.Name = "touPeriodsBorder";
    		this.touPeriodsBorder.Properties.AutoHeight = false;
    		this.touPeriodsBorder.Size = new System.Drawing.Size(493, 25);
    		this.touPeriodsBorder.TabIndex = 130;
    		this.touPeriodsBorder.TabStop = false;
    		// 
    		// labelControl1
    		// 
    		this.labelControl1.Location = new System.Drawing.Point(23, 118);
    		this.labelControl1.Name = "labelControl1";
    		this.labelControl1.Size = new System.Drawing.Size(59, 13);
    		this.labelControl1.TabIndex = 119;
    		this.labelControl1.Text = "TOU Periods";
    		// 
    		// _effectiveTo
    		// 
    		this._effectiveTo.EditValue = null;
    		this._effectiveTo.Enabled = false;
    		this._effectiveTo.Location = new System.Drawing.Point(493, 47);
    		this._effectiveTo.Name = "_effectiveTo";
    		this._effectiveTo.Properties.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.False;
    		this._effectiveTo.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
    		this._effectiveTo.Properties.AppearanceReadOnly.Options.UseForeColor = true;
    		this._effectiveTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
    		new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, true)});
    		this._effectiveTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
    		new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    		this._effectiveTo.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None);
    		this._effectiveTo.Properties.DisplayFormat.FormatString = "m";
    		this._effectiveTo.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
    		this._effectiveTo.Properties.EditFormat.FormatString = "m";
    		this._effectiveTo.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
    		this._effectiveTo.Properties.Mask.EditMask = "m";
    		this._effectiveTo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
    		this._effectiveTo.Properties.ReadOnly = true;
    		this._effectiveTo.Size = new System.Drawing.Size(89, 20);
    		this._effectiveTo.TabIndex = 4;
    		this._effectiveTo.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
    		// 
    		// _effectiveFrom
    		// 
    		this._effectiveFrom.EditValue = null;
    		this._effectiveFrom.Enabled = false;
    		this._effectiveFrom.Location = new System.Drawing.Point(313, 47);
    		this._effectiveFrom.Name = "_effectiveFrom";
    		this._effectiveFrom.Properties.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.False;
    		this._effectiveFrom.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
    		this._effectiveFrom.Properties.AppearanceReadOnly.Options.UseForeColor = true;
    		this._effectiveFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
    		new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, true)});
    		this._effectiveFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
    		new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    		this._effectiveFrom.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None);
    		this._effectiveFrom.Properties.DisplayFormat.FormatString = "m";
    		this._effectiveFrom.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
    		this._effectiveFrom.Properties.EditFormat.FormatString = "m";
    		this._effectiveFrom.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
    		this._effectiveFrom.Properties.Mask.EditMask = "m";
    		this._effectiveFrom.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
    		this._effectiveFrom.Properties.ReadOnly = true;
    		this._effectiveFrom.Size = new System.Drawing.Size(89, 20);
    		this._effectiveFrom.TabIndex = 3;
    		this._effectiveFrom.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
    		// 
    		// _season
    		// 
    		this._season.Location = new System.Drawing.Point(89, 47);
    		this._season.Name = "_season";
    		this._season.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
    		new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    		this._season.Size = new System.Drawing.Size(114, 20);
    		this._season.TabIndex = 2;
    		this._season.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
    		// 
    		// _consumptionItemName
    		// 
    		this._consumptionItemName.Location = new System.Drawing.Point(89, 17);
    		this._consumptionItemName.Name = "_consumptionItemName";
    		this._consumptionItemName.Properties.EditValueChangedDelay = 700;
    		this._consumptionItemName.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
    		this._consumptionItemName.Size = new System.Drawing.Size(493, 20);
    		this._consumptionItemName.TabIndex = 1;
    		this._consumptionItemName.Modified += new System.EventHandler(this._consumptionItemName_Modified);
    		this._consumptionItemName.Leave += new System.EventHandler(this._consumptionItemName_Leave);
    		this._consumptionItemName.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
    		// 
    		// _comboStraddleSeasons
    		// 
    		this._comboStraddleSeasons.Enabled = false;
    		this._comboStraddleSeasons.Location = new System.Drawing.Point(313, 79);
    		this._comboStraddleSeasons.Name = "_comboStraddleSeasons";
    		this._comboStraddleSeasons.Properties.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.False;
    		this._comboStraddleSeasons.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
    		this._comboStraddleSeasons.Properties.AppearanceReadOnly.Options.UseForeColor = true;
    		this._comboStraddleSeasons.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
    		new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, true)});
    		this._comboStraddleSeasons.Properties.Items.AddRange(new object[] {
    		"Prorate",
    		"Bill based on read date"});
    		this._comboStraddleSeasons.Properties.ReadOnly = true;
    		this._comboStraddleSeasons.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
    		this._comboStraddleSeasons.Size = new System.Drawing.Size(269, 20);
    		this._comboStraddleSeasons.TabIndex = 5;
    		this._comboStraddleSeasons.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
    		// 
    		// labelChargeName
    		// 
    		this.labelChargeName.Location = new System.Drawing.Point(25, 21);
    		this.labelChargeName.Name = "labelChargeName";
    		this.labelChargeName.Size = new System.Drawing.Size(27, 13);
    		this.labelChargeName.TabIndex = 78;
    		this.labelChargeName.Text = "Name";
    		// 
    		// labelChargesFor
    		// 
    		this.labelChargesFor.Location = new System.Drawing.Point(25, 50);
    		this.labelChargesFor.Name = "labelChargesFor";
    		this.labelChargesFor.Size = new System.Drawing.Size(57, 13);
    		this.labelChargesFor.TabIndex = 97;
    		this.labelChargesFor.Text = "Charges for";
    		// 
    		// labelSeasonFrom
    		// 
    		this.labelSeasonFrom.Enabled = false;
    		this.labelSeasonFrom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
    		this.labelSeasonFrom.Location = new System.Drawing.Point(209, 40);
    		this.labelSeasonFrom.Name = "labelSeasonFrom";
    		this.labelSeasonFrom.Size = new System.Drawing.Size(98, 23);
    		this.labelSeasonFrom.TabIndex = 100;
    		this.labelSeasonFrom.Text = "Effective From";
    		this.labelSeasonFrom.TextAlign = System.Drawing.ContentAlignment.BottomRight;
    		// 
    		// labelStraddleSeasons
    		// 
    		this.labelStraddleSeasons.AccessibleDescription = "";
    		this.labelStraddleSeasons.Enabled = false;
    		this.labelStraddleSeasons.ImeMode = System.Windows.Forms.ImeMode.NoControl;
    		this.labelStraddleSeasons.Location = new System.Drawing.Point(1, 70);
    		this.labelStraddleSeasons.Name = "labelStraddleSeasons";
    		this.labelStraddleSeasons.Size = new System.Drawing.Size(303, 25);
    		this.labelStraddleSeasons.TabIndex = 104;
    		this.labelStraddleSeasons.Text = "What to do with Bills that straddle seasons?";
    		this.labelStraddleSeasons.TextAlign = System.Drawing.ContentAlignment.BottomRight;
    		// 
    		// labelSeasonTo
    		// 
    		this.labelSeasonTo.Enabled = false;
    		this.labelSeasonTo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
    		this.labelSeasonTo.Location = new System.Drawing.Point(408, 40);
    		this.labelSeasonTo.Name = "labelSeasonTo";
    		this.labelSeasonTo.Size = new System.Drawing.Size(79, 23);
    		this.labelSeasonTo.TabIndex = 102;
    		this.labelSeasonTo.Text = "Effective To";
    		this.labelSeasonTo.TextAlign = System.Drawing.ContentAlignment.BottomRight;
    		// 
    		// _labelName
    		// 
    		this._labelName.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
    		this._labelName.Location = new System.Drawing.Point(9, 9);
    		this._labelName.Name = "_labelName";
    		this._labelName.Size = new System.Drawing.Size(167, 16);
    		this._labelName.TabIndex = 17;
    		this._labelName.Text = "Consumption Charge Item";
    		// 
    		// panelMain
    		// 
    		this.panelMain.Controls.Add(this.panel3);
    		this.panelMain.Controls.Add(this.panelConsumptionOptions);
    		this.panelMain.Controls.Add(this.panelCover);
    		this.panelMain.Dock = System.Windows.Forms.DockStyle.Top;
    		this.panelMain.Location = new System.Drawing.Point(0, 31);
    		this.panelMain.MinimumSize = new System.Drawing.Size(627, 538);
    		this.panelMain.Name = "panelMain";
    		this.panelMain.ShowCaption = false;
    		this.panelMain.Size = new System.Drawing.Size(627, 538);
    		this.panelMain.TabIndex = 18;
    		this.panelMain.Resize += new System.EventHandler(this.panelContainer_Resize);
    		// 
    		// panelCover
    		// 
    		this.panelCover.Location = new System.Drawing.Point(-2, -1);
    		this.panelCover.Name = "panelCover";
    		this.panelCover.ShowCaption = false;
    		this.panelCover.Size = new System.Drawing.Size(634, 724);
    		this.panelCover.TabIndex = 4;
    		// 
    		// panelContainer
    		// 
    		this.panelContainer.Controls.Add(this.panelMain);
    		this.panelContainer.Controls.Add(this.panelName);
    		this.panelContainer.Dock = System.Windows.Forms.DockStyle.Left;
    	}
    }
}
