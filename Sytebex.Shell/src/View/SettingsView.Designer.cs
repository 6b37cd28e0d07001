using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Sytebex.Shell.View.Tools;

namespace Sytebex.Shell.View {
    public partial class SettingsView : BaseView {
        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "UnitSystem":
                    radioGroupUnits.SetRadioGroupSelectedIndexByValue(ViewModel.UnitSystem);
                    break;

                case "CurrencyIndex":
                    cbCurrencyName.SelectedIndex = ViewModel.CurrencyIndex;
                    break;

                case "NormalizationMethod":
                    radioGroupNormalizationType.SetRadioGroupSelectedIndexByValue(ViewModel.NormalizationMethod);
                    break;

                case "BillRegisterOpeningPosition":
                    radioGroupBillRegisterOpeningPosition.SetRadioGroupSelectedIndexByValue(ViewModel.BillRegisterOpeningPosition);
                    break;

                case "WeatherRegisterOpeningPosition":
                    radioGroupWeatherRegisterOpeningPosition.SetRadioGroupSelectedIndexByValue(ViewModel.WeatherRegisterOpeningPosition);
                    break;

                case "ModificationMeasuresSortType":
                    radioGroupModificationMeasuresSortType.SetRadioGroupSelectedIndexByValue(ViewModel.ModificationMeasuresSortType);
                    break;

                case "BaselineMethod":
                    radioGroupBaseline.SetRadioGroupSelectedIndexByValue(ViewModel.BaselineMethod);
                    break;

                case "HasChanges":
                    buttonApply.Enabled = this.ViewModel.HasChanges;
                    buttonUndo.Enabled = this.ViewModel.HasChanges;
                    _formula1.Text = string.Format("{0}", this.ViewModel.FormulaText);
                    break;

                case "WarnUserAboutUnaplliedChanges":
                    if (XtraMessageBox.Show(Sytebex.Shell.Resources.Strings.UnaplliedChangesWarning, "Undo changes?",
                        System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                        ViewModel.IsUserAggreedToUndoChangesOnExit = true;
                    break;

                case "RereadFromBindingSource":
                    _pageHeaderLeftActive.DataBindings[0].ReadValue();
                    _pageHeaderMiddleActive.DataBindings[0].ReadValue();
                    _pageHeaderRightActive.DataBindings[0].ReadValue();
                    _pageFooterLeftActive.DataBindings[0].ReadValue();
                    _pageFooterMiddleActive.DataBindings[0].ReadValue();
                    _pageFooterRightActive.DataBindings[0].ReadValue();
                    break;
            }
        }

        private Sytebex.Shell.Model.Message.SettingsElementChangedMessage NotifyViewModel()
        {
            var message = new Sytebex.Shell.Model.Message.SettingsElementChangedMessage();
            Messages.Event.SettingsElementChanged.Send(message);
            return message;
        }

        private void radioGroupUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selected = (Sytebex.Data.Model.UnitSystem)radioGroupUnits.GetSelectedObjectFromRadioBox();

            ViewModel.UnitSystem = selected;

            NotifyViewModel();
        }

        private void radioGroupNormalizationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var previousNormalization = ViewModel.NormalizationMethod;           
            
            ViewModel.NormalizationMethod = (Sytebex.Data.Model.NormalizationMethod)radioGroupNormalizationType.GetSelectedObjectFromRadioBox();

