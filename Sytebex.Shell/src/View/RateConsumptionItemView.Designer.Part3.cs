using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraReports.Parameters;
using Sytebex.Shell.ViewModel;
using CyriRel.UI.Controls;

namespace Sytebex.Shell.View {
    public partial class RateConsumptionItemView : BaseView {

        /// <summary>
        /// This methods initializes sub-controls of RateConsumptionItemView
        /// </summary>
        /// <remarks>Part3: panels and labels for charge items</remarks>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Only part1 of 3 parts")]
        private void InitializeComponentPart3() {
            // 
         // labelConsumptionSize2_10
         // 
         ((System.Windows.Forms.Control)(labelConsumptionSize2_10)).Size = new System.Drawing.Size(30, 13);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_10)).TabIndex = 163;
         ((System.Windows.Forms.Control)(labelConsumptionSize2_10)).Text = "o kWh";
         ((System.Windows.Forms.Control)(labelConsumptionSize2_10)).Visible = false;
         ((System.Windows.Forms.Control)(labelConsumptionSize2_10)).Click += new System.EventHandler(labelConsumptionSize2_1_Click);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_10)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_10)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_10)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // labelConsumptionSize10
         // 
         ((System.Windows.Forms.Control)(labelConsumptionSize10)).Location = new System.Drawing.Point(5, 3);
         ((System.Windows.Forms.Control)(labelConsumptionSize10)).Name = "labelConsumptionSize10";
         ((System.Windows.Forms.Control)(labelConsumptionSize10)).Size = new System.Drawing.Size(50, 13);
         ((System.Windows.Forms.Control)(labelConsumptionSize10)).TabIndex = 162;
         ((System.Windows.Forms.Control)(labelConsumptionSize10)).Text = "● kWh/kW";
         ((System.Windows.Forms.Control)(labelConsumptionSize10)).Click += new System.EventHandler(labelConsumptionSize1_Click);
         ((System.Windows.Forms.Control)(labelConsumptionSize10)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionSize10)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionSize10)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // panelConsumptionSizeUnit9
         // 
         this.panelConsumptionSizeUnit9.Controls.Add((System.Windows.Forms.Control)(this.labelConsumptionSize2_9));
         this.panelConsumptionSizeUnit9.Controls.Add((System.Windows.Forms.Control)(this.labelConsumptionSize9));
         this.panelConsumptionSizeUnit9.Location = new System.Drawing.Point(352, 174);
         this.panelConsumptionSizeUnit9.Name = "panelConsumptionSizeUnit9";
         this.panelConsumptionSizeUnit9.Size = new System.Drawing.Size(117, 20);
         this.panelConsumptionSizeUnit9.TabIndex = 168;
         this.panelConsumptionSizeUnit9.Visible = false;
         this.panelConsumptionSizeUnit9.MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         this.panelConsumptionSizeUnit9.MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         this.panelConsumptionSizeUnit9.MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // labelConsumptionSize2_9
         // 
         ((System.Windows.Forms.Control)(labelConsumptionSize2_9)).Location = new System.Drawing.Point(65, 3);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_9)).Name = "labelConsumptionSize2_9";
         ((System.Windows.Forms.Control)(labelConsumptionSize2_9)).Size = new System.Drawing.Size(30, 13);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_9)).TabIndex = 162;
         ((System.Windows.Forms.Control)(labelConsumptionSize2_9)).Text = "o kWh";
         ((System.Windows.Forms.Control)(labelConsumptionSize2_9)).Visible = false;
         ((System.Windows.Forms.Control)(labelConsumptionSize2_9)).Click += new System.EventHandler(labelConsumptionSize2_1_Click);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_9)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_9)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_9)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // labelConsumptionSize9
         // 
         ((System.Windows.Forms.Control)(labelConsumptionSize9)).Location = new System.Drawing.Point(5, 3);
         ((System.Windows.Forms.Control)(labelConsumptionSize9)).Name = "labelConsumptionSize9";
         ((System.Windows.Forms.Control)(labelConsumptionSize9)).Size = new System.Drawing.Size(50, 13);
         ((System.Windows.Forms.Control)(labelConsumptionSize9)).TabIndex = 161;
         ((System.Windows.Forms.Control)(labelConsumptionSize9)).Text = "● kWh/kW";
         ((System.Windows.Forms.Control)(labelConsumptionSize9)).Click += new System.EventHandler(labelConsumptionSize1_Click);
         ((System.Windows.Forms.Control)(labelConsumptionSize9)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionSize9)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionSize9)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // panelConsumptionSizeUnit8
         // 
         this.panelConsumptionSizeUnit8.Controls.Add((System.Windows.Forms.Control)(this.labelConsumptionSize2_8));
         this.panelConsumptionSizeUnit8.Controls.Add((System.Windows.Forms.Control)(this.labelConsumptionSize8));
         this.panelConsumptionSizeUnit8.Location = new System.Drawing.Point(352, 155);
         this.panelConsumptionSizeUnit8.Name = "panelConsumptionSizeUnit8";
         this.panelConsumptionSizeUnit8.Size = new System.Drawing.Size(117, 20);
         this.panelConsumptionSizeUnit8.TabIndex = 167;
         this.panelConsumptionSizeUnit8.Visible = false;
         this.panelConsumptionSizeUnit8.MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         this.panelConsumptionSizeUnit8.MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         this.panelConsumptionSizeUnit8.MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // labelConsumptionSize2_8
         // 
         ((System.Windows.Forms.Control)(labelConsumptionSize2_8)).Location = new System.Drawing.Point(65, 3);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_8)).Name = "labelConsumptionSize2_8";
         ((System.Windows.Forms.Control)(labelConsumptionSize2_8)).Size = new System.Drawing.Size(30, 13);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_8)).TabIndex = 161;
         ((System.Windows.Forms.Control)(labelConsumptionSize2_8)).Text = "o kWh";
         ((System.Windows.Forms.Control)(labelConsumptionSize2_8)).Visible = false;
         ((System.Windows.Forms.Control)(labelConsumptionSize2_8)).Click += new System.EventHandler(labelConsumptionSize2_1_Click);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_8)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_8)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_8)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // labelConsumptionSize8
         // 
         ((System.Windows.Forms.Control)(labelConsumptionSize8)).Location = new System.Drawing.Point(5, 3);
         ((System.Windows.Forms.Control)(labelConsumptionSize8)).Name = "labelConsumptionSize8";
         ((System.Windows.Forms.Control)(labelConsumptionSize8)).Size = new System.Drawing.Size(50, 13);
         ((System.Windows.Forms.Control)(labelConsumptionSize8)).TabIndex = 160;
         ((System.Windows.Forms.Control)(labelConsumptionSize8)).Text = "● kWh/kW";
         ((System.Windows.Forms.Control)(labelConsumptionSize8)).Click += new System.EventHandler(labelConsumptionSize1_Click);
         ((System.Windows.Forms.Control)(labelConsumptionSize8)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionSize8)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionSize8)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // panelConsumptionSizeUnit7
         // 
         this.panelConsumptionSizeUnit7.Controls.Add((System.Windows.Forms.Control)(this.labelConsumptionSize2_7));
         this.panelConsumptionSizeUnit7.Controls.Add((System.Windows.Forms.Control)(this.labelConsumptionSize7));
         this.panelConsumptionSizeUnit7.Location = new System.Drawing.Point(352, 136);
         this.panelConsumptionSizeUnit7.Name = "panelConsumptionSizeUnit7";
         this.panelConsumptionSizeUnit7.Size = new System.Drawing.Size(117, 20);
         this.panelConsumptionSizeUnit7.TabIndex = 166;
         this.panelConsumptionSizeUnit7.Visible = false;
         this.panelConsumptionSizeUnit7.MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         this.panelConsumptionSizeUnit7.MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         this.panelConsumptionSizeUnit7.MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // labelConsumptionSize2_7
         // 
         ((System.Windows.Forms.Control)(labelConsumptionSize2_7)).Location = new System.Drawing.Point(65, 3);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_7)).Name = "labelConsumptionSize2_7";
         ((System.Windows.Forms.Control)(labelConsumptionSize2_7)).Size = new System.Drawing.Size(30, 13);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_7)).TabIndex = 160;
         ((System.Windows.Forms.Control)(labelConsumptionSize2_7)).Text = "o kWh";
         ((System.Windows.Forms.Control)(labelConsumptionSize2_7)).Visible = false;
         ((System.Windows.Forms.Control)(labelConsumptionSize2_7)).Click += new System.EventHandler(labelConsumptionSize2_1_Click);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_7)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_7)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_7)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // labelConsumptionSize7
         // 
         ((System.Windows.Forms.Control)(labelConsumptionSize7)).Location = new System.Drawing.Point(5, 3);
         ((System.Windows.Forms.Control)(labelConsumptionSize7)).Name = "labelConsumptionSize7";
         ((System.Windows.Forms.Control)(labelConsumptionSize7)).Size = new System.Drawing.Size(50, 13);
         ((System.Windows.Forms.Control)(labelConsumptionSize7)).TabIndex = 159;
         ((System.Windows.Forms.Control)(labelConsumptionSize7)).Text = "● kWh/kW";
         ((System.Windows.Forms.Control)(labelConsumptionSize7)).Click += new System.EventHandler(labelConsumptionSize1_Click);
         ((System.Windows.Forms.Control)(labelConsumptionSize7)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionSize7)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionSize7)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // panelConsumptionSizeUnit6
         // 
         this.panelConsumptionSizeUnit6.Controls.Add((System.Windows.Forms.Control)(this.labelConsumptionSize2_6));
         this.panelConsumptionSizeUnit6.Controls.Add((System.Windows.Forms.Control)(this.labelConsumptionSize6));
         this.panelConsumptionSizeUnit6.Location = new System.Drawing.Point(352, 117);
         this.panelConsumptionSizeUnit6.Name = "panelConsumptionSizeUnit6";
         this.panelConsumptionSizeUnit6.Size = new System.Drawing.Size(117, 20);
         this.panelConsumptionSizeUnit6.TabIndex = 165;
         this.panelConsumptionSizeUnit6.Visible = false;
         this.panelConsumptionSizeUnit6.MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         this.panelConsumptionSizeUnit6.MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         this.panelConsumptionSizeUnit6.MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // labelConsumptionSize2_6
         // 
         ((System.Windows.Forms.Control)(labelConsumptionSize2_6)).Location = new System.Drawing.Point(65, 3);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_6)).Name = "labelConsumptionSize2_6";
         ((System.Windows.Forms.Control)(labelConsumptionSize2_6)).Size = new System.Drawing.Size(30, 13);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_6)).TabIndex = 159;
         ((System.Windows.Forms.Control)(labelConsumptionSize2_6)).Text = "o kWh";
         ((System.Windows.Forms.Control)(labelConsumptionSize2_6)).Visible = false;
         ((System.Windows.Forms.Control)(labelConsumptionSize2_6)).Click += new System.EventHandler(labelConsumptionSize2_1_Click);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_6)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_6)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_6)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // labelConsumptionSize6
         // 
         ((System.Windows.Forms.Control)(labelConsumptionSize6)).Location = new System.Drawing.Point(5, 3);
         ((System.Windows.Forms.Control)(labelConsumptionSize6)).Name = "labelConsumptionSize6";
         ((System.Windows.Forms.Control)(labelConsumptionSize6)).Size = new System.Drawing.Size(50, 13);
         ((System.Windows.Forms.Control)(labelConsumptionSize6)).TabIndex = 158;
         ((System.Windows.Forms.Control)(labelConsumptionSize6)).Text = "● kWh/kW";
         ((System.Windows.Forms.Control)(labelConsumptionSize6)).Click += new System.EventHandler(labelConsumptionSize1_Click);
         ((System.Windows.Forms.Control)(labelConsumptionSize6)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionSize6)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionSize6)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // panelConsumptionSizeUnit5
         // 
         this.panelConsumptionSizeUnit5.Controls.Add((System.Windows.Forms.Control)(this.labelConsumptionSize2_5));
         this.panelConsumptionSizeUnit5.Controls.Add((System.Windows.Forms.Control)(this.labelConsumptionSize5));
         this.panelConsumptionSizeUnit5.Location = new System.Drawing.Point(352, 98);
         this.panelConsumptionSizeUnit5.Name = "panelConsumptionSizeUnit5";
         this.panelConsumptionSizeUnit5.Size = new System.Drawing.Size(117, 20);
         this.panelConsumptionSizeUnit5.TabIndex = 164;
         this.panelConsumptionSizeUnit5.Visible = false;
         this.panelConsumptionSizeUnit5.MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         this.panelConsumptionSizeUnit5.MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         this.panelConsumptionSizeUnit5.MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // labelConsumptionSize2_5
         // 
         ((System.Windows.Forms.Control)(labelConsumptionSize2_5)).Location = new System.Drawing.Point(65, 3);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_5)).Name = "labelConsumptionSize2_5";
         ((System.Windows.Forms.Control)(labelConsumptionSize2_5)).Size = new System.Drawing.Size(30, 13);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_5)).TabIndex = 158;
         ((System.Windows.Forms.Control)(labelConsumptionSize2_5)).Text = "o kWh";
         ((System.Windows.Forms.Control)(labelConsumptionSize2_5)).Visible = false;
         ((System.Windows.Forms.Control)(labelConsumptionSize2_5)).Click += new System.EventHandler(labelConsumptionSize2_1_Click);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_5)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_5)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_5)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // labelConsumptionSize5
         // 
         ((System.Windows.Forms.Control)(labelConsumptionSize5)).Location = new System.Drawing.Point(5, 3);
         ((System.Windows.Forms.Control)(labelConsumptionSize5)).Name = "labelConsumptionSize5";
         ((System.Windows.Forms.Control)(labelConsumptionSize5)).Size = new System.Drawing.Size(50, 13);
         ((System.Windows.Forms.Control)(labelConsumptionSize5)).TabIndex = 157;
         ((System.Windows.Forms.Control)(labelConsumptionSize5)).Text = "● kWh/kW";
         ((System.Windows.Forms.Control)(labelConsumptionSize5)).Click += new System.EventHandler(labelConsumptionSize1_Click);
         ((System.Windows.Forms.Control)(labelConsumptionSize5)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionSize5)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionSize5)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // panelConsumptionSizeUnit4
         // 
         this.panelConsumptionSizeUnit4.Controls.Add((System.Windows.Forms.Control)(this.labelConsumptionSize2_4));
         this.panelConsumptionSizeUnit4.Controls.Add((System.Windows.Forms.Control)(this.labelConsumptionSize4));
         this.panelConsumptionSizeUnit4.Location = new System.Drawing.Point(352, 79);
         this.panelConsumptionSizeUnit4.Name = "panelConsumptionSizeUnit4";
         this.panelConsumptionSizeUnit4.Size = new System.Drawing.Size(117, 20);
         this.panelConsumptionSizeUnit4.TabIndex = 163;
         this.panelConsumptionSizeUnit4.Visible = false;
         this.panelConsumptionSizeUnit4.MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         this.panelConsumptionSizeUnit4.MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         this.panelConsumptionSizeUnit4.MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // labelConsumptionSize2_4
         // 
         ((System.Windows.Forms.Control)(labelConsumptionSize2_4)).Location = new System.Drawing.Point(65, 3);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_4)).Name = "labelConsumptionSize2_4";
         ((System.Windows.Forms.Control)(labelConsumptionSize2_4)).Size = new System.Drawing.Size(30, 13);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_4)).TabIndex = 157;
         ((System.Windows.Forms.Control)(labelConsumptionSize2_4)).Text = "o kWh";
         ((System.Windows.Forms.Control)(labelConsumptionSize2_4)).Visible = false;
         ((System.Windows.Forms.Control)(labelConsumptionSize2_4)).Click += new System.EventHandler(labelConsumptionSize2_1_Click);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_4)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_4)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_4)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // labelConsumptionSize4
         // 
         ((System.Windows.Forms.Control)(labelConsumptionSize4)).Location = new System.Drawing.Point(5, 3);
         ((System.Windows.Forms.Control)(labelConsumptionSize4)).Name = "labelConsumptionSize4";
         ((System.Windows.Forms.Control)(labelConsumptionSize4)).Size = new System.Drawing.Size(50, 13);
         ((System.Windows.Forms.Control)(labelConsumptionSize4)).TabIndex = 156;
         ((System.Windows.Forms.Control)(labelConsumptionSize4)).Text = "● kWh/kW";
         ((System.Windows.Forms.Control)(labelConsumptionSize4)).Click += new System.EventHandler(labelConsumptionSize1_Click);
         ((System.Windows.Forms.Control)(labelConsumptionSize4)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionSize4)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionSize4)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // panelConsumptionSizeUnit3
         // 
         this.panelConsumptionSizeUnit3.Controls.Add((System.Windows.Forms.Control)(this.labelConsumptionSize2_3));
         this.panelConsumptionSizeUnit3.Controls.Add((System.Windows.Forms.Control)(this.labelConsumptionSize3));
         this.panelConsumptionSizeUnit3.Location = new System.Drawing.Point(352, 60);
         this.panelConsumptionSizeUnit3.Name = "panelConsumptionSizeUnit3";
         this.panelConsumptionSizeUnit3.Size = new System.Drawing.Size(117, 20);
         this.panelConsumptionSizeUnit3.TabIndex = 162;
         this.panelConsumptionSizeUnit3.Visible = false;
         this.panelConsumptionSizeUnit3.MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         this.panelConsumptionSizeUnit3.MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         this.panelConsumptionSizeUnit3.MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // labelConsumptionSize2_3
         // 
         ((System.Windows.Forms.Control)(labelConsumptionSize2_3)).Location = new System.Drawing.Point(65, 3);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_3)).Name = "labelConsumptionSize2_3";
         ((System.Windows.Forms.Control)(labelConsumptionSize2_3)).Size = new System.Drawing.Size(30, 13);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_3)).TabIndex = 156;
         ((System.Windows.Forms.Control)(labelConsumptionSize2_3)).Text = "o kWh";
         ((System.Windows.Forms.Control)(labelConsumptionSize2_3)).Visible = false;
         ((System.Windows.Forms.Control)(labelConsumptionSize2_3)).Click += new System.EventHandler(labelConsumptionSize2_1_Click);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_3)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_3)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionSize2_3)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // labelConsumptionSize3
         // 
         ((System.Windows.Forms.Control)(labelConsumptionSize3)).Location = new System.Drawing.Point(5, 3);
         ((System.Windows.Forms.Control)(labelConsumptionSize3)).Name = "labelConsumptionSize3";
         ((System.Windows.Forms.Control)(labelConsumptionSize3)).Size = new System.Drawing.Size(50, 13);
         ((System.Windows.Forms.Control)(labelConsumptionSize3)).TabIndex = 155;
         ((System.Windows.Forms.Control)(labelConsumptionSize3)).Text = "● kWh/kW";
         ((System.Windows.Forms.Control)(labelConsumptionSize3)).Click += new System.EventHandler(labelConsumptionSize1_Click);
         ((System.Windows.Forms.Control)(labelConsumptionSize3)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionSize3)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionSize3)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // labelConsumptionCharge10
         // 
         ((System.Windows.Forms.Control)(labelConsumptionCharge10)).Location = new System.Drawing.Point(110, 197);
         ((System.Windows.Forms.Control)(labelConsumptionCharge10)).Name = "labelConsumptionCharge10";
         ((System.Windows.Forms.Control)(labelConsumptionCharge10)).Size = new System.Drawing.Size(107, 13);
         ((System.Windows.Forms.Control)(labelConsumptionCharge10)).TabIndex = 152;
         ((System.Windows.Forms.Control)(labelConsumptionCharge10)).Text = "/ kWh for all remaining";
         ((System.Windows.Forms.Control)(labelConsumptionCharge10)).Visible = false;
         ((System.Windows.Forms.Control)(labelConsumptionCharge10)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionCharge10)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionCharge10)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // editConsumptionSize10
         // 
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionSize10)).EditValue = ((short)(0));
         ((System.Windows.Forms.Control)(editConsumptionSize10)).Enabled = false;
         ((System.Windows.Forms.Control)(editConsumptionSize10)).Location = new System.Drawing.Point(253, 193);
         ((System.Windows.Forms.Control)(editConsumptionSize10)).Name = "editConsumptionSize10";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize10.Properties)).Appearance.Options.UseTextOptions = true;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize10.Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize10.Properties)).DisplayFormat.FormatString = "n0";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize10.Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize10.Properties)).EditFormat.FormatString = "n0";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize10.Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         editConsumptionSize10.Properties.Mask.EditMask = "n0";
         editConsumptionSize10.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
         editConsumptionSize10.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(tierEditor_Properties_BeforeShowMenu);
         ((System.Windows.Forms.Control)(editConsumptionSize10)).Size = new System.Drawing.Size(99, 20);
         ((System.Windows.Forms.Control)(editConsumptionSize10)).TabIndex = 129;
         ((System.Windows.Forms.Control)(editConsumptionSize10)).Visible = false;
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionSize10)).EditValueChanged += new System.EventHandler(editConsumptionSize1_EditValueChanged);
         ((System.Windows.Forms.Control)(editConsumptionSize10)).KeyDown += new System.Windows.Forms.KeyEventHandler(ProcessKeyDown);
         ((System.Windows.Forms.Control)(editConsumptionSize10)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(editConsumptionSize10)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(editConsumptionSize10)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         ((System.Windows.Forms.Control)(editConsumptionSize10)).PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(textEditGroup1_PreviewKeyDown);
         // 
         // editConsumptionCharge10
         // 
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionCharge10)).EditValue = "$0.000000";
         ((System.Windows.Forms.Control)(editConsumptionCharge10)).Enabled = false;
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionCharge10)).EnterMoveNextControl = true;
         ((System.Windows.Forms.Control)(editConsumptionCharge10)).Location = new System.Drawing.Point(7, 193);
         ((System.Windows.Forms.Control)(editConsumptionCharge10)).Name = "editConsumptionCharge10";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge10.Properties)).Appearance.Options.UseTextOptions = true;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge10.Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge10.Properties)).DisplayFormat.FormatString = "c6";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge10.Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge10.Properties)).EditFormat.FormatString = "n6";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge10.Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         editConsumptionCharge10.Properties.Mask.EditMask = "n6";
         editConsumptionCharge10.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
         editConsumptionCharge10.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(tierEditor_Properties_BeforeShowMenu);
         ((System.Windows.Forms.Control)(editConsumptionCharge10)).Size = new System.Drawing.Size(100, 20);
         ((System.Windows.Forms.Control)(editConsumptionCharge10)).TabIndex = 128;
         ((System.Windows.Forms.Control)(editConsumptionCharge10)).Enter += new System.EventHandler(editConsumptionCharge_Enter);
         ((System.Windows.Forms.Control)(editConsumptionCharge10)).KeyDown += new System.Windows.Forms.KeyEventHandler(ProcessKeyDown);
         ((System.Windows.Forms.Control)(editConsumptionCharge10)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(editConsumptionCharge10)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(editConsumptionCharge10)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         ((System.Windows.Forms.Control)(editConsumptionCharge10)).PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(textEditGroup1_PreviewKeyDown);
         // 
         // labelConsumptionCharge9
         // 
         ((System.Windows.Forms.Control)(labelConsumptionCharge9)).Location = new System.Drawing.Point(110, 177);
         ((System.Windows.Forms.Control)(labelConsumptionCharge9)).Name = "labelConsumptionCharge9";
         ((System.Windows.Forms.Control)(labelConsumptionCharge9)).Size = new System.Drawing.Size(107, 13);
         ((System.Windows.Forms.Control)(labelConsumptionCharge9)).TabIndex = 148;
         ((System.Windows.Forms.Control)(labelConsumptionCharge9)).Text = "/ kWh for all remaining";
         ((System.Windows.Forms.Control)(labelConsumptionCharge9)).Visible = false;
         ((System.Windows.Forms.Control)(labelConsumptionCharge9)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionCharge9)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionCharge9)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // editConsumptionSize9
         // 
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionSize9)).EditValue = ((short)(0));
         ((System.Windows.Forms.Control)(editConsumptionSize9)).Enabled = false;
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionSize9)).EnterMoveNextControl = true;
         ((System.Windows.Forms.Control)(editConsumptionSize9)).Location = new System.Drawing.Point(253, 174);
         ((System.Windows.Forms.Control)(editConsumptionSize9)).Name = "editConsumptionSize9";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize9.Properties)).Appearance.Options.UseTextOptions = true;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize9.Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize9.Properties)).DisplayFormat.FormatString = "n0";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize9.Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize9.Properties)).EditFormat.FormatString = "n0";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize9.Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         editConsumptionSize9.Properties.Mask.EditMask = "n0";
         editConsumptionSize9.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
         editConsumptionSize9.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(tierEditor_Properties_BeforeShowMenu);
         ((System.Windows.Forms.Control)(editConsumptionSize9)).Size = new System.Drawing.Size(99, 20);
         ((System.Windows.Forms.Control)(editConsumptionSize9)).TabIndex = 127;
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionSize9)).EditValueChanged += new System.EventHandler(editConsumptionSize1_EditValueChanged);
         ((System.Windows.Forms.Control)(editConsumptionSize9)).KeyDown += new System.Windows.Forms.KeyEventHandler(ProcessKeyDown);
         ((System.Windows.Forms.Control)(editConsumptionSize9)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(editConsumptionSize9)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(editConsumptionSize9)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         ((System.Windows.Forms.Control)(editConsumptionSize9)).PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(textEditGroup1_PreviewKeyDown);
         // 
         // editConsumptionCharge9
         // 
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionCharge9)).EditValue = "$0.000000";
         ((System.Windows.Forms.Control)(editConsumptionCharge9)).Enabled = false;
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionCharge9)).EnterMoveNextControl = true;
         ((System.Windows.Forms.Control)(editConsumptionCharge9)).Location = new System.Drawing.Point(7, 174);
         ((System.Windows.Forms.Control)(editConsumptionCharge9)).Name = "editConsumptionCharge9";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge9.Properties)).Appearance.Options.UseTextOptions = true;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge9.Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge9.Properties)).DisplayFormat.FormatString = "c6";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge9.Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge9.Properties)).EditFormat.FormatString = "n6";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge9.Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         editConsumptionCharge9.Properties.Mask.EditMask = "n6";
         editConsumptionCharge9.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
         editConsumptionCharge9.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(tierEditor_Properties_BeforeShowMenu);
         ((System.Windows.Forms.Control)(editConsumptionCharge9)).Size = new System.Drawing.Size(100, 20);
         ((System.Windows.Forms.Control)(editConsumptionCharge9)).TabIndex = 126;
         ((System.Windows.Forms.Control)(editConsumptionCharge9)).Enter += new System.EventHandler(editConsumptionCharge_Enter);
         ((System.Windows.Forms.Control)(editConsumptionCharge9)).KeyDown += new System.Windows.Forms.KeyEventHandler(ProcessKeyDown);
         ((System.Windows.Forms.Control)(editConsumptionCharge9)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(editConsumptionCharge9)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(editConsumptionCharge9)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         ((System.Windows.Forms.Control)(editConsumptionCharge9)).PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(textEditGroup1_PreviewKeyDown);
         // 
         // labelConsumptionCharge8
         // 
         ((System.Windows.Forms.Control)(labelConsumptionCharge8)).Location = new System.Drawing.Point(110, 158);
         ((System.Windows.Forms.Control)(labelConsumptionCharge8)).Name = "labelConsumptionCharge8";
         ((System.Windows.Forms.Control)(labelConsumptionCharge8)).Size = new System.Drawing.Size(107, 13);
         ((System.Windows.Forms.Control)(labelConsumptionCharge8)).TabIndex = 144;
         ((System.Windows.Forms.Control)(labelConsumptionCharge8)).Text = "/ kWh for all remaining";
         ((System.Windows.Forms.Control)(labelConsumptionCharge8)).Visible = false;
         ((System.Windows.Forms.Control)(labelConsumptionCharge8)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionCharge8)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionCharge8)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // editConsumptionSize8
         // 
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionSize8)).EditValue = ((short)(0));
         ((System.Windows.Forms.Control)(editConsumptionSize8)).Enabled = false;
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionSize8)).EnterMoveNextControl = true;
         ((System.Windows.Forms.Control)(editConsumptionSize8)).Location = new System.Drawing.Point(253, 155);
         ((System.Windows.Forms.Control)(editConsumptionSize8)).Name = "editConsumptionSize8";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize8.Properties)).Appearance.Options.UseTextOptions = true;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize8.Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize8.Properties)).DisplayFormat.FormatString = "n0";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize8.Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize8.Properties)).EditFormat.FormatString = "n0";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize8.Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         editConsumptionSize8.Properties.Mask.EditMask = "n0";
         editConsumptionSize8.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
         editConsumptionSize8.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(tierEditor_Properties_BeforeShowMenu);
         ((System.Windows.Forms.Control)(editConsumptionSize8)).Size = new System.Drawing.Size(99, 20);
         ((System.Windows.Forms.Control)(editConsumptionSize8)).TabIndex = 124;
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionSize8)).EditValueChanged += new System.EventHandler(editConsumptionSize1_EditValueChanged);
         ((System.Windows.Forms.Control)(editConsumptionSize8)).KeyDown += new System.Windows.Forms.KeyEventHandler(ProcessKeyDown);
         ((System.Windows.Forms.Control)(editConsumptionSize8)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(editConsumptionSize8)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(editConsumptionSize8)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         ((System.Windows.Forms.Control)(editConsumptionSize8)).PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(textEditGroup1_PreviewKeyDown);
         // 
         // editConsumptionCharge8
         // 
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionCharge8)).EditValue = "$0.000000";
         ((System.Windows.Forms.Control)(editConsumptionCharge8)).Enabled = false;
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionCharge8)).EnterMoveNextControl = true;
         ((System.Windows.Forms.Control)(editConsumptionCharge8)).Location = new System.Drawing.Point(7, 155);
         ((System.Windows.Forms.Control)(editConsumptionCharge8)).Name = "editConsumptionCharge8";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge8.Properties)).Appearance.Options.UseTextOptions = true;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge8.Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge8.Properties)).DisplayFormat.FormatString = "c6";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge8.Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge8.Properties)).EditFormat.FormatString = "n6";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge8.Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         editConsumptionCharge8.Properties.Mask.EditMask = "n6";
         editConsumptionCharge8.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
         editConsumptionCharge8.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(tierEditor_Properties_BeforeShowMenu);
         ((System.Windows.Forms.Control)(editConsumptionCharge8)).Size = new System.Drawing.Size(100, 20);
         ((System.Windows.Forms.Control)(editConsumptionCharge8)).TabIndex = 123;
         ((System.Windows.Forms.Control)(editConsumptionCharge8)).Enter += new System.EventHandler(editConsumptionCharge_Enter);
         ((System.Windows.Forms.Control)(editConsumptionCharge8)).KeyDown += new System.Windows.Forms.KeyEventHandler(ProcessKeyDown);
         ((System.Windows.Forms.Control)(editConsumptionCharge8)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(editConsumptionCharge8)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(editConsumptionCharge8)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         ((System.Windows.Forms.Control)(editConsumptionCharge8)).PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(textEditGroup1_PreviewKeyDown);
         // 
         // labelConsumptionCharge7
         // 
         ((System.Windows.Forms.Control)(labelConsumptionCharge7)).Location = new System.Drawing.Point(110, 139);
         ((System.Windows.Forms.Control)(labelConsumptionCharge7)).Name = "labelConsumptionCharge7";
         ((System.Windows.Forms.Control)(labelConsumptionCharge7)).Size = new System.Drawing.Size(107, 13);
         ((System.Windows.Forms.Control)(labelConsumptionCharge7)).TabIndex = 140;
         ((System.Windows.Forms.Control)(labelConsumptionCharge7)).Text = "/ kWh for all remaining";
         ((System.Windows.Forms.Control)(labelConsumptionCharge7)).Visible = false;
         ((System.Windows.Forms.Control)(labelConsumptionCharge7)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionCharge7)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionCharge7)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // editConsumptionSize7
         // 
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionSize7)).EditValue = ((short)(0));
         ((System.Windows.Forms.Control)(editConsumptionSize7)).Enabled = false;
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionSize7)).EnterMoveNextControl = true;
         ((System.Windows.Forms.Control)(editConsumptionSize7)).Location = new System.Drawing.Point(253, 136);
         ((System.Windows.Forms.Control)(editConsumptionSize7)).Name = "editConsumptionSize7";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize7.Properties)).Appearance.Options.UseTextOptions = true;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize7.Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize7.Properties)).DisplayFormat.FormatString = "n0";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize7.Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize7.Properties)).EditFormat.FormatString = "n0";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize7.Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         editConsumptionSize7.Properties.Mask.EditMask = "n0";
         editConsumptionSize7.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
         editConsumptionSize7.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(tierEditor_Properties_BeforeShowMenu);
         ((System.Windows.Forms.Control)(editConsumptionSize7)).Size = new System.Drawing.Size(99, 20);
         ((System.Windows.Forms.Control)(editConsumptionSize7)).TabIndex = 121;
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionSize7)).EditValueChanged += new System.EventHandler(editConsumptionSize1_EditValueChanged);
         ((System.Windows.Forms.Control)(editConsumptionSize7)).KeyDown += new System.Windows.Forms.KeyEventHandler(ProcessKeyDown);
         ((System.Windows.Forms.Control)(editConsumptionSize7)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(editConsumptionSize7)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(editConsumptionSize7)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         ((System.Windows.Forms.Control)(editConsumptionSize7)).PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(textEditGroup1_PreviewKeyDown);
         // 
         // editConsumptionCharge7
         // 
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionCharge7)).EditValue = "$0.000000";
         ((System.Windows.Forms.Control)(editConsumptionCharge7)).Enabled = false;
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionCharge7)).EnterMoveNextControl = true;
         ((System.Windows.Forms.Control)(editConsumptionCharge7)).Location = new System.Drawing.Point(7, 136);
         ((System.Windows.Forms.Control)(editConsumptionCharge7)).Name = "editConsumptionCharge7";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge7.Properties)).Appearance.Options.UseTextOptions = true;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge7.Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge7.Properties)).DisplayFormat.FormatString = "c6";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge7.Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge7.Properties)).EditFormat.FormatString = "n6";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge7.Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         editConsumptionCharge7.Properties.Mask.EditMask = "n6";
         editConsumptionCharge7.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
         editConsumptionCharge7.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(tierEditor_Properties_BeforeShowMenu);
         ((System.Windows.Forms.Control)(editConsumptionCharge7)).Size = new System.Drawing.Size(100, 20);
         ((System.Windows.Forms.Control)(editConsumptionCharge7)).TabIndex = 120;
         ((System.Windows.Forms.Control)(editConsumptionCharge7)).Enter += new System.EventHandler(editConsumptionCharge_Enter);
         ((System.Windows.Forms.Control)(editConsumptionCharge7)).KeyDown += new System.Windows.Forms.KeyEventHandler(ProcessKeyDown);
         ((System.Windows.Forms.Control)(editConsumptionCharge7)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(editConsumptionCharge7)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(editConsumptionCharge7)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         ((System.Windows.Forms.Control)(editConsumptionCharge7)).PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(textEditGroup1_PreviewKeyDown);
         // 
         // labelConsumptionCharge6
         // 
         ((System.Windows.Forms.Control)(labelConsumptionCharge6)).Location = new System.Drawing.Point(110, 120);
         ((System.Windows.Forms.Control)(labelConsumptionCharge6)).Name = "labelConsumptionCharge6";
         ((System.Windows.Forms.Control)(labelConsumptionCharge6)).Size = new System.Drawing.Size(107, 13);
         ((System.Windows.Forms.Control)(labelConsumptionCharge6)).TabIndex = 136;
         ((System.Windows.Forms.Control)(labelConsumptionCharge6)).Text = "/ kWh for all remaining";
         ((System.Windows.Forms.Control)(labelConsumptionCharge6)).Visible = false;
         ((System.Windows.Forms.Control)(labelConsumptionCharge6)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionCharge6)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionCharge6)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // editConsumptionSize6
         // 
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionSize6)).EditValue = ((short)(0));
         ((System.Windows.Forms.Control)(editConsumptionSize6)).Enabled = false;
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionSize6)).EnterMoveNextControl = true;
         ((System.Windows.Forms.Control)(editConsumptionSize6)).Location = new System.Drawing.Point(253, 117);
         ((System.Windows.Forms.Control)(editConsumptionSize6)).Name = "editConsumptionSize6";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize6.Properties)).Appearance.Options.UseTextOptions = true;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize6.Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize6.Properties)).DisplayFormat.FormatString = "n0";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize6.Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize6.Properties)).EditFormat.FormatString = "n0";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize6.Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         editConsumptionSize6.Properties.Mask.EditMask = "n0";
         editConsumptionSize6.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
         editConsumptionSize6.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(tierEditor_Properties_BeforeShowMenu);
         ((System.Windows.Forms.Control)(editConsumptionSize6)).Size = new System.Drawing.Size(99, 20);
         ((System.Windows.Forms.Control)(editConsumptionSize6)).TabIndex = 118;
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionSize6)).EditValueChanged += new System.EventHandler(editConsumptionSize1_EditValueChanged);
         ((System.Windows.Forms.Control)(editConsumptionSize6)).KeyDown += new System.Windows.Forms.KeyEventHandler(ProcessKeyDown);
         ((System.Windows.Forms.Control)(editConsumptionSize6)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(editConsumptionSize6)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(editConsumptionSize6)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         ((System.Windows.Forms.Control)(editConsumptionSize6)).PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(textEditGroup1_PreviewKeyDown);
         // 
         // editConsumptionCharge6
         // 
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionCharge6)).EditValue = "$0.000000";
         ((System.Windows.Forms.Control)(editConsumptionCharge6)).Enabled = false;
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionCharge6)).EnterMoveNextControl = true;
         ((System.Windows.Forms.Control)(editConsumptionCharge6)).Location = new System.Drawing.Point(7, 117);
         ((System.Windows.Forms.Control)(editConsumptionCharge6)).Name = "editConsumptionCharge6";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge6.Properties)).Appearance.Options.UseTextOptions = true;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge6.Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge6.Properties)).DisplayFormat.FormatString = "c6";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge6.Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge6.Properties)).EditFormat.FormatString = "n6";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionCharge6.Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         editConsumptionCharge6.Properties.Mask.EditMask = "n6";
         editConsumptionCharge6.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
         editConsumptionCharge6.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(tierEditor_Properties_BeforeShowMenu);
         ((System.Windows.Forms.Control)(editConsumptionCharge6)).Size = new System.Drawing.Size(100, 20);
         ((System.Windows.Forms.Control)(editConsumptionCharge6)).TabIndex = 117;
         ((System.Windows.Forms.Control)(editConsumptionCharge6)).Enter += new System.EventHandler(editConsumptionCharge_Enter);
         ((System.Windows.Forms.Control)(editConsumptionCharge6)).KeyDown += new System.Windows.Forms.KeyEventHandler(ProcessKeyDown);
         ((System.Windows.Forms.Control)(editConsumptionCharge6)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(editConsumptionCharge6)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(editConsumptionCharge6)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         ((System.Windows.Forms.Control)(editConsumptionCharge6)).PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(textEditGroup1_PreviewKeyDown);
         // 
         // labelConsumptionCharge5
         // 
         ((System.Windows.Forms.Control)(labelConsumptionCharge5)).Location = new System.Drawing.Point(110, 101);
         ((System.Windows.Forms.Control)(labelConsumptionCharge5)).Name = "labelConsumptionCharge5";
         ((System.Windows.Forms.Control)(labelConsumptionCharge5)).Size = new System.Drawing.Size(107, 13);
         ((System.Windows.Forms.Control)(labelConsumptionCharge5)).TabIndex = 132;
         ((System.Windows.Forms.Control)(labelConsumptionCharge5)).Text = "/ kWh for all remaining";
         ((System.Windows.Forms.Control)(labelConsumptionCharge5)).Visible = false;
         ((System.Windows.Forms.Control)(labelConsumptionCharge5)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(labelConsumptionCharge5)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(labelConsumptionCharge5)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         // 
         // editConsumptionSize5
         // 
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionSize5)).EditValue = ((short)(0));
         ((System.Windows.Forms.Control)(editConsumptionSize5)).Enabled = false;
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionSize5)).EnterMoveNextControl = true;
         ((System.Windows.Forms.Control)(editConsumptionSize5)).Location = new System.Drawing.Point(253, 98);
         ((System.Windows.Forms.Control)(editConsumptionSize5)).Name = "editConsumptionSize5";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize5.Properties)).Appearance.Options.UseTextOptions = true;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize5.Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize5.Properties)).DisplayFormat.FormatString = "n0";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize5.Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize5.Properties)).EditFormat.FormatString = "n0";
         ((DevExpress.XtraEditors.Repository.RepositoryItem)(editConsumptionSize5.Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         editConsumptionSize5.Properties.Mask.EditMask = "n0";
         editConsumptionSize5.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
         editConsumptionSize5.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(tierEditor_Properties_BeforeShowMenu);
         ((System.Windows.Forms.Control)(editConsumptionSize5)).Size = new System.Drawing.Size(99, 20);
         ((System.Windows.Forms.Control)(editConsumptionSize5)).TabIndex = 115;
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionSize5)).EditValueChanged += new System.EventHandler(editConsumptionSize1_EditValueChanged);
         ((System.Windows.Forms.Control)(editConsumptionSize5)).KeyDown += new System.Windows.Forms.KeyEventHandler(ProcessKeyDown);
         ((System.Windows.Forms.Control)(editConsumptionSize5)).MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
         ((System.Windows.Forms.Control)(editConsumptionSize5)).MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
         ((System.Windows.Forms.Control)(editConsumptionSize5)).MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
         ((System.Windows.Forms.Control)(editConsumptionSize5)).PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(textEditGroup1_PreviewKeyDown);
         // 
         // editConsumptionCharge5
         // 
         ((DevExpress.XtraEditors.BaseEdit)(editConsumptionCharge5)).EditValue = "$0.000000";
         ((System.Windows.Forms.Control)(editConsumptionCharge5)).Enabled = false;
      }
   }
}
