namespace Sytebex.UI.Reporting.UI.View
{
    partial class UserControlDateRangeParameterBlock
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlDateRangeParameterBlock));
            this.dateEditEnd = new DevExpress.XtraEditors.DateEdit();
            this.dateEditStart = new DevExpress.XtraEditors.DateEdit();
            this.comboLastMonths = new DevExpress.XtraEditors.ComboBoxEdit();
            this.radioGroupDateRange = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelReportingMonth = new System.Windows.Forms.Panel();
            this.cbEndYear = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbEndMonth = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.cbStartYear = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbStartMonth = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelDataGroupBy = new System.Windows.Forms.Panel();
            this.cbDataGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEnd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditStart.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboLastMonths.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupDateRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelReportingMonth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEndYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEndMonth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStartYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStartMonth.Properties)).BeginInit();
            this.panelDataGroupBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDataGroupBy.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dateEditEnd
            // 
            resources.ApplyResources(this.dateEditEnd, "dateEditEnd");
            this.dateEditEnd.Name = "dateEditEnd";
            this.dateEditEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditEnd.Properties.Buttons"))))});
            this.dateEditEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // dateEditStart
            // 
            resources.ApplyResources(this.dateEditStart, "dateEditStart");
            this.dateEditStart.Name = "dateEditStart";
            this.dateEditStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditStart.Properties.Buttons"))))});
            this.dateEditStart.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // comboLastMonths
            // 
            resources.ApplyResources(this.comboLastMonths, "comboLastMonths");
            this.comboLastMonths.Name = "comboLastMonths";
            this.comboLastMonths.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboLastMonths.Properties.Buttons"))))});
            this.comboLastMonths.Properties.DropDownRows = 15;
            this.comboLastMonths.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // radioGroupDateRange
            // 
            resources.ApplyResources(this.radioGroupDateRange, "radioGroupDateRange");
            this.radioGroupDateRange.Name = "radioGroupDateRange";
            this.radioGroupDateRange.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupDateRange.Properties.Appearance.BackColor")));
            this.radioGroupDateRange.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupDateRange.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupDateRange.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupDateRange.Properties.Items"), resources.GetString("radioGroupDateRange.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupDateRange.Properties.Items2"), resources.GetString("radioGroupDateRange.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupDateRange.Properties.Items4"), resources.GetString("radioGroupDateRange.Properties.Items5")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupDateRange.Properties.Items6"), resources.GetString("radioGroupDateRange.Properties.Items7")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupDateRange.Properties.Items8"), resources.GetString("radioGroupDateRange.Properties.Items9"))});
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl1.Appearance.BackColor")));
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl2.Appearance.BackColor")));
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // groupControl1
            // 
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Controls.Add(this.flowLayoutPanel1);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.UseDisabledStatePainter = false;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Controls.Add(this.panelDataGroupBy);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.TabStop = true;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.comboLastMonths);
            this.panel1.Controls.Add(this.labelControl2);
            this.panel1.Controls.Add(this.panelReportingMonth);
            this.panel1.Controls.Add(this.dateEditStart);
            this.panel1.Controls.Add(this.dateEditEnd);
            this.panel1.Controls.Add(this.labelControl1);
            this.panel1.Controls.Add(this.radioGroupDateRange);
            this.panel1.Name = "panel1";
            // 
            // panelReportingMonth
            // 
            this.panelReportingMonth.Controls.Add(this.cbEndYear);
            this.panelReportingMonth.Controls.Add(this.cbEndMonth);
            this.panelReportingMonth.Controls.Add(this.labelControl3);
            this.panelReportingMonth.Controls.Add(this.cbStartYear);
            this.panelReportingMonth.Controls.Add(this.cbStartMonth);
            resources.ApplyResources(this.panelReportingMonth, "panelReportingMonth");
            this.panelReportingMonth.Name = "panelReportingMonth";
            // 
            // cbEndYear
            // 
            resources.ApplyResources(this.cbEndYear, "cbEndYear");
            this.cbEndYear.Name = "cbEndYear";
            this.cbEndYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEndYear.Properties.Buttons"))))});
            this.cbEndYear.Properties.DropDownRows = 12;
            this.cbEndYear.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEndYear.Properties.Items"),
            resources.GetString("cbEndYear.Properties.Items1"),
            resources.GetString("cbEndYear.Properties.Items2"),
            resources.GetString("cbEndYear.Properties.Items3"),
            resources.GetString("cbEndYear.Properties.Items4"),
            resources.GetString("cbEndYear.Properties.Items5"),
            resources.GetString("cbEndYear.Properties.Items6"),
            resources.GetString("cbEndYear.Properties.Items7"),
            resources.GetString("cbEndYear.Properties.Items8"),
            resources.GetString("cbEndYear.Properties.Items9"),
            resources.GetString("cbEndYear.Properties.Items10"),
            resources.GetString("cbEndYear.Properties.Items11"),
            resources.GetString("cbEndYear.Properties.Items12"),
            resources.GetString("cbEndYear.Properties.Items13"),
            resources.GetString("cbEndYear.Properties.Items14"),
            resources.GetString("cbEndYear.Properties.Items15"),
            resources.GetString("cbEndYear.Properties.Items16"),
            resources.GetString("cbEndYear.Properties.Items17"),
            resources.GetString("cbEndYear.Properties.Items18"),
            resources.GetString("cbEndYear.Properties.Items19")});
            this.cbEndYear.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // cbEndMonth
            // 
            resources.ApplyResources(this.cbEndMonth, "cbEndMonth");
            this.cbEndMonth.Name = "cbEndMonth";
            this.cbEndMonth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEndMonth.Properties.Buttons"))))});
            this.cbEndMonth.Properties.DropDownRows = 15;
            this.cbEndMonth.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEndMonth.Properties.Items"),
            resources.GetString("cbEndMonth.Properties.Items1"),
            resources.GetString("cbEndMonth.Properties.Items2"),
            resources.GetString("cbEndMonth.Properties.Items3"),
            resources.GetString("cbEndMonth.Properties.Items4"),
            resources.GetString("cbEndMonth.Properties.Items5"),
            resources.GetString("cbEndMonth.Properties.Items6"),
            resources.GetString("cbEndMonth.Properties.Items7"),
            resources.GetString("cbEndMonth.Properties.Items8"),
            resources.GetString("cbEndMonth.Properties.Items9"),
            resources.GetString("cbEndMonth.Properties.Items10"),
            resources.GetString("cbEndMonth.Properties.Items11")});
            this.cbEndMonth.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl3.Appearance.BackColor")));
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.EnabledChanged += new System.EventHandler(this.labelControl3_EnabledChanged);
            // 
            // cbStartYear
            // 
            resources.ApplyResources(this.cbStartYear, "cbStartYear");
            this.cbStartYear.Name = "cbStartYear";
            this.cbStartYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbStartYear.Properties.Buttons"))))});
            this.cbStartYear.Properties.DropDownRows = 12;
            this.cbStartYear.Properties.Items.AddRange(new object[] {
            resources.GetString("cbStartYear.Properties.Items"),
            resources.GetString("cbStartYear.Properties.Items1"),
            resources.GetString("cbStartYear.Properties.Items2"),
            resources.GetString("cbStartYear.Properties.Items3"),
            resources.GetString("cbStartYear.Properties.Items4"),
            resources.GetString("cbStartYear.Properties.Items5"),
            resources.GetString("cbStartYear.Properties.Items6"),
            resources.GetString("cbStartYear.Properties.Items7"),
            resources.GetString("cbStartYear.Properties.Items8"),
            resources.GetString("cbStartYear.Properties.Items9"),
            resources.GetString("cbStartYear.Properties.Items10"),
            resources.GetString("cbStartYear.Properties.Items11"),
            resources.GetString("cbStartYear.Properties.Items12"),
            resources.GetString("cbStartYear.Properties.Items13"),
            resources.GetString("cbStartYear.Properties.Items14"),
            resources.GetString("cbStartYear.Properties.Items15"),
            resources.GetString("cbStartYear.Properties.Items16"),
            resources.GetString("cbStartYear.Properties.Items17"),
            resources.GetString("cbStartYear.Properties.Items18"),
            resources.GetString("cbStartYear.Properties.Items19")});
            this.cbStartYear.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // cbStartMonth
            // 
            resources.ApplyResources(this.cbStartMonth, "cbStartMonth");
            this.cbStartMonth.Name = "cbStartMonth";
            this.cbStartMonth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbStartMonth.Properties.Buttons"))))});
            this.cbStartMonth.Properties.DropDownRows = 12;
            this.cbStartMonth.Properties.Items.AddRange(new object[] {
            resources.GetString("cbStartMonth.Properties.Items"),
            resources.GetString("cbStartMonth.Properties.Items1"),
            resources.GetString("cbStartMonth.Properties.Items2"),
            resources.GetString("cbStartMonth.Properties.Items3"),
            resources.GetString("cbStartMonth.Properties.Items4"),
            resources.GetString("cbStartMonth.Properties.Items5"),
            resources.GetString("cbStartMonth.Properties.Items6"),
            resources.GetString("cbStartMonth.Properties.Items7"),
            resources.GetString("cbStartMonth.Properties.Items8"),
            resources.GetString("cbStartMonth.Properties.Items9"),
            resources.GetString("cbStartMonth.Properties.Items10"),
            resources.GetString("cbStartMonth.Properties.Items11")});
            this.cbStartMonth.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // panelDataGroupBy
            // 
            this.panelDataGroupBy.Controls.Add(this.cbDataGroupBy);
            this.panelDataGroupBy.Controls.Add(this.labelControl4);
            resources.ApplyResources(this.panelDataGroupBy, "panelDataGroupBy");
            this.panelDataGroupBy.Name = "panelDataGroupBy";
            // 
            // cbDataGroupBy
            // 
            resources.ApplyResources(this.cbDataGroupBy, "cbDataGroupBy");
            this.cbDataGroupBy.Name = "cbDataGroupBy";
            this.cbDataGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDataGroupBy.Properties.Buttons"))))});
            this.cbDataGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDataGroupBy.SelectedIndexChanged += new System.EventHandler(this.cbDataGroupBy_SelectedIndexChanged);
            this.cbDataGroupBy.Modified += new System.EventHandler(this.cbDataGroupBy_Modified);
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // UserControlDateRangeParameterBlock
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("UserControlDateRangeParameterBlock.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "UserControlDateRangeParameterBlock";
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEnd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditStart.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboLastMonths.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupDateRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelReportingMonth.ResumeLayout(false);
            this.panelReportingMonth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEndYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEndMonth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStartYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStartMonth.Properties)).EndInit();
            this.panelDataGroupBy.ResumeLayout(false);
            this.panelDataGroupBy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDataGroupBy.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.DateEdit dateEditEnd;
        private DevExpress.XtraEditors.DateEdit dateEditStart;
        private DevExpress.XtraEditors.ComboBoxEdit comboLastMonths;
        private DevExpress.XtraEditors.RadioGroup radioGroupDateRange;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.ComboBoxEdit cbEndMonth;
        private DevExpress.XtraEditors.ComboBoxEdit cbStartMonth;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ComboBoxEdit cbEndYear;
        private DevExpress.XtraEditors.ComboBoxEdit cbStartYear;
        private System.Windows.Forms.Panel panelReportingMonth;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panelDataGroupBy;
        private DevExpress.XtraEditors.ComboBoxEdit cbDataGroupBy;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.Windows.Forms.Panel panel1;
    }
}
