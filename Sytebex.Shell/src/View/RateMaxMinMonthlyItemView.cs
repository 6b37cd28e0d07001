/*
 * Shows and edits a rate's monthly maximum and minimum charges through a view model that holds
 * four seasons. When an editor change message for this item type arrives, the view applies
 * read-only state from the user's rights, loads the rate into the view model, rebinds every
 * control to it and reports the load time on the status bar. Binding picks all-year or seasonal
 * mode from whether any season after the first is active. That mode then rewrites the first
 * season's name and dates, turns later seasons on or off and decides which season rows are shown.
 * Each column check box enables that column's four editors and grays its own text when cleared.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;


using CyriRel.UI.Controls;


using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.Rates;

namespace Sytebex.Shell.View
{
    public partial class RateMaxMinMonthlyItemView : BaseView
    {
        /// <summary>
        /// Created once in the constructor and kept for the view's life, so each load reads into
        /// this same instance. Binding indexes MaxMinSeasons 0 to 3, so that list must hold at
        /// least four entries.
        /// </summary>
        public RateMaxMinMonthlyViewModel ViewModel;
        /// <summary>
        /// Designer component container, disposed in Dispose when it is not null.
        /// </summary>
        IContainer components;

        /// <summary>
        /// Tells the designer that true is the default, so only a false setting is written to
        /// designer code.
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        public bool LabelNameVisible
        {
            // Reads the panel's effective visibility, which is false while any parent is hidden,
            // even after true was set.
            get { return panelName.Visible; }
            set { panelName.Visible = value; }
        }

        public RateMaxMinMonthlyItemView()
        {
            EditorType = EditorNavigationState.RateMaxMinMonthlyItem;
            InitializeComponent();
            ViewModel = new RateMaxMinMonthlyViewModel();
            // The handler reapplies read-only state, so a change of rights takes effect in an open
            // view without a reload.
            AuthContext.AccessLevelChanged += OnAccessLevelChanged;
        }

        void OnAccessLevelChanged(AccessLevel level)
        {
            SetEditingEnabled();
        }

        public void RegisterEditorChageTask()
        {
        }

        /// <summary>
        /// The tree node of the monthly charges carries the rate's id, and a new one is created
        /// under its rate; either way the rate is read.
        /// </summary>
        public void EditorChangeTask(EditorChangeMessage msg)
        {
            if (msg.EntityType == typeof(RateMaxMinMonthlyItem))
            {
                SetEditingEnabled();

                // Reading comes before binding because BindViewModel binds to the season objects
                // the view model holds at that moment and derives the mode from their loaded
                // SeasonActive values.
                ViewModel.ReadData(msg.IsCreateNew ? msg.ParentEntityId : msg.EntityId);
                BindViewModel();

                // The status text fills the resource format with the measure text, the display
                // name of the max-min monthly rate type and the elapsed seconds carried by the
                // message.
                Messages.Request.SetStatusBarText.Send(new SetStatusBarTextMessage
                {
                    StatusText = string.Format(Properties.Resources.param0_param1_loaded_in_param2_seconds, Properties.Resources.StatusText_Measure, SmallUtils.GetDisplayAttribute(RateItemType.Max_Min_Monthly), msg.ElapsedSeconds)
                });
            }
        }

        public void SetEditingEnabled()
        {
            // Everything is read-only unless the user is an administrator.
            bool readOnly = !AuthContext.IsAdministrator;
            // The same flag is handed to the helper for each direct child control of the view.
            foreach (Control ctrl in Controls)
            {
                SmallUtils.ApplyReadOnlyRecursive(ctrl, readOnly);
            }
        }

        /// <summary>
        /// Binds the column switches and the four seasons' rows; every load rebinds, so each
        /// control's bindings are cleared first.
        /// </summary>
        public void BindViewModel()
        {
            Bind(chkMonthlyCharge, "Checked", ViewModel, "MonthlyChargeActive");
            Bind(chkDailyCharge, "Checked", ViewModel, "DailyChargeActive");
            Bind(chkMinConsumptionRate, "Checked", ViewModel, "MinConsumptionActive");
            Bind(chkMaxConsumptionRate, "Checked", ViewModel, "MaxConsumptionActive");
            Bind(chkMinDemandRate, "Checked", ViewModel, "MinDemandActive");
            Bind(chkMaxDemandRate, "Checked", ViewModel, "MaxDemandActive");
            Bind(chkMinTotalBill, "Checked", ViewModel, "MinTotalBillActive");
            Bind(chkMaxTotalBill, "Checked", ViewModel, "MaxTotalBillActive");
            Bind(_prorateMonthlyCharges, "Checked", ViewModel, "ProrateMonthlyCharge");
            Bind(_periodDeviation, "EditValue", ViewModel, "BillPeriodDeviation");

            // These four calls need at least four entries in MaxMinSeasons; the call for season
            // index N ties it to the controls whose names end in N+1.
            BindSeason(ViewModel.MaxMinSeasons[0], seasonLabel1, mmcDateEditFrom1, mmcDateEditTo1, mmcMonthlyCharge1, mmcDailyCharge1, mmcMinKWh1, mmcMaxKWh1, mmcMinKW1, mmcMaxKW1, mmcMinTotalBill1, mmcMaxTotalBill1);
            BindSeason(ViewModel.MaxMinSeasons[1], seasonLabel2, mmcDateEditFrom2, mmcDateEditTo2, mmcMonthlyCharge2, mmcDailyCharge2, mmcMinKWh2, mmcMaxKWh2, mmcMinKW2, mmcMaxKW2, mmcMinTotalBill2, mmcMaxTotalBill2);
            BindSeason(ViewModel.MaxMinSeasons[2], seasonLabel3, mmcDateEditFrom3, mmcDateEditTo3, mmcMonthlyCharge3, mmcDailyCharge3, mmcMinKWh3, mmcMaxKWh3, mmcMinKW3, mmcMaxKW3, mmcMinTotalBill3, mmcMaxTotalBill3);
            BindSeason(ViewModel.MaxMinSeasons[3], seasonLabel4, mmcDateEditFrom4, mmcDateEditTo4, mmcMonthlyCharge4, mmcDailyCharge4, mmcMinKWh4, mmcMaxKWh4, mmcMinKW4, mmcMaxKW4, mmcMinTotalBill4, mmcMaxTotalBill4);

            // Charges are seasonal when a later season is in use; otherwise they hold all year.
            bool seasonal = false;
            // Season 0 is skipped because it is the only row used in all-year mode, so its flag
            // says nothing about the mode. For example, active flags true, false, true, false give
            // seasonal true and index 1, while only the first active gives index 0.
            for (int i = 1; i < ViewModel.MaxMinSeasons.Count; i++)
            {
                seasonal |= ViewModel.MaxMinSeasons[i].SeasonActive;
            }
            // If the index changes, its handler refreshes the panels too; the explicit call below
            // covers a reload where the index stays the same.
            radioChargesFor.SelectedIndex = seasonal ? 1 : 0;
            SetSeasonPanelsVisibility();
        }

        private static void Bind(Control control, string controlProperty, object dataSource, string propertyName)
        {
            // Clearing first lets a reload bind again, since adding a second binding for the same
            // control property throws ArgumentException in WinForms.
            control.DataBindings.Clear();
            // OnPropertyChanged writes each edit to the view model as soon as the control value
            // changes, not on validation; formatting is off.
            control.DataBindings.Add(controlProperty, dataSource, propertyName, false, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Ties one season's name label, date range and eight charge or limit editors to that
        /// season's view model, using Bind so each call replaces earlier bindings.
        /// </summary>
        private static void BindSeason(RateMaxMinMonthlySeasonViewModel season, LabelControl name, TextEdit from, TextEdit to,
            TextEdit monthlyCharge, TextEdit dailyCharge, TextEdit minConsumption, TextEdit maxConsumption,
            TextEdit minDemand, TextEdit maxDemand, TextEdit minTotalBill, TextEdit maxTotalBill)
        {
            Bind(name, "Text", season, "SeasonName");
            Bind(from, "EditValue", season, "EffectiveFrom");
            Bind(to, "EditValue", season, "EffectiveTo");
            Bind(monthlyCharge, "EditValue", season, "MonthlyCharge");
            Bind(dailyCharge, "EditValue", season, "DailyCharge");
            Bind(minConsumption, "EditValue", season, "MinConsumption");
            Bind(maxConsumption, "EditValue", season, "MaxConsumption");
            Bind(minDemand, "EditValue", season, "MinDemand");
            Bind(maxDemand, "EditValue", season, "MaxDemand");
            Bind(minTotalBill, "EditValue", season, "MinTotalBill");
            Bind(maxTotalBill, "EditValue", season, "MaxTotalBill");
        }

        /// <summary>
        /// All-year charges show only the first season's row; seasonal charges show each season
        /// that is in use.
        /// </summary>
        private void SetSeasonPanelsVisibility()
        {
            // Parameters are set first because they clear or restore SeasonActive on later
            // seasons, and the lines below read that flag. The first season's row is not touched
            // here.
            SetSeasonsParameters();
            panelSeason2.Visible = ViewModel.MaxMinSeasons[1].SeasonActive;
            panelSeason3.Visible = ViewModel.MaxMinSeasons[2].SeasonActive;
            panelSeason4.Visible = ViewModel.MaxMinSeasons[3].SeasonActive;
        }

        /// <summary>
        /// Checked boxes use normal text color and unchecked ones use gray.
        /// </summary>
        private void CheckBoxSetForeColor(object sender)
        {
            // The cast assumes the sender is a CheckEdit; each CheckedChanged handler below passes
            // its own sender.
            CheckEdit checkEdit = (CheckEdit)sender;
            if (checkEdit.Checked) checkEdit.ForeColor = SystemColors.ControlText;
            else checkEdit.ForeColor = SystemColors.GrayText;
        }

        private void chkMonthlyCharge_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxSetForeColor(sender);
            // The chained assignment gives all four seasons' monthly charge editors the check box
            // state, so a cleared column is disabled in every season row.
            mmcMonthlyCharge1.Enabled = mmcMonthlyCharge2.Enabled = mmcMonthlyCharge3.Enabled = mmcMonthlyCharge4.Enabled = chkMonthlyCharge.Checked;
        }

        private void chkDailyCharge_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxSetForeColor(sender);
            mmcDailyCharge1.Enabled = mmcDailyCharge2.Enabled = mmcDailyCharge3.Enabled = mmcDailyCharge4.Enabled = chkDailyCharge.Checked;
        }

        private void chkMinKWh_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxSetForeColor(sender);
            // Named for kWh but driven by the minimum consumption check box; all four season
            // editors follow it.
            mmcMinKWh1.Enabled = mmcMinKWh2.Enabled = mmcMinKWh3.Enabled = mmcMinKWh4.Enabled = chkMinConsumptionRate.Checked;
        }

        private void chkMaxKWh_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxSetForeColor(sender);
            mmcMaxKWh1.Enabled = mmcMaxKWh2.Enabled = mmcMaxKWh3.Enabled = mmcMaxKWh4.Enabled = chkMaxConsumptionRate.Checked;
        }

        private void chkMinKW_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxSetForeColor(sender);
            mmcMinKW1.Enabled = mmcMinKW2.Enabled = mmcMinKW3.Enabled = mmcMinKW4.Enabled = chkMinDemandRate.Checked;
        }

        private void chkMaxKW_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxSetForeColor(sender);
            mmcMaxKW1.Enabled = mmcMaxKW2.Enabled = mmcMaxKW3.Enabled = mmcMaxKW4.Enabled = chkMaxDemandRate.Checked;
        }

        private void chkMinTotalBill_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxSetForeColor(sender);
            mmcMinTotalBill1.Enabled = mmcMinTotalBill2.Enabled = mmcMinTotalBill3.Enabled = mmcMinTotalBill4.Enabled = chkMinTotalBill.Checked;
        }

        private void chkMaxTotalBill_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxSetForeColor(sender);
            mmcMaxTotalBill1.Enabled = mmcMaxTotalBill2.Enabled = mmcMaxTotalBill3.Enabled = mmcMaxTotalBill4.Enabled = chkMaxTotalBill.Checked;
        }

        #region Private Methods

        private void SetSeasonsParameters()
        {
            // Index 0 is all-year mode and index 1 is seasonal; any other index leaves the seasons
            // unchanged.
            if (radioChargesFor.SelectedIndex == 0)
            {
                // All-year mode labels season 0 with the all-year season's name and dates and
                // turns off every later season, so their panels hide. Their RateSeasonActive
                // values are left alone, so switching back restores them.
                ViewModel.MaxMinSeasons[0].SeasonName = ViewModel.AllYearRateSeason.Name;
                ViewModel.MaxMinSeasons[0].EffectiveFrom = ViewModel.AllYearRateSeason.SeasonFrom;
                ViewModel.MaxMinSeasons[0].EffectiveTo = ViewModel.AllYearRateSeason.SeasonTo;
                for (int i = 1; i < ViewModel.MaxMinSeasons.Count; i++)
                {
                    ViewModel.MaxMinSeasons[i].SeasonActive = false;
                }
            }
            else if (radioChargesFor.SelectedIndex == 1)
            {
                // Seasonal mode takes season 0's name and dates from its own RateSeason and
                // restores each later season's SeasonActive from RateSeasonActive. For example,
                // after all-year mode cleared season 2, choosing seasonal sets it active again if
                // its RateSeasonActive is true.
                ViewModel.MaxMinSeasons[0].SeasonName = ViewModel.MaxMinSeasons[0].RateSeason.Name;
                ViewModel.MaxMinSeasons[0].EffectiveFrom = ViewModel.MaxMinSeasons[0].RateSeason.SeasonFrom;
                ViewModel.MaxMinSeasons[0].EffectiveTo = ViewModel.MaxMinSeasons[0].RateSeason.SeasonTo;
                for (int i = 1; i < ViewModel.MaxMinSeasons.Count; i++)
                {
                    ViewModel.MaxMinSeasons[i].SeasonActive = ViewModel.MaxMinSeasons[i].RateSeasonActive;
                }
            }
        }
        #endregion

        #region Event Handlers
        private void radioChargesFor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching the radio rewrites season parameters and panel visibility at once, not
            // only on the next load.
            SetSeasonPanelsVisibility();
        }

        private void _prorateMonthlyCharges_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxSetForeColor(sender);
            // The deviation editor's panel is enabled only while proration is checked.
            panelPeriodDeviation.Enabled = _prorateMonthlyCharges.Checked;
        }
        #endregion


        #region Private Components

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only when disposing is true, meaning a call from
            // Dispose rather than from the finalizer; base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
