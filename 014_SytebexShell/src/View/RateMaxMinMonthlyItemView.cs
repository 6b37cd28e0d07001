using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;


using CyriRel.UI.Controls;


using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.Rates;

namespace Sytebex.Shell.View
{
    public partial class RateMaxMinMonthlyItemView : BaseView
    {
        #region Private Methods

        /// <summary>
        /// Copies season data into the first MaxMinSeasons entry and sets which later entries are
        /// active, based on radioChargesFor. Index 0 fills from the all-year season and index 1
        /// from its own rate season. Any other index changes nothing, and an empty MaxMinSeasons
        /// list throws on the first access.
        /// </summary>
        private void SetSeasonsParameters()
        {
            if (radioChargesFor.SelectedIndex == 0)
            {
                ViewModel.MaxMinSeasons[0].SeasonName = ViewModel.AllYearRateSeason.Name;
                ViewModel.MaxMinSeasons[0].EffectiveFrom = ViewModel.AllYearRateSeason.SeasonFrom;
                ViewModel.MaxMinSeasons[0].EffectiveTo = ViewModel.AllYearRateSeason.SeasonTo;
                // Only the first season stays in use for all-year charges. Every later season is
                // switched off.
                for (int i = 1; i < ViewModel.MaxMinSeasons.Count; i++)
                {
                    ViewModel.MaxMinSeasons[i].SeasonActive = false;
                }
            }
            else if (radioChargesFor.SelectedIndex == 1)
            {
                ViewModel.MaxMinSeasons[0].SeasonName = ViewModel.MaxMinSeasons[0].RateSeason.Name;
                ViewModel.MaxMinSeasons[0].EffectiveFrom = ViewModel.MaxMinSeasons[0].RateSeason.SeasonFrom;
                ViewModel.MaxMinSeasons[0].EffectiveTo = ViewModel.MaxMinSeasons[0].RateSeason.SeasonTo;
                // Later seasons take their active state back from RateSeasonActive, which the
                // all-year branch leaves untouched.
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
            SetSeasonPanelsVisibility();
        }

        private void _prorateMonthlyCharges_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxSetForeColor(sender);
            // The period-deviation settings only take effect while monthly charges are prorated.
            panelPeriodDeviation.Enabled = _prorateMonthlyCharges.Checked;
        }
        #endregion


        #region Private Components

        protected override void Dispose(bool disposing)
        {
            // The components container can be null when the designer adds no components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
