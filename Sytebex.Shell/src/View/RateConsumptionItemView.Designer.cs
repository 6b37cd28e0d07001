namespace Sytebex.Shell.View
{
    public partial class RateConsumptionItemView
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            panel3 = new System.Windows.Forms.Panel();
            tabsTOU = new DevExpress.XtraTab.XtraTabControl();
            _tabOnPeak = new DevExpress.XtraTab.XtraTabPage();
            panelConsumptionSizeUnits = new System.Windows.Forms.Panel();
            textSizeUnit10 = new DevExpress.XtraEditors.TextEdit();
            textSizeUnit9 = new DevExpress.XtraEditors.TextEdit();
            textSizeUnit8 = new DevExpress.XtraEditors.TextEdit();
            textSizeUnit7 = new DevExpress.XtraEditors.TextEdit();
            textSizeUnit6 = new DevExpress.XtraEditors.TextEdit();
            textSizeUnit5 = new DevExpress.XtraEditors.TextEdit();
            textSizeUnit4 = new DevExpress.XtraEditors.TextEdit();
            textSizeUnit3 = new DevExpress.XtraEditors.TextEdit();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            textSizeUnit2 = new DevExpress.XtraEditors.TextEdit();
            textSizeUnit1 = new DevExpress.XtraEditors.TextEdit();
            panelChargeDetails = new System.Windows.Forms.Panel();
            panelDrawing = new System.Windows.Forms.Panel();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            panelThresholds = new System.Windows.Forms.Panel();
            bevel2 = new DevExpress.XtraEditors.GroupControl();
            panelThreshold1 = new System.Windows.Forms.Panel();
            _comboThresholdUnit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            label4Threshold1 = new DevExpress.XtraEditors.LabelControl();
            label3Threshold1 = new DevExpress.XtraEditors.LabelControl();
            _editThreshold1 = new DevExpress.XtraEditors.TextEdit();
            labelThreshold2 = new DevExpress.XtraEditors.LabelControl();
            labelThreshold1 = new DevExpress.XtraEditors.LabelControl();
            _radioThreshold1 = new DevExpress.XtraEditors.RadioGroup();
            panelConsumptionQuestions = new System.Windows.Forms.Panel();
            bevel1 = new DevExpress.XtraEditors.GroupControl();
            panelConsumptionQuestions2 = new System.Windows.Forms.Panel();
            panelDenominatorOptions = new System.Windows.Forms.Panel();
            _demandTouPeriod = new DevExpress.XtraEditors.LookUpEdit();
            labelControl7 = new DevExpress.XtraEditors.LabelControl();
            _comboDenominator = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            panelTierSizeUnit = new System.Windows.Forms.Panel();
            _comboTierSizesUnit = new DevExpress.XtraEditors.ComboBoxEdit();
            labelTierSizesUnit = new DevExpress.XtraEditors.LabelControl();
            panelTiersOptions = new System.Windows.Forms.Panel();
            _radioHasTiers = new DevExpress.XtraEditors.RadioGroup();
            labelTieredCharges = new DevExpress.XtraEditors.LabelControl();
            panelThresholdsOptions = new System.Windows.Forms.Panel();
            _radioHasThresholds = new DevExpress.XtraEditors.RadioGroup();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            panelNoTieredCharge = new System.Windows.Forms.Panel();
            labelConsumptionCharge = new DevExpress.XtraEditors.LabelControl();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            editConsumptionCharge = new DevExpress.XtraEditors.TextEdit();
            panelGroupCharges = new System.Windows.Forms.Panel();
            textEditGroup10 = new DevExpress.XtraEditors.TextEdit();
            textEditGroup9 = new DevExpress.XtraEditors.TextEdit();
            textEditGroup8 = new DevExpress.XtraEditors.TextEdit();
            textEditGroup7 = new DevExpress.XtraEditors.TextEdit();
            textEditGroup6 = new DevExpress.XtraEditors.TextEdit();
            textEditGroup5 = new DevExpress.XtraEditors.TextEdit();
            textEditGroup4 = new DevExpress.XtraEditors.TextEdit();
            textEditGroup3 = new DevExpress.XtraEditors.TextEdit();
            labelControl22 = new DevExpress.XtraEditors.LabelControl();
            textEditGroup2 = new DevExpress.XtraEditors.TextEdit();
            textEditGroup1 = new DevExpress.XtraEditors.TextEdit();
            panelTieredCharges = new System.Windows.Forms.Panel();
            labelConsumptionCharge1 = new DevExpress.XtraEditors.LabelControl();
            labelControl8 = new DevExpress.XtraEditors.LabelControl();
            panelConsumptionSizeUnit2 = new System.Windows.Forms.Panel();
            labelConsumptionSize2_2 = new DevExpress.XtraEditors.LabelControl();
            labelConsumptionSize2 = new DevExpress.XtraEditors.LabelControl();
            panelConsumptionSizeUnit1 = new System.Windows.Forms.Panel();
            labelConsumptionSize2_1 = new DevExpress.XtraEditors.LabelControl();
            labelConsumptionSize1 = new DevExpress.XtraEditors.LabelControl();
            labelConsumptionCharge2 = new DevExpress.XtraEditors.LabelControl();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            panelConsumptionSizeUnit10 = new System.Windows.Forms.Panel();
            labelConsumptionSize2_10 = new DevExpress.XtraEditors.LabelControl();
            labelConsumptionSize10 = new DevExpress.XtraEditors.LabelControl();
            panelConsumptionSizeUnit9 = new System.Windows.Forms.Panel();
            labelConsumptionSize2_9 = new DevExpress.XtraEditors.LabelControl();
            labelConsumptionSize9 = new DevExpress.XtraEditors.LabelControl();
            panelConsumptionSizeUnit8 = new System.Windows.Forms.Panel();
            labelConsumptionSize2_8 = new DevExpress.XtraEditors.LabelControl();
            labelConsumptionSize8 = new DevExpress.XtraEditors.LabelControl();
            panelConsumptionSizeUnit7 = new System.Windows.Forms.Panel();
            labelConsumptionSize2_7 = new DevExpress.XtraEditors.LabelControl();
            labelConsumptionSize7 = new DevExpress.XtraEditors.LabelControl();
            panelConsumptionSizeUnit6 = new System.Windows.Forms.Panel();
            labelConsumptionSize2_6 = new DevExpress.XtraEditors.LabelControl();
            labelConsumptionSize6 = new DevExpress.XtraEditors.LabelControl();
            panelConsumptionSizeUnit5 = new System.Windows.Forms.Panel();
            labelConsumptionSize2_5 = new DevExpress.XtraEditors.LabelControl();
            labelConsumptionSize5 = new DevExpress.XtraEditors.LabelControl();
            panelConsumptionSizeUnit4 = new System.Windows.Forms.Panel();
            labelConsumptionSize2_4 = new DevExpress.XtraEditors.LabelControl();
            labelConsumptionSize4 = new DevExpress.XtraEditors.LabelControl();
            panelConsumptionSizeUnit3 = new System.Windows.Forms.Panel();
            labelConsumptionSize2_3 = new DevExpress.XtraEditors.LabelControl();
            labelConsumptionSize3 = new DevExpress.XtraEditors.LabelControl();
            labelConsumptionCharge10 = new DevExpress.XtraEditors.LabelControl();
            editConsumptionSize10 = new DevExpress.XtraEditors.TextEdit();
            editConsumptionCharge10 = new DevExpress.XtraEditors.TextEdit();
            labelConsumptionCharge9 = new DevExpress.XtraEditors.LabelControl();
            editConsumptionSize9 = new DevExpress.XtraEditors.TextEdit();
            editConsumptionCharge9 = new DevExpress.XtraEditors.TextEdit();
            labelConsumptionCharge8 = new DevExpress.XtraEditors.LabelControl();
            editConsumptionSize8 = new DevExpress.XtraEditors.TextEdit();
            editConsumptionCharge8 = new DevExpress.XtraEditors.TextEdit();
            labelConsumptionCharge7 = new DevExpress.XtraEditors.LabelControl();
            editConsumptionSize7 = new DevExpress.XtraEditors.TextEdit();
            editConsumptionCharge7 = new DevExpress.XtraEditors.TextEdit();
            labelConsumptionCharge6 = new DevExpress.XtraEditors.LabelControl();
            editConsumptionSize6 = new DevExpress.XtraEditors.TextEdit();
            editConsumptionCharge6 = new DevExpress.XtraEditors.TextEdit();
            labelConsumptionCharge5 = new DevExpress.XtraEditors.LabelControl();
            editConsumptionSize5 = new DevExpress.XtraEditors.TextEdit();
            editConsumptionCharge5 = new DevExpress.XtraEditors.TextEdit();
            labelConsumptionCharge4 = new DevExpress.XtraEditors.LabelControl();
            editConsumptionSize4 = new DevExpress.XtraEditors.TextEdit();
            editConsumptionCharge4 = new DevExpress.XtraEditors.TextEdit();
            labelConsumptionCharge3 = new DevExpress.XtraEditors.LabelControl();
            editConsumptionSize3 = new DevExpress.XtraEditors.TextEdit();
            editConsumptionCharge3 = new DevExpress.XtraEditors.TextEdit();
            editConsumptionCharge2 = new DevExpress.XtraEditors.TextEdit();
            editConsumptionSize2 = new DevExpress.XtraEditors.TextEdit();
            editConsumptionSize1 = new DevExpress.XtraEditors.TextEdit();
            editConsumptionCharge1 = new DevExpress.XtraEditors.TextEdit();
            panelGroupCover = new System.Windows.Forms.Panel();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            _tabOffPeak = new DevExpress.XtraTab.XtraTabPage();
            _tabPartPeak = new DevExpress.XtraTab.XtraTabPage();
            _tabSuperOffPeak = new DevExpress.XtraTab.XtraTabPage();
            _tabSuperOnPeak = new DevExpress.XtraTab.XtraTabPage();
            panelConsumptionOptions = new System.Windows.Forms.Panel();
            xtraTabControl4 = new DevExpress.XtraTab.XtraTabControl();
            xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            panel1 = new System.Windows.Forms.Panel();
            touPeriodsPanel = new DevExpress.XtraEditors.PanelControl();
            _SuperOnPeakActive = new DevExpress.XtraEditors.CheckEdit();
            _OnPeakActive = new DevExpress.XtraEditors.CheckEdit();
            _SuperOffPeakActive = new DevExpress.XtraEditors.CheckEdit();
            _PartPeakActive = new DevExpress.XtraEditors.CheckEdit();
            _OffPeakActive = new DevExpress.XtraEditors.CheckEdit();
            touPeriodsBorder = new DevExpress.XtraEditors.TextEdit();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            _effectiveTo = new DevExpress.XtraEditors.DateEdit();
            _effectiveFrom = new DevExpress.XtraEditors.DateEdit();
            _season = new DevExpress.XtraEditors.LookUpEdit();
            _consumptionItemName = new DevExpress.XtraEditors.TextEdit();
            _comboStraddleSeasons = new DevExpress.XtraEditors.ComboBoxEdit();
            labelChargeName = new DevExpress.XtraEditors.LabelControl();
            labelChargesFor = new DevExpress.XtraEditors.LabelControl();
            labelSeasonFrom = new System.Windows.Forms.Label();
            labelStraddleSeasons = new System.Windows.Forms.Label();
            labelSeasonTo = new System.Windows.Forms.Label();
            _labelName = new DevExpress.XtraEditors.LabelControl();
            panelMain = new DevExpress.XtraEditors.GroupControl();
            panelCover = new DevExpress.XtraEditors.GroupControl();
            panelContainer = new System.Windows.Forms.Panel();
            panelName = new System.Windows.Forms.Panel();
            popupMenu1 = new DevExpress.XtraBars.PopupMenu(components);
            menuItemCopySelectedCells = new DevExpress.XtraBars.BarButtonItem();
            menuItemCopySelectedTiers = new DevExpress.XtraBars.BarButtonItem();
            menuItemCopyAllTiers = new DevExpress.XtraBars.BarButtonItem();
            menuItemPaste = new DevExpress.XtraBars.BarButtonItem();
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tabsTOU)).BeginInit();
            tabsTOU.SuspendLayout();
            _tabOnPeak.SuspendLayout();
            panelConsumptionSizeUnits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(textSizeUnit10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textSizeUnit9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textSizeUnit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textSizeUnit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textSizeUnit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textSizeUnit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textSizeUnit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textSizeUnit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textSizeUnit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textSizeUnit1.Properties)).BeginInit();
            panelChargeDetails.SuspendLayout();
            panelDrawing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            panelThresholds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(bevel2)).BeginInit();
            panelThreshold1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_comboThresholdUnit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_editThreshold1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_radioThreshold1.Properties)).BeginInit();
            panelConsumptionQuestions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(bevel1)).BeginInit();
            panelConsumptionQuestions2.SuspendLayout();
            panelDenominatorOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_demandTouPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboDenominator.Properties)).BeginInit();
            panelTierSizeUnit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_comboTierSizesUnit.Properties)).BeginInit();
            panelTiersOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_radioHasTiers.Properties)).BeginInit();
            panelThresholdsOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_radioHasThresholds.Properties)).BeginInit();
            panelNoTieredCharge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(editConsumptionCharge.Properties)).BeginInit();
            panelGroupCharges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(textEditGroup10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditGroup9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditGroup8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditGroup7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditGroup6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditGroup5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditGroup4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditGroup3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditGroup2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditGroup1.Properties)).BeginInit();
            panelTieredCharges.SuspendLayout();
            panelConsumptionSizeUnit2.SuspendLayout();
            panelConsumptionSizeUnit1.SuspendLayout();
            panelConsumptionSizeUnit10.SuspendLayout();
            panelConsumptionSizeUnit9.SuspendLayout();
            panelConsumptionSizeUnit8.SuspendLayout();
            panelConsumptionSizeUnit7.SuspendLayout();
            panelConsumptionSizeUnit6.SuspendLayout();
            panelConsumptionSizeUnit5.SuspendLayout();
            panelConsumptionSizeUnit4.SuspendLayout();
            panelConsumptionSizeUnit3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(editConsumptionSize10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editConsumptionCharge10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editConsumptionSize9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editConsumptionCharge9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editConsumptionSize8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editConsumptionCharge8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editConsumptionSize7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editConsumptionCharge7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editConsumptionSize6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editConsumptionCharge6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editConsumptionSize5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editConsumptionCharge5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editConsumptionSize4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editConsumptionCharge4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editConsumptionSize3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editConsumptionCharge3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editConsumptionCharge2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editConsumptionSize2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editConsumptionSize1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editConsumptionCharge1.Properties)).BeginInit();
            panelConsumptionOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(xtraTabControl4)).BeginInit();
            xtraTabControl4.SuspendLayout();
            xtraTabPage4.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(touPeriodsPanel)).BeginInit();
            touPeriodsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_SuperOnPeakActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_OnPeakActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_SuperOffPeakActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_PartPeakActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_OffPeakActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(touPeriodsBorder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_effectiveTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_effectiveTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_effectiveFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_effectiveFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_season.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_consumptionItemName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_comboStraddleSeasons.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelMain)).BeginInit();
            panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelCover)).BeginInit();
            panelContainer.SuspendLayout();
            panelName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
            SuspendLayout();
            // 
            // panel3
            // 
            panel3.BackColor = System.Drawing.Color.Transparent;
            panel3.Controls.Add(tabsTOU);
            panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            panel3.Location = new System.Drawing.Point(2, 171);
            panel3.Name = "panel3";
            panel3.Padding = new System.Windows.Forms.Padding(5, 1, 1, 1);
            panel3.Size = new System.Drawing.Size(623, 365);
            panel3.TabIndex = 3;
            // 
            // tabsTOU
            // 
            tabsTOU.Dock = System.Windows.Forms.DockStyle.Fill;
            tabsTOU.Location = new System.Drawing.Point(5, 1);
            tabsTOU.Name = "tabsTOU";
            tabsTOU.SelectedTabPage = _tabOnPeak;
            tabsTOU.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.True;
            tabsTOU.Size = new System.Drawing.Size(617, 363);
            tabsTOU.TabIndex = 7;
            tabsTOU.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { _tabOnPeak, _tabOffPeak, _tabPartPeak, _tabSuperOffPeak, _tabSuperOnPeak });
            tabsTOU.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(tabsTOU_SelectedPageChanged);
            tabsTOU.KeyDown += new System.Windows.Forms.KeyEventHandler(tabsTOU_KeyDown);
            tabsTOU.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(tabsTOU_PreviewKeyDown);
            // 
            // _tabOnPeak
            // 
            _tabOnPeak.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            _tabOnPeak.Appearance.PageClient.Options.UseBackColor = true;
            _tabOnPeak.Controls.Add(panelConsumptionSizeUnits);
            _tabOnPeak.Controls.Add(panelChargeDetails);
            _tabOnPeak.Name = "_tabOnPeak";
            _tabOnPeak.PageVisible = false;
            _tabOnPeak.Size = new System.Drawing.Size(611, 335);
            _tabOnPeak.Text = "On Peak";
            // 
            // panelConsumptionSizeUnits
            // 
            panelConsumptionSizeUnits.Controls.Add(textSizeUnit10);
            panelConsumptionSizeUnits.Controls.Add(textSizeUnit9);
            panelConsumptionSizeUnits.Controls.Add(textSizeUnit8);
            panelConsumptionSizeUnits.Controls.Add(textSizeUnit7);
            panelConsumptionSizeUnits.Controls.Add(textSizeUnit6);
            panelConsumptionSizeUnits.Controls.Add(textSizeUnit5);
            panelConsumptionSizeUnits.Controls.Add(textSizeUnit4);
            panelConsumptionSizeUnits.Controls.Add(textSizeUnit3);
            panelConsumptionSizeUnits.Controls.Add(labelControl6);
            panelConsumptionSizeUnits.Controls.Add(textSizeUnit2);
            panelConsumptionSizeUnits.Controls.Add(textSizeUnit1);
            panelConsumptionSizeUnits.Location = new System.Drawing.Point(9, 101);
            panelConsumptionSizeUnits.Name = "panelConsumptionSizeUnits";
            panelConsumptionSizeUnits.Size = new System.Drawing.Size(53, 221);
            panelConsumptionSizeUnits.TabIndex = 8;
            panelConsumptionSizeUnits.MouseDown += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseDown);
            panelConsumptionSizeUnits.MouseMove += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseMove);
            panelConsumptionSizeUnits.MouseUp += new System.Windows.Forms.MouseEventHandler(panelChargeDetails_MouseUp);
            // 
            // textSizeUnit10
            // 
            textSizeUnit10.EditValue = "0";
            textSizeUnit10.EnterMoveNextControl = true;
            textSizeUnit10.Location = new System.Drawing.Point(3, 193);
            textSizeUnit10.Name = "textSizeUnit10";
            textSizeUnit10.Properties.AllowMouseWheel = false;
            textSizeUnit10.Properties.Appearance.Options.UseTextOptions = true;
            textSizeUnit10.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            textSizeUnit10.Properties.DisplayFormat.FormatString = "n0";
            textSizeUnit10.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textSizeUnit10.Properties.EditFormat.FormatString = "n0";
            textSizeUnit10.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textSizeUnit10.Properties.Mask.EditMask = "n0";
            textSizeUnit10.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            textSizeUnit10.Size = new System.Drawing.Size(47, 20);
            textSizeUnit10.TabIndex = 169;
            textSizeUnit10.EditValueChanged += textSizeUnit1_EditValueChanged;
            textSizeUnit10.MouseDown += panelChargeDetails_MouseDown;
            textSizeUnit10.MouseMove += panelChargeDetails_MouseMove;
            textSizeUnit10.MouseUp += panelChargeDetails_MouseUp;
            // 
            // textSizeUnit9
            // 
            textSizeUnit9.EditValue = "0";
            textSizeUnit9.EnterMoveNextControl = true;
            textSizeUnit9.Location = new System.Drawing.Point(3, 174);
            textSizeUnit9.Name = "textSizeUnit9";
            textSizeUnit9.Properties.AllowMouseWheel = false;
            textSizeUnit9.Properties.Appearance.Options.UseTextOptions = true;
            textSizeUnit9.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            textSizeUnit9.Properties.DisplayFormat.FormatString = "n0";
            textSizeUnit9.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textSizeUnit9.Properties.EditFormat.FormatString = "n0";
            textSizeUnit9.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textSizeUnit9.Properties.Mask.EditMask = "n0";
            textSizeUnit9.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            textSizeUnit9.Size = new System.Drawing.Size(47, 20);
            textSizeUnit9.TabIndex = 168;
            textSizeUnit9.EditValueChanged += textSizeUnit1_EditValueChanged;
            textSizeUnit9.MouseDown += panelChargeDetails_MouseDown;
            textSizeUnit9.MouseMove += panelChargeDetails_MouseMove;
            textSizeUnit9.MouseUp += panelChargeDetails_MouseUp;
            // 
            // textSizeUnit8
            // 
            textSizeUnit8.EditValue = "0";
            textSizeUnit8.EnterMoveNextControl = true;
            textSizeUnit8.Location = new System.Drawing.Point(3, 155);
            textSizeUnit8.Name = "textSizeUnit8";
            textSizeUnit8.Properties.AllowMouseWheel = false;
            textSizeUnit8.Properties.Appearance.Options.UseTextOptions = true;
            textSizeUnit8.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            textSizeUnit8.Properties.DisplayFormat.FormatString = "n0";
            textSizeUnit8.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textSizeUnit8.Properties.EditFormat.FormatString = "n0";
            textSizeUnit8.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textSizeUnit8.Properties.Mask.EditMask = "n0";
            textSizeUnit8.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            textSizeUnit8.Size = new System.Drawing.Size(47, 20);
            textSizeUnit8.TabIndex = 167;
            textSizeUnit8.EditValueChanged += textSizeUnit1_EditValueChanged;
            textSizeUnit8.MouseDown += panelChargeDetails_MouseDown;
            textSizeUnit8.MouseMove += panelChargeDetails_MouseMove;
            textSizeUnit8.MouseUp += panelChargeDetails_MouseUp;
            // 
            // textSizeUnit7
            // 
            textSizeUnit7.EditValue = "0";
            textSizeUnit7.EnterMoveNextControl = true;
            textSizeUnit7.Location = new System.Drawing.Point(3, 136);
            textSizeUnit7.Name = "textSizeUnit7";
            textSizeUnit7.Properties.AllowMouseWheel = false;
            textSizeUnit7.Properties.Appearance.Options.UseTextOptions = true;
            textSizeUnit7.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            textSizeUnit7.Properties.DisplayFormat.FormatString = "n0";
            textSizeUnit7.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textSizeUnit7.Properties.EditFormat.FormatString = "n0";
            textSizeUnit7.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textSizeUnit7.Properties.Mask.EditMask = "n0";
            textSizeUnit7.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            textSizeUnit7.Size = new System.Drawing.Size(47, 20);
            textSizeUnit7.TabIndex = 166;
            textSizeUnit7.EditValueChanged += textSizeUnit1_EditValueChanged;
            textSizeUnit7.MouseDown += panelChargeDetails_MouseDown;
            textSizeUnit7.MouseMove += panelChargeDetails_MouseMove;
            textSizeUnit7.MouseUp += panelChargeDetails_MouseUp;
            // 
            // textSizeUnit6
            // 
            textSizeUnit6.EditValue = "0";
            textSizeUnit6.EnterMoveNextControl = true;
            textSizeUnit6.Location = new System.Drawing.Point(3, 117);
            textSizeUnit6.Name = "textSizeUnit6";
            textSizeUnit6.Properties.AllowMouseWheel = false;
            textSizeUnit6.Properties.Appearance.Options.UseTextOptions = true;
            textSizeUnit6.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            textSizeUnit6.Properties.DisplayFormat.FormatString = "n0";
            textSizeUnit6.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textSizeUnit6.Properties.EditFormat.FormatString = "n0";
            textSizeUnit6.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textSizeUnit6.Properties.Mask.EditMask = "n0";
            textSizeUnit6.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            textSizeUnit6.Size = new System.Drawing.Size(47, 20);
            textSizeUnit6.TabIndex = 165;
            textSizeUnit6.EditValueChanged += textSizeUnit1_EditValueChanged;
            textSizeUnit6.MouseDown += panelChargeDetails_MouseDown;
            textSizeUnit6.MouseMove += panelChargeDetails_MouseMove;
            textSizeUnit6.MouseUp += panelChargeDetails_MouseUp;
            // 
            // textSizeUnit5
            // 
            textSizeUnit5.EditValue = "0";
            textSizeUnit5.EnterMoveNextControl = true;
            textSizeUnit5.Location = new System.Drawing.Point(3, 98);
            textSizeUnit5.Name = "textSizeUnit5";
            textSizeUnit5.Properties.AllowMouseWheel = false;
            textSizeUnit5.Properties.Appearance.Options.UseTextOptions = true;
            textSizeUnit5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            textSizeUnit5.Properties.DisplayFormat.FormatString = "n0";
            textSizeUnit5.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textSizeUnit5.Properties.EditFormat.FormatString = "n0";
            textSizeUnit5.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textSizeUnit5.Properties.Mask.EditMask = "n0";
            textSizeUnit5.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            textSizeUnit5.Size = new System.Drawing.Size(47, 20);
            textSizeUnit5.TabIndex = 164;
            textSizeUnit5.EditValueChanged += textSizeUnit1_EditValueChanged;
            textSizeUnit5.MouseDown += panelChargeDetails_MouseDown;
            textSizeUnit5.MouseMove += panelChargeDetails_MouseMove;
            textSizeUnit5.MouseUp += panelChargeDetails_MouseUp;
            // 
            // textSizeUnit4
            // 
            textSizeUnit4.EditValue = "0";
            textSizeUnit4.EnterMoveNextControl = true;
            textSizeUnit4.Location = new System.Drawing.Point(3, 79);
            textSizeUnit4.Name = "textSizeUnit4";
            textSizeUnit4.Properties.AllowMouseWheel = false;
            textSizeUnit4.Properties.Appearance.Options.UseTextOptions = true;
            textSizeUnit4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            textSizeUnit4.Properties.DisplayFormat.FormatString = "n0";
            textSizeUnit4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textSizeUnit4.Properties.EditFormat.FormatString = "n0";
            textSizeUnit4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textSizeUnit4.Properties.Mask.EditMask = "n0";
            textSizeUnit4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            textSizeUnit4.Size = new System.Drawing.Size(47, 20);
            textSizeUnit4.TabIndex = 163;
            textSizeUnit4.EditValueChanged += textSizeUnit1_EditValueChanged;
            textSizeUnit4.MouseDown += panelChargeDetails_MouseDown;
            textSizeUnit4.MouseMove += panelChargeDetails_MouseMove;
            textSizeUnit4.MouseUp += panelChargeDetails_MouseUp;
            // 
            // textSizeUnit3
            // 
            textSizeUnit3.EditValue = "0";
            textSizeUnit3.EnterMoveNextControl = true;
            textSizeUnit3.Location = new System.Drawing.Point(3, 60);
            textSizeUnit3.Name = "textSizeUnit3";
            textSizeUnit3.Properties.AllowMouseWheel = false;
            textSizeUnit3.Properties.Appearance.Options.UseTextOptions = true;
            textSizeUnit3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            textSizeUnit3.Properties.DisplayFormat.FormatString = "n0";
            textSizeUnit3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textSizeUnit3.Properties.EditFormat.FormatString = "n0";
            textSizeUnit3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textSizeUnit3.Properties.Mask.EditMask = "n0";
            textSizeUnit3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            textSizeUnit3.Size = new System.Drawing.Size(47, 20);
            textSizeUnit3.TabIndex = 162;
            textSizeUnit3.EditValueChanged += textSizeUnit1_EditValueChanged;
            textSizeUnit3.MouseDown += panelChargeDetails_MouseDown;
            textSizeUnit3.MouseMove += panelChargeDetails_MouseMove;
            textSizeUnit3.MouseUp += panelChargeDetails_MouseUp;
            // 
            // labelControl6
            // 
            labelControl6.Location = new System.Drawing.Point(6, 6);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new System.Drawing.Size(41, 13);
            labelControl6.TabIndex = 95;
            labelControl6.Text = "Size Unit";
            labelControl6.MouseDown += panelChargeDetails_MouseDown;
            labelControl6.MouseMove += panelChargeDetails_MouseMove;
            labelControl6.MouseUp += panelChargeDetails_MouseUp;
            // 
            // textSizeUnit2
            // 
            textSizeUnit2.EditValue = "0";
            textSizeUnit2.EnterMoveNextControl = true;
            textSizeUnit2.Location = new System.Drawing.Point(3, 41);
            textSizeUnit2.Name = "textSizeUnit2";
            textSizeUnit2.Properties.AllowMouseWheel = false;
            textSizeUnit2.Properties.Appearance.Options.UseTextOptions = true;
            textSizeUnit2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            textSizeUnit2.Properties.DisplayFormat.FormatString = "n0";
            textSizeUnit2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textSizeUnit2.Properties.EditFormat.FormatString = "n0";
            textSizeUnit2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textSizeUnit2.Properties.Mask.EditMask = "n0";
            textSizeUnit2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            textSizeUnit2.Size = new System.Drawing.Size(47, 20);
            textSizeUnit2.TabIndex = 94;
            textSizeUnit2.EditValueChanged += textSizeUnit1_EditValueChanged;
            textSizeUnit2.MouseDown += panelChargeDetails_MouseDown;
            textSizeUnit2.MouseMove += panelChargeDetails_MouseMove;
            textSizeUnit2.MouseUp += panelChargeDetails_MouseUp;
            // 
            // textSizeUnit1
            // 
            textSizeUnit1.EditValue = "0";
            textSizeUnit1.EnterMoveNextControl = true;
            textSizeUnit1.Location = new System.Drawing.Point(3, 22);
            textSizeUnit1.Name = "textSizeUnit1";
            textSizeUnit1.Properties.AllowMouseWheel = false;
            textSizeUnit1.Properties.Appearance.Options.UseTextOptions = true;
            textSizeUnit1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            textSizeUnit1.Properties.DisplayFormat.FormatString = "n0";
            textSizeUnit1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textSizeUnit1.Properties.EditFormat.FormatString = "n0";
            textSizeUnit1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textSizeUnit1.Properties.Mask.EditMask = "n0";
            textSizeUnit1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            textSizeUnit1.Size = new System.Drawing.Size(47, 20);
            textSizeUnit1.TabIndex = 93;
            textSizeUnit1.EditValueChanged += textSizeUnit1_EditValueChanged;
            textSizeUnit1.MouseDown += panelChargeDetails_MouseDown;
            textSizeUnit1.MouseMove += panelChargeDetails_MouseMove;
            textSizeUnit1.MouseUp += panelChargeDetails_MouseUp;
            // 
            // panelChargeDetails
            // 
            panelChargeDetails.BackColor = System.Drawing.Color.Transparent;
            panelChargeDetails.Controls.Add(panelDrawing);
            panelChargeDetails.Controls.Add(panelThresholds);
            panelChargeDetails.Controls.Add(panelConsumptionQuestions);
            panelChargeDetails.Controls.Add(panelGroupCharges);
            panelChargeDetails.Controls.Add(panelTieredCharges);
            panelChargeDetails.Controls.Add(panelGroupCover);
            panelChargeDetails.Controls.Add(barDockControlLeft);
            panelChargeDetails.Controls.Add(barDockControlRight);
            panelChargeDetails.Controls.Add(barDockControlBottom);
            panelChargeDetails.Controls.Add(barDockControlTop);
            panelChargeDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            panelChargeDetails.Location = new System.Drawing.Point(0, 0);
            panelChargeDetails.Name = "panelChargeDetails";
            panelChargeDetails.Size = new System.Drawing.Size(611, 335);
            panelChargeDetails.TabIndex = 0;
            panelChargeDetails.MouseClick += panelChargeDetails_MouseClick;
            panelChargeDetails.MouseDown += panelChargeDetails_MouseDown;
            panelChargeDetails.MouseMove += panelChargeDetails_MouseMove;
            panelChargeDetails.MouseUp += panelChargeDetails_MouseUp;
            // 
            // panelDrawing
            // 
            panelDrawing.Controls.Add(pictureBox1);
            panelDrawing.Location = new System.Drawing.Point(0, 101);
            panelDrawing.Name = "panelDrawing";
            panelDrawing.Size = new System.Drawing.Size(10, 223);
            panelDrawing.TabIndex = 12;
            panelDrawing.Visible = false;
            panelDrawing.Paint += panelDrawing_Paint;
            // 
            // pictureBox1
            // 
            pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox1.Location = new System.Drawing.Point(0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(10, 223);
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            pictureBox1.MouseClick += panelChargeDetails_MouseClick;
            pictureBox1.MouseUp += panelChargeDetails_MouseUp;
            // 
            // panelThresholds
            // 
            panelThresholds.Controls.Add(bevel2);
            panelThresholds.Controls.Add(panelThreshold1);
            panelThresholds.Location = new System.Drawing.Point(0, 67);
            panelThresholds.Name = "panelThresholds";
            panelThresholds.Size = new System.Drawing.Size(611, 34);
            panelThresholds.TabIndex = 2;
            panelThresholds.Visible = false;
            // 
            // bevel2
            // 
            bevel2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            bevel2.Appearance.BackColor = System.Drawing.Color.Transparent;
            bevel2.Appearance.Options.UseBackColor = true;
            bevel2.Location = new System.Drawing.Point(-2, 33);
            bevel2.Name = "bevel2";
            bevel2.ShowCaption = false;
            bevel2.Size = new System.Drawing.Size(625, 5);
            bevel2.TabIndex = 6;
            // 
            // panelThreshold1
            // 
            panelThreshold1.Controls.Add(_comboThresholdUnit1);
            panelThreshold1.Controls.Add(label4Threshold1);
            panelThreshold1.Controls.Add(label3Threshold1);
            panelThreshold1.Controls.Add(_editThreshold1);
            panelThreshold1.Controls.Add(labelThreshold2);
            panelThreshold1.Controls.Add(labelThreshold1);
            panelThreshold1.Controls.Add(_radioThreshold1);
            panelThreshold1.Location = new System.Drawing.Point(0, 3);
            panelThreshold1.Name = "panelThreshold1";
            panelThreshold1.Size = new System.Drawing.Size(611, 25);
            panelThreshold1.TabIndex = 5;
            // 
            // _comboThresholdUnit1
            // 
            _comboThresholdUnit1.Location = new System.Drawing.Point(63, 2);
            _comboThresholdUnit1.Name = "_comboThresholdUnit1";
            _comboThresholdUnit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            _comboThresholdUnit1.Properties.Items.AddRange(new object[] { "kWh", "kWh/kW" });
            _comboThresholdUnit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            _comboThresholdUnit1.Size = new System.Drawing.Size(68, 20);
            _comboThresholdUnit1.TabIndex = 21;
            _comboThresholdUnit1.SelectedIndexChanged += _comboThresholdUnit_SelectedIndexChanged;
            // 
            // label4Threshold1
            // 
            label4Threshold1.Enabled = false;
            label4Threshold1.Location = new System.Drawing.Point(549, 5);
            label4Threshold1.Name = "label4Threshold1";
            label4Threshold1.Size = new System.Drawing.Size(49, 13);
            label4Threshold1.TabIndex = 87;
            label4Threshold1.Text = "is reached";
            // 
            // label3Threshold1
            // 
            label3Threshold1.Enabled = false;
            label3Threshold1.Location = new System.Drawing.Point(503, 5);
            label3Threshold1.Name = "label3Threshold1";
            label3Threshold1.Size = new System.Drawing.Size(40, 13);
            label3Threshold1.TabIndex = 86;
            label3Threshold1.Text = "kWh/kW";
            // 
            // _editThreshold1
            // 
            _editThreshold1.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            _editThreshold1.Enabled = false;
            _editThreshold1.Location = new System.Drawing.Point(439, 2);
            _editThreshold1.Name = "_editThreshold1";
            _editThreshold1.Properties.Appearance.Options.UseTextOptions = true;
            _editThreshold1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            _editThreshold1.Properties.DisplayFormat.FormatString = "n0";
            _editThreshold1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            _editThreshold1.Properties.EditFormat.FormatString = "n0";
            _editThreshold1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            _editThreshold1.Properties.Mask.EditMask = "n0";
            _editThreshold1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            _editThreshold1.Size = new System.Drawing.Size(59, 20);
            _editThreshold1.TabIndex = 23;
            // 
            // labelThreshold2
            // 
            labelThreshold2.Location = new System.Drawing.Point(137, 5);
            labelThreshold2.Name = "labelThreshold2";
            labelThreshold2.Size = new System.Drawing.Size(54, 13);
            labelThreshold2.TabIndex = 84;
            labelThreshold2.Text = "tiers apply:";
            // 
            // labelThreshold1
            // 
            labelThreshold1.Location = new System.Drawing.Point(13, 5);
            labelThreshold1.Name = "labelThreshold1";
            labelThreshold1.Size = new System.Drawing.Size(45, 13);
            labelThreshold1.TabIndex = 81;
            labelThreshold1.Text = "Group 1's";
            // 
            // _radioThreshold1
            // 
            _radioThreshold1.Location = new System.Drawing.Point(191, 0);
            _radioThreshold1.Name = "_radioThreshold1";
            _radioThreshold1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            _radioThreshold1.Properties.Appearance.Options.UseBackColor = true;
            _radioThreshold1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            _radioThreshold1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] { new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "for all remaining kWh"), new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "until a threshold of") });
            _radioThreshold1.Size = new System.Drawing.Size(263, 22);
            _radioThreshold1.TabIndex = 22;
            _radioThreshold1.SelectedIndexChanged += _radioThreshold1_SelectedIndexChanged;
            // 
            // panelConsumptionQuestions
            // 
            panelConsumptionQuestions.Controls.Add(bevel1);
            panelConsumptionQuestions.Controls.Add(panelConsumptionQuestions2);
            panelConsumptionQuestions.Controls.Add(panelTiersOptions);
            panelConsumptionQuestions.Controls.Add(panelThresholdsOptions);
            panelConsumptionQuestions.Controls.Add(panelNoTieredCharge);
            panelConsumptionQuestions.Location = new System.Drawing.Point(0, 0);
            panelConsumptionQuestions.Name = "panelConsumptionQuestions";
            panelConsumptionQuestions.Size = new System.Drawing.Size(611, 87);
            panelConsumptionQuestions.TabIndex = 1;
            // 
            // bevel1
            // 
            bevel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            bevel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            bevel1.Appearance.Options.UseBackColor = true;
            bevel1.Location = new System.Drawing.Point(-2, 86);
            bevel1.Name = "bevel1";
            bevel1.ShowCaption = false;
            bevel1.Size = new System.Drawing.Size(625, 5);
            bevel1.TabIndex = 5;
            // 
            // panelConsumptionQuestions2
            // 
            panelConsumptionQuestions2.Controls.Add(panelDenominatorOptions);
            panelConsumptionQuestions2.Controls.Add(panelTierSizeUnit);
            panelConsumptionQuestions2.Location = new System.Drawing.Point(247, 0);
            panelConsumptionQuestions2.Name = "panelConsumptionQuestions2";
            panelConsumptionQuestions2.Size = new System.Drawing.Size(364, 82);
            panelConsumptionQuestions2.TabIndex = 2;
            panelConsumptionQuestions2.Visible = false;
            // 
            // panelDenominatorOptions
            // 
            panelDenominatorOptions.Controls.Add(_demandTouPeriod);
            panelDenominatorOptions.Controls.Add(labelControl7);
            panelDenominatorOptions.Controls.Add(_comboDenominator);
            panelDenominatorOptions.Controls.Add(labelControl2);
            panelDenominatorOptions.Enabled = false;
            panelDenominatorOptions.Location = new System.Drawing.Point(0, 34);
            panelDenominatorOptions.Name = "panelDenominatorOptions";
            panelDenominatorOptions.Size = new System.Drawing.Size(364, 48);
            panelDenominatorOptions.TabIndex = 3;
            // 
            // _demandTouPeriod
            // 
            _demandTouPeriod.Location = new System.Drawing.Point(222, 26);
            _demandTouPeriod.Name = "_demandTouPeriod";
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
        }
    }
}
