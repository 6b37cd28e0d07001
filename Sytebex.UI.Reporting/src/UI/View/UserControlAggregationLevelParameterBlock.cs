using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.Popup;
using Sytebex.UI.Infrastructure.Utils;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.UI.ViewModel;

namespace Sytebex.UI.Reporting.UI.View
{
    public partial class UserControlAggregationLevelParameterBlock : UserControlReportParameters
    {
        /// <summary>
        /// Public field, so callers may read it, but it is only assigned through SetViewModel,
        /// which also rebuilds the lookup.
        /// </summary>
        public AggregationLevelParameterBlockViewModel AggregationLevelViewModel;

        public UserControlAggregationLevelParameterBlock()
        {
            InitializeComponent();
        }

        public void SetViewModel(AggregationLevelParameterBlockViewModel viewModel)
        {
            // Rebinding the same view model is skipped, so repeated calls don't reset the list or
            // add a second EditValue binding.
            if (AggregationLevelViewModel != viewModel)
            {
                AggregationLevelViewModel = viewModel;

                //Localize each level in the list and stuff them into a sortable wrapper class
                //This pattern keeps the localization code out of the model, keeping the level selection code
                //away from all of the i18n bits.
                List<Data.Model.Level> levelsToLocalize = new List<Data.Model.Level>(viewModel.SourceList);
                // One wrapper per level, in source order; an empty source list gives an empty
                // lookup with zero drop-down rows.
                List<LocalizedLevel> localizedLevelsList = new List<LocalizedLevel>();

                foreach (Data.Model.Level level in levelsToLocalize)
                {
                    localizedLevelsList.Add(new LocalizedLevel() { LevelID = level, LevelName = level.GetDisplayAttribute() });
                }

                // Cleared before binding so a previous view model's EditValue binding doesn't stay
                // attached alongside the new one.
                lookUpEditReportLevel.DataBindings.Clear();

                // Connect the view LookupEdit to the viewmodel
                lookUpEditReportLevel.Properties.DataSource = localizedLevelsList;
                lookUpEditReportLevel.Properties.DisplayMember = "LevelName";
                lookUpEditReportLevel.Properties.ValueMember = "LevelID";
                // One row per level, so the popup shows every option without scrolling.
                lookUpEditReportLevel.Properties.DropDownRows = localizedLevelsList.Count;
                lookUpEditReportLevel.Properties.ShowHeader = false;//Hide the header because there is only one visible column
                lookUpEditReportLevel.Properties.ShowFooter = false;//Hide the footer - we don't do sorting
                lookUpEditReportLevel.Properties.PopulateColumns();
                //Hide the primary key, which we don't need to show the user
                lookUpEditReportLevel.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
                lookUpEditReportLevel.Properties.PopupWidth = lookUpEditReportLevel.Size.Width;
                // PopulateColumns makes LevelID the first column; it is hidden only when a name
                // column also exists to show.
                if (lookUpEditReportLevel.Properties.Columns.Count > 1)
                {
                    lookUpEditReportLevel.Properties.Columns[0].Visible = false;
                }

                // Bound after the data source is set, so the initial SelectedLevel can be matched
                // to a row by LevelID.
                lookUpEditReportLevel.DataBindings.Add("EditValue", viewModel, "SelectedLevel");

                MouseWheelScrollsChanged();
            }
        }

        protected override void MouseWheelScrollsChanged()
        {
            base.MouseWheelScrollsChanged();
            lookUpEditReportLevel.Properties.AllowMouseWheel = MouseWheelScrollsRadiosAndDropdowns;
        }

        private void lookUpEditReportLevel_Popup(object sender, EventArgs e)
        {
            var sendingEditor = sender as DevExpress.XtraEditors.LookUpEdit;

            if (sendingEditor == null)
            {
                return;
            }

            // Hidden again on every popup in case the columns were regenerated since SetViewModel.
            if (sendingEditor.Properties.Columns.Count > 1)
            {
                sendingEditor.Properties.Columns[0].Visible = false;
            }

            var popupForm = ((DevExpress.Utils.Win.IPopupControl)sendingEditor).PopupWindow as PopupLookUpEditForm;

            if (popupForm != null)
            {
                // Keeps the popup the same width as the editor, overriding the best-fit resize.
                popupForm.Width = lookUpEditReportLevel.Size.Width;
            }
        }

        private void lookUpEditReportLevel_EditValueChanged(object sender, EventArgs e)
        {
            // Casts the editor value back to a Level; a cleared editor (null) leaves the level as
            // it was.
            if (lookUpEditReportLevel.EditValue != null)
                AggregationLevelViewModel.SelectedLevel = (Data.Model.Level) lookUpEditReportLevel.EditValue;
        }

        public class LocalizedLevel
        {
            public Data.Model.Level LevelID { get; set; }
            
            public string LevelName { get; set; }
        }
    }
}
