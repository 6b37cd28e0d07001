using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Image = System.Drawing.Image;
using Sytebex.Shell.Properties;
using Point = System.Drawing.Point;

namespace Sytebex.Shell.View
{
    public partial class RateView
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RateView));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject13 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject14 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject15 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject16 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject17 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject18 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject19 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject20 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject21 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject22 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject23 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject24 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject25 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject26 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject27 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject28 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject29 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject30 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject31 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject32 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject33 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject34 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject35 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject36 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject37 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject38 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject39 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject40 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject41 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject42 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject43 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject44 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject45 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject46 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject47 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject48 = new DevExpress.Utils.SerializableAppearanceObject();
            this._ratetabs = new DevExpress.XtraTab.XtraTabControl();
            this._rateOptionsTab = new DevExpress.XtraTab.XtraTabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.xtraTabControl5 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.panelChecks = new System.Windows.Forms.Panel();
            this._isEscalated = new DevExpress.XtraEditors.CheckEdit();
            this._isTaxed = new DevExpress.XtraEditors.CheckEdit();
            this.labelUtilityType = new DevExpress.XtraEditors.LabelControl();
            this._utilityProvider = new DevExpress.XtraEditors.TextEdit();
            this.labelUtilityName = new DevExpress.XtraEditors.LabelControl();
            this._utility = new DevExpress.XtraEditors.TextEdit();
            this.labelRateName = new DevExpress.XtraEditors.LabelControl();
            this._rateName = new DevExpress.XtraEditors.TextEdit();
            this._isComparedToMin = new DevExpress.XtraEditors.CheckEdit();
            this.labelRateType = new DevExpress.XtraEditors.LabelControl();
            this._rateType = new DevExpress.XtraEditors.ComboBoxEdit();
            this._rateDetails = new DevExpress.XtraTab.XtraTabPage();
            this.panelComplicatedRates = new System.Windows.Forms.Panel();
            this.xtraTabControl3 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this._rateItemsGrid = new DevExpress.XtraGrid.GridControl();
            this._rateItemsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._chargeDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this._typeOfCharge = new DevExpress.XtraGrid.Columns.GridColumn();
            this._IdColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel3 = new System.Windows.Forms.Panel();
            this._buttonCloneCharge = new DevExpress.XtraEditors.SimpleButton();
            this._buttonDeleteCharge = new DevExpress.XtraEditors.SimpleButton();
            this._buttonEditCharge = new DevExpress.XtraEditors.SimpleButton();
            this._buttonAddCharge = new DevExpress.XtraEditors.SimpleButton();
            this.panelSimpleRates = new System.Windows.Forms.Panel();
            this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.panelConsumption = new System.Windows.Forms.Panel();
            this._consumptionUnit = new DevExpress.XtraEditors.LabelControl();
            this._consumptionRate = new DevExpress.XtraEditors.TextEdit();
            this.labelConsumptionRate = new DevExpress.XtraEditors.LabelControl();
            this.panelDemand = new System.Windows.Forms.Panel();
            this._demandUnit = new DevExpress.XtraEditors.LabelControl();
            this.labelDemandRate = new DevExpress.XtraEditors.LabelControl();
            this._demandRate = new DevExpress.XtraEditors.TextEdit();
            this.panelMonthlyCharge = new System.Windows.Forms.Panel();
            this.labelProration = new DevExpress.XtraEditors.LabelControl();
            this.panelProration = new System.Windows.Forms.Panel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this._periodDeviation = new DevExpress.XtraEditors.TextEdit();
            this._prorateMonthlyCharges = new DevExpress.XtraEditors.CheckEdit();
            this.labelMonthlyCharge = new DevExpress.XtraEditors.LabelControl();
            this._monthlyCharge = new DevExpress.XtraEditors.TextEdit();
            this.panel2 = new System.Windows.Forms.Panel();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this._panelEffectiveDates = new DevExpress.XtraEditors.PanelControl();
            this._effectiveTo = new DevExpress.XtraEditors.DateEdit();
            this.labelEffectiveFrom = new DevExpress.XtraEditors.LabelControl();
            this._effectiveFrom = new DevExpress.XtraEditors.DateEdit();
            this.labelEfectiveTo = new DevExpress.XtraEditors.LabelControl();
            this.panelTax = new System.Windows.Forms.Panel();
            this._salesTax = new DevExpress.XtraEditors.TextEdit();
            this.labelSalesTax = new DevExpress.XtraEditors.LabelControl();
            this.panelEscalation = new System.Windows.Forms.Panel();
            this._annualEscalation = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelEscalation = new DevExpress.XtraEditors.LabelControl();
            this._escalationStart = new DevExpress.XtraEditors.DateEdit();
            this._rateSeasons = new DevExpress.XtraTab.XtraTabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.xtraTabControl4 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this._seasonToDay4 = new DevExpress.XtraEditors.TextEdit();
            this._seasonToDay3 = new DevExpress.XtraEditors.TextEdit();
            this._seasonToDay2 = new DevExpress.XtraEditors.TextEdit();
            this._seasonToDay1 = new DevExpress.XtraEditors.TextEdit();
            this._seasonFromDay4 = new DevExpress.XtraEditors.PopupContainerEdit();
            this._seasonFromDay3 = new DevExpress.XtraEditors.PopupContainerEdit();
            this._seasonFromDay2 = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popupDays = new DevExpress.XtraEditors.PopupContainerControl();
            this.gridDays = new DevExpress.XtraGrid.GridControl();
            this.gridViewDays = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._seasonFromDay1 = new DevExpress.XtraEditors.PopupContainerEdit();
            this._resetToDefault = new DevExpress.XtraEditors.SimpleButton();
            this._straddleSeasonsAction = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelDemandStraddleSeasons = new System.Windows.Forms.Label();
            this._seasonActive4 = new DevExpress.XtraEditors.CheckEdit();
            this._seasonActive3 = new DevExpress.XtraEditors.CheckEdit();
            this._seasonActive2 = new DevExpress.XtraEditors.CheckEdit();
            this._seasonActive1 = new DevExpress.XtraEditors.CheckEdit();
            this._seasonlabel1 = new DevExpress.XtraEditors.LabelControl();
            this._seasonlabel2 = new DevExpress.XtraEditors.LabelControl();
            this._seasonlabel3 = new DevExpress.XtraEditors.LabelControl();
            this._seasonlabel4 = new DevExpress.XtraEditors.LabelControl();
            this._seasonName4 = new DevExpress.XtraEditors.TextEdit();
            this._seasonToMonth4 = new DevExpress.XtraEditors.ComboBoxEdit();
            this._seasonFromMonth4 = new DevExpress.XtraEditors.ComboBoxEdit();
            this._seasonName3 = new DevExpress.XtraEditors.TextEdit();
            this._seasonToMonth3 = new DevExpress.XtraEditors.ComboBoxEdit();
            this._seasonFromMonth3 = new DevExpress.XtraEditors.ComboBoxEdit();
            this._seasonName2 = new DevExpress.XtraEditors.TextEdit();
            this._seasonToMonth2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this._seasonFromMonth2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this._seasonName1 = new DevExpress.XtraEditors.TextEdit();
            this._seasonToMonth1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this._seasonFromMonth1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelSeasonFrom = new System.Windows.Forms.Label();
            this.labelSeasonTo = new System.Windows.Forms.Label();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this._labelName = new DevExpress.XtraEditors.LabelControl();
            this.panelMain = new DevExpress.XtraEditors.GroupControl();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this._newConsumptionItem = new DevExpress.XtraBars.BarButtonItem();
            this.newDemandItem = new DevExpress.XtraBars.BarButtonItem();
            this.newPowerFactorItem = new DevExpress.XtraBars.BarButtonItem();
            this.newMaxMinMonthlyItem = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelName = new System.Windows.Forms.Panel();
            this.panelContainer = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this._ratetabs)).BeginInit();
            this._ratetabs.SuspendLayout();
            this._rateOptionsTab.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl5)).BeginInit();
            this.xtraTabControl5.SuspendLayout();
            this.xtraTabPage5.SuspendLayout();
            this.panelChecks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._isEscalated.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._isTaxed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._utilityProvider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._utility.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._rateName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._isComparedToMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._rateType.Properties)).BeginInit();
            this._rateDetails.SuspendLayout();
            this.panelComplicatedRates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl3)).BeginInit();
            this.xtraTabControl3.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._rateItemsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._rateItemsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.panel3.SuspendLayout();
            this.panelSimpleRates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).BeginInit();
            this.xtraTabControl2.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.panelConsumption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._consumptionRate.Properties)).BeginInit();
            this.panelDemand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._demandRate.Properties)).BeginInit();
            this.panelMonthlyCharge.SuspendLayout();
            this.panelProration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._periodDeviation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._prorateMonthlyCharges.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._monthlyCharge.Properties)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._panelEffectiveDates)).BeginInit();
            this._panelEffectiveDates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._effectiveTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._effectiveTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._effectiveFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._effectiveFrom.Properties)).BeginInit();
            this.panelTax.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._salesTax.Properties)).BeginInit();
            this.panelEscalation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._annualEscalation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._escalationStart.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._escalationStart.Properties)).BeginInit();
            this._rateSeasons.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl4)).BeginInit();
            this.xtraTabControl4.SuspendLayout();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._seasonToDay4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonToDay3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonToDay2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonToDay1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonFromDay4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonFromDay3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonFromDay2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupDays)).BeginInit();
            this.popupDays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonFromDay1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._straddleSeasonsAction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonActive4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonActive3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonActive2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonActive1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonName4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonToMonth4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonFromMonth4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonName3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonToMonth3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonFromMonth3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonName2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonToMonth2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonFromMonth2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonName1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonToMonth1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonFromMonth1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.panelName.SuspendLayout();
            this.panelContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // _ratetabs
            // 
            this._ratetabs.Appearance.BackColor = System.Drawing.Color.Transparent;
            this._ratetabs.Appearance.Options.UseBackColor = true;
            this._ratetabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ratetabs.Location = new System.Drawing.Point(7, 6);
            this._ratetabs.Name = "_ratetabs";
            this._ratetabs.SelectedTabPage = this._rateOptionsTab;
            this._ratetabs.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.True;
            this._ratetabs.Size = new System.Drawing.Size(573, 503);
            this._ratetabs.TabIndex = 8;
            this._ratetabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this._rateOptionsTab,
            this._rateDetails,
            this._rateSeasons});
            this._ratetabs.KeyDown += new System.Windows.Forms.KeyEventHandler(this._ratetabs_KeyDown);
            this._ratetabs.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.RateView_PreviewKeyDown);
            // 
            // _rateOptionsTab
            // 
            this._rateOptionsTab.Appearance.PageClient.BackColor = System.Drawing.SystemColors.ButtonFace;
            this._rateOptionsTab.Appearance.PageClient.Options.UseBackColor = true;
            this._rateOptionsTab.Controls.Add(this.panel1);
            this._rateOptionsTab.Name = "_rateOptionsTab";
            this._rateOptionsTab.Size = new System.Drawing.Size(567, 475);
            this._rateOptionsTab.Text = "Rate Options";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.xtraTabControl5);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10, 10, 7, 7);
            this.panel1.Size = new System.Drawing.Size(567, 475);
            this.panel1.TabIndex = 0;
            // 
            // xtraTabControl5
            // 
            this.xtraTabControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl5.Location = new System.Drawing.Point(10, 10);
            this.xtraTabControl5.Name = "xtraTabControl5";
            this.xtraTabControl5.SelectedTabPage = this.xtraTabPage5;
            this.xtraTabControl5.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl5.Size = new System.Drawing.Size(550, 458);
            this.xtraTabControl5.TabIndex = 68;
            this.xtraTabControl5.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage5});
            this.xtraTabControl5.TabStop = false;
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.panelChecks);
            this.xtraTabPage5.Controls.Add(this.labelUtilityType);
            this.xtraTabPage5.Controls.Add(this._utilityProvider);
            this.xtraTabPage5.Controls.Add(this.labelUtilityName);
            this.xtraTabPage5.Controls.Add(this._utility);
            this.xtraTabPage5.Controls.Add(this.labelRateName);
            this.xtraTabPage5.Controls.Add(this._rateName);
            this.xtraTabPage5.Controls.Add(this._isComparedToMin);
            this.xtraTabPage5.Controls.Add(this.labelRateType);
            this.xtraTabPage5.Controls.Add(this._rateType);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Size = new System.Drawing.Size(544, 452);
            this.xtraTabPage5.Text = "xtraTabPage5";
            // 
            // panelChecks
            // 
            this.panelChecks.Controls.Add(this._isEscalated);
            this.panelChecks.Controls.Add(this._isTaxed);
            this.panelChecks.Location = new System.Drawing.Point(71, 173);
            this.panelChecks.Name = "panelChecks";
            this.panelChecks.Size = new System.Drawing.Size(306, 50);
            this.panelChecks.TabIndex = 68;
            // 
            // _isEscalated
            // 
            this._isEscalated.Location = new System.Drawing.Point(2, 2);
            this._isEscalated.Name = "_isEscalated";
            this._isEscalated.Properties.Caption = "The rate is annually escalated";
            this._isEscalated.Size = new System.Drawing.Size(289, 19);
            this._isEscalated.TabIndex = 6;
            this._isEscalated.CheckedChanged += new System.EventHandler(this._isEscalated_CheckedChanged);
            // 
            // _isTaxed
            // 
            this._isTaxed.Location = new System.Drawing.Point(2, 27);
            this._isTaxed.Name = "_isTaxed";
            this._isTaxed.Properties.Caption = "The rate is taxed";
            this._isTaxed.Size = new System.Drawing.Size(147, 19);
            this._isTaxed.TabIndex = 7;
            this._isTaxed.CheckedChanged += new System.EventHandler(this._isTaxed_CheckedChanged);
            // 
            // labelUtilityType
            // 
            this.labelUtilityType.Location = new System.Drawing.Point(73, 33);
            this.labelUtilityType.Name = "labelUtilityType";
            this.labelUtilityType.Size = new System.Drawing.Size(27, 13);
            this.labelUtilityType.TabIndex = 57;
            this.labelUtilityType.Text = "Utility";
            // 
            // _utilityProvider
            // 
            this._utilityProvider.Location = new System.Drawing.Point(151, 56);
            this._utilityProvider.Name = "_utilityProvider";
            this._utilityProvider.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this._utilityProvider.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this._utilityProvider.Properties.EditValueChangedDelay = 700;
            this._utilityProvider.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this._utilityProvider.Properties.ReadOnly = true;
            this._utilityProvider.Size = new System.Drawing.Size(317, 20);
            this._utilityProvider.TabIndex = 2;
            // 
            // labelUtilityName
            // 
            this.labelUtilityName.Location = new System.Drawing.Point(73, 59);
            this.labelUtilityName.Name = "labelUtilityName";
            this.labelUtilityName.Size = new System.Drawing.Size(70, 13);
            this.labelUtilityName.TabIndex = 59;
            this.labelUtilityName.Text = "Utility Provider";
            // 
            // _utility
            // 
            this._utility.Location = new System.Drawing.Point(151, 30);
            this._utility.Name = "_utility";
            this._utility.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this._utility.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this._utility.Properties.EditValueChangedDelay = 700;
            this._utility.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this._utility.Properties.ReadOnly = true;
            this._utility.Size = new System.Drawing.Size(317, 20);
            this._utility.TabIndex = 1;
            // 
            // labelRateName
            // 
            this.labelRateName.Location = new System.Drawing.Point(73, 85);
            this.labelRateName.Name = "labelRateName";
            this.labelRateName.Size = new System.Drawing.Size(53, 13);
            this.labelRateName.TabIndex = 61;
            this.labelRateName.Text = "Rate Name";
            // 
            // _rateName
            // 
            this._rateName.Location = new System.Drawing.Point(151, 82);
            this._rateName.Name = "_rateName";
            this._rateName.Properties.EditValueChangedDelay = 700;
            this._rateName.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this._rateName.Size = new System.Drawing.Size(317, 20);
            this._rateName.TabIndex = 3;
            // 
            // _isComparedToMin
            // 
            this._isComparedToMin.Location = new System.Drawing.Point(73, 150);
            this._isComparedToMin.Name = "_isComparedToMin";
            this._isComparedToMin.Properties.Caption = "Compare this modeled rate to a contracted minimum rate";
            this._isComparedToMin.Size = new System.Drawing.Size(324, 19);
            this._isComparedToMin.TabIndex = 5;
            // 
            // labelRateType
            // 
            this.labelRateType.Location = new System.Drawing.Point(73, 114);
            this.labelRateType.Name = "labelRateType";
            this.labelRateType.Size = new System.Drawing.Size(50, 13);
            this.labelRateType.TabIndex = 67;
            this.labelRateType.Text = "Rate Type";
            // 
            // _rateType
            // 
            this._rateType.Location = new System.Drawing.Point(151, 111);
            this._rateType.Name = "_rateType";
            this._rateType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._rateType.Properties.Items.AddRange(new object[] {
            "Simple ($/kWh, $/kW, Monthly Charge)",
            "Complicated (many charge items of different types)"});
            this._rateType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._rateType.Size = new System.Drawing.Size(317, 20);
            this._rateType.TabIndex = 4;
            this._rateType.SelectedIndexChanged += new System.EventHandler(this._rateType_SelectedIndexChanged);
            // 
            // _rateDetails
            // 
            this._rateDetails.Controls.Add(this.panelComplicatedRates);
            this._rateDetails.Controls.Add(this.panelSimpleRates);
            this._rateDetails.Controls.Add(this.panel2);
            this._rateDetails.Name = "_rateDetails";
            this._rateDetails.Size = new System.Drawing.Size(567, 475);
            this._rateDetails.Text = "Rate Details";
            // 
            // panelComplicatedRates
            // 
            this.panelComplicatedRates.BackColor = System.Drawing.Color.Transparent;
            this.panelComplicatedRates.Controls.Add(this.xtraTabControl3);
            this.panelComplicatedRates.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelComplicatedRates.Location = new System.Drawing.Point(0, 268);
            this.panelComplicatedRates.Name = "panelComplicatedRates";
            this.panelComplicatedRates.Padding = new System.Windows.Forms.Padding(10, 5, 6, 6);
            this.panelComplicatedRates.Size = new System.Drawing.Size(567, 207);
            this.panelComplicatedRates.TabIndex = 78;
            this.panelComplicatedRates.Visible = false;
            // 
            // xtraTabControl3
            // 
            this.xtraTabControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl3.Location = new System.Drawing.Point(10, 5);
            this.xtraTabControl3.MultiLine = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl3.Name = "xtraTabControl3";
            this.xtraTabControl3.SelectedTabPage = this.xtraTabPage3;
            this.xtraTabControl3.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl3.Size = new System.Drawing.Size(551, 196);
            this.xtraTabControl3.TabIndex = 3;
            this.xtraTabControl3.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage3});
            this.xtraTabControl3.TabStop = false;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this._rateItemsGrid);
            this.xtraTabPage3.Controls.Add(this.panel3);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Padding = new System.Windows.Forms.Padding(7, 4, 7, 7);
            this.xtraTabPage3.Size = new System.Drawing.Size(545, 190);
            this.xtraTabPage3.Text = "xtraTabPage3";
            // 
            // _rateItemsGrid
            // 
            this._rateItemsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._rateItemsGrid.Location = new System.Drawing.Point(7, 33);
            this._rateItemsGrid.MainView = this._rateItemsGridView;
            this._rateItemsGrid.Name = "_rateItemsGrid";
            this._rateItemsGrid.Padding = new System.Windows.Forms.Padding(3);
            this._rateItemsGrid.Size = new System.Drawing.Size(531, 150);
            this._rateItemsGrid.TabIndex = 2;
            this._rateItemsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._rateItemsGridView,
            this.gridView1});
            this._rateItemsGrid.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this._ratetabs_KeyDown);
            this._rateItemsGrid.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.RateView_PreviewKeyDown);
            // 
            // _rateItemsGridView
            // 
            this._rateItemsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._chargeDescription,
            this._typeOfCharge,
            this._IdColumn});
            this._rateItemsGridView.GridControl = this._rateItemsGrid;
            this._rateItemsGridView.Name = "_rateItemsGridView";
            this._rateItemsGridView.OptionsBehavior.Editable = false;
            this._rateItemsGridView.OptionsBehavior.ReadOnly = true;
            this._rateItemsGridView.OptionsCustomization.AllowColumnMoving = false;
            this._rateItemsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this._rateItemsGridView.OptionsNavigation.UseTabKey = false;
            this._rateItemsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._rateItemsGridView.OptionsView.ShowGroupPanel = false;
            this._rateItemsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this._rateItemsGridView.OptionsView.ShowIndicator = false;
            this._rateItemsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this._rateItemsGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this._rateItemsGridView_FocusedRowChanged);
            this._rateItemsGridView.DoubleClick += new System.EventHandler(this._rateItemsGridView_DoubleClick);
            this._rateItemsGridView.DataSourceChanged += new System.EventHandler(this._rateItemsGridView_DataSourceChanged);
            // 
            // _chargeDescription
            // 
            this._chargeDescription.Caption = "Charge Items";
            this._chargeDescription.FieldName = "Description";
            this._chargeDescription.Name = "_chargeDescription";
            this._chargeDescription.OptionsColumn.AllowEdit = false;
            this._chargeDescription.OptionsColumn.AllowShowHide = false;
            this._chargeDescription.OptionsColumn.ReadOnly = true;
            this._chargeDescription.Visible = true;
            this._chargeDescription.VisibleIndex = 0;
            // 
            // _typeOfCharge
            // 
            this._typeOfCharge.Caption = "Type of Charge";
            this._typeOfCharge.FieldName = "ItemType";
            this._typeOfCharge.Name = "_typeOfCharge";
            this._typeOfCharge.OptionsColumn.AllowEdit = false;
            this._typeOfCharge.OptionsColumn.AllowShowHide = false;
            this._typeOfCharge.OptionsColumn.ReadOnly = true;
            // 
            // _IdColumn
            // 
            this._IdColumn.Caption = "Id";
            this._IdColumn.FieldName = "Id";
            this._IdColumn.Name = "_IdColumn";
            this._IdColumn.OptionsColumn.AllowShowHide = false;
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this._rateItemsGrid;
            this.gridView1.Name = "gridView1";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this._buttonCloneCharge);
            this.panel3.Controls.Add(this._buttonDeleteCharge);
            this.panel3.Controls.Add(this._buttonEditCharge);
            this.panel3.Controls.Add(this._buttonAddCharge);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(7, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(531, 29);
            this.panel3.TabIndex = 1;
            // 
            // _buttonCloneCharge
            // 
            this._buttonCloneCharge.Enabled = false;
            this._buttonCloneCharge.Image = ((System.Drawing.Image)(resources.GetObject("_buttonCloneCharge.Image")));
            this._buttonCloneCharge.Location = new System.Drawing.Point(274, 1);
            this._buttonCloneCharge.Name = "_buttonCloneCharge";
            this._buttonCloneCharge.Size = new System.Drawing.Size(80, 23);
            this._buttonCloneCharge.TabIndex = 4;
            this._buttonCloneCharge.Text = "Clone";
            this._buttonCloneCharge.Click += new System.EventHandler(this._buttonCloneCharge_Click);
            // 
            // _buttonDeleteCharge
            // 
            this._buttonDeleteCharge.Enabled = false;
            this._buttonDeleteCharge.Image = global::Sytebex.Shell.Properties.Resources.remove_16x16;
            this._buttonDeleteCharge.Location = new System.Drawing.Point(188, 1);
            this._buttonDeleteCharge.Name = "_buttonDeleteCharge";
            this._buttonDeleteCharge.Size = new System.Drawing.Size(80, 23);
            this._buttonDeleteCharge.TabIndex = 3;
            this._buttonDeleteCharge.Text = "Delete";
            this._buttonDeleteCharge.Click += new System.EventHandler(this._buttonDeleteCharge_Click);
            // 
            // _buttonEditCharge
            // 
            this._buttonEditCharge.Enabled = false;
            this._buttonEditCharge.Image = global::Sytebex.Shell.Properties.Resources.editname_16x16;
            this._buttonEditCharge.Location = new System.Drawing.Point(102, 1);
            this._buttonEditCharge.Name = "_buttonEditCharge";
            this._buttonEditCharge.Size = new System.Drawing.Size(80, 23);
            this._buttonEditCharge.TabIndex = 2;
            this._buttonEditCharge.Text = "Edit";
            this._buttonEditCharge.Click += new System.EventHandler(this._buttonEditCharge_Click);
            // 
            // _buttonAddCharge
            // 
            this._buttonAddCharge.Image = global::Sytebex.Shell.Properties.Resources.add_16x16;
            this._buttonAddCharge.Location = new System.Drawing.Point(2, 1);
            this._buttonAddCharge.Name = "_buttonAddCharge";
            this._buttonAddCharge.Size = new System.Drawing.Size(94, 23);
            this._buttonAddCharge.TabIndex = 1;
            this._buttonAddCharge.Text = "Add New...";
            this._buttonAddCharge.Click += new System.EventHandler(this._buttonAddCharge_Click);
            // 
            // panelSimpleRates
            // 
            this.panelSimpleRates.BackColor = System.Drawing.Color.Transparent;
            this.panelSimpleRates.Controls.Add(this.xtraTabControl2);
            this.panelSimpleRates.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSimpleRates.Location = new System.Drawing.Point(0, 115);
            this.panelSimpleRates.Name = "panelSimpleRates";
            this.panelSimpleRates.Padding = new System.Windows.Forms.Padding(10, 5, 6, 6);
            this.panelSimpleRates.Size = new System.Drawing.Size(567, 153);
            this.panelSimpleRates.TabIndex = 76;
            this.panelSimpleRates.Visible = false;
            // 
            // xtraTabControl2
            // 
            this.xtraTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl2.Location = new System.Drawing.Point(10, 5);
            this.xtraTabControl2.MultiLine = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPage2;
            this.xtraTabControl2.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl2.Size = new System.Drawing.Size(551, 142);
            this.xtraTabControl2.TabIndex = 2;
            this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage2});
            this.xtraTabControl2.TabStop = false;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.panelConsumption);
            this.xtraTabPage2.Controls.Add(this.panelDemand);
            this.xtraTabPage2.Controls.Add(this.panelMonthlyCharge);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(545, 136);
            this.xtraTabPage2.Text = "xtraTabPage2";
            // 
            // panelConsumption
            // 
            this.panelConsumption.Controls.Add(this._consumptionUnit);
            this.panelConsumption.Controls.Add(this._consumptionRate);
            this.panelConsumption.Controls.Add(this.labelConsumptionRate);
            this.panelConsumption.Location = new System.Drawing.Point(7, 26);
            this.panelConsumption.Name = "panelConsumption";
            this.panelConsumption.Size = new System.Drawing.Size(255, 25);
            this.panelConsumption.TabIndex = 1;
            // 
            // _consumptionUnit
            // 
            this._consumptionUnit.Location = new System.Drawing.Point(173, 5);
            this._consumptionUnit.Name = "_consumptionUnit";
            this._consumptionUnit.Size = new System.Drawing.Size(63, 13);
            this._consumptionUnit.TabIndex = 80;
            this._consumptionUnit.Text = "labelControl4";
            // 
            // _consumptionRate
            // 
            this._consumptionRate.EditValue = "";
            this._consumptionRate.Location = new System.Drawing.Point(98, 2);
            this._consumptionRate.Name = "_consumptionRate";
            this._consumptionRate.Properties.Appearance.Options.UseTextOptions = true;
            this._consumptionRate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._consumptionRate.Properties.DisplayFormat.FormatString = "$#,###,###,##0.00######";
            this._consumptionRate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._consumptionRate.Properties.Mask.EditMask = "#,###,###,##0.00######";
            this._consumptionRate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this._consumptionRate.Size = new System.Drawing.Size(71, 20);
            this._consumptionRate.TabIndex = 1;
            // 
            // labelConsumptionRate
            // 
            this.labelConsumptionRate.Location = new System.Drawing.Point(8, 5);
            this.labelConsumptionRate.Name = "labelConsumptionRate";
            this.labelConsumptionRate.Size = new System.Drawing.Size(85, 13);
            this.labelConsumptionRate.TabIndex = 79;
            this.labelConsumptionRate.Text = "Consumption rate";
            // 
            // panelDemand
            // 
            this.panelDemand.Controls.Add(this._demandUnit);
            this.panelDemand.Controls.Add(this.labelDemandRate);
            this.panelDemand.Controls.Add(this._demandRate);
            this.panelDemand.Location = new System.Drawing.Point(15, 53);
            this.panelDemand.Name = "panelDemand";
            this.panelDemand.Size = new System.Drawing.Size(247, 23);
            this.panelDemand.TabIndex = 2;
            // 
            // _demandUnit
            // 
            this._demandUnit.Location = new System.Drawing.Point(165, 4);
            this._demandUnit.Name = "_demandUnit";
            this._demandUnit.Size = new System.Drawing.Size(63, 13);
            this._demandUnit.TabIndex = 81;
            this._demandUnit.Text = "labelControl5";
            // 
            // labelDemandRate
            // 
            this.labelDemandRate.Location = new System.Drawing.Point(22, 4);
            this.labelDemandRate.Name = "labelDemandRate";
            this.labelDemandRate.Size = new System.Drawing.Size(62, 13);
            this.labelDemandRate.TabIndex = 80;
            this.labelDemandRate.Text = "Demand rate";
            // 
            // _demandRate
            // 
            this._demandRate.EditValue = "";
            this._demandRate.Location = new System.Drawing.Point(90, 1);
            this._demandRate.Name = "_demandRate";
            this._demandRate.Properties.Appearance.Options.UseTextOptions = true;
            this._demandRate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._demandRate.Properties.DisplayFormat.FormatString = "$#,###,###,##0.00########";
            this._demandRate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._demandRate.Properties.Mask.EditMask = "#,###,###,##0.00########";
            this._demandRate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this._demandRate.Size = new System.Drawing.Size(71, 20);
            this._demandRate.TabIndex = 3;
            // 
            // panelMonthlyCharge
            // 
            this.panelMonthlyCharge.Controls.Add(this.labelProration);
            this.panelMonthlyCharge.Controls.Add(this.panelProration);
            this.panelMonthlyCharge.Controls.Add(this._prorateMonthlyCharges);
            this.panelMonthlyCharge.Controls.Add(this.labelMonthlyCharge);
            this.panelMonthlyCharge.Controls.Add(this._monthlyCharge);
            this.panelMonthlyCharge.Location = new System.Drawing.Point(73, 14);
            this.panelMonthlyCharge.Name = "panelMonthlyCharge";
            this.panelMonthlyCharge.Size = new System.Drawing.Size(458, 96);
            this.panelMonthlyCharge.TabIndex = 3;
            // 
            // labelProration
            // 
            this.labelProration.Location = new System.Drawing.Point(14, 76);
            this.labelProration.Name = "labelProration";
            this.labelProration.Size = new System.Drawing.Size(402, 13);
            this.labelProration.TabIndex = 458;
            this.labelProration.Text = "Prorate monthly charge by days where bill period deviation exceeds threshold valu" +
    "e";
            // 
            // panelProration
            // 
            this.panelProration.Controls.Add(this.labelControl2);
            this.panelProration.Controls.Add(this._periodDeviation);
            this.panelProration.Location = new System.Drawing.Point(254, 47);
            this.panelProration.Name = "panelProration";
            this.panelProration.Size = new System.Drawing.Size(195, 22);
            this.panelProration.TabIndex = 2;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(3, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(159, 13);
            this.labelControl2.TabIndex = 456;
            this.labelControl2.Text = "Period deviation threshold (days)";
            // 
            // _periodDeviation
            // 
            this._periodDeviation.EditValue = "10";
            this._periodDeviation.Location = new System.Drawing.Point(165, 0);
            this._periodDeviation.Name = "_periodDeviation";
            this._periodDeviation.Properties.Appearance.Options.UseTextOptions = true;
            this._periodDeviation.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._periodDeviation.Size = new System.Drawing.Size(21, 20);
            this._periodDeviation.TabIndex = 7;
            // 
            // _prorateMonthlyCharges
            // 
            this._prorateMonthlyCharges.EditValue = true;
            this._prorateMonthlyCharges.Location = new System.Drawing.Point(421, 73);
            this._prorateMonthlyCharges.Name = "_prorateMonthlyCharges";
            this._prorateMonthlyCharges.Properties.Caption = "";
            this._prorateMonthlyCharges.Properties.FullFocusRect = true;
            this._prorateMonthlyCharges.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._prorateMonthlyCharges.Size = new System.Drawing.Size(19, 19);
            this._prorateMonthlyCharges.TabIndex = 3;
            this._prorateMonthlyCharges.CheckedChanged += new System.EventHandler(this._prorateMonthlyCharges_CheckedChanged);
            // 
            // labelMonthlyCharge
            // 
            this.labelMonthlyCharge.Location = new System.Drawing.Point(259, 21);
            this.labelMonthlyCharge.Name = "labelMonthlyCharge";
            this.labelMonthlyCharge.Size = new System.Drawing.Size(74, 13);
            this.labelMonthlyCharge.TabIndex = 81;
            this.labelMonthlyCharge.Text = "Monthly charge";
            // 
            // _monthlyCharge
            // 
            this._monthlyCharge.EditValue = "";
            this._monthlyCharge.Location = new System.Drawing.Point(342, 18);
            this._monthlyCharge.Name = "_monthlyCharge";
            this._monthlyCharge.Properties.DisplayFormat.FormatString = "$#,###,###,##0.00########";
            this._monthlyCharge.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._monthlyCharge.Properties.Mask.EditMask = "#,###,###,##0.00########";
            this._monthlyCharge.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this._monthlyCharge.Size = new System.Drawing.Size(98, 20);
            this._monthlyCharge.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.xtraTabControl1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(10, 10, 6, 2);
            this.panel2.Size = new System.Drawing.Size(567, 115);
            this.panel2.TabIndex = 0;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(10, 10);
            this.xtraTabControl1.MultiLine = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl1.Size = new System.Drawing.Size(551, 103);
            this.xtraTabControl1.TabIndex = 1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            this.xtraTabControl1.TabStop = false;
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this._panelEffectiveDates);
            this.xtraTabPage1.Controls.Add(this.panelTax);
            this.xtraTabPage1.Controls.Add(this.panelEscalation);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(545, 97);
            this.xtraTabPage1.Text = "xtraTabPage1";
            // 
            // _panelEffectiveDates
            // 
            this._panelEffectiveDates.Appearance.BackColor = System.Drawing.Color.Transparent;
            this._panelEffectiveDates.Appearance.Options.UseBackColor = true;
            this._panelEffectiveDates.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._panelEffectiveDates.Controls.Add(this._effectiveTo);
            this._panelEffectiveDates.Controls.Add(this.labelEffectiveFrom);
            this._panelEffectiveDates.Controls.Add(this._effectiveFrom);
            this._panelEffectiveDates.Controls.Add(this.labelEfectiveTo);
            this._panelEffectiveDates.Location = new System.Drawing.Point(7, 20);
            this._panelEffectiveDates.Name = "_panelEffectiveDates";
            this._panelEffectiveDates.Size = new System.Drawing.Size(181, 55);
            this._panelEffectiveDates.TabIndex = 76;
            // 
            // _effectiveTo
            // 
            this._effectiveTo.EditValue = null;
            this._effectiveTo.Location = new System.Drawing.Point(84, 31);
            this._effectiveTo.Name = "_effectiveTo";
            this._effectiveTo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this._effectiveTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._effectiveTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this._effectiveTo.Properties.CalendarTimeProperties.Mask.EditMask = "";
            this._effectiveTo.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = true;
            this._effectiveTo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this._effectiveTo.Properties.ShowMonthHeaders = false;
            this._effectiveTo.Properties.ShowMonthNavigationButtons = DevExpress.Utils.DefaultBoolean.False;
            this._effectiveTo.Properties.ShowToday = false;
            this._effectiveTo.Properties.ShowYearNavigationButtons = DevExpress.Utils.DefaultBoolean.False;
            this._effectiveTo.Size = new System.Drawing.Size(85, 20);
            this._effectiveTo.TabIndex = 2;
            this._effectiveTo.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this._effectiveDate_CustomDisplayText);
            // 
            // labelEffectiveFrom
            // 
            this.labelEffectiveFrom.Location = new System.Drawing.Point(8, 8);
            this.labelEffectiveFrom.Name = "labelEffectiveFrom";
            this.labelEffectiveFrom.Size = new System.Drawing.Size(70, 13);
            this.labelEffectiveFrom.TabIndex = 74;
            this.labelEffectiveFrom.Text = "Effective From";
            // 
            // _effectiveFrom
            // 
            this._effectiveFrom.EditValue = null;
            this._effectiveFrom.Location = new System.Drawing.Point(84, 5);
            this._effectiveFrom.Name = "_effectiveFrom";
            this._effectiveFrom.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this._effectiveFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._effectiveFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this._effectiveFrom.Properties.CalendarTimeProperties.Mask.EditMask = "";
            this._effectiveFrom.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = true;
            this._effectiveFrom.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this._effectiveFrom.Properties.ShowMonthHeaders = false;
            this._effectiveFrom.Properties.ShowMonthNavigationButtons = DevExpress.Utils.DefaultBoolean.False;
            this._effectiveFrom.Properties.ShowToday = false;
            this._effectiveFrom.Properties.ShowYearNavigationButtons = DevExpress.Utils.DefaultBoolean.False;
            this._effectiveFrom.Size = new System.Drawing.Size(85, 20);
            this._effectiveFrom.TabIndex = 1;
            this._effectiveFrom.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this._effectiveDate_CustomDisplayText);
            // 
            // labelEfectiveTo
            // 
            this.labelEfectiveTo.Location = new System.Drawing.Point(20, 34);
            this.labelEfectiveTo.Name = "labelEfectiveTo";
            this.labelEfectiveTo.Size = new System.Drawing.Size(58, 13);
            this.labelEfectiveTo.TabIndex = 75;
            this.labelEfectiveTo.Text = "Effective To";
            // 
            // panelTax
            // 
            this.panelTax.Controls.Add(this._salesTax);
            this.panelTax.Controls.Add(this.labelSalesTax);
            this.panelTax.Enabled = false;
            this.panelTax.Location = new System.Drawing.Point(387, 24);
            this.panelTax.Name = "panelTax";
            this.panelTax.Size = new System.Drawing.Size(144, 23);
            this.panelTax.TabIndex = 4;
            // 
            // _salesTax
            // 
            this._salesTax.EditValue = "";
            this._salesTax.Location = new System.Drawing.Point(56, 1);
            this._salesTax.Name = "_salesTax";
            this._salesTax.Properties.DisplayFormat.FormatString = "p2";
            this._salesTax.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._salesTax.Properties.EditFormat.FormatString = "p2";
            this._salesTax.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._salesTax.Properties.Mask.EditMask = "p2";
            this._salesTax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this._salesTax.Size = new System.Drawing.Size(85, 20);
            this._salesTax.TabIndex = 3;
            this._salesTax.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this._salesTax_CustomDisplayText);
            // 
            // labelSalesTax
            // 
            this.labelSalesTax.Location = new System.Drawing.Point(4, 4);
            this.labelSalesTax.Name = "labelSalesTax";
            this.labelSalesTax.Size = new System.Drawing.Size(46, 13);
            this.labelSalesTax.TabIndex = 76;
            this.labelSalesTax.Text = "Sales Tax";
            // 
            // panelEscalation
            // 
            this.panelEscalation.Controls.Add(this._annualEscalation);
            this.panelEscalation.Controls.Add(this.labelControl3);
            this.panelEscalation.Controls.Add(this.labelEscalation);
            this.panelEscalation.Controls.Add(this._escalationStart);
            this.panelEscalation.Enabled = false;
            this.panelEscalation.Location = new System.Drawing.Point(188, 21);
            this.panelEscalation.Name = "panelEscalation";
            this.panelEscalation.Size = new System.Drawing.Size(189, 55);
            this.panelEscalation.TabIndex = 3;
            // 
            // _annualEscalation
            // 
            this._annualEscalation.EditValue = "";
            this._annualEscalation.Location = new System.Drawing.Point(101, 4);
            this._annualEscalation.Name = "_annualEscalation";
            this._annualEscalation.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this._annualEscalation.Properties.DisplayFormat.FormatString = "p";
            this._annualEscalation.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._annualEscalation.Properties.EditFormat.FormatString = "p";
            this._annualEscalation.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._annualEscalation.Properties.Mask.EditMask = "p";
            this._annualEscalation.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this._annualEscalation.Size = new System.Drawing.Size(85, 20);
            this._annualEscalation.TabIndex = 4;
            this._annualEscalation.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this._annualEscalation_CustomDisplayText);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(3, 33);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(92, 13);
            this.labelControl3.TabIndex = 79;
            this.labelControl3.Text = "1st Escalation Date";
            // 
            // labelEscalation
            // 
            this.labelEscalation.Location = new System.Drawing.Point(11, 7);
            this.labelEscalation.Name = "labelEscalation";
            this.labelEscalation.Size = new System.Drawing.Size(84, 13);
            this.labelEscalation.TabIndex = 77;
            this.labelEscalation.Text = "Annual Escalation";
            // 
            // _escalationStart
            // 
            this._escalationStart.EditValue = null;
            this._escalationStart.Location = new System.Drawing.Point(101, 30);
            this._escalationStart.Name = "_escalationStart";
            this._escalationStart.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this._escalationStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._escalationStart.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this._escalationStart.Properties.CalendarTimeProperties.Mask.EditMask = "";
            this._escalationStart.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = true;
            this._escalationStart.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this._escalationStart.Properties.ShowMonthHeaders = false;
            this._escalationStart.Properties.ShowMonthNavigationButtons = DevExpress.Utils.DefaultBoolean.False;
            this._escalationStart.Properties.ShowToday = false;
            this._escalationStart.Properties.ShowYearNavigationButtons = DevExpress.Utils.DefaultBoolean.False;
            this._escalationStart.Size = new System.Drawing.Size(85, 20);
            this._escalationStart.TabIndex = 5;
            this._escalationStart.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this._annualEscalation_CustomDisplayText);
            // 
            // _rateSeasons
            // 
            this._rateSeasons.Controls.Add(this.panel4);
            this._rateSeasons.Name = "_rateSeasons";
            this._rateSeasons.Size = new System.Drawing.Size(567, 475);
            this._rateSeasons.Text = "Rate Seasons";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.xtraTabControl4);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(10, 10, 6, 6);
            this.panel4.Size = new System.Drawing.Size(567, 475);
            this.panel4.TabIndex = 1;
            // 
            // xtraTabControl4
            // 
            this.xtraTabControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl4.Location = new System.Drawing.Point(10, 10);
            this.xtraTabControl4.MultiLine = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl4.Name = "xtraTabControl4";
            this.xtraTabControl4.SelectedTabPage = this.xtraTabPage4;
            this.xtraTabControl4.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl4.Size = new System.Drawing.Size(551, 459);
            this.xtraTabControl4.TabIndex = 113;
            this.xtraTabControl4.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage4});
            this.xtraTabControl4.TabStop = false;
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this._seasonToDay4);
            this.xtraTabPage4.Controls.Add(this._seasonToDay3);
            this.xtraTabPage4.Controls.Add(this._seasonToDay2);
            this.xtraTabPage4.Controls.Add(this._seasonToDay1);
            this.xtraTabPage4.Controls.Add(this._seasonFromDay4);
            this.xtraTabPage4.Controls.Add(this._seasonFromDay3);
            this.xtraTabPage4.Controls.Add(this._seasonFromDay2);
            this.xtraTabPage4.Controls.Add(this.popupDays);
            this.xtraTabPage4.Controls.Add(this._seasonFromDay1);
            this.xtraTabPage4.Controls.Add(this._resetToDefault);
            this.xtraTabPage4.Controls.Add(this._straddleSeasonsAction);
            this.xtraTabPage4.Controls.Add(this.labelDemandStraddleSeasons);
            this.xtraTabPage4.Controls.Add(this._seasonActive4);
            this.xtraTabPage4.Controls.Add(this._seasonActive3);
            this.xtraTabPage4.Controls.Add(this._seasonActive2);
            this.xtraTabPage4.Controls.Add(this._seasonActive1);
            this.xtraTabPage4.Controls.Add(this._seasonlabel1);
            this.xtraTabPage4.Controls.Add(this._seasonlabel2);
            this.xtraTabPage4.Controls.Add(this._seasonlabel3);
            this.xtraTabPage4.Controls.Add(this._seasonlabel4);
            this.xtraTabPage4.Controls.Add(this._seasonName4);
            this.xtraTabPage4.Controls.Add(this._seasonToMonth4);
            this.xtraTabPage4.Controls.Add(this._seasonFromMonth4);
            this.xtraTabPage4.Controls.Add(this._seasonName3);
            this.xtraTabPage4.Controls.Add(this._seasonToMonth3);
            this.xtraTabPage4.Controls.Add(this._seasonFromMonth3);
            this.xtraTabPage4.Controls.Add(this._seasonName2);
            this.xtraTabPage4.Controls.Add(this._seasonToMonth2);
            this.xtraTabPage4.Controls.Add(this._seasonFromMonth2);
            this.xtraTabPage4.Controls.Add(this._seasonName1);
            this.xtraTabPage4.Controls.Add(this._seasonToMonth1);
            this.xtraTabPage4.Controls.Add(this._seasonFromMonth1);
            this.xtraTabPage4.Controls.Add(this.labelSeasonFrom);
            this.xtraTabPage4.Controls.Add(this.labelSeasonTo);
            this.xtraTabPage4.Controls.Add(this.labelControl1);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(545, 453);
            this.xtraTabPage4.Text = "xtraTabPage4";
            // 
            // _seasonToDay4
            // 
            this._seasonToDay4.Enabled = false;
            this._seasonToDay4.Location = new System.Drawing.Point(481, 132);
            this._seasonToDay4.Name = "_seasonToDay4";
            this._seasonToDay4.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this._seasonToDay4.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this._seasonToDay4.Properties.ReadOnly = true;
            this._seasonToDay4.Size = new System.Drawing.Size(32, 20);
            this._seasonToDay4.TabIndex = 24;
            this._seasonToDay4.TabStop = false;
            // 
            // _seasonToDay3
            // 
            this._seasonToDay3.Enabled = false;
            this._seasonToDay3.Location = new System.Drawing.Point(373, 132);
            this._seasonToDay3.Name = "_seasonToDay3";
            this._seasonToDay3.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this._seasonToDay3.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this._seasonToDay3.Properties.ReadOnly = true;
            this._seasonToDay3.Size = new System.Drawing.Size(32, 20);
            this._seasonToDay3.TabIndex = 18;
            this._seasonToDay3.TabStop = false;
            // 
            // _seasonToDay2
            // 
            this._seasonToDay2.Enabled = false;
            this._seasonToDay2.Location = new System.Drawing.Point(265, 132);
            this._seasonToDay2.Name = "_seasonToDay2";
            this._seasonToDay2.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this._seasonToDay2.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this._seasonToDay2.Properties.ReadOnly = true;
            this._seasonToDay2.Size = new System.Drawing.Size(32, 20);
            this._seasonToDay2.TabIndex = 12;
            this._seasonToDay2.TabStop = false;
            // 
            // _seasonToDay1
            // 
            this._seasonToDay1.Location = new System.Drawing.Point(157, 132);
            this._seasonToDay1.Name = "_seasonToDay1";
            this._seasonToDay1.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this._seasonToDay1.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this._seasonToDay1.Properties.ReadOnly = true;
            this._seasonToDay1.Size = new System.Drawing.Size(32, 20);
            this._seasonToDay1.TabIndex = 6;
            this._seasonToDay1.TabStop = false;
            // 
            // _seasonFromDay4
            // 
            this._seasonFromDay4.Enabled = false;
            this._seasonFromDay4.Location = new System.Drawing.Point(481, 106);
            this._seasonFromDay4.Name = "_seasonFromDay4";
            this._seasonFromDay4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, true)});
            this._seasonFromDay4.Properties.Mask.EditMask = "##";
            this._seasonFromDay4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this._seasonFromDay4.Properties.PopupSizeable = false;
            this._seasonFromDay4.Properties.ShowPopupCloseButton = false;
            this._seasonFromDay4.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this._seasonFromDay4.Properties.ValidateOnEnterKey = true;
            this._seasonFromDay4.Size = new System.Drawing.Size(32, 20);
            this._seasonFromDay4.TabIndex = 22;
            this._seasonFromDay4.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(this._seasonFromDay_QueryResultValue);
            this._seasonFromDay4.Popup += new System.EventHandler(this._seasonFromDay_Popup);
            this._seasonFromDay4.QueryPopUp += new System.ComponentModel.CancelEventHandler(this._seasonFromDay_QueryPopUp);
            this._seasonFromDay4.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this._seasonFromDay_CloseUp);
            this._seasonFromDay4.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this._seasonFromDay_Closed);
            this._seasonFromDay4.Click += new System.EventHandler(this._seasonFrom_Click);
            this._seasonFromDay4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessTabKey);
            this._seasonFromDay4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._seasonControl_PreviewKeyDown);
            this._seasonFromDay4.Validating += new System.ComponentModel.CancelEventHandler(this._seasonFromDay_Validating);
            this._seasonFromDay4.Validated += new System.EventHandler(this._seasonFrom_Validated);
            // 
            // _seasonFromDay3
            // 
            this._seasonFromDay3.Enabled = false;
            this._seasonFromDay3.Location = new System.Drawing.Point(373, 106);
            this._seasonFromDay3.Name = "_seasonFromDay3";
            this._seasonFromDay3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", null, null, true)});
            this._seasonFromDay3.Properties.Mask.EditMask = "##";
            this._seasonFromDay3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this._seasonFromDay3.Properties.PopupSizeable = false;
            this._seasonFromDay3.Properties.ShowPopupCloseButton = false;
            this._seasonFromDay3.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this._seasonFromDay3.Properties.ValidateOnEnterKey = true;
            this._seasonFromDay3.Size = new System.Drawing.Size(32, 20);
            this._seasonFromDay3.TabIndex = 16;
            this._seasonFromDay3.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(this._seasonFromDay_QueryResultValue);
            this._seasonFromDay3.Popup += new System.EventHandler(this._seasonFromDay_Popup);
            this._seasonFromDay3.QueryPopUp += new System.ComponentModel.CancelEventHandler(this._seasonFromDay_QueryPopUp);
            this._seasonFromDay3.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this._seasonFromDay_CloseUp);
            this._seasonFromDay3.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this._seasonFromDay_Closed);
            this._seasonFromDay3.Click += new System.EventHandler(this._seasonFrom_Click);
            this._seasonFromDay3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessTabKey);
            this._seasonFromDay3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._seasonControl_PreviewKeyDown);
            this._seasonFromDay3.Validating += new System.ComponentModel.CancelEventHandler(this._seasonFromDay_Validating);
            this._seasonFromDay3.Validated += new System.EventHandler(this._seasonFrom_Validated);
            // 
            // _seasonFromDay2
            // 
            this._seasonFromDay2.Enabled = false;
            this._seasonFromDay2.Location = new System.Drawing.Point(265, 106);
            this._seasonFromDay2.Name = "_seasonFromDay2";
            this._seasonFromDay2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, "", null, null, true)});
            this._seasonFromDay2.Properties.Mask.EditMask = "##";
            this._seasonFromDay2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this._seasonFromDay2.Properties.PopupSizeable = false;
            this._seasonFromDay2.Properties.ShowPopupCloseButton = false;
            this._seasonFromDay2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this._seasonFromDay2.Properties.ValidateOnEnterKey = true;
            this._seasonFromDay2.Size = new System.Drawing.Size(32, 20);
            this._seasonFromDay2.TabIndex = 10;
            this._seasonFromDay2.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(this._seasonFromDay_QueryResultValue);
            this._seasonFromDay2.Popup += new System.EventHandler(this._seasonFromDay_Popup);
            this._seasonFromDay2.QueryPopUp += new System.ComponentModel.CancelEventHandler(this._seasonFromDay_QueryPopUp);
            this._seasonFromDay2.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this._seasonFromDay_CloseUp);
            this._seasonFromDay2.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this._seasonFromDay_Closed);
            this._seasonFromDay2.Click += new System.EventHandler(this._seasonFrom_Click);
            this._seasonFromDay2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessTabKey);
            this._seasonFromDay2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._seasonControl_PreviewKeyDown);
            this._seasonFromDay2.Validating += new System.ComponentModel.CancelEventHandler(this._seasonFromDay_Validating);
            this._seasonFromDay2.Validated += new System.EventHandler(this._seasonFrom_Validated);
            // 
            // popupDays
            // 
            this.popupDays.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.popupDays.Appearance.Options.UseBackColor = true;
            this.popupDays.Controls.Add(this.gridDays);
            this.popupDays.Location = new System.Drawing.Point(12, 236);
            this.popupDays.Name = "popupDays";
            this.popupDays.Size = new System.Drawing.Size(198, 124);
            this.popupDays.TabIndex = 455;
            // 
            // gridDays
            // 
            this.gridDays.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridDays.Location = new System.Drawing.Point(2, 2);
            this.gridDays.MainView = this.gridViewDays;
            this.gridDays.Name = "gridDays";
            this.gridDays.Size = new System.Drawing.Size(194, 120);
            this.gridDays.TabIndex = 0;
            this.gridDays.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDays});
            this.gridDays.SizeChanged += new System.EventHandler(this.gridDays_SizeChanged);
            // 
            // gridViewDays
            // 
            this.gridViewDays.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewDays.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridViewDays.GridControl = this.gridDays;
            this.gridViewDays.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.gridViewDays.Name = "gridViewDays";
            this.gridViewDays.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewDays.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewDays.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewDays.OptionsBehavior.AllowPartialGroups = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewDays.OptionsBehavior.Editable = false;
            this.gridViewDays.OptionsBehavior.ReadOnly = true;
            this.gridViewDays.OptionsBehavior.SmartVertScrollBar = false;
            this.gridViewDays.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewDays.OptionsCustomization.AllowColumnResizing = false;
            this.gridViewDays.OptionsCustomization.AllowFilter = false;
            this.gridViewDays.OptionsCustomization.AllowGroup = false;
            this.gridViewDays.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewDays.OptionsCustomization.AllowSort = false;
            this.gridViewDays.OptionsFind.AllowFindPanel = false;
            this.gridViewDays.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewDays.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewDays.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewDays.OptionsView.ColumnAutoWidth = false;
            this.gridViewDays.OptionsView.ShowColumnHeaders = false;
            this.gridViewDays.OptionsView.ShowDetailButtons = false;
            this.gridViewDays.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewDays.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewDays.OptionsView.ShowGroupPanel = false;
            this.gridViewDays.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewDays.OptionsView.ShowIndicator = false;
            this.gridViewDays.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewDays.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewDays.RowHeight = 20;
            this.gridViewDays.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.gridViewDays.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.gridViewDays.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridViewDays_RowCellClick);
            this.gridViewDays.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewDays_CustomDrawCell);
            this.gridViewDays.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewDays_KeyDown);
            this.gridViewDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridViewDays_KeyPress);
            this.gridViewDays.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewDays_MouseDown);
            // 
            // _seasonFromDay1
            // 
            this._seasonFromDay1.Location = new System.Drawing.Point(157, 106);
            this._seasonFromDay1.Name = "_seasonFromDay1";
            this._seasonFromDay1.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this._seasonFromDay1.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this._seasonFromDay1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject13, serializableAppearanceObject14, serializableAppearanceObject15, serializableAppearanceObject16, "", null, null, true)});
            this._seasonFromDay1.Properties.Mask.EditMask = "##";
            this._seasonFromDay1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this._seasonFromDay1.Properties.PopupControl = this.popupDays;
            this._seasonFromDay1.Properties.PopupSizeable = false;
            this._seasonFromDay1.Properties.ReadOnly = true;
            this._seasonFromDay1.Properties.ShowPopupCloseButton = false;
            this._seasonFromDay1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this._seasonFromDay1.Properties.ValidateOnEnterKey = true;
            this._seasonFromDay1.Size = new System.Drawing.Size(32, 20);
            this._seasonFromDay1.TabIndex = 4;
            this._seasonFromDay1.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(this._seasonFromDay_QueryResultValue);
            this._seasonFromDay1.Popup += new System.EventHandler(this._seasonFromDay_Popup);
            this._seasonFromDay1.QueryPopUp += new System.ComponentModel.CancelEventHandler(this._seasonFromDay_QueryPopUp);
            this._seasonFromDay1.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this._seasonFromDay_CloseUp);
            this._seasonFromDay1.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this._seasonFromDay_Closed);
            this._seasonFromDay1.Click += new System.EventHandler(this._seasonFrom_Click);
            this._seasonFromDay1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessTabKey);
            this._seasonFromDay1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._seasonControl_PreviewKeyDown);
            this._seasonFromDay1.Validating += new System.ComponentModel.CancelEventHandler(this._seasonFromDay_Validating);
            this._seasonFromDay1.Validated += new System.EventHandler(this._seasonFrom_Validated);
            // 
            // _resetToDefault
            // 
            this._resetToDefault.Location = new System.Drawing.Point(403, 183);
            this._resetToDefault.Name = "_resetToDefault";
            this._resetToDefault.Size = new System.Drawing.Size(110, 23);
            this._resetToDefault.TabIndex = 26;
            this._resetToDefault.Text = "&Reset to default";
            this._resetToDefault.Click += new System.EventHandler(this._resetToDefault_Click);
            this._resetToDefault.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessTabKey);
            this._resetToDefault.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._seasonControl_PreviewKeyDown);
            // 
            // _straddleSeasonsAction
            // 
            this._straddleSeasonsAction.Location = new System.Drawing.Point(244, 186);
            this._straddleSeasonsAction.Name = "_straddleSeasonsAction";
            this._straddleSeasonsAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._straddleSeasonsAction.Properties.Items.AddRange(new object[] {
            "Prorate",
            "Bill based on read date"});
            this._straddleSeasonsAction.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._straddleSeasonsAction.Size = new System.Drawing.Size(127, 20);
            this._straddleSeasonsAction.TabIndex = 25;
            this._straddleSeasonsAction.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._seasonControl_PreviewKeyDown);
            this._straddleSeasonsAction.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessTabKey);
            // 
            // labelDemandStraddleSeasons
            // 
            this.labelDemandStraddleSeasons.AccessibleDescription = "";
            this.labelDemandStraddleSeasons.AutoSize = true;
            this.labelDemandStraddleSeasons.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDemandStraddleSeasons.Location = new System.Drawing.Point(22, 189);
            this.labelDemandStraddleSeasons.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelDemandStraddleSeasons.Name = "labelDemandStraddleSeasons";
            this.labelDemandStraddleSeasons.Size = new System.Drawing.Size(218, 13);
            this.labelDemandStraddleSeasons.TabIndex = 453;
            this.labelDemandStraddleSeasons.Text = "What to do with Bills that Straddle Seasons?";
            this.labelDemandStraddleSeasons.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // _seasonActive4
            // 
            this._seasonActive4.Location = new System.Drawing.Point(456, 28);
            this._seasonActive4.Name = "_seasonActive4";
            this._seasonActive4.Properties.Caption = "";
            this._seasonActive4.Properties.FullFocusRect = true;
            this._seasonActive4.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._seasonActive4.Size = new System.Drawing.Size(21, 19);
            this._seasonActive4.TabIndex = 19;
            this._seasonActive4.CheckedChanged += new System.EventHandler(this._seasonActive_CheckedChanged);
            this._seasonActive4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessTabKey);
            this._seasonActive4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._seasonControl_PreviewKeyDown);
            // 
            // _seasonActive3
            // 
            this._seasonActive3.Location = new System.Drawing.Point(348, 28);
            this._seasonActive3.Name = "_seasonActive3";
            this._seasonActive3.Properties.Caption = "";
            this._seasonActive3.Properties.FullFocusRect = true;
            this._seasonActive3.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._seasonActive3.Size = new System.Drawing.Size(21, 19);
            this._seasonActive3.TabIndex = 13;
            this._seasonActive3.CheckedChanged += new System.EventHandler(this._seasonActive_CheckedChanged);
            this._seasonActive3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessTabKey);
            this._seasonActive3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._seasonControl_PreviewKeyDown);
            // 
            // _seasonActive2
            // 
            this._seasonActive2.Location = new System.Drawing.Point(240, 28);
            this._seasonActive2.Name = "_seasonActive2";
            this._seasonActive2.Properties.Caption = "";
            this._seasonActive2.Properties.FullFocusRect = true;
            this._seasonActive2.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._seasonActive2.Size = new System.Drawing.Size(21, 19);
            this._seasonActive2.TabIndex = 7;
            this._seasonActive2.CheckedChanged += new System.EventHandler(this._seasonActive_CheckedChanged);
            this._seasonActive2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessTabKey);
            this._seasonActive2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._seasonControl_PreviewKeyDown);
            // 
            // _seasonActive1
            // 
            this._seasonActive1.EditValue = true;
            this._seasonActive1.Location = new System.Drawing.Point(132, 28);
            this._seasonActive1.Name = "_seasonActive1";
            this._seasonActive1.Properties.Caption = "";
            this._seasonActive1.Properties.FullFocusRect = true;
            this._seasonActive1.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._seasonActive1.Properties.ReadOnly = true;
            this._seasonActive1.Size = new System.Drawing.Size(21, 19);
            this._seasonActive1.TabIndex = 1;
            // 
            // _seasonlabel1
            // 
            this._seasonlabel1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._seasonlabel1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._seasonlabel1.Location = new System.Drawing.Point(96, 53);
            this._seasonlabel1.Name = "_seasonlabel1";
            this._seasonlabel1.Size = new System.Drawing.Size(93, 18);
            this._seasonlabel1.TabIndex = 448;
            this._seasonlabel1.Text = "Season 1";
            this._seasonlabel1.ToolTip = "Double click to edit";
            // 
            // _seasonlabel2
            // 
            this._seasonlabel2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._seasonlabel2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._seasonlabel2.Enabled = false;
            this._seasonlabel2.Location = new System.Drawing.Point(204, 53);
            this._seasonlabel2.Name = "_seasonlabel2";
            this._seasonlabel2.Size = new System.Drawing.Size(93, 18);
            this._seasonlabel2.TabIndex = 449;
            this._seasonlabel2.Text = "Season 2";
            this._seasonlabel2.ToolTip = "Double click to edit";
            // 
            // _seasonlabel3
            // 
            this._seasonlabel3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._seasonlabel3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._seasonlabel3.Enabled = false;
            this._seasonlabel3.Location = new System.Drawing.Point(312, 53);
            this._seasonlabel3.Name = "_seasonlabel3";
            this._seasonlabel3.Size = new System.Drawing.Size(93, 18);
            this._seasonlabel3.TabIndex = 450;
            this._seasonlabel3.Text = "Season 3";
            this._seasonlabel3.ToolTip = "Double click to edit";
            // 
            // _seasonlabel4
            // 
            this._seasonlabel4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._seasonlabel4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._seasonlabel4.Enabled = false;
            this._seasonlabel4.Location = new System.Drawing.Point(420, 53);
            this._seasonlabel4.Name = "_seasonlabel4";
            this._seasonlabel4.Size = new System.Drawing.Size(93, 18);
            this._seasonlabel4.TabIndex = 451;
            this._seasonlabel4.Text = "Season 4";
            this._seasonlabel4.ToolTip = "Double click to edit";
            // 
            // _seasonName4
            // 
            this._seasonName4.Enabled = false;
            this._seasonName4.Location = new System.Drawing.Point(420, 80);
            this._seasonName4.Name = "_seasonName4";
            this._seasonName4.Size = new System.Drawing.Size(93, 20);
            this._seasonName4.TabIndex = 20;
            this._seasonName4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessTabKey);
            this._seasonName4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._seasonControl_PreviewKeyDown);
            // 
            // _seasonToMonth4
            // 
            this._seasonToMonth4.Enabled = false;
            this._seasonToMonth4.Location = new System.Drawing.Point(420, 132);
            this._seasonToMonth4.Name = "_seasonToMonth4";
            this._seasonToMonth4.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this._seasonToMonth4.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this._seasonToMonth4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject17, serializableAppearanceObject18, serializableAppearanceObject19, serializableAppearanceObject20, "", null, null, true)});
            this._seasonToMonth4.Properties.DropDownRows = 12;
            this._seasonToMonth4.Properties.ImmediatePopup = true;
            this._seasonToMonth4.Properties.Items.AddRange(new object[] {
            "January",
            "February",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December"});
            this._seasonToMonth4.Properties.ReadOnly = true;
            this._seasonToMonth4.Properties.ValidateOnEnterKey = true;
            this._seasonToMonth4.Size = new System.Drawing.Size(62, 20);
            this._seasonToMonth4.TabIndex = 23;
            this._seasonToMonth4.TabStop = false;
            this._seasonToMonth4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessTabKey);
            this._seasonToMonth4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._seasonControl_PreviewKeyDown);
            // 
            // _seasonFromMonth4
            // 
            this._seasonFromMonth4.Enabled = false;
            this._seasonFromMonth4.Location = new System.Drawing.Point(420, 106);
            this._seasonFromMonth4.Name = "_seasonFromMonth4";
            this._seasonFromMonth4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject21, serializableAppearanceObject22, serializableAppearanceObject23, serializableAppearanceObject24, "", null, null, true)});
            this._seasonFromMonth4.Properties.DropDownRows = 12;
            this._seasonFromMonth4.Properties.ImmediatePopup = true;
            this._seasonFromMonth4.Properties.Items.AddRange(new object[] {
            "January",
            "February",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December"});
            this._seasonFromMonth4.Properties.ValidateOnEnterKey = true;
            this._seasonFromMonth4.Size = new System.Drawing.Size(62, 20);
            this._seasonFromMonth4.TabIndex = 21;
            this._seasonFromMonth4.SelectedIndexChanged += new System.EventHandler(this._seasonFromMonth_SelectedIndexChanged);
            this._seasonFromMonth4.Click += new System.EventHandler(this._seasonFrom_Click);
            this._seasonFromMonth4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessTabKey);
            this._seasonFromMonth4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._seasonControl_PreviewKeyDown);
            this._seasonFromMonth4.Validating += new System.ComponentModel.CancelEventHandler(this._seasonMonth_Validating);
            this._seasonFromMonth4.Validated += new System.EventHandler(this._seasonFrom_Validated);
            // 
            // _seasonName3
            // 
            this._seasonName3.Enabled = false;
            this._seasonName3.Location = new System.Drawing.Point(312, 80);
            this._seasonName3.Name = "_seasonName3";
            this._seasonName3.Size = new System.Drawing.Size(93, 20);
            this._seasonName3.TabIndex = 14;
            this._seasonName3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessTabKey);
            this._seasonName3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._seasonControl_PreviewKeyDown);
            // 
            // _seasonToMonth3
            // 
            this._seasonToMonth3.Enabled = false;
            this._seasonToMonth3.Location = new System.Drawing.Point(312, 132);
            this._seasonToMonth3.Name = "_seasonToMonth3";
            this._seasonToMonth3.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this._seasonToMonth3.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this._seasonToMonth3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject25, serializableAppearanceObject26, serializableAppearanceObject27, serializableAppearanceObject28, "", null, null, true)});
            this._seasonToMonth3.Properties.DropDownRows = 12;
            this._seasonToMonth3.Properties.ImmediatePopup = true;
            this._seasonToMonth3.Properties.Items.AddRange(new object[] {
            "January",
            "February",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December"});
            this._seasonToMonth3.Properties.ReadOnly = true;
            this._seasonToMonth3.Properties.ValidateOnEnterKey = true;
            this._seasonToMonth3.Size = new System.Drawing.Size(62, 20);
            this._seasonToMonth3.TabIndex = 17;
            this._seasonToMonth3.TabStop = false;
            this._seasonToMonth3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessTabKey);
            this._seasonToMonth3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._seasonControl_PreviewKeyDown);
            // 
            // _seasonFromMonth3
            // 
            this._seasonFromMonth3.Enabled = false;
            this._seasonFromMonth3.Location = new System.Drawing.Point(312, 106);
            this._seasonFromMonth3.Name = "_seasonFromMonth3";
            this._seasonFromMonth3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject29, serializableAppearanceObject30, serializableAppearanceObject31, serializableAppearanceObject32, "", null, null, true)});
            this._seasonFromMonth3.Properties.DropDownRows = 12;
            this._seasonFromMonth3.Properties.ImmediatePopup = true;
            this._seasonFromMonth3.Properties.Items.AddRange(new object[] {
            "January",
            "February",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December"});
            this._seasonFromMonth3.Properties.ValidateOnEnterKey = true;
            this._seasonFromMonth3.Size = new System.Drawing.Size(62, 20);
            this._seasonFromMonth3.TabIndex = 15;
            this._seasonFromMonth3.SelectedIndexChanged += new System.EventHandler(this._seasonFromMonth_SelectedIndexChanged);
            this._seasonFromMonth3.Click += new System.EventHandler(this._seasonFrom_Click);
            this._seasonFromMonth3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessTabKey);
            this._seasonFromMonth3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._seasonControl_PreviewKeyDown);
            this._seasonFromMonth3.Validating += new System.ComponentModel.CancelEventHandler(this._seasonMonth_Validating);
            this._seasonFromMonth3.Validated += new System.EventHandler(this._seasonFrom_Validated);
            // 
            // _seasonName2
            // 
            this._seasonName2.Enabled = false;
            this._seasonName2.Location = new System.Drawing.Point(204, 80);
            this._seasonName2.Name = "_seasonName2";
            this._seasonName2.Size = new System.Drawing.Size(93, 20);
            this._seasonName2.TabIndex = 8;
            this._seasonName2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessTabKey);
            this._seasonName2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._seasonControl_PreviewKeyDown);
            // 
            // _seasonToMonth2
            // 
            this._seasonToMonth2.Enabled = false;
            this._seasonToMonth2.Location = new System.Drawing.Point(204, 132);
            this._seasonToMonth2.Name = "_seasonToMonth2";
            this._seasonToMonth2.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this._seasonToMonth2.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this._seasonToMonth2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject33, serializableAppearanceObject34, serializableAppearanceObject35, serializableAppearanceObject36, "", null, null, true)});
            this._seasonToMonth2.Properties.DropDownRows = 12;
            this._seasonToMonth2.Properties.ImmediatePopup = true;
            this._seasonToMonth2.Properties.Items.AddRange(new object[] {
            "January",
            "February",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December"});
            this._seasonToMonth2.Properties.ReadOnly = true;
            this._seasonToMonth2.Properties.ValidateOnEnterKey = true;
            this._seasonToMonth2.Size = new System.Drawing.Size(62, 20);
            this._seasonToMonth2.TabIndex = 11;
            this._seasonToMonth2.TabStop = false;
            this._seasonToMonth2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessTabKey);
            this._seasonToMonth2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._seasonControl_PreviewKeyDown);
            // 
            // _seasonFromMonth2
            // 
            this._seasonFromMonth2.Enabled = false;
            this._seasonFromMonth2.Location = new System.Drawing.Point(204, 106);
            this._seasonFromMonth2.Name = "_seasonFromMonth2";
            this._seasonFromMonth2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject37, serializableAppearanceObject38, serializableAppearanceObject39, serializableAppearanceObject40, "", null, null, true)});
            this._seasonFromMonth2.Properties.DropDownRows = 12;
            this._seasonFromMonth2.Properties.ImmediatePopup = true;
            this._seasonFromMonth2.Properties.Items.AddRange(new object[] {
            "January",
            "February",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December"});
            this._seasonFromMonth2.Properties.ValidateOnEnterKey = true;
            this._seasonFromMonth2.Size = new System.Drawing.Size(62, 20);
            this._seasonFromMonth2.TabIndex = 9;
            this._seasonFromMonth2.SelectedIndexChanged += new System.EventHandler(this._seasonFromMonth_SelectedIndexChanged);
            this._seasonFromMonth2.Click += new System.EventHandler(this._seasonFrom_Click);
            this._seasonFromMonth2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessTabKey);
            this._seasonFromMonth2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._seasonControl_PreviewKeyDown);
            this._seasonFromMonth2.Validating += new System.ComponentModel.CancelEventHandler(this._seasonMonth_Validating);
            this._seasonFromMonth2.Validated += new System.EventHandler(this._seasonFrom_Validated);
            // 
            // _seasonName1
            // 
            this._seasonName1.Location = new System.Drawing.Point(96, 80);
            this._seasonName1.Name = "_seasonName1";
            this._seasonName1.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this._seasonName1.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this._seasonName1.Properties.ReadOnly = true;
            this._seasonName1.Size = new System.Drawing.Size(93, 20);
            this._seasonName1.TabIndex = 2;
            this._seasonName1.TabStop = false;
            this._seasonName1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessTabKey);
            this._seasonName1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._seasonControl_PreviewKeyDown);
            // 
            // _seasonToMonth1
            // 
            this._seasonToMonth1.Location = new System.Drawing.Point(96, 132);
            this._seasonToMonth1.Name = "_seasonToMonth1";
            this._seasonToMonth1.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this._seasonToMonth1.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this._seasonToMonth1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject41, serializableAppearanceObject42, serializableAppearanceObject43, serializableAppearanceObject44, "", null, null, true)});
            this._seasonToMonth1.Properties.DropDownRows = 12;
            this._seasonToMonth1.Properties.ImmediatePopup = true;
            this._seasonToMonth1.Properties.Items.AddRange(new object[] {
            "January",
            "February",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December"});
            this._seasonToMonth1.Properties.ReadOnly = true;
            this._seasonToMonth1.Properties.ValidateOnEnterKey = true;
            this._seasonToMonth1.Size = new System.Drawing.Size(62, 20);
            this._seasonToMonth1.TabIndex = 5;
            this._seasonToMonth1.TabStop = false;
            this._seasonToMonth1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessTabKey);
            this._seasonToMonth1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._seasonControl_PreviewKeyDown);
            // 
            // _seasonFromMonth1
            // 
            this._seasonFromMonth1.Location = new System.Drawing.Point(96, 106);
            this._seasonFromMonth1.Name = "_seasonFromMonth1";
            this._seasonFromMonth1.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this._seasonFromMonth1.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this._seasonFromMonth1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject45, serializableAppearanceObject46, serializableAppearanceObject47, serializableAppearanceObject48, "", null, null, true)});
            this._seasonFromMonth1.Properties.DropDownRows = 12;
            this._seasonFromMonth1.Properties.ImmediatePopup = true;
            this._seasonFromMonth1.Properties.Items.AddRange(new object[] {
            "January",
            "February",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December"});
            this._seasonFromMonth1.Properties.ReadOnly = true;
            this._seasonFromMonth1.Properties.ValidateOnEnterKey = true;
            this._seasonFromMonth1.Size = new System.Drawing.Size(62, 20);
            this._seasonFromMonth1.TabIndex = 3;
            this._seasonFromMonth1.TabStop = false;
            this._seasonFromMonth1.SelectedIndexChanged += new System.EventHandler(this._seasonFromMonth_SelectedIndexChanged);
            this._seasonFromMonth1.Click += new System.EventHandler(this._seasonFrom_Click);
            this._seasonFromMonth1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessTabKey);
            this._seasonFromMonth1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._seasonControl_PreviewKeyDown);
            this._seasonFromMonth1.Validating += new System.ComponentModel.CancelEventHandler(this._seasonMonth_Validating);
            this._seasonFromMonth1.Validated += new System.EventHandler(this._seasonFrom_Validated);
            // 
            // labelSeasonFrom
            // 
            this.labelSeasonFrom.AutoSize = true;
            this.labelSeasonFrom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelSeasonFrom.Location = new System.Drawing.Point(22, 109);
            this.labelSeasonFrom.Name = "labelSeasonFrom";
            this.labelSeasonFrom.Size = new System.Drawing.Size(69, 13);
            this.labelSeasonFrom.TabIndex = 107;
            this.labelSeasonFrom.Text = "Season Start";
            // 
            // labelSeasonTo
            // 
            this.labelSeasonTo.AutoSize = true;
            this.labelSeasonTo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelSeasonTo.Location = new System.Drawing.Point(22, 135);
            this.labelSeasonTo.Name = "labelSeasonTo";
            this.labelSeasonTo.Size = new System.Drawing.Size(63, 13);
            this.labelSeasonTo.TabIndex = 108;
            this.labelSeasonTo.Text = "Season End";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(22, 83);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(65, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Season Name";
            // 
            // _labelName
            // 
            this._labelName.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this._labelName.Location = new System.Drawing.Point(9, 9);
            this._labelName.Name = "_labelName";
            this._labelName.Size = new System.Drawing.Size(31, 16);
            this._labelName.TabIndex = 16;
            this._labelName.Text = "Rate";
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this._ratetabs);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMain.Location = new System.Drawing.Point(0, 31);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(5, 4, 1, 1);
            this.panelMain.ShowCaption = false;
            this.panelMain.Size = new System.Drawing.Size(583, 512);
            this.panelMain.TabIndex = 17;
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._newConsumptionItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.newDemandItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.newPowerFactorItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.newMaxMinMonthlyItem)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // _newConsumptionItem
            // 
            this._newConsumptionItem.Caption = "Consumption Item";
            this._newConsumptionItem.Id = 0;
            this._newConsumptionItem.Name = "_newConsumptionItem";
            this._newConsumptionItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._newConsumptionItem_ItemClick);
            // 
            // newDemandItem
            // 
            this.newDemandItem.Caption = "Demand Item";
            this.newDemandItem.Id = 1;
            this.newDemandItem.Name = "newDemandItem";
            this.newDemandItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newDemandItem_ItemClick);
            // 
            // newPowerFactorItem
            // 
            this.newPowerFactorItem.Caption = "Power Factor Item";
            this.newPowerFactorItem.Id = 2;
            this.newPowerFactorItem.Name = "newPowerFactorItem";
            this.newPowerFactorItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newPowerFactorItem_ItemClick);
            // 
            // newMaxMinMonthlyItem
            // 
            this.newMaxMinMonthlyItem.Caption = "Max-Min-Monthly Item";
            this.newMaxMinMonthlyItem.Id = 3;
            this.newMaxMinMonthlyItem.Name = "newMaxMinMonthlyItem";
            this.newMaxMinMonthlyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newMaxMinMonthlyItem_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._newConsumptionItem,
            this.newDemandItem,
            this.newPowerFactorItem,
            this.newMaxMinMonthlyItem});
            this.barManager1.MaxItemId = 4;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(590, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 548);
            this.barDockControlBottom.Size = new System.Drawing.Size(590, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 548);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(590, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 548);
            // 
            // panelName
            // 
            this.panelName.Controls.Add(this._labelName);
            this.panelName.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelName.Location = new System.Drawing.Point(0, 0);
            this.panelName.Name = "panelName";
            this.panelName.Size = new System.Drawing.Size(583, 31);
            this.panelName.TabIndex = 22;
            // 
            // panelContainer
            // 
            this.panelContainer.Controls.Add(this.panelMain);
            this.panelContainer.Controls.Add(this.panelName);
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelContainer.Location = new System.Drawing.Point(0, 0);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(583, 548);
            this.panelContainer.TabIndex = 23;
            // 
            // RateView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelContainer);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "RateView";
            this.Size = new System.Drawing.Size(590, 548);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.RateView_PreviewKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this._ratetabs)).EndInit();
            this._ratetabs.ResumeLayout(false);
            this._rateOptionsTab.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl5)).EndInit();
            this.xtraTabControl5.ResumeLayout(false);
            this.xtraTabPage5.ResumeLayout(false);
            this.xtraTabPage5.PerformLayout();
            this.panelChecks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._isEscalated.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._isTaxed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._utilityProvider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._utility.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._rateName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._isComparedToMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._rateType.Properties)).EndInit();
            this._rateDetails.ResumeLayout(false);
            this.panelComplicatedRates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl3)).EndInit();
            this.xtraTabControl3.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._rateItemsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._rateItemsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panelSimpleRates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).EndInit();
            this.xtraTabControl2.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.panelConsumption.ResumeLayout(false);
            this.panelConsumption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._consumptionRate.Properties)).EndInit();
            this.panelDemand.ResumeLayout(false);
            this.panelDemand.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._demandRate.Properties)).EndInit();
            this.panelMonthlyCharge.ResumeLayout(false);
            this.panelMonthlyCharge.PerformLayout();
            this.panelProration.ResumeLayout(false);
            this.panelProration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._periodDeviation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._prorateMonthlyCharges.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._monthlyCharge.Properties)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._panelEffectiveDates)).EndInit();
            this._panelEffectiveDates.ResumeLayout(false);
            this._panelEffectiveDates.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._effectiveTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._effectiveTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._effectiveFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._effectiveFrom.Properties)).EndInit();
            this.panelTax.ResumeLayout(false);
            this.panelTax.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._salesTax.Properties)).EndInit();
            this.panelEscalation.ResumeLayout(false);
            this.panelEscalation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._annualEscalation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._escalationStart.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._escalationStart.Properties)).EndInit();
            this._rateSeasons.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl4)).EndInit();
            this.xtraTabControl4.ResumeLayout(false);
            this.xtraTabPage4.ResumeLayout(false);
            this.xtraTabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._seasonToDay4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonToDay3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonToDay2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonToDay1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonFromDay4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonFromDay3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonFromDay2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupDays)).EndInit();
            this.popupDays.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonFromDay1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._straddleSeasonsAction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonActive4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonActive3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonActive2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonActive1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonName4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonToMonth4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonFromMonth4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonName3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonToMonth3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonFromMonth3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonName2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonToMonth2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonFromMonth2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonName1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonToMonth1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seasonFromMonth1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.panelName.ResumeLayout(false);
            this.panelName.PerformLayout();
            this.panelContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
