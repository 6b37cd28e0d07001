using System;
using System.ComponentModel;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using Normevex.Utilities;
using CyriRel.UI.Controls;

namespace Sytebex.Shell.View
{
    partial class SettingsView : BaseView
    {
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SettingsView));
            var serializableAppearanceObject1 = new SerializableAppearanceObject();
            var serializableAppearanceObject2 = new SerializableAppearanceObject();
            var serializableAppearanceObject3 = new SerializableAppearanceObject();
            var serializableAppearanceObject4 = new SerializableAppearanceObject();
            var serializableAppearanceObject5 = new SerializableAppearanceObject();
            var serializableAppearanceObject6 = new SerializableAppearanceObject();
            var serializableAppearanceObject7 = new SerializableAppearanceObject();
            var serializableAppearanceObject8 = new SerializableAppearanceObject();
            var serializableAppearanceObject9 = new SerializableAppearanceObject();
            var serializableAppearanceObject10 = new SerializableAppearanceObject();
            var serializableAppearanceObject11 = new SerializableAppearanceObject();
            var serializableAppearanceObject12 = new SerializableAppearanceObject();
            var serializableAppearanceObject13 = new SerializableAppearanceObject();
            var serializableAppearanceObject14 = new SerializableAppearanceObject();
            var serializableAppearanceObject15 = new SerializableAppearanceObject();
            var serializableAppearanceObject16 = new SerializableAppearanceObject();
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            xtraTabControlProjSettings = new DevExpress.XtraTab.XtraTabControl();
            xtabPageGeneral = new DevExpress.XtraTab.XtraTabPage();
            groupControl9 = new DevExpress.XtraEditors.GroupControl();
            panel9 = new System.Windows.Forms.Panel();
            _target2Multiplier = new DevExpress.XtraEditors.TextEdit();
            labelControl27 = new DevExpress.XtraEditors.LabelControl();
            _target2Name = new DevExpress.XtraEditors.TextEdit();
            labelControl25 = new DevExpress.XtraEditors.LabelControl();
            _target1Name = new DevExpress.XtraEditors.TextEdit();
            labelControl22 = new DevExpress.XtraEditors.LabelControl();
            _EnableMultipleTargets = new DevExpress.XtraEditors.CheckEdit();
            radioGroup15 = new DevExpress.XtraEditors.RadioGroup();
            groupControl8 = new DevExpress.XtraEditors.GroupControl();
            panel5 = new System.Windows.Forms.Panel();
            labelControl14 = new DevExpress.XtraEditors.LabelControl();
            radioGroupModificationMeasuresSortType = new DevExpress.XtraEditors.RadioGroup();
            radioGroup11 = new DevExpress.XtraEditors.RadioGroup();
            groupControl7 = new DevExpress.XtraEditors.GroupControl();
            txtCurrencyCode = new DevExpress.XtraEditors.TextEdit();
            txtCurrencySymbol = new DevExpress.XtraEditors.TextEdit();
            labelControl13 = new DevExpress.XtraEditors.LabelControl();
            labelControl12 = new DevExpress.XtraEditors.LabelControl();
            labelControl11 = new DevExpress.XtraEditors.LabelControl();
            cbCurrencyName = new DevExpress.XtraEditors.ComboBoxEdit();
            radioGroup10 = new DevExpress.XtraEditors.RadioGroup();
            groupControl6 = new DevExpress.XtraEditors.GroupControl();
            panel4 = new System.Windows.Forms.Panel();
            labelControl7 = new DevExpress.XtraEditors.LabelControl();
            radioGroupWeatherRegisterOpeningPosition = new DevExpress.XtraEditors.RadioGroup();
            radioGroup9 = new DevExpress.XtraEditors.RadioGroup();
            groupControl5 = new DevExpress.XtraEditors.GroupControl();
            panel3 = new System.Windows.Forms.Panel();
            chk_EnableLastModified = new DevExpress.XtraEditors.CheckEdit();
            radioGroup8 = new DevExpress.XtraEditors.RadioGroup();
            groupControl4 = new DevExpress.XtraEditors.GroupControl();
            chk_TreeViewDisplayGraphicMarks = new DevExpress.XtraEditors.CheckEdit();
            chk_TuningViewDisplayGraphicMarks = new DevExpress.XtraEditors.CheckEdit();
            labelControlStartingMonth = new DevExpress.XtraEditors.LabelControl();
            lookUpEditStartingMonth = new DevExpress.XtraEditors.LookUpEdit();
            chk_ZeroNMBE = new DevExpress.XtraEditors.CheckEdit();
            chk_MaxDeltaTDemand = new DevExpress.XtraEditors.CheckEdit();
            radioGroup3 = new DevExpress.XtraEditors.RadioGroup();
            gc_BillCutoffDates = new DevExpress.XtraEditors.GroupControl();
            panel2 = new System.Windows.Forms.Panel();
            lbl_CutOff3 = new DevExpress.XtraEditors.LabelControl();
            se_CutOffDays = new DevExpress.XtraEditors.SpinEdit();
            chk_CutOffEnd = new DevExpress.XtraEditors.CheckEdit();
            chk_CutOffStart = new DevExpress.XtraEditors.CheckEdit();
            btn_SetAutomaticCutoff = new DevExpress.XtraEditors.SimpleButton();
            btn_SetManualCutoff = new DevExpress.XtraEditors.SimpleButton();
            radioGroup2 = new DevExpress.XtraEditors.RadioGroup();
            groupControl3 = new DevExpress.XtraEditors.GroupControl();
            panel1 = new System.Windows.Forms.Panel();
            labelControl10 = new DevExpress.XtraEditors.LabelControl();
            chk_ReportingMonthReadOnly = new DevExpress.XtraEditors.CheckEdit();
            chk_ShowPeriodStartDates = new DevExpress.XtraEditors.CheckEdit();
            radioGroupBillRegisterOpeningPosition = new DevExpress.XtraEditors.RadioGroup();
            radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            groupControlBaseline = new DevExpress.XtraEditors.GroupControl();
            radioGroupBaseline = new DevExpress.XtraEditors.RadioGroup();
            radioGroup5 = new DevExpress.XtraEditors.RadioGroup();
            groupControlUnits = new DevExpress.XtraEditors.GroupControl();
            radioGroupUnits = new DevExpress.XtraEditors.RadioGroup();
            radioGroup4 = new DevExpress.XtraEditors.RadioGroup();
            groupControlNormalizationType = new DevExpress.XtraEditors.GroupControl();
            radioGroupNormalizationType = new DevExpress.XtraEditors.RadioGroup();
            radioGroup6 = new DevExpress.XtraEditors.RadioGroup();
            xtabPageSecurity = new DevExpress.XtraTab.XtraTabPage();
            panelPasswordResetBanner = new DevExpress.XtraEditors.PanelControl();
            labelControl21 = new DevExpress.XtraEditors.LabelControl();
            pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            labelControl26 = new DevExpress.XtraEditors.LabelControl();
            panelSecurityControls = new System.Windows.Forms.Panel();
            chkEnableSecurity = new DevExpress.XtraEditors.CheckEdit();
            grpAudit = new DevExpress.XtraEditors.GroupControl();
            gridSecurityAudit = new DevExpress.XtraGrid.GridControl();
            gridViewSecurityAudit = new DevExpress.XtraGrid.Views.Grid.GridView();
            gcAtUtc = new DevExpress.XtraGrid.Columns.GridColumn();
            gcAction = new DevExpress.XtraGrid.Columns.GridColumn();
            gcDetails = new DevExpress.XtraGrid.Columns.GridColumn();
            grpSecurityOperatorLevel = new DevExpress.XtraEditors.GroupControl();
            lcOperatorStrength = new DevExpress.XtraEditors.LabelControl();
            lcOperatorVerdict = new DevExpress.XtraEditors.LabelControl();
            pbOperatorStrength = new DevExpress.XtraEditors.ProgressBarControl();
            peConfirmPwd2Err = new DevExpress.XtraEditors.PictureEdit();
            peNewPwd2Err = new DevExpress.XtraEditors.PictureEdit();
            peConfirmPwd2OK = new DevExpress.XtraEditors.PictureEdit();
            peNewPwd2OK = new DevExpress.XtraEditors.PictureEdit();
            beConfirmPwdOperator = new DevExpress.XtraEditors.ButtonEdit();
            bePwdOperator = new DevExpress.XtraEditors.ButtonEdit();
            labelControl15 = new DevExpress.XtraEditors.LabelControl();
            labelControl16 = new DevExpress.XtraEditors.LabelControl();
            labelControl20 = new DevExpress.XtraEditors.LabelControl();
            radioGroup13 = new DevExpress.XtraEditors.RadioGroup();
            panel7 = new System.Windows.Forms.Panel();
            lblOperatorStatus = new DevExpress.XtraEditors.LabelControl();
            grpRecovery = new DevExpress.XtraEditors.GroupControl();
            labelControl24 = new DevExpress.XtraEditors.LabelControl();
            sbEnterVerificationCode = new DevExpress.XtraEditors.SimpleButton();
            sbSendVerificationCode = new DevExpress.XtraEditors.SimpleButton();
            teAdminEmail = new DevExpress.XtraEditors.TextEdit();
            labelControl23 = new DevExpress.XtraEditors.LabelControl();
            peNotVerified = new DevExpress.XtraEditors.PictureEdit();
            peVerified = new DevExpress.XtraEditors.PictureEdit();
            radioGroup12 = new DevExpress.XtraEditors.RadioGroup();
            panel8 = new System.Windows.Forms.Panel();
            lblEmailStatus = new DevExpress.XtraEditors.LabelControl();
            grpSecurityAdminLevel = new DevExpress.XtraEditors.GroupControl();
            lcAdminStrength = new DevExpress.XtraEditors.LabelControl();
            lcAdminVerdict = new DevExpress.XtraEditors.LabelControl();
            pbAdminStrength = new DevExpress.XtraEditors.ProgressBarControl();
            peConfirmPwdErr = new DevExpress.XtraEditors.PictureEdit();
            peNewPwdErr = new DevExpress.XtraEditors.PictureEdit();
            peConfirmPwdOK = new DevExpress.XtraEditors.PictureEdit();
            peNewPwdOK = new DevExpress.XtraEditors.PictureEdit();
            beConfirmPwdAdmin = new DevExpress.XtraEditors.ButtonEdit();
            bePwdAdmin = new DevExpress.XtraEditors.ButtonEdit();
            labelControl19 = new DevExpress.XtraEditors.LabelControl();
            labelControl17 = new DevExpress.XtraEditors.LabelControl();
            labelControl18 = new DevExpress.XtraEditors.LabelControl();
            radioGroup7 = new DevExpress.XtraEditors.RadioGroup();
            panel6 = new System.Windows.Forms.Panel();
            lblAdminStatus = new DevExpress.XtraEditors.LabelControl();
            lcSecurityEnablingWarning = new DevExpress.XtraEditors.LabelControl();
            xtabPageTuning = new DevExpress.XtraTab.XtraTabPage();
            groupControl2 = new DevExpress.XtraEditors.GroupControl();
            label4 = new System.Windows.Forms.Label();
            _formula = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            _formula1 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            groupCtrlMultipliers = new DevExpress.XtraEditors.GroupControl();
            labelMultE = new DevExpress.XtraEditors.LabelControl();
            labelMultD = new DevExpress.XtraEditors.LabelControl();
            labelMultC = new DevExpress.XtraEditors.LabelControl();
            labelMultB = new DevExpress.XtraEditors.LabelControl();
            labelMultA = new DevExpress.XtraEditors.LabelControl();
            spinEditMultE = new DevExpress.XtraEditors.SpinEdit();
            spinEditMultD = new DevExpress.XtraEditors.SpinEdit();
            spinEditMultC = new DevExpress.XtraEditors.SpinEdit();
            spinEditMultB = new DevExpress.XtraEditors.SpinEdit();
            spinEditMultA = new DevExpress.XtraEditors.SpinEdit();
            groupControlTuning = new DevExpress.XtraEditors.GroupControl();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            spinEdit_CVRMSE_Demand = new DevExpress.XtraEditors.SpinEdit();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            labelBills = new DevExpress.XtraEditors.LabelControl();
            checkEditPercentDeselected = new DevExpress.XtraEditors.CheckEdit();
            spinEditBaseLoadDiff = new DevExpress.XtraEditors.SpinEdit();
            checkEditBaseLoadDiff = new DevExpress.XtraEditors.CheckEdit();
            spinEditMeanBias = new DevExpress.XtraEditors.SpinEdit();
            checkEditMeanBias = new DevExpress.XtraEditors.CheckEdit();
            spinEditCVRMSE = new DevExpress.XtraEditors.SpinEdit();
            spinEditR2 = new DevExpress.XtraEditors.SpinEdit();
            checkEditCVRMSE = new DevExpress.XtraEditors.CheckEdit();
            checkEditR2 = new DevExpress.XtraEditors.CheckEdit();
            xtabReportHeadersFooters = new DevExpress.XtraTab.XtraTabPage();
            xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            _elementImage = new System.Windows.Forms.PictureBox();
            clearAllHeadersFooters = new DevExpress.XtraEditors.SimpleButton();
            reportsWatermark = new DevExpress.XtraEditors.SimpleButton();
            _pageFooterRightElement = new Sytebex.Shell.ViewModel.SettingsPage.ReportPageHeaderFooterElement();
            _pageFooterMiddleElement = new Sytebex.Shell.ViewModel.SettingsPage.ReportPageHeaderFooterElement();
            _pageFooterLeftElement = new Sytebex.Shell.ViewModel.SettingsPage.ReportPageHeaderFooterElement();
            _pageHeaderRightElement = new Sytebex.Shell.ViewModel.SettingsPage.ReportPageHeaderFooterElement();
            _pageHeaderMiddleElement = new Sytebex.Shell.ViewModel.SettingsPage.ReportPageHeaderFooterElement();
            _pageHeaderLeftElement = new Sytebex.Shell.ViewModel.SettingsPage.ReportPageHeaderFooterElement();
            labelControl8 = new DevExpress.XtraEditors.LabelControl();
            _pageFooterRightActive = new DevExpress.XtraEditors.CheckEdit();
            labelControl9 = new DevExpress.XtraEditors.LabelControl();
            _pageHeaderLeftActive = new DevExpress.XtraEditors.CheckEdit();
            _pageFooterMiddleActive = new DevExpress.XtraEditors.CheckEdit();
            _pageHeaderMiddleActive = new DevExpress.XtraEditors.CheckEdit();
            _pageFooterLeftActive = new DevExpress.XtraEditors.CheckEdit();
            _pageHeaderRightActive = new DevExpress.XtraEditors.CheckEdit();
            xtabPageColors = new DevExpress.XtraTab.XtraTabPage();
            sbGenerateUtilityPalette = new DevExpress.XtraEditors.SimpleButton();
            gridUtilityPalette = new BaseGridControl();
            gridViewUtilityPalette = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCustomColorEdit4 = new RepositoryItemCustomColorEdit();
            sbGenerateScenarioPalette = new DevExpress.XtraEditors.SimpleButton();
            gridScenarioPalette = new BaseGridControl();
            gridViewScenarioPalette = new DevExpress.XtraGrid.Views.Grid.GridView();
            colScenarioName = new DevExpress.XtraGrid.Columns.GridColumn();
            colScenarioColor = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCustomColorEdit3 = new RepositoryItemCustomColorEdit();
            sbGenerateItemPalette = new DevExpress.XtraEditors.SimpleButton();
            gridItemsPalette = new BaseGridControl();
            gridViewItemPalette = new DevExpress.XtraGrid.Views.Grid.GridView();
            colItemName = new DevExpress.XtraGrid.Columns.GridColumn();
            colItemColor = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCustomColorEdit2 = new RepositoryItemCustomColorEdit();
            sbGenerateYearPalette = new DevExpress.XtraEditors.SimpleButton();
            gridYearsPalette = new BaseGridControl();
            gridViewYearPalette = new DevExpress.XtraGrid.Views.Grid.GridView();
            colYearName = new DevExpress.XtraGrid.Columns.GridColumn();
            colYearColor = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCustomColorEdit1 = new RepositoryItemCustomColorEdit();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            buttonUndo = new DevExpress.XtraEditors.SimpleButton();
            buttonApply = new DevExpress.XtraEditors.SimpleButton();
            _varChargeName = new DevExpress.XtraGrid.Columns.GridColumn();
            _varChargeType = new DevExpress.XtraGrid.Columns.GridColumn();
            _varChargeEffectiveDate = new DevExpress.XtraGrid.Columns.GridColumn();
            _varChargeValue = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            _varChargeId = new DevExpress.XtraGrid.Columns.GridColumn();

            ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(xtraTabControlProjSettings)).BeginInit();
            xtraTabControlProjSettings.SuspendLayout();
            xtabPageGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupControl9)).BeginInit();
            groupControl9.SuspendLayout();
            panel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_target2Multiplier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_target2Name.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_target1Name.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_EnableMultipleTargets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup15.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl8)).BeginInit();
            groupControl8.SuspendLayout();
            panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(radioGroupModificationMeasuresSortType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl7)).BeginInit();
            groupControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtCurrencySymbol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbCurrencyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl6)).BeginInit();
            groupControl6.SuspendLayout();
            panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(radioGroupWeatherRegisterOpeningPosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl5)).BeginInit();
            groupControl5.SuspendLayout();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chk_EnableLastModified.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl4)).BeginInit();
            groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chk_TreeViewDisplayGraphicMarks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chk_TuningViewDisplayGraphicMarks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditStartingMonth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chk_ZeroNMBE.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chk_MaxDeltaTDemand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gc_BillCutoffDates)).BeginInit();
            gc_BillCutoffDates.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(se_CutOffDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chk_CutOffEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chk_CutOffStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl3)).BeginInit();
            groupControl3.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chk_ReportingMonthReadOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chk_ShowPeriodStartDates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroupBillRegisterOpeningPosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControlBaseline)).BeginInit();
            groupControlBaseline.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(radioGroupBaseline.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControlUnits)).BeginInit();
            groupControlUnits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(radioGroupUnits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControlNormalizationType)).BeginInit();
            groupControlNormalizationType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(radioGroupNormalizationType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup6.Properties)).BeginInit();
            xtabPageSecurity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelPasswordResetBanner)).BeginInit();
            panelPasswordResetBanner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit1.Properties)).BeginInit();
            panelSecurityControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkEnableSecurity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grpAudit)).BeginInit();
            grpAudit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridSecurityAudit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewSecurityAudit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grpSecurityOperatorLevel)).BeginInit();
            grpSecurityOperatorLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pbOperatorStrength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(peConfirmPwd2Err.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(peNewPwd2Err.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(peConfirmPwd2OK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(peNewPwd2OK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(beConfirmPwdOperator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bePwdOperator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup13.Properties)).BeginInit();
            panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grpRecovery)).BeginInit();
            grpRecovery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(teAdminEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(peNotVerified.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(peVerified.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup12.Properties)).BeginInit();
            panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grpSecurityAdminLevel)).BeginInit();
            grpSecurityAdminLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pbAdminStrength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(peConfirmPwdErr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(peNewPwdErr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(peConfirmPwdOK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(peNewPwdOK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(beConfirmPwdAdmin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bePwdAdmin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup7.Properties)).BeginInit();
            panel6.SuspendLayout();
            xtabPageTuning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).BeginInit();
            groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupCtrlMultipliers)).BeginInit();
            groupCtrlMultipliers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(spinEditMultE.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditMultD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditMultC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditMultB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditMultA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControlTuning)).BeginInit();
            groupControlTuning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(spinEdit_CVRMSE_Demand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditPercentDeselected.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditBaseLoadDiff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditBaseLoadDiff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditMeanBias.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditMeanBias.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditCVRMSE.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditR2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditCVRMSE.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditR2.Properties)).BeginInit();
            xtabReportHeadersFooters.SuspendLayout();
            xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_elementImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_pageFooterRightActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_pageHeaderLeftActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_pageFooterMiddleActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_pageHeaderMiddleActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_pageFooterLeftActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_pageHeaderRightActive.Properties)).BeginInit();
            xtabPageColors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridUtilityPalette)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewUtilityPalette)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCustomColorEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridScenarioPalette)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewScenarioPalette)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCustomColorEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridItemsPalette)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewItemPalette)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCustomColorEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridYearsPalette)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewYearPalette)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCustomColorEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            SuspendLayout();
            // 
            // panelControl1
            // 
            panelControl1.Controls.Add(xtraTabControlProjSettings);
            panelControl1.Controls.Add(groupControl1);
            resources.ApplyResources(panelControl1, "panelControl1");
            panelControl1.Name = "panelControl1";
            // 
            // xtraTabControlProjSettings
            // 
            resources.ApplyResources(xtraTabControlProjSettings, "xtraTabControlProjSettings");
            xtraTabControlProjSettings.Name = "xtraTabControlProjSettings";
            xtraTabControlProjSettings.SelectedTabPage = xtabPageGeneral;
            xtraTabControlProjSettings.TabPages.AddRange(new[] { xtabPageGeneral, xtabPageSecurity, xtabPageTuning, xtabReportHeadersFooters, xtabPageColors });
            xtraTabControlProjSettings.SelectedPageChanged += xtraTabControlProjSettings_SelectedPageChanged;
            xtraTabControlProjSettings.SelectedPageChanging += xtraTabControlProjSettings_SelectedPageChanging;
            // 
            // xtabPageGeneral
            // 
            resources.ApplyResources(xtabPageGeneral, "xtabPageGeneral");
            xtabPageGeneral.Controls.Add(groupControl9);
            xtabPageGeneral.Controls.Add(groupControl8);
            xtabPageGeneral.Controls.Add(groupControl7);
            xtabPageGeneral.Controls.Add(groupControl6);
            xtabPageGeneral.Controls.Add(groupControl5);
            xtabPageGeneral.Controls.Add(groupControl4);
            xtabPageGeneral.Controls.Add(gc_BillCutoffDates);
            xtabPageGeneral.Controls.Add(groupControl3);
            xtabPageGeneral.Controls.Add(groupControlBaseline);
            xtabPageGeneral.Controls.Add(groupControlUnits);
            xtabPageGeneral.Controls.Add(groupControlNormalizationType);
            xtabPageGeneral.Name = "xtabPageGeneral";
            // 
            // groupControl9
            // 
            groupControl9.Controls.Add(panel9);
            resources.ApplyResources(groupControl9, "groupControl9");
            groupControl9.Name = "groupControl9";
            // 
            // panel9
            // 
            panel9.BackColor = System.Drawing.SystemColors.Window;
            panel9.Controls.Add(_target2Multiplier);
            panel9.Controls.Add(labelControl27);
            panel9.Controls.Add(_target2Name);
            panel9.Controls.Add(labelControl25);
            panel9.Controls.Add(_target1Name);
            panel9.Controls.Add(labelControl22);
            panel9.Controls.Add(_EnableMultipleTargets);
            panel9.Controls.Add(radioGroup15);
            resources.ApplyResources(panel9, "panel9");
            panel9.Name = "panel9";
            // 
            // _target2Multiplier
            // 
            resources.ApplyResources(_target2Multiplier, "_target2Multiplier");
            _target2Multiplier.Name = "_target2Multiplier";
            _target2Multiplier.Properties.Appearance.Options.UseTextOptions = true;
            _target2Multiplier.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            _target2Multiplier.Properties.DisplayFormat.FormatString = "p0";
            _target2Multiplier.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            _target2Multiplier.Properties.EditFormat.FormatString = "p0";
            _target2Multiplier.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            _target2Multiplier.Properties.Mask.EditMask = resources.GetString("_target2Multiplier.Properties.Mask.EditMask");
            _target2Multiplier.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_target2Multiplier.Properties.Mask.MaskType")));
            _target2Multiplier.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("_target2Multiplier.Properties.Mask.ShowPlaceHolders");
            _target2Multiplier.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_target2Multiplier.Properties.Mask.UseMaskAsDisplayFormat");
            _target2Multiplier.EditValueChanged += _target2Multiplier_EditValueChanged;
            _target2Multiplier.Modified += _target2Multiplier_Modified;
            // 
            // labelControl27
            // 
            resources.ApplyResources(labelControl27, "labelControl27");
            labelControl27.Name = "labelControl27";
            // 
            // _target2Name
            // 
            resources.ApplyResources(_target2Name, "_target2Name");
            _target2Name.Name = "_target2Name";
            _target2Name.EditValueChanged += _target2Name_EditValueChanged;
            _target2Name.Modified += _target2Name_Modified;
            // 
            // labelControl25
            // 
            resources.ApplyResources(labelControl25, "labelControl25");
            labelControl25.Name = "labelControl25";
            // 
            // _target1Name
            // 
            resources.ApplyResources(_target1Name, "_target1Name");
            _target1Name.Name = "_target1Name";
            _target1Name.EditValueChanged += _target1Name_EditValueChanged;
            _target1Name.Modified += _target1Name_Modified;
            // 
            // labelControl22
            // 
            resources.ApplyResources(labelControl22, "labelControl22");
            labelControl22.Name = "labelControl22";
            // 
            // _EnableMultipleTargets
            // 
            resources.ApplyResources(_EnableMultipleTargets, "_EnableMultipleTargets");
            _EnableMultipleTargets.Name = "_EnableMultipleTargets";
            _EnableMultipleTargets.Properties.Caption = resources.GetString("_EnableMultipleTargets.Properties.Caption");
            _EnableMultipleTargets.CheckedChanged += _EnableMultipleTargets_CheckedChanged;
            // 
            // radioGroup15
            // 
            resources.ApplyResources(radioGroup15, "radioGroup15");
            radioGroup15.Name = "radioGroup15";
            radioGroup15.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("radioGroup15.Properties.Appearance.BackColor");
            radioGroup15.Properties.Appearance.Options.UseBackColor = true;
            // 
            // groupControl8
            // 
            groupControl8.Controls.Add(panel5);
            resources.ApplyResources(groupControl8, "groupControl8");
            groupControl8.Name = "groupControl8";
            // 
            // panel5
            // 
            panel5.BackColor = System.Drawing.SystemColors.Window;
            panel5.Controls.Add(labelControl14);
            panel5.Controls.Add(radioGroupModificationMeasuresSortType);
            panel5.Controls.Add(radioGroup11);
            resources.ApplyResources(panel5, "panel5");
            panel5.Name = "panel5";
            // 
            // labelControl14
            // 
            labelControl14.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("labelControl14.Appearance.BackColor");
            resources.ApplyResources(labelControl14, "labelControl14");
            labelControl14.Name = "labelControl14";
            // 
            // radioGroupModificationMeasuresSortType
            // 
            resources.ApplyResources(radioGroupModificationMeasuresSortType, "radioGroupModificationMeasuresSortType");
            radioGroupModificationMeasuresSortType.Name = "radioGroupModificationMeasuresSortType";
            radioGroupModificationMeasuresSortType.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("radioGroupModificationMeasuresSortType.Properties.Appearance.BackColor");
            radioGroupModificationMeasuresSortType.Properties.Appearance.Options.UseBackColor = true;
            radioGroupModificationMeasuresSortType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            radioGroupModificationMeasuresSortType.Properties.Columns = 2;
            radioGroupModificationMeasuresSortType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] { new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupModificationMeasuresSortType.Properties.Items"), resources.GetString("radioGroupModificationMeasuresSortType.Properties.Items1")), new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupModificationMeasuresSortType.Properties.Items2"), resources.GetString("radioGroupModificationMeasuresSortType.Properties.Items3")) });
            radioGroupModificationMeasuresSortType.SelectedIndexChanged += radioGroupModificationMeasuresSortType_SelectedIndexChanged;
            // 
            // radioGroup11
            // 
            resources.ApplyResources(radioGroup11, "radioGroup11");
            radioGroup11.Name = "radioGroup11";
            radioGroup11.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("radioGroup11.Properties.Appearance.BackColor");
            radioGroup11.Properties.Appearance.Options.UseBackColor = true;
            // 
            // groupControl7
            // 
            groupControl7.Controls.Add(txtCurrencyCode);
            groupControl7.Controls.Add(txtCurrencySymbol);
            groupControl7.Controls.Add(labelControl13);
            groupControl7.Controls.Add(labelControl12);
            groupControl7.Controls.Add(labelControl11);
            groupControl7.Controls.Add(cbCurrencyName);
            groupControl7.Controls.Add(radioGroup10);
            resources.ApplyResources(groupControl7, "groupControl7");
            groupControl7.Name = "groupControl7";
            // 
            // txtCurrencyCode
            // 
            resources.ApplyResources(txtCurrencyCode, "txtCurrencyCode");
            txtCurrencyCode.Name = "txtCurrencyCode";
            txtCurrencyCode.Properties.Appearance.Options.UseTextOptions = true;
            txtCurrencyCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtCurrencyCode.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtCurrencyCode.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtCurrencyCode.Properties.ReadOnly = true;
            // 
            // txtCurrencySymbol
            // 
            resources.ApplyResources(txtCurrencySymbol, "txtCurrencySymbol");
            txtCurrencySymbol.Name = "txtCurrencySymbol";
            txtCurrencySymbol.Properties.Appearance.Options.UseTextOptions = true;
            txtCurrencySymbol.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtCurrencySymbol.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtCurrencySymbol.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtCurrencySymbol.Properties.ReadOnly = true;
            // 
            // labelControl13
            // 
            labelControl13.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("labelControl13.Appearance.BackColor");
            resources.ApplyResources(labelControl13, "labelControl13");
            labelControl13.Name = "labelControl13";
            // 
            // labelControl12
            // 
            labelControl12.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("labelControl12.Appearance.BackColor");
            resources.ApplyResources(labelControl12, "labelControl12");
            labelControl12.Name = "labelControl12";
            // 
            // labelControl11
            // 
            labelControl11.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("labelControl11.Appearance.BackColor");
            resources.ApplyResources(labelControl11, "labelControl11");
            labelControl11.Name = "labelControl11";
            // 
            // cbCurrencyName
            // 
            resources.ApplyResources(cbCurrencyName, "cbCurrencyName");
            cbCurrencyName.Name = "cbCurrencyName";
            cbCurrencyName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cbCurrencyName.Properties.Buttons")) });
            cbCurrencyName.Properties.Items.AddRange(new object[] { resources.GetString("cbCurrencyName.Properties.Items"), resources.GetString("cbCurrencyName.Properties.Items1"), resources.GetString("cbCurrencyName.Properties.Items2"), resources.GetString("cbCurrencyName.Properties.Items3"), resources.GetString("cbCurrencyName.Properties.Items4"), resources.GetString("cbCurrencyName.Properties.Items5"), resources.GetString("cbCurrencyName.Properties.Items6"), resources.GetString("cbCurrencyName.Properties.Items7") });
            cbCurrencyName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbCurrencyName.SelectedIndexChanged += cbCurrencyName_SelectedIndexChanged;
            // 
            // radioGroup10
            // 
            resources.ApplyResources(radioGroup10, "radioGroup10");
            radioGroup10.Name = "radioGroup10";
            // 
            // groupControl6
            // 
            groupControl6.Controls.Add(panel4);
            resources.ApplyResources(groupControl6, "groupControl6");
            groupControl6.Name = "groupControl6";
            // 
            // panel4
            // 
            panel4.BackColor = System.Drawing.SystemColors.Window;
            panel4.Controls.Add(labelControl7);
            panel4.Controls.Add(radioGroupWeatherRegisterOpeningPosition);
            panel4.Controls.Add(radioGroup9);
            resources.ApplyResources(panel4, "panel4");
            panel4.Name = "panel4";
            // 
            // labelControl7
            // 
            labelControl7.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("labelControl7.Appearance.BackColor");
            resources.ApplyResources(labelControl7, "labelControl7");
            labelControl7.Name = "labelControl7";
            // 
            // radioGroupWeatherRegisterOpeningPosition
            // 
            resources.ApplyResources(radioGroupWeatherRegisterOpeningPosition, "radioGroupWeatherRegisterOpeningPosition");
            radioGroupWeatherRegisterOpeningPosition.Name = "radioGroupWeatherRegisterOpeningPosition";
            radioGroupWeatherRegisterOpeningPosition.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("radioGroupWeatherRegisterOpeningPosition.Properties.Appearance.BackColor");
            radioGroupWeatherRegisterOpeningPosition.Properties.Appearance.Options.UseBackColor = true;
            radioGroupWeatherRegisterOpeningPosition.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            radioGroupWeatherRegisterOpeningPosition.Properties.Columns = 2;
            radioGroupWeatherRegisterOpeningPosition.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] { new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupWeatherRegisterOpeningPosition.Properties.Items"), resources.GetString("radioGroupWeatherRegisterOpeningPosition.Properties.Items1")), new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupWeatherRegisterOpeningPosition.Properties.Items2"), resources.GetString("radioGroupWeatherRegisterOpeningPosition.Properties.Items3")) });
            radioGroupWeatherRegisterOpeningPosition.SelectedIndexChanged += radioGroupWeatherRegisterOpeningPosition_SelectedIndexChanged;
            // 
            // radioGroup9
            // 
            resources.ApplyResources(radioGroup9, "radioGroup9");
            radioGroup9.Name = "radioGroup9";
            radioGroup9.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("radioGroup9.Properties.Appearance.BackColor");
            radioGroup9.Properties.Appearance.Options.UseBackColor = true;
            // 
            // groupControl5
            // 
            groupControl5.Controls.Add(panel3);
            resources.ApplyResources(groupControl5, "groupControl5");
            groupControl5.Name = "groupControl5";
            // 
            // panel3
            // 
            panel3.BackColor = System.Drawing.SystemColors.Window;
            panel3.Controls.Add(chk_EnableLastModified);
            panel3.Controls.Add(radioGroup8);
            resources.ApplyResources(panel3, "panel3");
            panel3.Name = "panel3";
            // 
            // chk_EnableLastModified
            // 
            resources.ApplyResources(chk_EnableLastModified, "chk_EnableLastModified");
            chk_EnableLastModified.Name = "chk_EnableLastModified";
            chk_EnableLastModified.Properties.Caption = resources.GetString("chk_EnableLastModified.Properties.Caption");
            chk_EnableLastModified.CheckedChanged += chk_EnableLastModified_CheckedChanged;
            // 
            // radioGroup8
            // 
            resources.ApplyResources(radioGroup8, "radioGroup8");
            radioGroup8.Name = "radioGroup8";
            radioGroup8.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("radioGroup8.Properties.Appearance.BackColor");
            radioGroup8.Properties.Appearance.Options.UseBackColor = true;
            // 
            // groupControl4
            // 
            groupControl4.Controls.Add(chk_TreeViewDisplayGraphicMarks);
            groupControl4.Controls.Add(chk_TuningViewDisplayGraphicMarks);
            groupControl4.Controls.Add(labelControlStartingMonth);
            groupControl4.Controls.Add(lookUpEditStartingMonth);
            groupControl4.Controls.Add(chk_ZeroNMBE);
            groupControl4.Controls.Add(chk_MaxDeltaTDemand);
            groupControl4.Controls.Add(radioGroup3);
            resources.ApplyResources(groupControl4, "groupControl4");
            groupControl4.Name = "groupControl4";
            // 
            // chk_TreeViewDisplayGraphicMarks
            // 
            resources.ApplyResources(chk_TreeViewDisplayGraphicMarks, "chk_TreeViewDisplayGraphicMarks");
            chk_TreeViewDisplayGraphicMarks.Name = "chk_TreeViewDisplayGraphicMarks";
            chk_TreeViewDisplayGraphicMarks.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("chk_TreeViewDisplayGraphicMarks.Properties.Appearance.BackColor");
            chk_TreeViewDisplayGraphicMarks.Properties.Appearance.Options.UseBackColor = true;
            chk_TreeViewDisplayGraphicMarks.Properties.Caption = resources.GetString("chk_TreeViewDisplayGraphicMarks.Properties.Caption");
            chk_TreeViewDisplayGraphicMarks.CheckedChanged += checkEdit_CheckedChanged;
            // 
            // chk_TuningViewDisplayGraphicMarks
            // 
            resources.ApplyResources(chk_TuningViewDisplayGraphicMarks, "chk_TuningViewDisplayGraphicMarks");
            chk_TuningViewDisplayGraphicMarks.Name = "chk_TuningViewDisplayGraphicMarks";
            chk_TuningViewDisplayGraphicMarks.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("chk_TuningViewDisplayGraphicMarks.Properties.Appearance.BackColor");
            chk_TuningViewDisplayGraphicMarks.Properties.Appearance.Options.UseBackColor = true;
            chk_TuningViewDisplayGraphicMarks.Properties.Caption = resources.GetString("chk_TuningViewDisplayGraphicMarks.Properties.Caption");
            chk_TuningViewDisplayGraphicMarks.CheckedChanged += checkEdit_CheckedChanged;
            // 
            // labelControlStartingMonth
            // 
            labelControlStartingMonth.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("labelControlStartingMonth.Appearance.BackColor");
            resources.ApplyResources(labelControlStartingMonth, "labelControlStartingMonth");
            labelControlStartingMonth.Name = "labelControlStartingMonth";
            // 
            // lookUpEditStartingMonth
            // 
            resources.ApplyResources(lookUpEditStartingMonth, "lookUpEditStartingMonth");
            lookUpEditStartingMonth.Name = "lookUpEditStartingMonth";
            lookUpEditStartingMonth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("lookUpEditStartingMonth.Properties.Buttons")) });
            lookUpEditStartingMonth.EditValueChanged += lookUpEditStartingMonth_EditValueChanged;
            // 
            // chk_ZeroNMBE
            // 
            resources.ApplyResources(chk_ZeroNMBE, "chk_ZeroNMBE");
            chk_ZeroNMBE.Name = "chk_ZeroNMBE";
            chk_ZeroNMBE.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("chk_ZeroNMBE.Properties.Appearance.BackColor");
            chk_ZeroNMBE.Properties.Appearance.Options.UseBackColor = true;
            chk_ZeroNMBE.Properties.Caption = resources.GetString("chk_ZeroNMBE.Properties.Caption");
            chk_ZeroNMBE.CheckedChanged += chk_ZeroNMBE_CheckedChanged;
            chk_ZeroNMBE.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(chk_ZeroNMBE_EditValueChanging);
            // 
            // chk_MaxDeltaTDemand
            // 
            resources.ApplyResources(chk_MaxDeltaTDemand, "chk_MaxDeltaTDemand");
            chk_MaxDeltaTDemand.Name = "chk_MaxDeltaTDemand";
            chk_MaxDeltaTDemand.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("chk_MaxDeltaTDemand.Properties.Appearance.BackColor");
            chk_MaxDeltaTDemand.Properties.Appearance.Options.UseBackColor = true;
            chk_MaxDeltaTDemand.Properties.Caption = resources.GetString("chk_MaxDeltaTDemand.Properties.Caption");
            chk_MaxDeltaTDemand.CheckedChanged += chk_MaxDeltaTDemand_CheckedChanged;
            chk_MaxDeltaTDemand.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(chk_MaxDeltaTDemand_EditValueChanging);
            // 
            // radioGroup3
            // 
            resources.ApplyResources(radioGroup3, "radioGroup3");
            radioGroup3.Name = "radioGroup3";
            radioGroup3.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("radioGroup3.Properties.Appearance.BackColor");
            radioGroup3.Properties.Appearance.Options.UseBackColor = true;
            // 
            // gc_BillCutoffDates
            // 
            gc_BillCutoffDates.Controls.Add(panel2);
            resources.ApplyResources(gc_BillCutoffDates, "gc_BillCutoffDates");
            gc_BillCutoffDates.Name = "gc_BillCutoffDates";
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.SystemColors.Window;
            panel2.Controls.Add(lbl_CutOff3);
            panel2.Controls.Add(se_CutOffDays);
            panel2.Controls.Add(chk_CutOffEnd);
            panel2.Controls.Add(chk_CutOffStart);
            panel2.Controls.Add(btn_SetAutomaticCutoff);
            panel2.Controls.Add(btn_SetManualCutoff);
            panel2.Controls.Add(radioGroup2);
            resources.ApplyResources(panel2, "panel2");
            panel2.Name = "panel2";
            // 
            // lbl_CutOff3
            // 
            resources.ApplyResources(lbl_CutOff3, "lbl_CutOff3");
            lbl_CutOff3.Name = "lbl_CutOff3";
            // 
            // se_CutOffDays
            // 
            resources.ApplyResources(se_CutOffDays, "se_CutOffDays");
            se_CutOffDays.Name = "se_CutOffDays";
            se_CutOffDays.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            se_CutOffDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("se_CutOffDays.Properties.Buttons")) });
            se_CutOffDays.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            se_CutOffDays.Properties.IsFloatValue = false;
            se_CutOffDays.Properties.Mask.EditMask = resources.GetString("se_CutOffDays.Properties.Mask.EditMask");
            se_CutOffDays.Properties.MaxValue = new decimal(new int[] { 31, 0, 0, 0 });
            se_CutOffDays.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // chk_CutOffEnd
            // 
            resources.ApplyResources(chk_CutOffEnd, "chk_CutOffEnd");
            chk_CutOffEnd.Name = "chk_CutOffEnd";
            chk_CutOffEnd.Properties.Caption = resources.GetString("chk_CutOffEnd.Properties.Caption");
            chk_CutOffEnd.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            chk_CutOffEnd.Properties.RadioGroupIndex = 2;
            chk_CutOffEnd.TabStop = false;
            // 
            // chk_CutOffStart
            // 
            resources.ApplyResources(chk_CutOffStart, "chk_CutOffStart");
            chk_CutOffStart.Name = "chk_CutOffStart";
            chk_CutOffStart.Properties.Caption = resources.GetString("chk_CutOffStart.Properties.Caption");
            chk_CutOffStart.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            chk_CutOffStart.Properties.RadioGroupIndex = 2;
            // 
            // btn_SetAutomaticCutoff
            // 
            resources.ApplyResources(btn_SetAutomaticCutoff, "btn_SetAutomaticCutoff");
            btn_SetAutomaticCutoff.Name = "btn_SetAutomaticCutoff";
            btn_SetAutomaticCutoff.Click += btn_SetAutomaticCutoff_Click;
            // 
            // btn_SetManualCutoff
            // 
            resources.ApplyResources(btn_SetManualCutoff, "btn_SetManualCutoff");
            btn_SetManualCutoff.Name = "btn_SetManualCutoff";
            btn_SetManualCutoff.Click += btn_SetManualCutoff_Click;
            // 
            // radioGroup2
            // 
            resources.ApplyResources(radioGroup2, "radioGroup2");
            radioGroup2.Name = "radioGroup2";
            radioGroup2.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("radioGroup2.Properties.Appearance.BackColor");
            radioGroup2.Properties.Appearance.Options.UseBackColor = true;
            // 
            // groupControl3
            // 
            groupControl3.Controls.Add(panel1);
            resources.ApplyResources(groupControl3, "groupControl3");
            groupControl3.Name = "groupControl3";
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.SystemColors.Window;
            panel1.Controls.Add(labelControl10);
            panel1.Controls.Add(chk_ReportingMonthReadOnly);
            panel1.Controls.Add(chk_ShowPeriodStartDates);
            panel1.Controls.Add(radioGroupBillRegisterOpeningPosition);
            panel1.Controls.Add(radioGroup1);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // labelControl10
            // 
            labelControl10.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("labelControl10.Appearance.BackColor");
            resources.ApplyResources(labelControl10, "labelControl10");
            labelControl10.Name = "labelControl10";
            // 
            // chk_ReportingMonthReadOnly
            // 
            resources.ApplyResources(chk_ReportingMonthReadOnly, "chk_ReportingMonthReadOnly");
            chk_ReportingMonthReadOnly.Name = "chk_ReportingMonthReadOnly";
            chk_ReportingMonthReadOnly.Properties.Caption = resources.GetString("chk_ReportingMonthReadOnly.Properties.Caption");
            chk_ReportingMonthReadOnly.CheckedChanged += chk_ReportingMonthReadOnly_CheckedChanged;
            chk_ReportingMonthReadOnly.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(chk_ReportingMonthReadOnly_EditValueChanging);
            // 
            // chk_ShowPeriodStartDates
            // 
            resources.ApplyResources(chk_ShowPeriodStartDates, "chk_ShowPeriodStartDates");
            chk_ShowPeriodStartDates.Name = "chk_ShowPeriodStartDates";
            chk_ShowPeriodStartDates.Properties.Caption = resources.GetString("chk_ShowPeriodStartDates.Properties.Caption");
            chk_ShowPeriodStartDates.CheckStateChanged += chk_ShowPeriodStartDates_CheckStateChanged;
            // 
            // radioGroupBillRegisterOpeningPosition
            // 
            resources.ApplyResources(radioGroupBillRegisterOpeningPosition, "radioGroupBillRegisterOpeningPosition");
            radioGroupBillRegisterOpeningPosition.Name = "radioGroupBillRegisterOpeningPosition";
            radioGroupBillRegisterOpeningPosition.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("radioGroupBillRegisterOpeningPosition.Properties.Appearance.BackColor");
            radioGroupBillRegisterOpeningPosition.Properties.Appearance.Options.UseBackColor = true;
            radioGroupBillRegisterOpeningPosition.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            radioGroupBillRegisterOpeningPosition.Properties.Columns = 2;
            radioGroupBillRegisterOpeningPosition.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] { new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupBillRegisterOpeningPosition.Properties.Items"), resources.GetString("radioGroupBillRegisterOpeningPosition.Properties.Items1")), new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupBillRegisterOpeningPosition.Properties.Items2"), resources.GetString("radioGroupBillRegisterOpeningPosition.Properties.Items3")) });
            radioGroupBillRegisterOpeningPosition.SelectedIndexChanged += radioGroupRegisterOpeningPosition_SelectedIndexChanged;
            // 
            // radioGroup1
            // 
            resources.ApplyResources(radioGroup1, "radioGroup1");
            radioGroup1.Name = "radioGroup1";
            radioGroup1.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("radioGroup1.Properties.Appearance.BackColor");
            radioGroup1.Properties.Appearance.Options.UseBackColor = true;
            // 
            // groupControlBaseline
            // 
            groupControlBaseline.Controls.Add(radioGroupBaseline);
            groupControlBaseline.Controls.Add(radioGroup5);
            resources.ApplyResources(groupControlBaseline, "groupControlBaseline");
            groupControlBaseline.Name = "groupControlBaseline";
            // 
            // radioGroupBaseline
            // 
            resources.ApplyResources(radioGroupBaseline, "radioGroupBaseline");
            radioGroupBaseline.Name = "radioGroupBaseline";
            radioGroupBaseline.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("radioGroupBaseline.Properties.Appearance.BackColor");
            radioGroupBaseline.Properties.Appearance.Options.UseBackColor = true;
            radioGroupBaseline.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            radioGroupBaseline.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] { new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupBaseline.Properties.Items"), resources.GetString("radioGroupBaseline.Properties.Items1")), new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupBaseline.Properties.Items2"), resources.GetString("radioGroupBaseline.Properties.Items3")) });
            radioGroupBaseline.SelectedIndexChanged += radioGroupBaseline_SelectedIndexChanged;
            // 
            // radioGroup5
            // 
            resources.ApplyResources(radioGroup5, "radioGroup5");
            radioGroup5.Name = "radioGroup5";
            // 
            // groupControlUnits
            // 
            groupControlUnits.Controls.Add(radioGroupUnits);
            groupControlUnits.Controls.Add(radioGroup4);
            resources.ApplyResources(groupControlUnits, "groupControlUnits");
            groupControlUnits.Name = "groupControlUnits";
            // 
            // radioGroupUnits
            // 
            resources.ApplyResources(radioGroupUnits, "radioGroupUnits");
            radioGroupUnits.Name = "radioGroupUnits";
            radioGroupUnits.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("radioGroupUnits.Properties.Appearance.BackColor");
            radioGroupUnits.Properties.Appearance.Options.UseBackColor = true;
            radioGroupUnits.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            radioGroupUnits.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] { new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupUnits.Properties.Items"), resources.GetString("radioGroupUnits.Properties.Items1")), new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupUnits.Properties.Items2"), resources.GetString("radioGroupUnits.Properties.Items3")) });
            radioGroupUnits.SelectedIndexChanged += radioGroupUnits_SelectedIndexChanged;
            // 
            // radioGroup4
            // 
            resources.ApplyResources(radioGroup4, "radioGroup4");
            radioGroup4.Name = "radioGroup4";
            // 
            // groupControlNormalizationType
            // 
            groupControlNormalizationType.Controls.Add(radioGroupNormalizationType);
            groupControlNormalizationType.Controls.Add(radioGroup6);
            resources.ApplyResources(groupControlNormalizationType, "groupControlNormalizationType");
            groupControlNormalizationType.Name = "groupControlNormalizationType";
            // 
            // radioGroupNormalizationType
            // 
            resources.ApplyResources(radioGroupNormalizationType, "radioGroupNormalizationType");
            radioGroupNormalizationType.Name = "radioGroupNormalizationType";
            radioGroupNormalizationType.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("radioGroupNormalizationType.Properties.Appearance.BackColor");
            radioGroupNormalizationType.Properties.Appearance.Options.UseBackColor = true;
            radioGroupNormalizationType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            radioGroupNormalizationType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] { new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupNormalizationType.Properties.Items"), resources.GetString("radioGroupNormalizationType.Properties.Items1")), new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupNormalizationType.Properties.Items2"), resources.GetString("radioGroupNormalizationType.Properties.Items3")) });
            radioGroupNormalizationType.SelectedIndexChanged += radioGroupNormalizationType_SelectedIndexChanged;
            // 
            // radioGroup6
            // 
            resources.ApplyResources(radioGroup6, "radioGroup6");
            radioGroup6.Name = "radioGroup6";
            // 
            // xtabPageSecurity
            // 
            resources.ApplyResources(xtabPageSecurity, "xtabPageSecurity");
            xtabPageSecurity.Controls.Add(panelPasswordResetBanner);
            xtabPageSecurity.Controls.Add(labelControl26);
            xtabPageSecurity.Controls.Add(panelSecurityControls);
            xtabPageSecurity.Name = "xtabPageSecurity";
            // 
            // panelPasswordResetBanner
            // 
            panelPasswordResetBanner.Controls.Add(labelControl21);
            panelPasswordResetBanner.Controls.Add(pictureEdit1);
            resources.ApplyResources(panelPasswordResetBanner, "panelPasswordResetBanner");
            panelPasswordResetBanner.Name = "panelPasswordResetBanner";
            // 
            // labelControl21
            // 
            labelControl21.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("labelControl21.Appearance.ForeColor");
            resources.ApplyResources(labelControl21, "labelControl21");
            labelControl21.Name = "labelControl21";
            // 
            // pictureEdit1
            // 
            pictureEdit1.Cursor = System.Windows.Forms.Cursors.Default;
            pictureEdit1.EditValue = Sytebex.Shell.Properties.Resources.icons8_warning_24;
            resources.ApplyResources(pictureEdit1, "pictureEdit1");
            pictureEdit1.Name = "pictureEdit1";
            pictureEdit1.Properties.AllowFocused = false;
            pictureEdit1.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("pictureEdit1.Properties.Appearance.BackColor");
            pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pictureEdit1.Properties.ReadOnly = true;
            // 
            // labelControl26
            // 
            resources.ApplyResources(labelControl26, "labelControl26");
            labelControl26.Name = "labelControl26";
            // 
            // panelSecurityControls
            // 
            resources.ApplyResources(panelSecurityControls, "panelSecurityControls");
            panelSecurityControls.Controls.Add(chkEnableSecurity);
            panelSecurityControls.Controls.Add(grpAudit);
            panelSecurityControls.Controls.Add(grpSecurityOperatorLevel);
            panelSecurityControls.Controls.Add(grpRecovery);
            panelSecurityControls.Controls.Add(grpSecurityAdminLevel);
            panelSecurityControls.Controls.Add(lcSecurityEnablingWarning);
            panelSecurityControls.Name = "panelSecurityControls";
            // 
            // chkEnableSecurity
            // 
            resources.ApplyResources(chkEnableSecurity, "chkEnableSecurity");
            chkEnableSecurity.Name = "chkEnableSecurity";
            chkEnableSecurity.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("chkEnableSecurity.Properties.Appearance.BackColor");
            chkEnableSecurity.Properties.Appearance.Options.UseBackColor = true;
            chkEnableSecurity.Properties.Caption = resources.GetString("chkEnableSecurity.Properties.Caption");
            chkEnableSecurity.CheckedChanged += chkEnableSecurity_CheckedChanged;
            chkEnableSecurity.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(chkEnableSecurity_EditValueChanging);
            // 
            // grpAudit
            // 
            grpAudit.Controls.Add(gridSecurityAudit);
            resources.ApplyResources(grpAudit, "grpAudit");
            grpAudit.Name = "grpAudit";
            // 
            // gridSecurityAudit
            // 
            resources.ApplyResources(gridSecurityAudit, "gridSecurityAudit");
            gridSecurityAudit.MainView = gridViewSecurityAudit;
            gridSecurityAudit.Name = "gridSecurityAudit";
            gridSecurityAudit.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewSecurityAudit });
            // 
            // gridViewSecurityAudit
            // 
            gridViewSecurityAudit.Columns.AddRange(new[] { gcAtUtc, gcAction, gcDetails });
            gridViewSecurityAudit.GridControl = gridSecurityAudit;
            gridViewSecurityAudit.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            gridViewSecurityAudit.Name = "gridViewSecurityAudit";
            gridViewSecurityAudit.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridViewSecurityAudit.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gridViewSecurityAudit.OptionsBehavior.Editable = false;
            gridViewSecurityAudit.OptionsBehavior.ReadOnly = true;
            gridViewSecurityAudit.OptionsCustomization.AllowColumnMoving = false;
            gridViewSecurityAudit.OptionsCustomization.AllowQuickHideColumns = false;
            gridViewSecurityAudit.OptionsNavigation.UseTabKey = false;
            gridViewSecurityAudit.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridViewSecurityAudit.OptionsView.ShowGroupPanel = false;
            // 
            // gcAtUtc
            // 
            resources.ApplyResources(gcAtUtc, "gcAtUtc");
            gcAtUtc.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm:ss.fff 'UTC'";
            gcAtUtc.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            gcAtUtc.FieldName = "AtUtc";
            gcAtUtc.Name = "gcAtUtc";
            gcAtUtc.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            gcAtUtc.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // gcAction
            // 
            resources.ApplyResources(gcAction, "gcAction");
            gcAction.FieldName = "Action";
            gcAction.Name = "gcAction";
            // 
            // gcDetails
            // 
            resources.ApplyResources(gcDetails, "gcDetails");
            gcDetails.FieldName = "Details";
            gcDetails.Name = "gcDetails";
            // 
            // grpSecurityOperatorLevel
            // 
            grpSecurityOperatorLevel.Controls.Add(lcOperatorStrength);
            grpSecurityOperatorLevel.Controls.Add(lcOperatorVerdict);
            grpSecurityOperatorLevel.Controls.Add(pbOperatorStrength);
            grpSecurityOperatorLevel.Controls.Add(peConfirmPwd2Err);
            grpSecurityOperatorLevel.Controls.Add(peNewPwd2Err);
            grpSecurityOperatorLevel.Controls.Add(peConfirmPwd2OK);
            grpSecurityOperatorLevel.Controls.Add(peNewPwd2OK);
            grpSecurityOperatorLevel.Controls.Add(beConfirmPwdOperator);
            grpSecurityOperatorLevel.Controls.Add(bePwdOperator);
            grpSecurityOperatorLevel.Controls.Add(labelControl15);
            grpSecurityOperatorLevel.Controls.Add(labelControl16);
            grpSecurityOperatorLevel.Controls.Add(labelControl20);
            grpSecurityOperatorLevel.Controls.Add(radioGroup13);
            grpSecurityOperatorLevel.Controls.Add(panel7);
            resources.ApplyResources(grpSecurityOperatorLevel, "grpSecurityOperatorLevel");
            grpSecurityOperatorLevel.Name = "grpSecurityOperatorLevel";
            // 
            // lcOperatorStrength
            // 
            lcOperatorStrength.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("lcOperatorStrength.Appearance.BackColor");
            lcOperatorStrength.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(lcOperatorStrength, "lcOperatorStrength");
            lcOperatorStrength.Name = "lcOperatorStrength";
            // 
            // lcOperatorVerdict
            // 
            lcOperatorVerdict.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("lcOperatorVerdict.Appearance.BackColor");
            lcOperatorVerdict.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("lcOperatorVerdict.Appearance.ForeColor");
            resources.ApplyResources(lcOperatorVerdict, "lcOperatorVerdict");
            lcOperatorVerdict.Name = "lcOperatorVerdict";
            // 
            // pbOperatorStrength
            // 
            pbOperatorStrength.CausesValidation = false;
            resources.ApplyResources(pbOperatorStrength, "pbOperatorStrength");
            pbOperatorStrength.Name = "pbOperatorStrength";
            pbOperatorStrength.Properties.AllowFocused = false;
            pbOperatorStrength.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("pbOperatorStrength.Properties.Appearance.BackColor");
            pbOperatorStrength.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pbOperatorStrength.Properties.EndColor = System.Drawing.Color.Red;
            pbOperatorStrength.Properties.FlowAnimationEnabled = true;
            pbOperatorStrength.Properties.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
            pbOperatorStrength.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            pbOperatorStrength.Properties.ProgressPadding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            pbOperatorStrength.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            pbOperatorStrength.Properties.StartColor = System.Drawing.Color.Firebrick;
            // 
            // peConfirmPwd2Err
            // 
            peConfirmPwd2Err.Cursor = System.Windows.Forms.Cursors.Default;
            peConfirmPwd2Err.EditValue = Sytebex.Shell.Properties.Resources.delete_16x16;
            resources.ApplyResources(peConfirmPwd2Err, "peConfirmPwd2Err");
            peConfirmPwd2Err.Name = "peConfirmPwd2Err";
            peConfirmPwd2Err.Properties.AllowFocused = false;
            peConfirmPwd2Err.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("peConfirmPwd2Err.Properties.Appearance.BackColor");
            peConfirmPwd2Err.Properties.Appearance.Options.UseBackColor = true;
            peConfirmPwd2Err.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            peConfirmPwd2Err.Properties.ReadOnly = true;
            // 
            // peNewPwd2Err
            // 
            peNewPwd2Err.Cursor = System.Windows.Forms.Cursors.Default;
            peNewPwd2Err.EditValue = Sytebex.Shell.Properties.Resources.delete_16x16;
            resources.ApplyResources(peNewPwd2Err, "peNewPwd2Err");
            peNewPwd2Err.Name = "peNewPwd2Err";
            peNewPwd2Err.Properties.AllowFocused = false;
            peNewPwd2Err.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("peNewPwd2Err.Properties.Appearance.BackColor");
            peNewPwd2Err.Properties.Appearance.Options.UseBackColor = true;
            peNewPwd2Err.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            peNewPwd2Err.Properties.ReadOnly = true;
            // 
            // peConfirmPwd2OK
            // 
            peConfirmPwd2OK.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(peConfirmPwd2OK, "peConfirmPwd2OK");
            peConfirmPwd2OK.Name = "peConfirmPwd2OK";
            peConfirmPwd2OK.Properties.AllowFocused = false;
            peConfirmPwd2OK.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("peConfirmPwd2OK.Properties.Appearance.BackColor");
            peConfirmPwd2OK.Properties.Appearance.Options.UseBackColor = true;
            peConfirmPwd2OK.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            peConfirmPwd2OK.Properties.ReadOnly = true;
            // 
            // peNewPwd2OK
            // 
            peNewPwd2OK.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(peNewPwd2OK, "peNewPwd2OK");
            peNewPwd2OK.Name = "peNewPwd2OK";
            peNewPwd2OK.Properties.AllowFocused = false;
            peNewPwd2OK.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("peNewPwd2OK.Properties.Appearance.BackColor");
            peNewPwd2OK.Properties.Appearance.Options.UseBackColor = true;
            peNewPwd2OK.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            peNewPwd2OK.Properties.ReadOnly = true;
            // 
            // beConfirmPwdOperator
            // 
            beConfirmPwdOperator.EnterMoveNextControl = true;
            resources.ApplyResources(beConfirmPwdOperator, "beConfirmPwdOperator");
            beConfirmPwdOperator.Name = "beConfirmPwdOperator";
            beConfirmPwdOperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("beConfirmPwdOperator.Properties.Buttons"), resources.GetString("beConfirmPwdOperator.Properties.Buttons1"), (int)resources.GetObject("beConfirmPwdOperator.Properties.Buttons2"), (bool)resources.GetObject("beConfirmPwdOperator.Properties.Buttons3"), (bool)resources.GetObject("beConfirmPwdOperator.Properties.Buttons4"), (bool)resources.GetObject("beConfirmPwdOperator.Properties.Buttons5"), (DevExpress.XtraEditors.ImageLocation)resources.GetObject("beConfirmPwdOperator.Properties.Buttons6"), Sytebex.Shell.Properties.Resources.show_16x16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, resources.GetString("beConfirmPwdOperator.Properties.Buttons7"), resources.GetObject("beConfirmPwdOperator.Properties.Buttons8"), (DevExpress.Utils.SuperToolTip)resources.GetObject("beConfirmPwdOperator.Properties.Buttons9"), (bool)resources.GetObject("beConfirmPwdOperator.Properties.Buttons10")) });
            beConfirmPwdOperator.Properties.MaxLength = 128;
            beConfirmPwdOperator.Properties.NullValuePrompt = resources.GetString("beConfirmPwdOperator.Properties.NullValuePrompt");
            beConfirmPwdOperator.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("beConfirmPwdOperator.Properties.NullValuePromptShowForEmptyValue");
            beConfirmPwdOperator.Properties.UseSystemPasswordChar = true;
            beConfirmPwdOperator.ButtonPressed += bePassword_ButtonPressed;
            beConfirmPwdOperator.EditValueChanged += bePassword_EditValueChanged;
            beConfirmPwdOperator.MouseLeave += bePassword_MouseLeave;
            beConfirmPwdOperator.MouseUp += bePassword_MouseUp;
            // 
            // bePwdOperator
            // 
            bePwdOperator.EnterMoveNextControl = true;
            resources.ApplyResources(bePwdOperator, "bePwdOperator");
            bePwdOperator.Name = "bePwdOperator";
            bePwdOperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("bePwdOperator.Properties.Buttons"), resources.GetString("bePwdOperator.Properties.Buttons1"), (int)resources.GetObject("bePwdOperator.Properties.Buttons2"), (bool)resources.GetObject("bePwdOperator.Properties.Buttons3"), (bool)resources.GetObject("bePwdOperator.Properties.Buttons4"), (bool)resources.GetObject("bePwdOperator.Properties.Buttons5"), (DevExpress.XtraEditors.ImageLocation)resources.GetObject("bePwdOperator.Properties.Buttons6"), Sytebex.Shell.Properties.Resources.show_16x16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, resources.GetString("bePwdOperator.Properties.Buttons7"), resources.GetObject("bePwdOperator.Properties.Buttons8"), (DevExpress.Utils.SuperToolTip)resources.GetObject("bePwdOperator.Properties.Buttons9"), (bool)resources.GetObject("bePwdOperator.Properties.Buttons10")) });
            bePwdOperator.Properties.MaxLength = 128;
            bePwdOperator.Properties.NullValuePrompt = resources.GetString("bePwdOperator.Properties.NullValuePrompt");
            bePwdOperator.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("bePwdOperator.Properties.NullValuePromptShowForEmptyValue");
            bePwdOperator.Properties.UseSystemPasswordChar = true;
            bePwdOperator.ButtonPressed += bePassword_ButtonPressed;
            bePwdOperator.EditValueChanged += bePassword_EditValueChanged;
            bePwdOperator.MouseLeave += bePassword_MouseLeave;
            bePwdOperator.MouseUp += bePassword_MouseUp;
            // 
            // labelControl15
            // 
            labelControl15.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("labelControl15.Appearance.BackColor");
            resources.ApplyResources(labelControl15, "labelControl15");
            labelControl15.Name = "labelControl15";
            // 
            // labelControl16
            // 
            labelControl16.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("labelControl16.Appearance.BackColor");
            resources.ApplyResources(labelControl16, "labelControl16");
            labelControl16.Name = "labelControl16";
            // 
            // labelControl20
            // 
            labelControl20.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("labelControl20.Appearance.BackColor");
            resources.ApplyResources(labelControl20, "labelControl20");
            labelControl20.Name = "labelControl20";
            // 
            // radioGroup13
            // 
            resources.ApplyResources(radioGroup13, "radioGroup13");
            radioGroup13.Name = "radioGroup13";
            radioGroup13.TabStop = false;
            // 
            // panel7
            // 
            panel7.Controls.Add(lblOperatorStatus);
            resources.ApplyResources(panel7, "panel7");
            panel7.Name = "panel7";
            // 
            // lblOperatorStatus
            // 
            lblOperatorStatus.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("lblOperatorStatus.Appearance.BackColor");
            lblOperatorStatus.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("lblOperatorStatus.Appearance.ForeColor");
            lblOperatorStatus.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            lblOperatorStatus.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(lblOperatorStatus, "lblOperatorStatus");
            lblOperatorStatus.Name = "lblOperatorStatus";
            // 
            // grpRecovery
            // 
            grpRecovery.Controls.Add(labelControl24);
            grpRecovery.Controls.Add(sbEnterVerificationCode);
            grpRecovery.Controls.Add(sbSendVerificationCode);
            grpRecovery.Controls.Add(teAdminEmail);
            grpRecovery.Controls.Add(labelControl23);
            grpRecovery.Controls.Add(peNotVerified);
            grpRecovery.Controls.Add(peVerified);
            grpRecovery.Controls.Add(radioGroup12);
            grpRecovery.Controls.Add(panel8);
            resources.ApplyResources(grpRecovery, "grpRecovery");
            grpRecovery.Name = "grpRecovery";
            // 
            // labelControl24
            // 
            labelControl24.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("labelControl24.Appearance.BackColor");
            labelControl24.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            labelControl24.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(labelControl24, "labelControl24");
            labelControl24.Name = "labelControl24";
            // 
            // sbEnterVerificationCode
            // 
            resources.ApplyResources(sbEnterVerificationCode, "sbEnterVerificationCode");
            sbEnterVerificationCode.Name = "sbEnterVerificationCode";
            sbEnterVerificationCode.Click += sbEnterVerificationCode_Click;
            // 
            // sbSendVerificationCode
            // 
            resources.ApplyResources(sbSendVerificationCode, "sbSendVerificationCode");
            sbSendVerificationCode.Name = "sbSendVerificationCode";
            sbSendVerificationCode.Click += sbSendVerificationCode_Click;
            // 
            // teAdminEmail
            // 
            resources.ApplyResources(teAdminEmail, "teAdminEmail");
            teAdminEmail.Name = "teAdminEmail";
            teAdminEmail.Properties.NullValuePrompt = resources.GetString("teAdminEmail.Properties.NullValuePrompt");
            teAdminEmail.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("teAdminEmail.Properties.NullValuePromptShowForEmptyValue");
            teAdminEmail.EditValueChanged += teAdminEmail_EditValueChanged;
            // 
            // labelControl23
            // 
            labelControl23.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("labelControl23.Appearance.BackColor");
            resources.ApplyResources(labelControl23, "labelControl23");
            labelControl23.Name = "labelControl23";
            // 
            // peNotVerified
            // 
            peNotVerified.Cursor = System.Windows.Forms.Cursors.Default;
            peNotVerified.EditValue = Sytebex.Shell.Properties.Resources.delete_16x16;
            resources.ApplyResources(peNotVerified, "peNotVerified");
            peNotVerified.Name = "peNotVerified";
            peNotVerified.Properties.AllowFocused = false;
            peNotVerified.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("peNotVerified.Properties.Appearance.BackColor");
            peNotVerified.Properties.Appearance.Options.UseBackColor = true;
            peNotVerified.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            peNotVerified.Properties.ReadOnly = true;
            // 
            // peVerified
            // 
            peVerified.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(peVerified, "peVerified");
            peVerified.Name = "peVerified";
            peVerified.Properties.AllowFocused = false;
            peVerified.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("peVerified.Properties.Appearance.BackColor");
            peVerified.Properties.Appearance.Options.UseBackColor = true;
            peVerified.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            peVerified.Properties.ReadOnly = true;
            // 
            // radioGroup12
            // 
            resources.ApplyResources(radioGroup12, "radioGroup12");
            radioGroup12.Name = "radioGroup12";
            radioGroup12.TabStop = false;
            // 
            // panel8
            // 
            panel8.Controls.Add(lblEmailStatus);
            resources.ApplyResources(panel8, "panel8");
            panel8.Name = "panel8";
            // 
            // lblEmailStatus
            // 
            lblEmailStatus.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("lblEmailStatus.Appearance.BackColor");
            lblEmailStatus.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("lblEmailStatus.Appearance.ForeColor");
            lblEmailStatus.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            lblEmailStatus.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(lblEmailStatus, "lblEmailStatus");
            lblEmailStatus.Name = "lblEmailStatus";
            // 
            // grpSecurityAdminLevel
            // 
            grpSecurityAdminLevel.Controls.Add(lcAdminStrength);
            grpSecurityAdminLevel.Controls.Add(lcAdminVerdict);
            grpSecurityAdminLevel.Controls.Add(pbAdminStrength);
            grpSecurityAdminLevel.Controls.Add(peConfirmPwdErr);
            grpSecurityAdminLevel.Controls.Add(peNewPwdErr);
            grpSecurityAdminLevel.Controls.Add(peConfirmPwdOK);
            grpSecurityAdminLevel.Controls.Add(peNewPwdOK);
            grpSecurityAdminLevel.Controls.Add(beConfirmPwdAdmin);
            grpSecurityAdminLevel.Controls.Add(bePwdAdmin);
            grpSecurityAdminLevel.Controls.Add(labelControl19);
            grpSecurityAdminLevel.Controls.Add(labelControl17);
            grpSecurityAdminLevel.Controls.Add(labelControl18);
            grpSecurityAdminLevel.Controls.Add(radioGroup7);
            grpSecurityAdminLevel.Controls.Add(panel6);
            resources.ApplyResources(grpSecurityAdminLevel, "grpSecurityAdminLevel");
            grpSecurityAdminLevel.Name = "grpSecurityAdminLevel";
            // 
            // lcAdminStrength
            // 
            lcAdminStrength.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("lcAdminStrength.Appearance.BackColor");
            lcAdminStrength.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(lcAdminStrength, "lcAdminStrength");
            lcAdminStrength.Name = "lcAdminStrength";
            // 
            // lcAdminVerdict
            // 
            lcAdminVerdict.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("lcAdminVerdict.Appearance.BackColor");
            lcAdminVerdict.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("lcAdminVerdict.Appearance.ForeColor");
            resources.ApplyResources(lcAdminVerdict, "lcAdminVerdict");
            lcAdminVerdict.Name = "lcAdminVerdict";
            // 
            // pbAdminStrength
            // 
            pbAdminStrength.CausesValidation = false;
            resources.ApplyResources(pbAdminStrength, "pbAdminStrength");
            pbAdminStrength.Name = "pbAdminStrength";
            pbAdminStrength.Properties.AllowFocused = false;
            pbAdminStrength.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("pbAdminStrength.Properties.Appearance.BackColor");
            pbAdminStrength.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pbAdminStrength.Properties.EndColor = System.Drawing.Color.Red;
            pbAdminStrength.Properties.FlowAnimationEnabled = true;
            pbAdminStrength.Properties.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
            pbAdminStrength.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            pbAdminStrength.Properties.ProgressPadding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            pbAdminStrength.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            pbAdminStrength.Properties.StartColor = System.Drawing.Color.Firebrick;
            // 
            // peConfirmPwdErr
            // 
            peConfirmPwdErr.Cursor = System.Windows.Forms.Cursors.Default;
            peConfirmPwdErr.EditValue = Sytebex.Shell.Properties.Resources.delete_16x16;
            resources.ApplyResources(peConfirmPwdErr, "peConfirmPwdErr");
            peConfirmPwdErr.Name = "peConfirmPwdErr";
            peConfirmPwdErr.Properties.AllowFocused = false;
            peConfirmPwdErr.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("peConfirmPwdErr.Properties.Appearance.BackColor");
            peConfirmPwdErr.Properties.Appearance.Options.UseBackColor = true;
            peConfirmPwdErr.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            peConfirmPwdErr.Properties.ReadOnly = true;
            // 
            // peNewPwdErr
            // 
            peNewPwdErr.Cursor = System.Windows.Forms.Cursors.Default;
            peNewPwdErr.EditValue = Sytebex.Shell.Properties.Resources.delete_16x16;
            resources.ApplyResources(peNewPwdErr, "peNewPwdErr");
            peNewPwdErr.Name = "peNewPwdErr";
            peNewPwdErr.Properties.AllowFocused = false;
            peNewPwdErr.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("peNewPwdErr.Properties.Appearance.BackColor");
            peNewPwdErr.Properties.Appearance.Options.UseBackColor = true;
            peNewPwdErr.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            peNewPwdErr.Properties.ReadOnly = true;
            // 
            // peConfirmPwdOK
            // 
            peConfirmPwdOK.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(peConfirmPwdOK, "peConfirmPwdOK");
            peConfirmPwdOK.Name = "peConfirmPwdOK";
            peConfirmPwdOK.Properties.AllowFocused = false;
            peConfirmPwdOK.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("peConfirmPwdOK.Properties.Appearance.BackColor");
            peConfirmPwdOK.Properties.Appearance.Options.UseBackColor = true;
            peConfirmPwdOK.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            peConfirmPwdOK.Properties.ReadOnly = true;
            // 
            // peNewPwdOK
            // 
            peNewPwdOK.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(peNewPwdOK, "peNewPwdOK");
            peNewPwdOK.Name = "peNewPwdOK";
            peNewPwdOK.Properties.AllowFocused = false;
            peNewPwdOK.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("peNewPwdOK.Properties.Appearance.BackColor");
            peNewPwdOK.Properties.Appearance.Options.UseBackColor = true;
            peNewPwdOK.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            peNewPwdOK.Properties.ReadOnly = true;
            // 
            // beConfirmPwdAdmin
            // 
            beConfirmPwdAdmin.EnterMoveNextControl = true;
            resources.ApplyResources(beConfirmPwdAdmin, "beConfirmPwdAdmin");
            beConfirmPwdAdmin.Name = "beConfirmPwdAdmin";
            beConfirmPwdAdmin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("beConfirmPwdAdmin.Properties.Buttons"), resources.GetString("beConfirmPwdAdmin.Properties.Buttons1"), (int)resources.GetObject("beConfirmPwdAdmin.Properties.Buttons2"), (bool)resources.GetObject("beConfirmPwdAdmin.Properties.Buttons3"), (bool)resources.GetObject("beConfirmPwdAdmin.Properties.Buttons4"), (bool)resources.GetObject("beConfirmPwdAdmin.Properties.Buttons5"), (DevExpress.XtraEditors.ImageLocation)resources.GetObject("beConfirmPwdAdmin.Properties.Buttons6"), Sytebex.Shell.Properties.Resources.show_16x16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, resources.GetString("beConfirmPwdAdmin.Properties.Buttons7"), resources.GetObject("beConfirmPwdAdmin.Properties.Buttons8"), (DevExpress.Utils.SuperToolTip)resources.GetObject("beConfirmPwdAdmin.Properties.Buttons9"), (bool)resources.GetObject("beConfirmPwdAdmin.Properties.Buttons10")) });
            beConfirmPwdAdmin.Properties.MaxLength = 128;
            beConfirmPwdAdmin.Properties.NullValuePrompt = resources.GetString("beConfirmPwdAdmin.Properties.NullValuePrompt");
            beConfirmPwdAdmin.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("beConfirmPwdAdmin.Properties.NullValuePromptShowForEmptyValue");
            beConfirmPwdAdmin.Properties.UseSystemPasswordChar = true;
            beConfirmPwdAdmin.ButtonPressed += bePassword_ButtonPressed;
            beConfirmPwdAdmin.EditValueChanged += bePassword_EditValueChanged;
            beConfirmPwdAdmin.MouseLeave += bePassword_MouseLeave;
            beConfirmPwdAdmin.MouseUp += bePassword_MouseUp;
            // 
            // bePwdAdmin
            // 
            bePwdAdmin.EnterMoveNextControl = true;
            resources.ApplyResources(bePwdAdmin, "bePwdAdmin");
            bePwdAdmin.Name = "bePwdAdmin";
            bePwdAdmin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("bePwdAdmin.Properties.Buttons"), resources.GetString("bePwdAdmin.Properties.Buttons1"), (int)resources.GetObject("bePwdAdmin.Properties.Buttons2"), (bool)resources.GetObject("bePwdAdmin.Properties.Buttons3"), (bool)resources.GetObject("bePwdAdmin.Properties.Buttons4"), (bool)resources.GetObject("bePwdAdmin.Properties.Buttons5"), (DevExpress.XtraEditors.ImageLocation)resources.GetObject("bePwdAdmin.Properties.Buttons6"), Sytebex.Shell.Properties.Resources.show_16x16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject13, serializableAppearanceObject14, serializableAppearanceObject15, serializableAppearanceObject16, resources.GetString("bePwdAdmin.Properties.Buttons7"), resources.GetObject("bePwdAdmin.Properties.Buttons8"), (DevExpress.Utils.SuperToolTip)resources.GetObject("bePwdAdmin.Properties.Buttons9"), (bool)resources.GetObject("bePwdAdmin.Properties.Buttons10")) });
            bePwdAdmin.Properties.MaxLength = 128;
            bePwdAdmin.Properties.NullValuePrompt = resources.GetString("bePwdAdmin.Properties.NullValuePrompt");
            bePwdAdmin.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("bePwdAdmin.Properties.NullValuePromptShowForEmptyValue");
            bePwdAdmin.Properties.UseSystemPasswordChar = true;
            bePwdAdmin.ButtonPressed += bePassword_ButtonPressed;
            bePwdAdmin.EditValueChanged += bePassword_EditValueChanged;
            bePwdAdmin.MouseLeave += bePassword_MouseLeave;
            bePwdAdmin.MouseUp += bePassword_MouseUp;
            // 
            // labelControl19
            // 
            labelControl19.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("labelControl19.Appearance.BackColor");
            resources.ApplyResources(labelControl19, "labelControl19");
            labelControl19.Name = "labelControl19";
            // 
            // labelControl17
            // 
            labelControl17.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("labelControl17.Appearance.BackColor");
            labelControl17.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(labelControl17, "labelControl17");
            labelControl17.Name = "labelControl17";
            // 
            // labelControl18
            // 
            labelControl18.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("labelControl18.Appearance.BackColor");
            labelControl18.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(labelControl18, "labelControl18");
            labelControl18.Name = "labelControl18";
            // 
            // radioGroup7
            // 
            resources.ApplyResources(radioGroup7, "radioGroup7");
            radioGroup7.Name = "radioGroup7";
            radioGroup7.TabStop = false;
            // 
            // panel6
            // 
            panel6.Controls.Add(lblAdminStatus);
            resources.ApplyResources(panel6, "panel6");
            panel6.Name = "panel6";
            // 
            // lblAdminStatus
            // 
            lblAdminStatus.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("lblAdminStatus.Appearance.BackColor");
            lblAdminStatus.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("lblAdminStatus.Appearance.ForeColor");
            lblAdminStatus.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            lblAdminStatus.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(lblAdminStatus, "lblAdminStatus");
            lblAdminStatus.Name = "lblAdminStatus";
            // 
            // lcSecurityEnablingWarning
            // 
            lcSecurityEnablingWarning.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("lcSecurityEnablingWarning.Appearance.BackColor");
            lcSecurityEnablingWarning.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("lcSecurityEnablingWarning.Appearance.ForeColor");
            lcSecurityEnablingWarning.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            lcSecurityEnablingWarning.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(lcSecurityEnablingWarning, "lcSecurityEnablingWarning");
            lcSecurityEnablingWarning.Name = "lcSecurityEnablingWarning";
            // 
            // xtabPageTuning
            // 
            resources.ApplyResources(xtabPageTuning, "xtabPageTuning");
            xtabPageTuning.Controls.Add(groupControl2);
            xtabPageTuning.Controls.Add(label1);
            xtabPageTuning.Controls.Add(groupCtrlMultipliers);
            xtabPageTuning.Controls.Add(groupControlTuning);
            xtabPageTuning.Name = "xtabPageTuning";
            xtabPageTuning.PageVisible = false;
            // 
            // groupControl2
            // 
            groupControl2.Controls.Add(label4);
            groupControl2.Controls.Add(_formula);
            groupControl2.Controls.Add(label3);
            groupControl2.Controls.Add(label2);
            groupControl2.Controls.Add(_formula1);
            resources.ApplyResources(groupControl2, "groupControl2");
            groupControl2.Name = "groupControl2";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // _formula
            // 
            resources.ApplyResources(_formula, "_formula");
            _formula.Name = "_formula";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // _formula1
            // 
            resources.ApplyResources(_formula1, "_formula1");
            _formula1.Name = "_formula1";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // groupCtrlMultipliers
            // 
            groupCtrlMultipliers.Controls.Add(labelMultE);
            groupCtrlMultipliers.Controls.Add(labelMultD);
            groupCtrlMultipliers.Controls.Add(labelMultC);
            groupCtrlMultipliers.Controls.Add(labelMultB);
            groupCtrlMultipliers.Controls.Add(labelMultA);
            groupCtrlMultipliers.Controls.Add(spinEditMultE);
            groupCtrlMultipliers.Controls.Add(spinEditMultD);
            groupCtrlMultipliers.Controls.Add(spinEditMultC);
            groupCtrlMultipliers.Controls.Add(spinEditMultB);
            groupCtrlMultipliers.Controls.Add(spinEditMultA);
            resources.ApplyResources(groupCtrlMultipliers, "groupCtrlMultipliers");
            groupCtrlMultipliers.Name = "groupCtrlMultipliers";
            // 
            // labelMultE
            // 
            resources.ApplyResources(labelMultE, "labelMultE");
            labelMultE.Name = "labelMultE";
            // 
            // labelMultD
            // 
            resources.ApplyResources(labelMultD, "labelMultD");
            labelMultD.Name = "labelMultD";
            // 
            // labelMultC
            // 
            resources.ApplyResources(labelMultC, "labelMultC");
            labelMultC.Name = "labelMultC";
            // 
            // labelMultB
            // 
            resources.ApplyResources(labelMultB, "labelMultB");
            labelMultB.Name = "labelMultB";
            // 
            // labelMultA
            // 
            resources.ApplyResources(labelMultA, "labelMultA");
            labelMultA.Name = "labelMultA";
            // 
            // spinEditMultE
            // 
            resources.ApplyResources(spinEditMultE, "spinEditMultE");
            spinEditMultE.Name = "spinEditMultE";
            spinEditMultE.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            // 
            // spinEditMultD
            // 
            resources.ApplyResources(spinEditMultD, "spinEditMultD");
            spinEditMultD.Name = "spinEditMultD";
            spinEditMultD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            // 
            // spinEditMultC
            // 
            resources.ApplyResources(spinEditMultC, "spinEditMultC");
            spinEditMultC.Name = "spinEditMultC";
            spinEditMultC.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            // 
            // spinEditMultB
            // 
            resources.ApplyResources(spinEditMultB, "spinEditMultB");
            spinEditMultB.Name = "spinEditMultB";
            spinEditMultB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            // 
            // spinEditMultA
            // 
            resources.ApplyResources(spinEditMultA, "spinEditMultA");
            spinEditMultA.Name = "spinEditMultA";
            spinEditMultA.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            // 
            // groupControlTuning
            // 
            groupControlTuning.Controls.Add(labelControl6);
            groupControlTuning.Controls.Add(labelControl5);
            groupControlTuning.Controls.Add(labelControl4);
            groupControlTuning.Controls.Add(spinEdit_CVRMSE_Demand);
            groupControlTuning.Controls.Add(labelControl3);
            groupControlTuning.Controls.Add(labelControl2);
            groupControlTuning.Controls.Add(labelControl1);
            groupControlTuning.Controls.Add(labelBills);
            groupControlTuning.Controls.Add(checkEditPercentDeselected);
            groupControlTuning.Controls.Add(spinEditBaseLoadDiff);
            groupControlTuning.Controls.Add(checkEditBaseLoadDiff);
            groupControlTuning.Controls.Add(spinEditMeanBias);
            groupControlTuning.Controls.Add(checkEditMeanBias);
            groupControlTuning.Controls.Add(spinEditCVRMSE);
            groupControlTuning.Controls.Add(spinEditR2);
            groupControlTuning.Controls.Add(checkEditCVRMSE);
            groupControlTuning.Controls.Add(checkEditR2);
            resources.ApplyResources(groupControlTuning, "groupControlTuning");
            groupControlTuning.Name = "groupControlTuning";
            // 
            // labelControl6
            // 
            resources.ApplyResources(labelControl6, "labelControl6");
            labelControl6.Name = "labelControl6";
            // 
            // labelControl5
            // 
            resources.ApplyResources(labelControl5, "labelControl5");
            labelControl5.Name = "labelControl5";
            // 
            // labelControl4
            // 
            resources.ApplyResources(labelControl4, "labelControl4");
            labelControl4.Name = "labelControl4";
            // 
            // spinEdit_CVRMSE_Demand
            // 
            resources.ApplyResources(spinEdit_CVRMSE_Demand, "spinEdit_CVRMSE_Demand");
            spinEdit_CVRMSE_Demand.Name = "spinEdit_CVRMSE_Demand";
            spinEdit_CVRMSE_Demand.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            // 
            // labelControl3
            // 
            resources.ApplyResources(labelControl3, "labelControl3");
            labelControl3.Name = "labelControl3";
            // 
            // labelControl2
            // 
            resources.ApplyResources(labelControl2, "labelControl2");
            labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            resources.ApplyResources(labelControl1, "labelControl1");
            labelControl1.Name = "labelControl1";
            // 
            // labelBills
            // 
            resources.ApplyResources(labelBills, "labelBills");
            labelBills.Name = "labelBills";
            // 
            // checkEditPercentDeselected
            // 
            resources.ApplyResources(checkEditPercentDeselected, "checkEditPercentDeselected");
            checkEditPercentDeselected.Name = "checkEditPercentDeselected";
            checkEditPercentDeselected.Properties.Caption = resources.GetString("checkEditPercentDeselected.Properties.Caption");
            checkEditPercentDeselected.CheckedChanged += checkEdit_CheckedChanged;
            // 
            // spinEditBaseLoadDiff
            // 
            resources.ApplyResources(spinEditBaseLoadDiff, "spinEditBaseLoadDiff");
            spinEditBaseLoadDiff.Name = "spinEditBaseLoadDiff";
            spinEditBaseLoadDiff.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            // 
            // checkEditBaseLoadDiff
            // 
            resources.ApplyResources(checkEditBaseLoadDiff, "checkEditBaseLoadDiff");
            checkEditBaseLoadDiff.Name = "checkEditBaseLoadDiff";
            checkEditBaseLoadDiff.Properties.Caption = resources.GetString("checkEditBaseLoadDiff.Properties.Caption");
            checkEditBaseLoadDiff.CheckedChanged += checkEdit_CheckedChanged;
            // 
            // spinEditMeanBias
            // 
            resources.ApplyResources(spinEditMeanBias, "spinEditMeanBias");
            spinEditMeanBias.Name = "spinEditMeanBias";
            spinEditMeanBias.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            spinEditMeanBias.Properties.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            // 
            // checkEditMeanBias
            // 
            resources.ApplyResources(checkEditMeanBias, "checkEditMeanBias");
            checkEditMeanBias.Name = "checkEditMeanBias";
            checkEditMeanBias.Properties.Caption = resources.GetString("checkEditMeanBias.Properties.Caption");
            checkEditMeanBias.CheckedChanged += checkEdit_CheckedChanged;
            // 
            // spinEditCVRMSE
            // 
            resources.ApplyResources(spinEditCVRMSE, "spinEditCVRMSE");
            spinEditCVRMSE.Name = "spinEditCVRMSE";
            spinEditCVRMSE.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            // 
            // spinEditR2
            // 
            resources.ApplyResources(spinEditR2, "spinEditR2");
            spinEditR2.Name = "spinEditR2";
            spinEditR2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            spinEditR2.Properties.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            // 
            // checkEditCVRMSE
            // 
            resources.ApplyResources(checkEditCVRMSE, "checkEditCVRMSE");
            checkEditCVRMSE.Name = "checkEditCVRMSE";
            checkEditCVRMSE.Properties.Caption = resources.GetString("checkEditCVRMSE.Properties.Caption");
            checkEditCVRMSE.CheckedChanged += checkEdit_CheckedChanged;
            // 
            // checkEditR2
            // 
            resources.ApplyResources(checkEditR2, "checkEditR2");
            checkEditR2.Name = "checkEditR2";
            checkEditR2.Properties.Caption = resources.GetString("checkEditR2.Properties.Caption");
            checkEditR2.CheckedChanged += checkEdit_CheckedChanged;
            // 
            // xtabReportHeadersFooters
            // 
            xtabReportHeadersFooters.Controls.Add(xtraScrollableControl1);
            xtabReportHeadersFooters.Name = "xtabReportHeadersFooters";
            resources.ApplyResources(xtabReportHeadersFooters, "xtabReportHeadersFooters");
            // 
            // xtraScrollableControl1
            // 
            xtraScrollableControl1.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("xtraScrollableControl1.Appearance.BackColor");
            xtraScrollableControl1.Appearance.Options.UseBackColor = true;
            xtraScrollableControl1.Controls.Add(_elementImage);
            xtraScrollableControl1.Controls.Add(clearAllHeadersFooters);
            xtraScrollableControl1.Controls.Add(reportsWatermark);
            xtraScrollableControl1.Controls.Add(_pageFooterRightElement);
            xtraScrollableControl1.Controls.Add(_pageFooterMiddleElement);
            xtraScrollableControl1.Controls.Add(_pageFooterLeftElement);
            xtraScrollableControl1.Controls.Add(_pageHeaderRightElement);
            xtraScrollableControl1.Controls.Add(_pageHeaderMiddleElement);
            xtraScrollableControl1.Controls.Add(_pageHeaderLeftElement);
            xtraScrollableControl1.Controls.Add(labelControl8);
            xtraScrollableControl1.Controls.Add(_pageFooterRightActive);
            xtraScrollableControl1.Controls.Add(labelControl9);
            xtraScrollableControl1.Controls.Add(_pageHeaderLeftActive);
            xtraScrollableControl1.Controls.Add(_pageFooterMiddleActive);
            xtraScrollableControl1.Controls.Add(_pageHeaderMiddleActive);
            xtraScrollableControl1.Controls.Add(_pageFooterLeftActive);
            xtraScrollableControl1.Controls.Add(_pageHeaderRightActive);
            resources.ApplyResources(xtraScrollableControl1, "xtraScrollableControl1");
            xtraScrollableControl1.Name = "xtraScrollableControl1";
            // 
            // _elementImage
            // 
            resources.ApplyResources(_elementImage, "_elementImage");
            _elementImage.Name = "_elementImage";
            _elementImage.TabStop = false;
            // 
            // clearAllHeadersFooters
            // 
            resources.ApplyResources(clearAllHeadersFooters, "clearAllHeadersFooters");
            clearAllHeadersFooters.Name = "clearAllHeadersFooters";
            clearAllHeadersFooters.Click += clearAllHeadersFooters_Click;
            // 
            // reportsWatermark
            // 
            resources.ApplyResources(reportsWatermark, "reportsWatermark");
            reportsWatermark.Name = "reportsWatermark";
            reportsWatermark.Click += reportsWatermark_Click;
            // 
            // _pageFooterRightElement
            // 
            resources.ApplyResources(_pageFooterRightElement, "_pageFooterRightElement");
            _pageFooterRightElement.Name = "_pageFooterRightElement";
            // 
            // _pageFooterMiddleElement
            // 
            resources.ApplyResources(_pageFooterMiddleElement, "_pageFooterMiddleElement");
            _pageFooterMiddleElement.Name = "_pageFooterMiddleElement";
            // 
            // _pageFooterLeftElement
            // 
            resources.ApplyResources(_pageFooterLeftElement, "_pageFooterLeftElement");
            _pageFooterLeftElement.Name = "_pageFooterLeftElement";
            // 
            // _pageHeaderRightElement
            // 
            resources.ApplyResources(_pageHeaderRightElement, "_pageHeaderRightElement");
            _pageHeaderRightElement.Name = "_pageHeaderRightElement";
            // 
            // _pageHeaderMiddleElement
            // 
            resources.ApplyResources(_pageHeaderMiddleElement, "_pageHeaderMiddleElement");
            _pageHeaderMiddleElement.Name = "_pageHeaderMiddleElement";
            // 
            // _pageHeaderLeftElement
            // 
            resources.ApplyResources(_pageHeaderLeftElement, "_pageHeaderLeftElement");
            _pageHeaderLeftElement.Name = "_pageHeaderLeftElement";
            // 
            // labelControl8
            // 
            labelControl8.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelControl8.Appearance.Font");
            resources.ApplyResources(labelControl8, "labelControl8");
            labelControl8.Name = "labelControl8";
            // 
            // _pageFooterRightActive
            // 
            resources.ApplyResources(_pageFooterRightActive, "_pageFooterRightActive");
            _pageFooterRightActive.Name = "_pageFooterRightActive";
            _pageFooterRightActive.Properties.AutoWidth = true;
            _pageFooterRightActive.Properties.Caption = resources.GetString("_pageFooterRightActive.Properties.Caption");
            _pageFooterRightActive.CheckedChanged += _pageFooterRightActive_CheckedChanged;
            // 
            // labelControl9
            // 
            labelControl9.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelControl9.Appearance.Font");
            resources.ApplyResources(labelControl9, "labelControl9");
            labelControl9.Name = "labelControl9";
            // 
            // _pageHeaderLeftActive
            // 
            resources.ApplyResources(_pageHeaderLeftActive, "_pageHeaderLeftActive");
            _pageHeaderLeftActive.Name = "_pageHeaderLeftActive";
            _pageHeaderLeftActive.Properties.AutoWidth = true;
            _pageHeaderLeftActive.Properties.Caption = resources.GetString("_pageHeaderLeftActive.Properties.Caption");
            _pageHeaderLeftActive.CheckedChanged += _pageHeaderLeftActive_CheckedChanged;
            // 
            // _pageFooterMiddleActive
            // 
            resources.ApplyResources(_pageFooterMiddleActive, "_pageFooterMiddleActive");
            _pageFooterMiddleActive.Name = "_pageFooterMiddleActive";
            _pageFooterMiddleActive.Properties.AutoWidth = true;
            _pageFooterMiddleActive.Properties.Caption = resources.GetString("_pageFooterMiddleActive.Properties.Caption");
            _pageFooterMiddleActive.CheckedChanged += _pageFooterMiddleActive_CheckedChanged;
            // 
            // _pageHeaderMiddleActive
            // 
            resources.ApplyResources(_pageHeaderMiddleActive, "_pageHeaderMiddleActive");
            _pageHeaderMiddleActive.Name = "_pageHeaderMiddleActive";
            _pageHeaderMiddleActive.Properties.AutoWidth = true;
            _pageHeaderMiddleActive.Properties.Caption = resources.GetString("_pageHeaderMiddleActive.Properties.Caption");
            _pageHeaderMiddleActive.CheckedChanged += _pageHeaderMiddleActive_CheckedChanged;
            // 
            // _pageFooterLeftActive
            // 
            resources.ApplyResources(_pageFooterLeftActive, "_pageFooterLeftActive");
            _pageFooterLeftActive.Name = "_pageFooterLeftActive";
            _pageFooterLeftActive.Properties.AutoWidth = true;
            _pageFooterLeftActive.Properties.Caption = resources.GetString("_pageFooterLeftActive.Properties.Caption");
            _pageFooterLeftActive.CheckedChanged += _pageFooterLeftActive_CheckedChanged;
            // 
            // _pageHeaderRightActive
            // 
            resources.ApplyResources(_pageHeaderRightActive, "_pageHeaderRightActive");
            _pageHeaderRightActive.Name = "_pageHeaderRightActive";
            _pageHeaderRightActive.Properties.AutoWidth = true;
            _pageHeaderRightActive.Properties.Caption = resources.GetString("_pageHeaderRightActive.Properties.Caption");
            _pageHeaderRightActive.CheckedChanged += _pageHeaderRightActive_CheckedChanged;
            // 
            // xtabPageColors
            // 
            xtabPageColors.Controls.Add(sbGenerateUtilityPalette);
            xtabPageColors.Controls.Add(gridUtilityPalette);
            xtabPageColors.Controls.Add(sbGenerateScenarioPalette);
            xtabPageColors.Controls.Add(gridScenarioPalette);
            xtabPageColors.Controls.Add(sbGenerateItemPalette);
            xtabPageColors.Controls.Add(gridItemsPalette);
            xtabPageColors.Controls.Add(sbGenerateYearPalette);
            xtabPageColors.Controls.Add(gridYearsPalette);
            xtabPageColors.Name = "xtabPageColors";
            resources.ApplyResources(xtabPageColors, "xtabPageColors");
            // 
            // sbGenerateUtilityPalette
            // 
            resources.ApplyResources(sbGenerateUtilityPalette, "sbGenerateUtilityPalette");
            sbGenerateUtilityPalette.Name = "sbGenerateUtilityPalette";
            sbGenerateUtilityPalette.Click += sbGenerateUtilityPalette_Click;
            // 
            // gridUtilityPalette
            // 
            gridUtilityPalette.IsViewUpdating = false;
            resources.ApplyResources(gridUtilityPalette, "gridUtilityPalette");
            gridUtilityPalette.MainView = gridViewUtilityPalette;
            gridUtilityPalette.Name = "gridUtilityPalette";
            gridUtilityPalette.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCustomColorEdit4 });
            gridUtilityPalette.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewUtilityPalette });
            // 
            // gridViewUtilityPalette
            // 
            gridViewUtilityPalette.Appearance.EvenRow.BackColor = (System.Drawing.Color)resources.GetObject("gridViewUtilityPalette.Appearance.EvenRow.BackColor");
            gridViewUtilityPalette.Columns.AddRange(new[] { gridColumn1, gridColumn2 });
            gridViewUtilityPalette.GridControl = gridUtilityPalette;
            gridViewUtilityPalette.Name = "gridViewUtilityPalette";
            gridViewUtilityPalette.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridViewUtilityPalette.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gridViewUtilityPalette.OptionsCustomization.AllowColumnMoving = false;
            gridViewUtilityPalette.OptionsCustomization.AllowQuickHideColumns = false;
            gridViewUtilityPalette.OptionsNavigation.UseTabKey = false;
            gridViewUtilityPalette.OptionsView.EnableAppearanceEvenRow = true;
            gridViewUtilityPalette.OptionsView.ShowGroupPanel = false;
            gridViewUtilityPalette.OptionsView.ShowIndicator = false;
            gridViewUtilityPalette.Tag = "Sytebex.Shell.View.Tools.GridUndoRedoHelper";
            gridViewUtilityPalette.CustomDrawCell += gridViewColorPalette_CustomDrawCell;
            // 
            // gridColumn1
            // 
            resources.ApplyResources(gridColumn1, "gridColumn1");
            gridColumn1.FieldName = "Name";
            gridColumn1.Name = "gridColumn1";
            gridColumn1.OptionsColumn.AllowEdit = false;
            gridColumn1.OptionsColumn.AllowFocus = false;
            gridColumn1.OptionsColumn.ReadOnly = true;
            // 
            // gridColumn2
            // 
            resources.ApplyResources(gridColumn2, "gridColumn2");
            gridColumn2.ColumnEdit = repositoryItemCustomColorEdit4;
            gridColumn2.FieldName = "Color";
            gridColumn2.Name = "gridColumn2";
            gridColumn2.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            // 
            // repositoryItemCustomColorEdit4
            // 
            resources.ApplyResources(repositoryItemCustomColorEdit4, "repositoryItemCustomColorEdit4");
            repositoryItemCustomColorEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemCustomColorEdit4.Buttons")) });
            repositoryItemCustomColorEdit4.Name = "repositoryItemCustomColorEdit4";
            repositoryItemCustomColorEdit4.ShowSystemColors = false;
            repositoryItemCustomColorEdit4.ShowWebColors = false;
            repositoryItemCustomColorEdit4.CloseUp += repositoryItemColorEdit4_CloseUp;
            repositoryItemCustomColorEdit4.CustomDisplayText += repositoryItemColorEdit_CustomDisplayText;
            // 
            // sbGenerateScenarioPalette
            // 
            resources.ApplyResources(sbGenerateScenarioPalette, "sbGenerateScenarioPalette");
            sbGenerateScenarioPalette.Name = "sbGenerateScenarioPalette";
            sbGenerateScenarioPalette.Click += sbGenerateScenarioPalette_Click;
            // 
            // gridScenarioPalette
            // 
            gridScenarioPalette.IsViewUpdating = false;
            resources.ApplyResources(gridScenarioPalette, "gridScenarioPalette");
            gridScenarioPalette.MainView = gridViewScenarioPalette;
            gridScenarioPalette.Name = "gridScenarioPalette";
            gridScenarioPalette.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCustomColorEdit3 });
            gridScenarioPalette.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewScenarioPalette });
            // 
            // gridViewScenarioPalette
            // 
            gridViewScenarioPalette.Appearance.EvenRow.BackColor = (System.Drawing.Color)resources.GetObject("gridViewScenarioPalette.Appearance.EvenRow.BackColor");
            gridViewScenarioPalette.Columns.AddRange(new[] { colScenarioName, colScenarioColor });
            gridViewScenarioPalette.GridControl = gridScenarioPalette;
            gridViewScenarioPalette.Name = "gridViewScenarioPalette";
            gridViewScenarioPalette.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridViewScenarioPalette.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gridViewScenarioPalette.OptionsCustomization.AllowColumnMoving = false;
            gridViewScenarioPalette.OptionsCustomization.AllowQuickHideColumns = false;
            gridViewScenarioPalette.OptionsNavigation.UseTabKey = false;
            gridViewScenarioPalette.OptionsView.EnableAppearanceEvenRow = true;
            gridViewScenarioPalette.OptionsView.ShowGroupPanel = false;
            gridViewScenarioPalette.OptionsView.ShowIndicator = false;
            gridViewScenarioPalette.Tag = "Sytebex.Shell.View.Tools.GridUndoRedoHelper";
            gridViewScenarioPalette.CustomDrawCell += gridViewColorPalette_CustomDrawCell;
            // 
            // colScenarioName
            // 
            resources.ApplyResources(colScenarioName, "colScenarioName");
            colScenarioName.FieldName = "Name";
            colScenarioName.Name = "colScenarioName";
            colScenarioName.OptionsColumn.AllowEdit = false;
            colScenarioName.OptionsColumn.AllowFocus = false;
            colScenarioName.OptionsColumn.ReadOnly = true;
            // 
            // colScenarioColor
            // 
            resources.ApplyResources(colScenarioColor, "colScenarioColor");
            colScenarioColor.ColumnEdit = repositoryItemCustomColorEdit3;
            colScenarioColor.FieldName = "Color";
            colScenarioColor.Name = "colScenarioColor";
            colScenarioColor.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            // 
            // repositoryItemCustomColorEdit3
            // 
            resources.ApplyResources(repositoryItemCustomColorEdit3, "repositoryItemCustomColorEdit3");
            repositoryItemCustomColorEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemCustomColorEdit3.Buttons")) });
            repositoryItemCustomColorEdit3.Name = "repositoryItemCustomColorEdit3";
            repositoryItemCustomColorEdit3.ShowSystemColors = false;
            repositoryItemCustomColorEdit3.ShowWebColors = false;
            repositoryItemCustomColorEdit3.CloseUp += repositoryItemColorEdit3_CloseUp;
            repositoryItemCustomColorEdit3.CustomDisplayText += repositoryItemColorEdit_CustomDisplayText;
            // 
            // sbGenerateItemPalette
            // 
            resources.ApplyResources(sbGenerateItemPalette, "sbGenerateItemPalette");
            sbGenerateItemPalette.Name = "sbGenerateItemPalette";
            sbGenerateItemPalette.Click += sbGenerateItemPalette_Click;
            // 
            // gridItemsPalette
            // 
            gridItemsPalette.IsViewUpdating = false;
            resources.ApplyResources(gridItemsPalette, "gridItemsPalette");
            gridItemsPalette.MainView = gridViewItemPalette;
            gridItemsPalette.Name = "gridItemsPalette";
            gridItemsPalette.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCustomColorEdit2 });
            gridItemsPalette.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewItemPalette });
            // 
            // gridViewItemPalette
            // 
            gridViewItemPalette.Appearance.EvenRow.BackColor = (System.Drawing.Color)resources.GetObject("gridViewItemPalette.Appearance.EvenRow.BackColor");
            gridViewItemPalette.Columns.AddRange(new[] { colItemName, colItemColor });
            gridViewItemPalette.GridControl = gridItemsPalette;
            gridViewItemPalette.Name = "gridViewItemPalette";
            gridViewItemPalette.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridViewItemPalette.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gridViewItemPalette.OptionsCustomization.AllowColumnMoving = false;
            gridViewItemPalette.OptionsCustomization.AllowQuickHideColumns = false;
            gridViewItemPalette.OptionsNavigation.UseTabKey = false;
            gridViewItemPalette.OptionsView.EnableAppearanceEvenRow = true;
            gridViewItemPalette.OptionsView.ShowGroupPanel = false;
            gridViewItemPalette.OptionsView.ShowIndicator = false;
            gridViewItemPalette.Tag = "Sytebex.Shell.View.Tools.GridUndoRedoHelper";
            gridViewItemPalette.CustomDrawCell += gridViewColorPalette_CustomDrawCell;
            // 
            // colItemName
            // 
            resources.ApplyResources(colItemName, "colItemName");
            colItemName.FieldName = "Name";
            colItemName.Name = "colItemName";
            colItemName.OptionsColumn.AllowEdit = false;
            colItemName.OptionsColumn.AllowFocus = false;
            colItemName.OptionsColumn.ReadOnly = true;
            // 
            // colItemColor
            // 
            resources.ApplyResources(colItemColor, "colItemColor");
            colItemColor.ColumnEdit = repositoryItemCustomColorEdit2;
            colItemColor.FieldName = "Color";
            colItemColor.Name = "colItemColor";
            colItemColor.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            // 
            // repositoryItemCustomColorEdit2
            // 
            resources.ApplyResources(repositoryItemCustomColorEdit2, "repositoryItemCustomColorEdit2");
            repositoryItemCustomColorEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemCustomColorEdit2.Buttons")) });
            repositoryItemCustomColorEdit2.Name = "repositoryItemCustomColorEdit2";
            repositoryItemCustomColorEdit2.ShowSystemColors = false;
            repositoryItemCustomColorEdit2.ShowWebColors = false;
            repositoryItemCustomColorEdit2.CloseUp += repositoryItemColorEdit2_CloseUp;
            repositoryItemCustomColorEdit2.CustomDisplayText += repositoryItemColorEdit_CustomDisplayText;
            // 
            // sbGenerateYearPalette
            // 
            resources.ApplyResources(sbGenerateYearPalette, "sbGenerateYearPalette");
            sbGenerateYearPalette.Name = "sbGenerateYearPalette";
            sbGenerateYearPalette.Click += sbGenerateYearPalette_Click;
            // 
            // gridYearsPalette
            // 
            gridYearsPalette.IsViewUpdating = false;
            resources.ApplyResources(gridYearsPalette, "gridYearsPalette");
            gridYearsPalette.MainView = gridViewYearPalette;
            gridYearsPalette.Name = "gridYearsPalette";
            gridYearsPalette.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCustomColorEdit1 });
            gridYearsPalette.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewYearPalette });
            // 
            // gridViewYearPalette
            // 
            gridViewYearPalette.Appearance.EvenRow.BackColor = (System.Drawing.Color)resources.GetObject("gridViewYearPalette.Appearance.EvenRow.BackColor");
            gridViewYearPalette.Columns.AddRange(new[] { colYearName, colYearColor });
            gridViewYearPalette.GridControl = gridYearsPalette;
            gridViewYearPalette.Name = "gridViewYearPalette";
            gridViewYearPalette.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridViewYearPalette.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gridViewYearPalette.OptionsCustomization.AllowColumnMoving = false;
            gridViewYearPalette.OptionsCustomization.AllowQuickHideColumns = false;
            gridViewYearPalette.OptionsNavigation.UseTabKey = false;
            gridViewYearPalette.OptionsView.EnableAppearanceEvenRow = true;
            gridViewYearPalette.OptionsView.ShowGroupPanel = false;
            gridViewYearPalette.OptionsView.ShowIndicator = false;
            gridViewYearPalette.Tag = "Sytebex.Shell.View.Tools.GridUndoRedoHelper";
            gridViewYearPalette.CustomDrawCell += gridViewColorPalette_CustomDrawCell;
            // 
            // colYearName
            // 
            resources.ApplyResources(colYearName, "colYearName");
            colYearName.FieldName = "Name";
            colYearName.Name = "colYearName";
            colYearName.OptionsColumn.AllowEdit = false;
            colYearName.OptionsColumn.AllowFocus = false;
            colYearName.OptionsColumn.ReadOnly = true;
            // 
            // colYearColor
            // 
            resources.ApplyResources(colYearColor, "colYearColor");
            colYearColor.ColumnEdit = repositoryItemCustomColorEdit1;
            colYearColor.FieldName = "Color";
            colYearColor.Name = "colYearColor";
            colYearColor.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            // 
            // repositoryItemCustomColorEdit1
            // 
            resources.ApplyResources(repositoryItemCustomColorEdit1, "repositoryItemCustomColorEdit1");
            repositoryItemCustomColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemCustomColorEdit1.Buttons")) });
            repositoryItemCustomColorEdit1.Name = "repositoryItemCustomColorEdit1";
            repositoryItemCustomColorEdit1.ShowSystemColors = false;
            repositoryItemCustomColorEdit1.ShowWebColors = false;
            repositoryItemCustomColorEdit1.CloseUp += repositoryItemColorEdit1_CloseUp;
            repositoryItemCustomColorEdit1.CustomDisplayText += repositoryItemColorEdit_CustomDisplayText;
            // 
            // groupControl1
            // 
            resources.ApplyResources(groupControl1, "groupControl1");
            groupControl1.Controls.Add(buttonUndo);
            groupControl1.Controls.Add(buttonApply);
            groupControl1.Name = "groupControl1";
            groupControl1.ShowCaption = false;
            // 
            // buttonUndo
            // 
            resources.ApplyResources(buttonUndo, "buttonUndo");
            buttonUndo.Name = "buttonUndo";
            buttonUndo.Click += buttonUndo_Click;
            // 
            // buttonApply
            // 
            resources.ApplyResources(buttonApply, "buttonApply");
            buttonApply.Appearance.Font = (System.Drawing.Font)resources.GetObject("buttonApply.Appearance.Font");
            buttonApply.Appearance.Options.UseFont = true;
            buttonApply.Name = "buttonApply";
            buttonApply.Click += buttonApply_Click;
            // 
            // _varChargeName
            // 
            resources.ApplyResources(_varChargeName, "_varChargeName");
            _varChargeName.FieldName = "Name";
            _varChargeName.Name = "_varChargeName";
            _varChargeName.OptionsColumn.AllowEdit = false;
            _varChargeName.OptionsColumn.AllowShowHide = false;
            _varChargeName.OptionsColumn.ReadOnly = true;
            // 
            // _varChargeType
            // 
            resources.ApplyResources(_varChargeType, "_varChargeType");
            _varChargeType.FieldName = "Type";
            _varChargeType.MinWidth = 30;
            _varChargeType.Name = "_varChargeType";
            _varChargeType.OptionsColumn.AllowEdit = false;
            _varChargeType.OptionsColumn.AllowShowHide = false;
            _varChargeType.OptionsColumn.ReadOnly = true;
            // 
            // _varChargeEffectiveDate
            // 
            _varChargeEffectiveDate.AppearanceCell.Options.UseTextOptions = true;
            _varChargeEffectiveDate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            _varChargeEffectiveDate.AppearanceHeader.Options.UseTextOptions = true;
            _varChargeEffectiveDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(_varChargeEffectiveDate, "_varChargeEffectiveDate");
            _varChargeEffectiveDate.FieldName = "EffectiveDate";
            _varChargeEffectiveDate.MinWidth = 80;
            _varChargeEffectiveDate.Name = "_varChargeEffectiveDate";
            _varChargeEffectiveDate.OptionsColumn.AllowEdit = false;
            _varChargeEffectiveDate.OptionsColumn.AllowShowHide = false;
            _varChargeEffectiveDate.OptionsColumn.ReadOnly = true;
            // 
            // _varChargeValue
            // 
            _varChargeValue.AppearanceCell.Options.UseTextOptions = true;
            _varChargeValue.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            _varChargeValue.AppearanceHeader.Options.UseTextOptions = true;
            _varChargeValue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(_varChargeValue, "_varChargeValue");
            _varChargeValue.FieldName = "Value";
            _varChargeValue.Name = "_varChargeValue";
            _varChargeValue.OptionsColumn.AllowEdit = false;
            _varChargeValue.OptionsColumn.AllowShowHide = false;
            _varChargeValue.OptionsColumn.ReadOnly = true;
            // 
            // gridColumn3
            // 
            gridColumn3.Name = "gridColumn3";
            gridColumn3.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(gridColumn3, "gridColumn3");
            // 
            // _varChargeId
            // 
            resources.ApplyResources(_varChargeId, "_varChargeId");
            _varChargeId.FieldName = "Id";
            _varChargeId.Name = "_varChargeId";
            _varChargeId.OptionsColumn.AllowShowHide = false;
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panelControl1);
            Name = "SettingsView";
            Leave += SettingsView_Leave;
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
            panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(xtraTabControlProjSettings)).EndInit();
            xtraTabControlProjSettings.ResumeLayout(false);
            xtabPageGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(groupControl9)).EndInit();
            groupControl9.ResumeLayout(false);
            panel9.ResumeLayout(false);
            panel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(_target2Multiplier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_target2Name.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_target1Name.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_EnableMultipleTargets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup15.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl8)).EndInit();
            groupControl8.ResumeLayout(false);
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(radioGroupModificationMeasuresSortType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl7)).EndInit();
            groupControl7.ResumeLayout(false);
            groupControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(txtCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtCurrencySymbol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbCurrencyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl6)).EndInit();
            groupControl6.ResumeLayout(false);
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(radioGroupWeatherRegisterOpeningPosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl5)).EndInit();
            groupControl5.ResumeLayout(false);
            panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(chk_EnableLastModified.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl4)).EndInit();
            groupControl4.ResumeLayout(false);
            groupControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(chk_TreeViewDisplayGraphicMarks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chk_TuningViewDisplayGraphicMarks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditStartingMonth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chk_ZeroNMBE.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chk_MaxDeltaTDemand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gc_BillCutoffDates)).EndInit();
            gc_BillCutoffDates.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(se_CutOffDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chk_CutOffEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chk_CutOffStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl3)).EndInit();
            groupControl3.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(chk_ReportingMonthReadOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chk_ShowPeriodStartDates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroupBillRegisterOpeningPosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControlBaseline)).EndInit();
            groupControlBaseline.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(radioGroupBaseline.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControlUnits)).EndInit();
            groupControlUnits.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(radioGroupUnits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControlNormalizationType)).EndInit();
            groupControlNormalizationType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(radioGroupNormalizationType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup6.Properties)).EndInit();
            xtabPageSecurity.ResumeLayout(false);
            xtabPageSecurity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(panelPasswordResetBanner)).EndInit();
            panelPasswordResetBanner.ResumeLayout(false);
            panelPasswordResetBanner.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit1.Properties)).EndInit();
            panelSecurityControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(chkEnableSecurity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grpAudit)).EndInit();
            grpAudit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridSecurityAudit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewSecurityAudit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grpSecurityOperatorLevel)).EndInit();
            grpSecurityOperatorLevel.ResumeLayout(false);
            grpSecurityOperatorLevel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pbOperatorStrength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(peConfirmPwd2Err.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(peNewPwd2Err.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(peConfirmPwd2OK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(peNewPwd2OK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(beConfirmPwdOperator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bePwdOperator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup13.Properties)).EndInit();
            panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(grpRecovery)).EndInit();
            grpRecovery.ResumeLayout(false);
            grpRecovery.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(teAdminEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(peNotVerified.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(peVerified.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup12.Properties)).EndInit();
            panel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(grpSecurityAdminLevel)).EndInit();
            grpSecurityAdminLevel.ResumeLayout(false);
            grpSecurityAdminLevel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pbAdminStrength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(peConfirmPwdErr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(peNewPwdErr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(peConfirmPwdOK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(peNewPwdOK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(beConfirmPwdAdmin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bePwdAdmin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroup7.Properties)).EndInit();
            panel6.ResumeLayout(false);
            xtabPageTuning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).EndInit();
            groupControl2.ResumeLayout(false);
            groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(groupCtrlMultipliers)).EndInit();
            groupCtrlMultipliers.ResumeLayout(false);
            groupCtrlMultipliers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(spinEditMultE.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditMultD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditMultC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditMultB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditMultA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControlTuning)).EndInit();
            groupControlTuning.ResumeLayout(false);
            groupControlTuning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(spinEdit_CVRMSE_Demand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditPercentDeselected.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditBaseLoadDiff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditBaseLoadDiff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditMeanBias.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditMeanBias.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditCVRMSE.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditR2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditCVRMSE.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditR2.Properties)).EndInit();
            xtabReportHeadersFooters.ResumeLayout(false);
            xtraScrollableControl1.ResumeLayout(false);
            xtraScrollableControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(_elementImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_pageFooterRightActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_pageHeaderLeftActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_pageFooterMiddleActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_pageHeaderMiddleActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_pageFooterLeftActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_pageHeaderRightActive.Properties)).EndInit();
            xtabPageColors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridUtilityPalette)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewUtilityPalette)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCustomColorEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridScenarioPalette)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewScenarioPalette)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCustomColorEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridItemsPalette)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewItemPalette)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCustomColorEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridYearsPalette)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewYearPalette)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCustomColorEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
            groupControl1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
