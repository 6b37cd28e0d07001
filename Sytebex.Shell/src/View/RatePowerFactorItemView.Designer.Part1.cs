namespace Sytebex.Shell.View
{
    public partial class RatePowerFactorItemView
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMain = new DevExpress.XtraEditors.GroupControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this._tabPowerFactorTable = new DevExpress.XtraTab.XtraTabPage();
            this.PFtabPanel = new System.Windows.Forms.Panel();
            this.xtraTabControl3 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl72 = new DevExpress.XtraEditors.LabelControl();
            this._independedVariable = new DevExpress.XtraEditors.RadioGroup();
            this.PFtabLabel4_15 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel1_1 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel3_15 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit1_1 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel2_1 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel2_15 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit2_1 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel3_1 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel1_15 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit3_1 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel4_14 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel4_1 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel1_2 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel3_14 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit1_2 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel2_2 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel2_14 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit2_2 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel3_2 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel1_14 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit3_2 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel4_13 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel4_2 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel1_3 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel3_13 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit1_3 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel2_3 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel2_13 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit2_3 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel3_3 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel1_13 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit3_3 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel4_12 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel4_3 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel1_4 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel3_12 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit1_4 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel2_4 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel2_12 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit2_4 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel3_4 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel1_12 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit3_4 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel4_11 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel4_4 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel1_5 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel3_11 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit1_5 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel2_5 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel2_11 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit2_5 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel3_5 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel1_11 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit3_5 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel4_10 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel4_5 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel1_6 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel3_10 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit1_6 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel2_6 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel2_10 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit2_6 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel3_6 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel1_10 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit3_6 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel4_9 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel4_6 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel1_7 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel3_9 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit1_7 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel2_7 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel2_9 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit2_7 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel3_7 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel1_9 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit3_7 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel4_8 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel4_7 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit3_8 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel1_8 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabLabel3_8 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit2_8 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabLabel2_8 = new DevExpress.XtraEditors.LabelControl();
            this.PFtabEdit1_8 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabEdit1_9 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabEdit1_10 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabEdit1_11 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabEdit1_12 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabEdit1_13 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabEdit1_14 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabEdit1_15 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabEdit2_9 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabEdit2_10 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabEdit2_11 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabEdit2_12 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabEdit2_13 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabEdit2_14 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabEdit2_15 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabEdit3_9 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabEdit3_10 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabEdit3_11 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabEdit3_12 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabEdit3_13 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabEdit3_14 = new DevExpress.XtraEditors.TextEdit();
            this.PFtabEdit3_15 = new DevExpress.XtraEditors.TextEdit();
            this._tabPowerFactorSetup = new DevExpress.XtraTab.XtraTabPage();
            this.panel8 = new System.Windows.Forms.Panel();
            this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.PFradioOption2 = new DevExpress.XtraEditors.CheckEdit();
            this.PFpanel2 = new System.Windows.Forms.Panel();
            this._penaltyOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this._opt2Calc3Active = new DevExpress.XtraEditors.CheckEdit();
            this._opt2Calc2Active = new DevExpress.XtraEditors.CheckEdit();
            this._opt2Calc1Active = new DevExpress.XtraEditors.CheckEdit();
            this._opt2Cond3Active = new DevExpress.XtraEditors.CheckEdit();
            this._opt2Cond2Active = new DevExpress.XtraEditors.CheckEdit();
            this._opt2Cond1Active = new DevExpress.XtraEditors.CheckEdit();
            this._opt2Calc2Value1 = new DevExpress.XtraEditors.TextEdit();
            this._opt2Cond2Value = new DevExpress.XtraEditors.TextEdit();
            this._opt2Cond1Value = new DevExpress.XtraEditors.TextEdit();
            this.PFlabel15 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl76 = new DevExpress.XtraEditors.LabelControl();
            this.PFlabel5 = new DevExpress.XtraEditors.LabelControl();
            this.PFlabel4 = new DevExpress.XtraEditors.LabelControl();
            this.PFlabel17 = new DevExpress.XtraEditors.LabelControl();
            this.PFlabel14 = new DevExpress.XtraEditors.LabelControl();
            this.PFlabel16 = new DevExpress.XtraEditors.LabelControl();
            this.PFlabel8 = new DevExpress.XtraEditors.LabelControl();
            this.PFlabel7 = new DevExpress.XtraEditors.LabelControl();
            this.PFlabel6 = new DevExpress.XtraEditors.LabelControl();
            this.PFlabel3 = new DevExpress.XtraEditors.LabelControl();
            this.PFpanel3 = new System.Windows.Forms.Panel();
            this._opt2Calc1Value2d1 = new DevExpress.XtraEditors.TextEdit();
            this.PFlabel10d1 = new DevExpress.XtraEditors.LabelControl();
            this._opt2Calc1Value1d1 = new DevExpress.XtraEditors.TextEdit();
            this.PFlabel9d1 = new DevExpress.XtraEditors.LabelControl();
            this._opt2Calc1Value4Active = new DevExpress.XtraEditors.CheckEdit();
            this._opt2Calc1Value3Active = new DevExpress.XtraEditors.CheckEdit();
            this._opt2Calc1Value2Active = new DevExpress.XtraEditors.CheckEdit();
            this._opt2Calc1Value1Active = new DevExpress.XtraEditors.CheckEdit();
            this._opt2Calc1Value4d2 = new DevExpress.XtraEditors.TextEdit();
            this._opt2Calc1Value4d1 = new DevExpress.XtraEditors.TextEdit();
            this._opt2Calc1Value3 = new DevExpress.XtraEditors.TextEdit();
            this._opt2Calc1Value2d2 = new DevExpress.XtraEditors.TextEdit();
            this._opt2Calc1Value1d2 = new DevExpress.XtraEditors.TextEdit();
            this.PFlabel13 = new DevExpress.XtraEditors.LabelControl();
            this.PFlabel12 = new DevExpress.XtraEditors.LabelControl();
            this.PFlabel11 = new DevExpress.XtraEditors.LabelControl();
            this.PFlabel10d2 = new DevExpress.XtraEditors.LabelControl();
            this.PFlabel9d2 = new DevExpress.XtraEditors.LabelControl();
            this.PFpanel1 = new System.Windows.Forms.Panel();
            this._opt1Value2 = new DevExpress.XtraEditors.TextEdit();
            this.PFlabel2 = new DevExpress.XtraEditors.LabelControl();
            this._opt1Value1 = new DevExpress.XtraEditors.TextEdit();
            this.PFlabel1 = new DevExpress.XtraEditors.LabelControl();
            this.PFradioOption1 = new DevExpress.XtraEditors.CheckEdit();
            this._labelName = new DevExpress.XtraEditors.LabelControl();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.panelName = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this._tabPowerFactorTable.SuspendLayout();
            this.PFtabPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl3)).BeginInit();
            this.xtraTabControl3.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._independedVariable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit1_1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit2_1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit3_1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit1_2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit2_2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit3_2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit1_3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit2_3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit3_3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit1_4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit2_4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit3_4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit1_5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit2_5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit3_5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit1_6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit2_6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit3_6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit1_7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit2_7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit3_7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit3_8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit2_8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit1_8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit1_9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit1_10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit1_11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit1_12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit1_13.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit1_14.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit1_15.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit2_9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit2_10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit2_11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit2_12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit2_13.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit2_14.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit2_15.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit3_9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit3_10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit3_11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit3_12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit3_13.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit3_14.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFtabEdit3_15.Properties)).BeginInit();
            this._tabPowerFactorSetup.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).BeginInit();
            this.xtraTabControl2.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PFradioOption2.Properties)).BeginInit();
            this.PFpanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._penaltyOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._opt2Calc3Active.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._opt2Calc2Active.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._opt2Calc1Active.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._opt2Cond3Active.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._opt2Cond2Active.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._opt2Cond1Active.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._opt2Calc2Value1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._opt2Cond2Value.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._opt2Cond1Value.Properties)).BeginInit();
            this.PFpanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._opt2Calc1Value2d1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._opt2Calc1Value1d1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._opt2Calc1Value4Active.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._opt2Calc1Value3Active.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._opt2Calc1Value2Active.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._opt2Calc1Value1Active.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._opt2Calc1Value4d2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._opt2Calc1Value4d1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._opt2Calc1Value3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._opt2Calc1Value2d2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._opt2Calc1Value1d2.Properties)).BeginInit();
            this.PFpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._opt1Value2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._opt1Value1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PFradioOption1.Properties)).BeginInit();
            this.panelContainer.SuspendLayout();
            this.panelName.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.xtraTabControl1);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMain.Location = new System.Drawing.Point(0, 31);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(5, 5, 1, 1);
            this.panelMain.ShowCaption = false;
            this.panelMain.Size = new System.Drawing.Size(627, 419);
            this.panelMain.TabIndex = 0;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(7, 7);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this._tabPowerFactorTable;
            this.xtraTabControl1.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.True;
            this.xtraTabControl1.Size = new System.Drawing.Size(617, 409);
            this.xtraTabControl1.TabIndex = 7;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this._tabPowerFactorSetup,
            this._tabPowerFactorTable});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            this.xtraTabControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtraTabControl1_KeyDown);
            this.xtraTabControl1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.xtraTabControl1_PreviewKeyDown);
            // 
            // _tabPowerFactorTable
            // 
            this._tabPowerFactorTable.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this._tabPowerFactorTable.Appearance.PageClient.Options.UseBackColor = true;
            this._tabPowerFactorTable.Controls.Add(this.PFtabPanel);
            this._tabPowerFactorTable.Name = "_tabPowerFactorTable";
            this._tabPowerFactorTable.PageVisible = false;
            this._tabPowerFactorTable.Size = new System.Drawing.Size(611, 381);
            this._tabPowerFactorTable.Text = "Table";
            // 
            // PFtabPanel
            // 
            this.PFtabPanel.BackColor = System.Drawing.Color.Transparent;
            this.PFtabPanel.Controls.Add(this.xtraTabControl3);
            this.PFtabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PFtabPanel.Location = new System.Drawing.Point(0, 0);
            this.PFtabPanel.Name = "PFtabPanel";
            this.PFtabPanel.Padding = new System.Windows.Forms.Padding(10, 10, 7, 7);
            this.PFtabPanel.Size = new System.Drawing.Size(611, 381);
            this.PFtabPanel.TabIndex = 1;
            // 
            // xtraTabControl3
            // 
            this.xtraTabControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl3.Location = new System.Drawing.Point(10, 10);
            this.xtraTabControl3.Name = "xtraTabControl3";
            this.xtraTabControl3.SelectedTabPage = this.xtraTabPage2;
            this.xtraTabControl3.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl3.Size = new System.Drawing.Size(594, 364);
            this.xtraTabControl3.TabIndex = 309;
            this.xtraTabControl3.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage2});
            this.xtraTabControl3.TabStop = false;
            this.xtraTabControl3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtraTabControl1_KeyDown);
            this.xtraTabControl3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.xtraTabControl1_PreviewKeyDown);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.labelControl72);
            this.xtraTabPage2.Controls.Add(this._independedVariable);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel4_15);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel1_1);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel3_15);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit1_1);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel2_1);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel2_15);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit2_1);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel3_1);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel1_15);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit3_1);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel4_14);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel4_1);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel1_2);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel3_14);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit1_2);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel2_2);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel2_14);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit2_2);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel3_2);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel1_14);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit3_2);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel4_13);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel4_2);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel1_3);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel3_13);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit1_3);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel2_3);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel2_13);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit2_3);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel3_3);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel1_13);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit3_3);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel4_12);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel4_3);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel1_4);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel3_12);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit1_4);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel2_4);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel2_12);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit2_4);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel3_4);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel1_12);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit3_4);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel4_11);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel4_4);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel1_5);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel3_11);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit1_5);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel2_5);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel2_11);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit2_5);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel3_5);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel1_11);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit3_5);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel4_10);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel4_5);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel1_6);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel3_10);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit1_6);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel2_6);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel2_10);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit2_6);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel3_6);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel1_10);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit3_6);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel4_9);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel4_6);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel1_7);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel3_9);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit1_7);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel2_7);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel2_9);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit2_7);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel3_7);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel1_9);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit3_7);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel4_8);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel4_7);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit3_8);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel1_8);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel3_8);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit2_8);
            this.xtraTabPage2.Controls.Add(this.PFtabLabel2_8);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit1_8);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit1_9);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit1_10);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit1_11);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit1_12);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit1_13);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit1_14);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit1_15);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit2_9);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit2_10);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit2_11);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit2_12);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit2_13);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit2_14);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit2_15);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit3_9);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit3_10);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit3_11);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit3_12);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit3_13);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit3_14);
            this.xtraTabPage2.Controls.Add(this.PFtabEdit3_15);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(588, 358);
            this.xtraTabPage2.Text = "xtraTabPage2";
            // 
            // labelControl72
            // 
            this.labelControl72.Location = new System.Drawing.Point(68, 17);
            this.labelControl72.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelControl72.Name = "labelControl72";
            this.labelControl72.Size = new System.Drawing.Size(113, 13);
            this.labelControl72.TabIndex = 308;
            this.labelControl72.Text = "Independent variable is";
            // 
            // _independedVariable
            // 
            this._independedVariable.Location = new System.Drawing.Point(185, 11);
            this._independedVariable.Name = "_independedVariable";
            this._independedVariable.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this._independedVariable.Properties.Appearance.Options.UseBackColor = true;
            this._independedVariable.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._independedVariable.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "PF"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "kVAr")});
            this._independedVariable.Size = new System.Drawing.Size(92, 26);
            this._independedVariable.TabIndex = 202;
            this._independedVariable.SelectedIndexChanged += new System.EventHandler(this._independedVariable_SelectedIndexChanged);
            // 
            // PFtabLabel4_15
            // 
            this.PFtabLabel4_15.Enabled = false;
            this.PFtabLabel4_15.Location = new System.Drawing.Point(453, 314);
            this.PFtabLabel4_15.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel4_15.Name = "PFtabLabel4_15";
            this.PFtabLabel4_15.Size = new System.Drawing.Size(52, 13);
            this.PFtabLabel4_15.TabIndex = 307;
            this.PFtabLabel4_15.Text = "of Total Bill";
            // 
            // PFtabLabel1_1
            // 
            this.PFtabLabel1_1.Location = new System.Drawing.Point(68, 48);
            this.PFtabLabel1_1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel1_1.Name = "PFtabLabel1_1";
            this.PFtabLabel1_1.Size = new System.Drawing.Size(9, 13);
            this.PFtabLabel1_1.TabIndex = 203;
            this.PFtabLabel1_1.Text = "If";
            // 
            // PFtabLabel3_15
            // 
            this.PFtabLabel3_15.Enabled = false;
            this.PFtabLabel3_15.Location = new System.Drawing.Point(297, 314);
            this.PFtabLabel3_15.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel3_15.Name = "PFtabLabel3_15";
            this.PFtabLabel3_15.Size = new System.Drawing.Size(91, 13);
            this.PFtabLabel3_15.TabIndex = 305;
            this.PFtabLabel3_15.Text = "Then PF Charge = ";
            // 
            // PFtabEdit1_1
            // 
            this.PFtabEdit1_1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.PFtabEdit1_1.EnterMoveNextControl = true;
            this.PFtabEdit1_1.Location = new System.Drawing.Point(83, 45);
            this.PFtabEdit1_1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit1_1.Name = "PFtabEdit1_1";
            this.PFtabEdit1_1.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit1_1.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit1_1.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit1_1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit1_1.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit1_1.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit1_1.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit1_1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit1_1.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit1_1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit1_1.Properties.Mask.EditMask = "p1";
            this.PFtabEdit1_1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit1_1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit1_1.Size = new System.Drawing.Size(65, 20);
            this.PFtabEdit1_1.TabIndex = 204;
            this.PFtabEdit1_1.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabLabel2_1
            // 
            this.PFtabLabel2_1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PFtabLabel2_1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.PFtabLabel2_1.Location = new System.Drawing.Point(154, 48);
            this.PFtabLabel2_1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel2_1.Name = "PFtabLabel2_1";
            this.PFtabLabel2_1.Size = new System.Drawing.Size(50, 13);
            this.PFtabLabel2_1.TabIndex = 205;
            this.PFtabLabel2_1.Text = "≥   PF   ≥";
            // 
            // PFtabLabel2_15
            // 
            this.PFtabLabel2_15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PFtabLabel2_15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.PFtabLabel2_15.Enabled = false;
            this.PFtabLabel2_15.Location = new System.Drawing.Point(154, 314);
            this.PFtabLabel2_15.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel2_15.Name = "PFtabLabel2_15";
            this.PFtabLabel2_15.Size = new System.Drawing.Size(50, 13);
            this.PFtabLabel2_15.TabIndex = 303;
            this.PFtabLabel2_15.Text = "≥   PF   ≥";
            // 
            // PFtabEdit2_1
            // 
            this.PFtabEdit2_1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit2_1.EnterMoveNextControl = true;
            this.PFtabEdit2_1.Location = new System.Drawing.Point(210, 45);
            this.PFtabEdit2_1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit2_1.Name = "PFtabEdit2_1";
            this.PFtabEdit2_1.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit2_1.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit2_1.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit2_1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit2_1.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit2_1.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit2_1.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit2_1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit2_1.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit2_1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit2_1.Properties.Mask.EditMask = "p1";
            this.PFtabEdit2_1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit2_1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit2_1.Size = new System.Drawing.Size(71, 20);
            this.PFtabEdit2_1.TabIndex = 206;
            this.PFtabEdit2_1.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabLabel3_1
            // 
            this.PFtabLabel3_1.Location = new System.Drawing.Point(297, 48);
            this.PFtabLabel3_1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel3_1.Name = "PFtabLabel3_1";
            this.PFtabLabel3_1.Size = new System.Drawing.Size(91, 13);
            this.PFtabLabel3_1.TabIndex = 207;
            this.PFtabLabel3_1.Text = "Then PF Charge = ";
            // 
            // PFtabLabel1_15
            // 
            this.PFtabLabel1_15.Enabled = false;
            this.PFtabLabel1_15.Location = new System.Drawing.Point(68, 314);
            this.PFtabLabel1_15.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel1_15.Name = "PFtabLabel1_15";
            this.PFtabLabel1_15.Size = new System.Drawing.Size(9, 13);
            this.PFtabLabel1_15.TabIndex = 301;
            this.PFtabLabel1_15.Text = "If";
            // 
            // PFtabEdit3_1
            // 
            this.PFtabEdit3_1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit3_1.EnterMoveNextControl = true;
            this.PFtabEdit3_1.Location = new System.Drawing.Point(394, 45);
            this.PFtabEdit3_1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit3_1.Name = "PFtabEdit3_1";
            this.PFtabEdit3_1.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit3_1.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit3_1.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit3_1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit3_1.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit3_1.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit3_1.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit3_1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_1.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit3_1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_1.Properties.Mask.EditMask = "p1";
            this.PFtabEdit3_1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit3_1.Size = new System.Drawing.Size(53, 20);
            this.PFtabEdit3_1.TabIndex = 208;
            // 
            // PFtabLabel4_14
            // 
            this.PFtabLabel4_14.Enabled = false;
            this.PFtabLabel4_14.Location = new System.Drawing.Point(453, 295);
            this.PFtabLabel4_14.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel4_14.Name = "PFtabLabel4_14";
            this.PFtabLabel4_14.Size = new System.Drawing.Size(52, 13);
            this.PFtabLabel4_14.TabIndex = 300;
            this.PFtabLabel4_14.Text = "of Total Bill";
            // 
            // PFtabLabel4_1
            // 
            this.PFtabLabel4_1.Location = new System.Drawing.Point(453, 48);
            this.PFtabLabel4_1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel4_1.Name = "PFtabLabel4_1";
            this.PFtabLabel4_1.Size = new System.Drawing.Size(52, 13);
            this.PFtabLabel4_1.TabIndex = 209;
            this.PFtabLabel4_1.Text = "of Total Bill";
            // 
            // PFtabLabel1_2
            // 
            this.PFtabLabel1_2.Enabled = false;
            this.PFtabLabel1_2.Location = new System.Drawing.Point(68, 67);
            this.PFtabLabel1_2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel1_2.Name = "PFtabLabel1_2";
            this.PFtabLabel1_2.Size = new System.Drawing.Size(9, 13);
            this.PFtabLabel1_2.TabIndex = 210;
            this.PFtabLabel1_2.Text = "If";
            // 
            // PFtabLabel3_14
            // 
            this.PFtabLabel3_14.Enabled = false;
            this.PFtabLabel3_14.Location = new System.Drawing.Point(297, 295);
            this.PFtabLabel3_14.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel3_14.Name = "PFtabLabel3_14";
            this.PFtabLabel3_14.Size = new System.Drawing.Size(91, 13);
            this.PFtabLabel3_14.TabIndex = 298;
            this.PFtabLabel3_14.Text = "Then PF Charge = ";
            // 
            // PFtabEdit1_2
            // 
            this.PFtabEdit1_2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.PFtabEdit1_2.Enabled = false;
            this.PFtabEdit1_2.EnterMoveNextControl = true;
            this.PFtabEdit1_2.Location = new System.Drawing.Point(83, 64);
            this.PFtabEdit1_2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit1_2.Name = "PFtabEdit1_2";
            this.PFtabEdit1_2.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit1_2.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit1_2.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit1_2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit1_2.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit1_2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit1_2.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit1_2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit1_2.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit1_2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit1_2.Properties.Mask.EditMask = "p1";
            this.PFtabEdit1_2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit1_2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit1_2.Size = new System.Drawing.Size(65, 20);
            this.PFtabEdit1_2.TabIndex = 211;
            this.PFtabEdit1_2.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabLabel2_2
            // 
            this.PFtabLabel2_2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PFtabLabel2_2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.PFtabLabel2_2.Enabled = false;
            this.PFtabLabel2_2.Location = new System.Drawing.Point(154, 67);
            this.PFtabLabel2_2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel2_2.Name = "PFtabLabel2_2";
            this.PFtabLabel2_2.Size = new System.Drawing.Size(50, 13);
            this.PFtabLabel2_2.TabIndex = 212;
            this.PFtabLabel2_2.Text = "≥   PF   ≥";
            // 
            // PFtabLabel2_14
            // 
            this.PFtabLabel2_14.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PFtabLabel2_14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.PFtabLabel2_14.Enabled = false;
            this.PFtabLabel2_14.Location = new System.Drawing.Point(154, 295);
            this.PFtabLabel2_14.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabLabel2_14.Name = "PFtabLabel2_14";
            this.PFtabLabel2_14.Size = new System.Drawing.Size(50, 13);
            this.PFtabLabel2_14.TabIndex = 296;
            this.PFtabLabel2_14.Text = "≥   PF   ≥";
            // 
            // PFtabEdit2_2
            // 
            this.PFtabEdit2_2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit2_2.Enabled = false;
            this.PFtabEdit2_2.EnterMoveNextControl = true;
            this.PFtabEdit2_2.Location = new System.Drawing.Point(210, 64);
            this.PFtabEdit2_2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit2_2.Name = "PFtabEdit2_2";
            this.PFtabEdit2_2.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }

        #endregion
    }
}