            if (NotifyViewModel().Changes.Contains(SettingsPageViewModelChange.NormalizationMethod))
            {
                var selected = radioGroupNormalizationType.GetSelectedCaptionFromRadioBox();
                var result = XtraMessageBox.Show(string.Format(Sytebex.Shell.Resources.Strings.BillMonthReportingMethodWarning, selected), "Warning",
                    System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation);

                if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    ViewModel.NormalizationMethod = previousNormalization;
                    radioGroupNormalizationType.SetRadioGroupSelectedIndexByValue(ViewModel.NormalizationMethod);
                }
            }
        }

        private void radioGroupBaseline_SelectedIndexChanged(object sender, EventArgs e)
        {
            var previousBaseline = ViewModel.BaselineMethod;           
            
            ViewModel.BaselineMethod = (Sytebex.Data.Model.BaselineMethod)radioGroupBaseline.GetSelectedObjectFromRadioBox();

            if (NotifyViewModel().Changes.Contains(SettingsPageViewModelChange.BaselineMethod))
            {
                var selected = radioGroupBaseline.GetSelectedCaptionFromRadioBox();
                var result = XtraMessageBox.Show(string.Format(Sytebex.Shell.Resources.Strings.BaselineMethodChangeWarning, selected), "Warning",
                    System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation);

                if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    ViewModel.BaselineMethod = previousBaseline;
                    radioGroupBaseline.SetRadioGroupSelectedIndexByValue(ViewModel.BaselineMethod);
                }
            }
        }

        private void lookUpEditStartingMonth_EditValueChanged(object sender, EventArgs e)
        {
            var entry = (Sytebex.Shell.Model.LookUpEntry<int>)((DevExpress.XtraEditors.LookUpEdit)sender).GetSelectedDataRow();
            ViewModel.StartingMonth = entry.Value;
            NotifyViewModel();
        }

        private void spinEdit_ValueChanged(object sender, EventArgs e)
        {
            NotifyViewModel();
        }

        private void checkEdit_CheckedChanged(object sender, EventArgs e)
        {
            NotifyViewModel();
        }

        private void chk_ZeroNMBE_CheckedChanged(object sender, EventArgs e)
        {
            NotifyViewModel();
        }

        private void chk_ZeroNMBE_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            var dialogResult = XtraMessageBox.Show(Sytebex.Shell.Resources.Strings.NMBEChangeWarning, "Warning",
                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation);

            e.Cancel = (dialogResult == System.Windows.Forms.DialogResult.No);
        }

        private void chk_MaxDeltaTDemand_CheckedChanged(object sender, EventArgs e)
        {
            NotifyViewModel();
        }

        private void chk_MaxDeltaTDemand_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            var dialogResult = XtraMessageBox.Show(Sytebex.Shell.Resources.Strings.MaxDeltaTDemandChangeWarning, "Warning",
                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation);

            e.Cancel = (dialogResult == System.Windows.Forms.DialogResult.No);
        }

        private void chk_ReportingMonthReadOnly_CheckedChanged(object sender, EventArgs e)
        {
            NotifyViewModel();
        }

        private void chk_ShowPeriodStartDates_CheckStateChanged(object sender, EventArgs e)
        {
            NotifyViewModel();
        }

        private void chk_ReportingMonthReadOnly_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (!((bool)e.NewValue == true) && (bool)e.OldValue == true)
            {
                var dialogResult = XtraMessageBox.Show(Sytebex.Shell.Resources.Strings.BillRegisterReportingMonthColumnWarning, "Warning",
                    System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation);

                e.Cancel = (dialogResult == System.Windows.Forms.DialogResult.Cancel);
            }
        }

        private void btn_SetManualCutoff_Click(object sender, EventArgs e)
        {
            var dialogResult = XtraMessageBox.Show(Sytebex.Shell.Resources.Strings.GlobalBillCutoffChangeWarning, "Warning",
                System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation);

            if (dialogResult != System.Windows.Forms.DialogResult.OK)
                return;

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                var bills = Application.DataReader.GetAllMetersWithBills();
                foreach (var meter in bills)
                {
                    meter.BillCutoffManual = true;
                    meter.BillCutoffDayStart = chk_CutOffStart.Checked;
                    meter.BillCutoffDay = (int)se_CutOffDays.Value;

                    int calculatedCutoffDay;
                    var list = Sytebex.BusinessLogic.Helpers.BillRegisterHelpers.CalculatePeriodMonth(meter.Bills, meter.Bills, meter.BillCutoffManual, meter.BillCutoffDayStart, meter.BillCutoffDay, out calculatedCutoffDay);
                    if (!meter.BillCutoffManual && meter.BillCutoffDay != calculatedCutoffDay)
                        meter.BillCutoffDay = calculatedCutoffDay;

                    foreach (Sytebex.Data.Model.Bill bill in list)
                        Application.DataEditor.SaveEntity(bill);

                    Application.DataEditor.SaveEntity(meter);
                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;               
            }
        }

        private void btn_SetAutomaticCutoff_Click(object sender, EventArgs e)
        {
            var dialogResult = XtraMessageBox.Show(Sytebex.Shell.Resources.Strings.GlobalBillCutoffChangeWarning, "Warning",
                System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation);

            if (dialogResult != System.Windows.Forms.DialogResult.OK)
                return;

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                var bills = Application.DataReader.GetAllMetersWithBills();
                foreach (var meter in bills)
                {
                    meter.BillCutoffManual = false;
               
                    int calculatedCutoffDay;
                    var list = Sytebex.BusinessLogic.Helpers.BillRegisterHelpers.CalculatePeriodMonth(meter.Bills, meter.Bills, meter.BillCutoffManual, meter.BillCutoffDayStart, meter.BillCutoffDay, out calculatedCutoffDay);
                    if (!meter.BillCutoffManual && meter.BillCutoffDay != calculatedCutoffDay)
                        meter.BillCutoffDay = calculatedCutoffDay;

                    foreach (Sytebex.Data.Model.Bill bill in list)
                        Application.DataEditor.SaveEntity(bill);

                    Application.DataEditor.SaveEntity(meter);
                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        private void _pageHeaderLeftActive_CheckedChanged(object sender, EventArgs e)
        {
            _pageHeaderLeftElement.Enabled = _pageHeaderLeftActive.Checked;
            NotifyViewModel();
        }

        private void _pageHeaderMiddleActive_CheckedChanged(object sender, EventArgs e)
        {
            _pageHeaderMiddleElement.Enabled = _pageHeaderMiddleActive.Checked;
            NotifyViewModel();
        }

        private void _pageHeaderRightActive_CheckedChanged(object sender, EventArgs e)
        {
            _pageHeaderRightElement.Enabled = _pageHeaderRightActive.Checked;
            NotifyViewModel();
        }

        private void _pageFooterLeftActive_CheckedChanged(object sender, EventArgs e)
        {
            _pageFooterLeftElement.Enabled = _pageFooterLeftActive.Checked;
            NotifyViewModel();
        }

        private void _pageFooterMiddleActive_CheckedChanged(object sender, EventArgs e)
        {
            _pageFooterMiddleElement.Enabled = _pageFooterMiddleActive.Checked;
            NotifyViewModel();
        }

        private void _pageFooterRightActive_CheckedChanged(object sender, EventArgs e)
        {
            _pageFooterRightElement.Enabled = _pageFooterRightActive.Checked;
            NotifyViewModel();
        }

        private void reportsWatermark_Click(object sender, EventArgs e)
        {
            var printControl = new DevExpress.XtraPrinting.Control.PrintControl();
            var printingSystem = new DevExpress.XtraPrinting.PrintingSystem();
            var link = new DevExpress.XtraPrinting.PrintableComponentLink();
            var grid = new DevExpress.XtraGrid.GridControl();

            printingSystem.Links.AddRange(new object[] { link });
            link.Component = grid;
            printControl.PrintingSystem = printingSystem;

            link.PrintingSystem.Watermark.CopyFrom(ViewModel.ReportWatermark);
            link.CreateDocument(false);
            printControl.ExecCommand(DevExpress.XtraPrinting.PrintingSystemCommand.Watermark);

            ViewModel.ReportWatermark = link.PrintingSystem.Watermark;
            NotifyViewModel();
        }

        private void clearAllHeadersFooters_Click(object sender, EventArgs e)
        {
            ViewModel.ClearAllReportHeadersFooters();
            NotifyViewModel();
        }

        public void PrevirewReportPage()
        {
            var report = new Sytebex.UI.Reporting.Infrastructure.ReportTemplate();
            report.ProjectSettings = new Sytebex.Data.Model.ProjectSettings();
            ViewModel.CopyReportHeadersAndFootersToProjectSettings(report.ProjectSettings);

            report.Bands.Add(new DevExpress.XtraReports.UI.DetailBand());
            report.Bands[DevExpress.XtraReports.UI.BandKind.Detail].Controls.Add(new DevExpress.XtraReports.UI.XRLabel());
            report.Bands.Add(new DevExpress.XtraReports.UI.TopMarginBand { Height = 45 });
            report.Bands.Add(new DevExpress.XtraReports.UI.BottomMarginBand { Height = 45 });

            report.CreateDocument();
            report.PrintingSystem.Watermark.CopyFrom(Sytebex.Data.Extensions.ProjectSettingsExtensions.GetReportWatermark(report.ProjectSettings));

            var stream = new System.IO.MemoryStream();
            report.PrintingSystem.ExportOptions.Image.ExportMode = DevExpress.XtraPrinting.ImageExportMode.SingleFilePageByPage;
            report.PrintingSystem.ExportToImage(stream);
            stream.Position = 0;
            _elementImage.Image = System.Drawing.Image.FromStream(stream);
        }

        private void gridViewColorPalette_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "Color")
            {
                var color = (System.Drawing.Color)e.CellValue;
                e.Appearance.BackColor = color;
                e.DisplayText = string.Empty;
            }
        }

        private void sbGenerateYearPalette_Click(object sender, EventArgs e)
        {
            ViewModel.GenerateYearPalette();
            NotifyViewModel();
        }

        private void sbGenerateItemPalette_Click(object sender, EventArgs e)
        {
            ViewModel.GenerateItemPalette();
            NotifyViewModel();
        }

        private void sbGenerateScenarioPalette_Click(object sender, EventArgs e)
        {
            ViewModel.GenerateScenarioPalette();
            NotifyViewModel();
        }

        private void sbGenerateUtilityPalette_Click(object sender, EventArgs e)
        {
            ViewModel.GenerateUtilityPalette();
            NotifyViewModel();
        }

        private void repositoryItemColorEdit_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            e.DisplayText = string.Empty;
        }

        private void repositoryItemColorEdit1_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            if (e.CloseMode != PopupCloseMode.Cancel)
            {
                e.AcceptValue = true;
                gridViewYearPalette.PostEditor();
                gridViewYearPalette.SetFocusedValue(e.Value);
                NotifyViewModel();
            }
            gridViewYearPalette.HideEditor();
        }

        private void repositoryItemColorEdit2_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            if (e.CloseMode != PopupCloseMode.Cancel)
            {
                e.AcceptValue = true;
                gridViewItemPalette.PostEditor();
                gridViewItemPalette.SetFocusedValue(e.Value);
                NotifyViewModel();
            }
            gridViewItemPalette.HideEditor();
        }

        private void repositoryItemColorEdit3_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            if (e.CloseMode != PopupCloseMode.Cancel)
            {
                e.AcceptValue = true;
                gridViewScenarioPalette.PostEditor();
                gridViewScenarioPalette.SetFocusedValue(e.Value);
                NotifyViewModel();
            }
            gridViewScenarioPalette.HideEditor();
        }

        private void repositoryItemColorEdit4_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            if (e.CloseMode != PopupCloseMode.Cancel)
            {
                e.AcceptValue = true;
                gridViewUtilityPalette.PostEditor();
                gridViewUtilityPalette.SetFocusedValue(e.Value);
                NotifyViewModel();
            }
            gridViewUtilityPalette.HideEditor();
        }

        private void radioGroupRegisterOpeningPosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            ViewModel.BillRegisterOpeningPosition = (Sytebex.Data.Model.OpeningPosition)radioGroupBillRegisterOpeningPosition.GetSelectedObjectFromRadioBox();
            NotifyViewModel();
        }

        private void radioGroupWeatherRegisterOpeningPosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            ViewModel.WeatherRegisterOpeningPosition = (Sytebex.Data.Model.OpeningPosition)radioGroupWeatherRegisterOpeningPosition.GetSelectedObjectFromRadioBox();
            NotifyViewModel();
        }

        private void radioGroupModificationMeasuresSortType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ViewModel.ModificationMeasuresSortType = (Sytebex.Data.Model.SortType)radioGroupModificationMeasuresSortType.GetSelectedObjectFromRadioBox();
            NotifyViewModel();
        }

        private void chk_EnableLastModified_CheckedChanged(object sender, EventArgs e)
        {
            NotifyViewModel();
        }

        private void cbCurrencyName_SelectedIndexChanged(object sender, EventArgs e)
        {
            ViewModel.CurrencyIndex = cbCurrencyName.SelectedIndex;
            txtCurrencySymbol.Text = ViewModel.CurrencySymbol[ViewModel.CurrencyIndex];
            txtCurrencyCode.Text = ViewModel.CurrencyCode[ViewModel.CurrencyIndex];
            NotifyViewModel();
        }

        bool dtoHasAdmin =>
            Sytebex.Shell.Utils.CacheManager.SecurityDto is Sytebex.BusinessLogic.Security.SecurityDto sec &&
            !string.IsNullOrEmpty(sec.AdminPasswordHash) && !string.IsNullOrEmpty(sec.AdminPasswordSalt);

        bool dtoHasOperator =>
            Sytebex.Shell.Utils.CacheManager.SecurityDto is Sytebex.BusinessLogic.Security.SecurityDto sec &&
            !string.IsNullOrEmpty(sec.OperatorPasswordHash) && !string.IsNullOrEmpty(sec.OperatorPasswordSalt);

        bool dtoEmailVerified =>
            Sytebex.Shell.Utils.CacheManager.SecurityDto is Sytebex.BusinessLogic.Security.SecurityDto sec &&
            !string.IsNullOrWhiteSpace(sec.AdminEmail) && sec.AdminEmailVerifiedUtc.HasValue;

        bool dtoEmailAssigned =>
            Sytebex.Shell.Utils.CacheManager.SecurityDto is Sytebex.BusinessLogic.Security.SecurityDto sec &&
            !string.IsNullOrWhiteSpace(sec.AdminEmail);

        bool dtoEmailCodeSentAndActive =>
            Sytebex.Shell.Utils.CacheManager.SecurityDto is Sytebex.BusinessLogic.Security.SecurityDto sec &&
            sec.EmailResetCodeSentAtUtc.HasValue &&
            sec.EmailResetCodeExpiresUtc.HasValue &&
            sec.EmailResetCodeExpiresUtc > sec.EmailResetCodeSentAtUtc &&
            System.DateTime.UtcNow <= sec.EmailResetCodeExpiresUtc.Value;

		string UiAdminEmail =>
			(teAdminEmail.EditValue ?? string.Empty).ToString().Trim();

		bool HasEmailInUi =>
			!string.IsNullOrWhiteSpace(UiAdminEmail) &&
			Sytebex.UI.Infrastructure.Utils.UI_Utils.IsEmailValid(UiAdminEmail);

		bool UiEmailNotVerified =>
			Sytebex.Shell.Utils.CacheManager.SecurityDto is Sytebex.BusinessLogic.Security.SecurityDto sec &&
			HasEmailInUi &&
			(sec.AdminEmailVerifiedUtc == null ||
			 !string.Equals(sec.AdminEmail ?? "", UiAdminEmail, System.StringComparison.OrdinalIgnoreCase));

		bool AuthenticateAction(
			string prompt,
			AccessLevel requiredAccessLevel,
			bool forceAskPwd = false,
			bool ignoreCache = false) {

			// --- Fast-path: Admin cache still valid ---
			if (requiredAccessLevel == AccessLevel.Administrator &&
				!ignoreCache &&
				Sytebex.Shell.Security.AuthManager.IsAdminAuthCacheValid()) {

				// Already considered authorized — no dialog needed
				return true;
			}

			// If no prompt required and we already have enough rights, no need for dialog
			if ((int) Sytebex.Shell.Security.AuthContext.GrantedLevel >= (int) requiredAccessLevel && !forceAskPwd)
				return true;

			using (
				AuthenticationDialog authDialog =
					new AuthenticationDialog(requiredAccessLevel, "Security Tab"))
			{
				authDialog.Prompt = prompt;
				DialogResult result = authDialog.ShowDialog(this);

				if (result == DialogResult.OK) {
					if (authDialog.GrantedLevel != requiredAccessLevel) {
						XtraMessageBox.Show(Sytebex.Shell.Resources.Strings.InvalidPassword, "Error", MessageBoxButtons.OK,
							MessageBoxIcon.Error);
						SelectSecurityTab();

						return false;
					}
				} else {
					SelectSecurityTab();

					return false;
				}
			}

			// --- After successful admin verification, cache it ---
			if (requiredAccessLevel == AccessLevel.Administrator) {
				Sytebex.Shell.Security.AuthManager.ActivateAdminAuthCache();
			}

			return true;
		}

		public void SelectSecurityTab() {
			xtraTabControlProjSettings.SelectedTabPage = xtabPageSecurity;
		}

		void SecurityResetModeChanged() {
			bool resetMode = Sytebex.Shell.Security.AuthContext.IsSecurityResetModeActive;

			panelPasswordResetBanner.Visible = resetMode;

			// Positioning a panel that is on top of the page and hosts a control that is directly on the tabpage background.
			if (resetMode) {
				panelSecurityControls.Top = panelPasswordResetBanner.Height + xtabPageSecurity.Padding.Top;
			} else {
				panelSecurityControls.Top = xtabPageSecurity.Padding.Top;
			}
		}

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraTab.XtraTabControl xtraTabControlProjSettings;
		private DevExpress.XtraTab.XtraTabPage xtabPageGeneral;
		private DevExpress.XtraEditors.GroupControl groupControl9;
		private System.Windows.Forms.Panel panel9;
		private DevExpress.XtraEditors.TextEdit _target2Multiplier;
		private DevExpress.XtraEditors.LabelControl labelControl27;
		private DevExpress.XtraEditors.TextEdit _target2Name;
		private DevExpress.XtraEditors.LabelControl labelControl25;
		private DevExpress.XtraEditors.TextEdit _target1Name;
		private DevExpress.XtraEditors.LabelControl labelControl22;
		private DevExpress.XtraEditors.CheckEdit _EnableMultipleTargets;
		private DevExpress.XtraEditors.RadioGroup radioGroup15;
		private DevExpress.XtraEditors.GroupControl groupControl8;
		private System.Windows.Forms.Panel panel5;
		private DevExpress.XtraEditors.LabelControl labelControl14;
		private DevExpress.XtraEditors.RadioGroup radioGroupModificationMeasuresSortType;
		private DevExpress.XtraEditors.RadioGroup radioGroup11;
		private DevExpress.XtraEditors.GroupControl groupControl7;
		private DevExpress.XtraEditors.TextEdit txtCurrencyCode;
		private DevExpress.XtraEditors.TextEdit txtCurrencySymbol;
		private DevExpress.XtraEditors.LabelControl labelControl13;
		private DevExpress.XtraEditors.LabelControl labelControl12;
		private DevExpress.XtraEditors.LabelControl labelControl11;
		private DevExpress.XtraEditors.ComboBoxEdit cbCurrencyName;
		private DevExpress.XtraEditors.RadioGroup radioGroup10;
		private DevExpress.XtraEditors.GroupControl groupControl6;
		private System.Windows.Forms.Panel panel4;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private DevExpress.XtraEditors.RadioGroup radioGroupWeatherRegisterOpeningPosition;
		private DevExpress.XtraEditors.RadioGroup radioGroup9;
		private DevExpress.XtraEditors.GroupControl groupControl5;
		private System.Windows.Forms.Panel panel3;
		private DevExpress.XtraEditors.CheckEdit chk_EnableLastModified;
		private DevExpress.XtraEditors.RadioGroup radioGroup8;
		private DevExpress.XtraEditors.GroupControl groupControl4;
		private DevExpress.XtraEditors.CheckEdit chk_TreeViewDisplayGraphicMarks;
		private DevExpress.XtraEditors.CheckEdit chk_TuningViewDisplayGraphicMarks;
		private DevExpress.XtraEditors.LabelControl labelControlStartingMonth;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditStartingMonth;
		private DevExpress.XtraEditors.CheckEdit chk_ZeroNMBE;
		private DevExpress.XtraEditors.CheckEdit chk_MaxDeltaTDemand;
		private DevExpress.XtraEditors.RadioGroup radioGroup3;
		private DevExpress.XtraEditors.GroupControl gc_BillCutoffDates;
		private System.Windows.Forms.Panel panel2;
		private DevExpress.XtraEditors.LabelControl lbl_CutOff3;
		private DevExpress.XtraEditors.SpinEdit se_CutOffDays;
		private DevExpress.XtraEditors.CheckEdit chk_CutOffEnd;
		private DevExpress.XtraEditors.CheckEdit chk_CutOffStart;
		private DevExpress.XtraEditors.SimpleButton btn_SetAutomaticCutoff;
		private DevExpress.XtraEditors.SimpleButton btn_SetManualCutoff;
		private DevExpress.XtraEditors.RadioGroup radioGroup2;
		private DevExpress.XtraEditors.GroupControl groupControl3;
		private System.Windows.Forms.Panel panel1;
		private DevExpress.XtraEditors.LabelControl labelControl10;
		private DevExpress.XtraEditors.CheckEdit chk_ReportingMonthReadOnly;
		private DevExpress.XtraEditors.CheckEdit chk_ShowPeriodStartDates;
		private DevExpress.XtraEditors.RadioGroup radioGroupBillRegisterOpeningPosition;
		private DevExpress.XtraEditors.RadioGroup radioGroup1;
		private DevExpress.XtraEditors.GroupControl groupControlBaseline;
		private DevExpress.XtraEditors.RadioGroup radioGroupBaseline;
		private DevExpress.XtraEditors.RadioGroup radioGroup5;
		private DevExpress.XtraEditors.GroupControl groupControlUnits;
		private DevExpress.XtraEditors.RadioGroup radioGroupUnits;
		private DevExpress.XtraEditors.RadioGroup radioGroup4;
		private DevExpress.XtraEditors.GroupControl groupControlNormalizationType;
		private DevExpress.XtraEditors.RadioGroup radioGroupNormalizationType;
		private DevExpress.XtraEditors.RadioGroup radioGroup6;
		private DevExpress.XtraTab.XtraTabPage xtabPageSecurity;
		private DevExpress.XtraEditors.PanelControl panelPasswordResetBanner;
		private DevExpress.XtraEditors.LabelControl labelControl21;
		private DevExpress.XtraEditors.PictureEdit pictureEdit1;
		private DevExpress.XtraEditors.LabelControl labelControl26;
		private System.Windows.Forms.Panel panelSecurityControls;
		private DevExpress.XtraEditors.CheckEdit chkEnableSecurity;
		private DevExpress.XtraEditors.GroupControl grpAudit;
		private DevExpress.XtraGrid.GridControl gridSecurityAudit;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewSecurityAudit;
		private DevExpress.XtraGrid.Columns.GridColumn gcAtUtc;
		private DevExpress.XtraGrid.Columns.GridColumn gcAction;
		private DevExpress.XtraGrid.Columns.GridColumn gcDetails;
		private DevExpress.XtraEditors.GroupControl grpSecurityOperatorLevel;
		private DevExpress.XtraEditors.LabelControl lcOperatorStrength;
		private DevExpress.XtraEditors.LabelControl lcOperatorVerdict;
		private DevExpress.XtraEditors.ProgressBarControl pbOperatorStrength;
		private DevExpress.XtraEditors.PictureEdit peConfirmPwd2Err;
		private DevExpress.XtraEditors.PictureEdit peNewPwd2Err;
		private DevExpress.XtraEditors.PictureEdit peConfirmPwd2OK;
		private DevExpress.XtraEditors.PictureEdit peNewPwd2OK;
		private DevExpress.XtraEditors.ButtonEdit beConfirmPwdOperator;
		private DevExpress.XtraEditors.ButtonEdit bePwdOperator;
		private DevExpress.XtraEditors.LabelControl labelControl15;
		private DevExpress.XtraEditors.LabelControl labelControl16;
		private DevExpress.XtraEditors.LabelControl labelControl20;
		private DevExpress.XtraEditors.RadioGroup radioGroup13;
		private System.Windows.Forms.Panel panel7;
		private DevExpress.XtraEditors.LabelControl lblOperatorStatus;
		private DevExpress.XtraEditors.GroupControl grpRecovery;
		private DevExpress.XtraEditors.LabelControl labelControl24;
		private DevExpress.XtraEditors.SimpleButton sbEnterVerificationCode;
		private DevExpress.XtraEditors.SimpleButton sbSendVerificationCode;
		private DevExpress.XtraEditors.TextEdit teAdminEmail;
		private DevExpress.XtraEditors.LabelControl labelControl23;
		private DevExpress.XtraEditors.PictureEdit peNotVerified;
		private DevExpress.XtraEditors.PictureEdit peVerified;
		private DevExpress.XtraEditors.RadioGroup radioGroup12;
		private System.Windows.Forms.Panel panel8;
		private DevExpress.XtraEditors.LabelControl lblEmailStatus;
		private DevExpress.XtraEditors.GroupControl grpSecurityAdminLevel;
		private DevExpress.XtraEditors.LabelControl lcAdminStrength;
		private DevExpress.XtraEditors.LabelControl lcAdminVerdict;
		private DevExpress.XtraEditors.ProgressBarControl pbAdminStrength;
		private DevExpress.XtraEditors.PictureEdit peConfirmPwdErr;
		private DevExpress.XtraEditors.PictureEdit peNewPwdErr;
		private DevExpress.XtraEditors.PictureEdit peConfirmPwdOK;
		private DevExpress.XtraEditors.PictureEdit peNewPwdOK;
		private DevExpress.XtraEditors.ButtonEdit beConfirmPwdAdmin;
		private DevExpress.XtraEditors.ButtonEdit bePwdAdmin;
		private DevExpress.XtraEditors.LabelControl labelControl19;
		private DevExpress.XtraEditors.LabelControl labelControl17;
		private DevExpress.XtraEditors.LabelControl labelControl18;
		private DevExpress.XtraEditors.RadioGroup radioGroup7;
		private System.Windows.Forms.Panel panel6;
		private DevExpress.XtraEditors.LabelControl lblAdminStatus;
		private DevExpress.XtraEditors.LabelControl lcSecurityEnablingWarning;
		private DevExpress.XtraTab.XtraTabPage xtabPageTuning;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label _formula;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label _formula1;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.GroupControl groupCtrlMultipliers;
		private DevExpress.XtraEditors.LabelControl labelMultE;
		private DevExpress.XtraEditors.LabelControl labelMultD;
		private DevExpress.XtraEditors.LabelControl labelMultC;
		private DevExpress.XtraEditors.LabelControl labelMultB;
		private DevExpress.XtraEditors.LabelControl labelMultA;
		private DevExpress.XtraEditors.SpinEdit spinEditMultE;
		private DevExpress.XtraEditors.SpinEdit spinEditMultD;
		private DevExpress.XtraEditors.SpinEdit spinEditMultC;
		private DevExpress.XtraEditors.SpinEdit spinEditMultB;
		private DevExpress.XtraEditors.SpinEdit spinEditMultA;
		private DevExpress.XtraEditors.GroupControl groupControlTuning;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.SpinEdit spinEdit_CVRMSE_Demand;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelBills;
		private DevExpress.XtraEditors.CheckEdit checkEditPercentDeselected;
		private DevExpress.XtraEditors.SpinEdit spinEditBaseLoadDiff;
		private DevExpress.XtraEditors.CheckEdit checkEditBaseLoadDiff;
		private DevExpress.XtraEditors.SpinEdit spinEditMeanBias;
		private DevExpress.XtraEditors.CheckEdit checkEditMeanBias;
		private DevExpress.XtraEditors.SpinEdit spinEditCVRMSE;
		private DevExpress.XtraEditors.SpinEdit spinEditR2;
		private DevExpress.XtraEditors.CheckEdit checkEditCVRMSE;
		private DevExpress.XtraEditors.CheckEdit checkEditR2;
		private DevExpress.XtraTab.XtraTabPage xtabReportHeadersFooters;
		private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
		private System.Windows.Forms.PictureBox _elementImage;
		private DevExpress.XtraEditors.SimpleButton clearAllHeadersFooters;
		private DevExpress.XtraEditors.SimpleButton reportsWatermark;
		private Sytebex.Shell.ViewModel.SettingsPage.ReportPageHeaderFooterElement _pageFooterRightElement;
		private Sytebex.Shell.ViewModel.SettingsPage.ReportPageHeaderFooterElement _pageFooterMiddleElement;
		private Sytebex.Shell.ViewModel.SettingsPage.ReportPageHeaderFooterElement _pageFooterLeftElement;
		private Sytebex.Shell.ViewModel.SettingsPage.ReportPageHeaderFooterElement _pageHeaderRightElement;
		private Sytebex.Shell.ViewModel.SettingsPage.ReportPageHeaderFooterElement _pageHeaderMiddleElement;
		private Sytebex.Shell.ViewModel.SettingsPage.ReportPageHeaderFooterElement _pageHeaderLeftElement;
		private DevExpress.XtraEditors.LabelControl labelControl8;
		private DevExpress.XtraEditors.CheckEdit _pageFooterRightActive;
		private DevExpress.XtraEditors.LabelControl labelControl9;
		private DevExpress.XtraEditors.CheckEdit _pageHeaderLeftActive;
		private DevExpress.XtraEditors.CheckEdit _pageFooterMiddleActive;
		private DevExpress.XtraEditors.CheckEdit _pageHeaderMiddleActive;
		private DevExpress.XtraEditors.CheckEdit _pageFooterLeftActive;
		private DevExpress.XtraEditors.CheckEdit _pageHeaderRightActive;
		private DevExpress.XtraTab.XtraTabPage xtabPageColors;
		private DevExpress.XtraEditors.SimpleButton sbGenerateUtilityPalette;
		private BaseGridControl gridUtilityPalette;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewUtilityPalette;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
		private Normevex.Utilities.RepositoryItemCustomColorEdit repositoryItemCustomColorEdit4;
		private DevExpress.XtraEditors.SimpleButton sbGenerateScenarioPalette;
		private BaseGridControl gridScenarioPalette;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewScenarioPalette;
		private DevExpress.XtraGrid.Columns.GridColumn colScenarioName;
		private DevExpress.XtraGrid.Columns.GridColumn colScenarioColor;
		private Normevex.Utilities.RepositoryItemCustomColorEdit repositoryItemCustomColorEdit3;
		private DevExpress.XtraEditors.SimpleButton sbGenerateItemPalette;
		private BaseGridControl gridItemsPalette;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewItemPalette;
		private DevExpress.XtraGrid.Columns.GridColumn colItemName;
		private DevExpress.XtraGrid.Columns.GridColumn colItemColor;
		private Normevex.Utilities.RepositoryItemCustomColorEdit repositoryItemCustomColorEdit2;
		private DevExpress.XtraEditors.SimpleButton sbGenerateYearPalette;
		private BaseGridControl gridYearsPalette;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewYearPalette;
		private DevExpress.XtraGrid.Columns.GridColumn colYearName;
		private DevExpress.XtraGrid.Columns.GridColumn colYearColor;
		private Normevex.Utilities.RepositoryItemCustomColorEdit repositoryItemCustomColorEdit1;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.SimpleButton buttonUndo;
		private DevExpress.XtraEditors.SimpleButton buttonApply;
		private DevExpress.XtraGrid.Columns.GridColumn _varChargeName;
		private DevExpress.XtraGrid.Columns.GridColumn _varChargeType;
		private DevExpress.XtraGrid.Columns.GridColumn _varChargeEffectiveDate;
		private DevExpress.XtraGrid.Columns.GridColumn _varChargeValue;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
		private DevExpress.XtraGrid.Columns.GridColumn _varChargeId;
	}
}
