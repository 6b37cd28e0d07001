/*
 * Builds a date-range parameter block from a view model. SetViewModel clears the previous bindings
 * and lists, then fills the radio options, a 1 to 36 month list, group-by entries and year lists
 * from the view model. It then binds editor properties to view-model properties so that edits flow
 * back as they happen. Visibility and layout come from view-model flags read once at bind time.
 * The group-by choice survives a view-model swap: Modified sets isModified, SelectedIndexChanged
 * records the index in lastDataGroupBy, and the next SetViewModel restores it.
 */
using System;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Skins;
using DevExpress.XtraEditors.Controls;
using Sytebex.Data.Model;
using Sytebex.UI.Reporting.UI.ViewModel;
using Sytebex.UI.Infrastructure.Resources;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.LookAndFeel;

namespace Sytebex.UI.Reporting.UI.View
{
    public partial class UserControlDateRangeParameterBlock : UserControlReportParameters
    {
        /// <summary>
        /// Compared by reference in SetViewModel, so passing the same instance again does nothing.
        /// </summary>
        public DateRangeParameterBlockViewModel DateRangeViewModel;
        /// <summary>
        /// Designer positions read after InitializeComponent, used to place the end-date editor
        /// when the start-date editor is hidden.
        /// </summary>
        private int startDateLeft;
        private int endDateLeft;
        /// <summary>
        /// Kept on the control rather than the view model, so it outlives each view model; starts
        /// at 0.
        /// </summary>
        private int lastDataGroupBy;
        /// <summary>
        /// Set by Modified and cleared by every SelectedIndexChanged, so only an index change that
        /// follows a Modified event updates lastDataGroupBy.
        /// </summary>
        private bool isModified=false;
        public UserControlDateRangeParameterBlock()
            : base()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which applies the resource layout that sets Left.
            startDateLeft = dateEditStart.Left;
            endDateLeft = dateEditEnd.Left;
        }

        public void SetViewModel(DateRangeParameterBlockViewModel viewModel, Data.Model.ProjectSettings projectSettings)
        {
            if (DateRangeViewModel != viewModel)
            {
                DateRangeViewModel = viewModel;

                // Dropping old bindings and items first keeps the Adds below from duplicating
                // entries or adding a second binding to the same property, which WinForms rejects.
                radioGroupDateRange.ResetBindings();
                radioGroupDateRange.Properties.Items.Clear();
                dateEditStart.ResetBindings();
                dateEditEnd.ResetBindings();
                comboLastMonths.ResetBindings();
                comboLastMonths.Properties.Items.Clear();
                cbDataGroupBy.ResetBindings();
                cbDataGroupBy.Properties.Items.Clear();

                panelReportingMonth.DataBindings.Clear();
                cbStartYear.ResetBindings();
                cbStartYear.Properties.Items.Clear();
                cbEndYear.ResetBindings();
                cbEndYear.Properties.Items.Clear();
                cbStartMonth.ResetBindings();
                cbEndMonth.ResetBindings();

                // Financial year start: if the current month is on or after StartingMonth the year
                // started this calendar year, else last year. With StartingMonth 4, in June or April
                // it is 1 April this year; in March it is 1 April last year.
                var yearStartDate = new System.DateTime(DateTime.Now.Year, 1, 1);
                // StartingMonth 1 means a calendar year, so the 1 January default stands.
                if (projectSettings.StartingMonth != 1)
                {
                    // Equal months count as this year, so on a date inside the starting month
                    // itself the range starts this month.
                    if (DateTime.Now.Month >= projectSettings.StartingMonth)
                        yearStartDate = new DateTime(DateTime.Now.Year, projectSettings.StartingMonth, 1);
                    else
                        yearStartDate = new DateTime(DateTime.Now.Year - 1, projectSettings.StartingMonth, 1); //last year
                }

                foreach (var option in viewModel.SourceList)
                {
                    // The resource key comes from the enum name, e.g. option Ytd reads
                    // "DateRangeParameterOption_Ytd".
                    string description = Strings.ResourceManager.GetString("DateRangeParameterOption_" + option.ToString());
                    // Only the year-to-date option gets the computed span appended, from
                    // yearStartDate to today.
                    if (option == DateRangeParameterOption.Ytd)
                        description += string.Format(" ({0} - {1})", yearStartDate.ToShortDateString(), DateTime.Now.Date.ToShortDateString());

                    radioGroupDateRange.Properties.Items.Add(new RadioGroupItem(option, description));
                    // The item just added is last, so its index matches the option's position in
                    // SourceList; that index is what the SelectedIndex binding exchanges.
                    radioGroupDateRange.Properties.Items[radioGroupDateRange.Properties.Items.Count - 1].Enabled = viewModel.IsOptionEnabled(option);
                }
                // Index i-1 holds "i Months"; because MonthCount is bound to SelectedIndex,
                // MonthCount 0 means one month.
                for (int i = 1; i <= 36; i++)
                {
                    comboLastMonths.Properties.Items.Add(i.ToString() + " " + Strings.Months);
                }

                panelReportingMonth.Visible = viewModel.IsStartDateControlVisible && viewModel.IsReportingMonthControlsVisible;
                // MaximumSize height when the reporting-month panel shows, MinimumSize height
                // otherwise.
                radioGroupDateRange.Height = viewModel.IsStartDateControlVisible && viewModel.IsReportingMonthControlsVisible ? radioGroupDateRange.MaximumSize.Height : radioGroupDateRange.MinimumSize.Height;

                panelReportingMonth.DataBindings.Add("Enabled", viewModel, "IsReportingMonthControlsEnabled");
                foreach (var dg in viewModel.DataGroupByList)
                {
                    cbDataGroupBy.Properties.Items.Add(dg);
                }
                radioGroupDateRange.DataBindings.Add("SelectedIndex", viewModel, "SelectedIndex", false, DataSourceUpdateMode.OnPropertyChanged);
                dateEditStart.DataBindings.Add("DateTime", viewModel, "StartDate", false, DataSourceUpdateMode.OnPropertyChanged);
                dateEditStart.DataBindings.Add("Enabled", viewModel, "IsStartDateControlEnabled");
                dateEditStart.Visible = viewModel.IsStartDateControlVisible;
                labelControl2.Visible = viewModel.IsStartDateControlVisible;

                // Overwrites the third option's text after the loop, so SourceList needs at least
                // three options.
                radioGroupDateRange.Properties.Items[2].Description = viewModel.DateRangeLabelText; //it's the Custom option id
                groupControl1.Text = viewModel.BlockTitle;

                dateEditEnd.DataBindings.Add("DateTime", viewModel, "EndDate", false, DataSourceUpdateMode.OnPropertyChanged);
                dateEditEnd.DataBindings.Add("Enabled", viewModel, "IsDateControlsEnabled");
                // With the start editor hidden, the end editor moves to 1.3 times the start's
                // left, e.g. 100 becomes 130.
                dateEditEnd.Left = viewModel.IsStartDateControlVisible ? endDateLeft : (int)(startDateLeft * 1.3);

                comboLastMonths.DataBindings.Add("SelectedIndex", viewModel, "MonthCount", false, DataSourceUpdateMode.OnPropertyChanged);
                comboLastMonths.DataBindings.Add("Enabled", viewModel, "IsLastMonthsControlEnabled");

                cbDataGroupBy.DataBindings.Add("SelectedIndex", viewModel, "DataGoupBy", false, DataSourceUpdateMode.OnPropertyChanged);
                panelDataGroupBy.Visible = viewModel.IsGroupByControlsVisible;
                if (viewModel.IsGroupByControlsVisible)
                {
                    // Set after the binding above, so the restored index also reaches DataGoupBy.
                    cbDataGroupBy.SelectedIndex = lastDataGroupBy;
                }

                // Years are added as ints, so the EditValue bindings exchange ints with StartYear
                // and EndYear.
                foreach (int year in viewModel.YearList)
                {
                    cbStartYear.Properties.Items.Add(year);
                    cbEndYear.Properties.Items.Add(year);
                }

                cbStartMonth.DataBindings.Add("SelectedIndex", viewModel, "StartMonthIndex", false, DataSourceUpdateMode.OnPropertyChanged);
                cbStartYear.DataBindings.Add("EditValue", viewModel, "StartYear", false, DataSourceUpdateMode.OnPropertyChanged);
                cbEndMonth.DataBindings.Add("SelectedIndex", viewModel, "EndMonthIndex", false, DataSourceUpdateMode.OnPropertyChanged);
                cbEndYear.DataBindings.Add("EditValue", viewModel, "EndYear", false, DataSourceUpdateMode.OnPropertyChanged);

                // Applies the current mouse-wheel setting to the freshly filled editors.
                MouseWheelScrollsChanged();
            }
        }

        protected override void MouseWheelScrollsChanged()
        {
            base.MouseWheelScrollsChanged();
            // Only these two editors take the flag; the month and year combos keep their default.
            comboLastMonths.Properties.AllowMouseWheel = this.MouseWheelScrollsRadiosAndDropdowns;
            radioGroupDateRange.Properties.AllowMouseWheel = MouseWheelScrollsRadiosAndDropdowns;
        }

        private void labelControl3_EnabledChanged(object sender, EventArgs e)
        {
            // Each Enabled change resets the label to the skin's ControlText colour, so the label
            // keeps the normal text colour in either state.
            DevExpress.Skins.Skin skin = DevExpress.Skins.CommonSkins.GetSkin((DevExpress.Skins.ISkinProvider)this.LookAndFeel.ActiveLookAndFeel);
            Color controlTextColor = skin.Colors.GetColor("ControlText");
            labelControl3.ForeColor = controlTextColor;
        }

        /// <summary>
        /// Each click flips the panel's visibility, so its state depends on the number of clicks
        /// rather than the cyrirelhosen.
        /// </summary>
        private void radioGroupDateRange_Click(object sender, EventArgs e)
        {
            //fix for v14.2 upgrade - don't call this on startup, because the Visible property of panelDataGroupBy will already 
            //  have been set by SetViewModel (i.e. we don't want to undo the value set by SetViewModel)
            panelDataGroupBy.Visible = !panelDataGroupBy.Visible;
        }

        private void cbDataGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isModified)
            {
                // A null view model or hidden group-by controls leave the remembered index
                // unchanged.
                if ((DateRangeViewModel?.IsGroupByControlsVisible) ?? false)
                {
                    lastDataGroupBy = cbDataGroupBy.SelectedIndex;
                }
            }
            // Cleared even when nothing was recorded, so the next index change counts only after a
            // new Modified event.
            isModified = false;
        }

        private void cbDataGroupBy_Modified(object sender, EventArgs e)
        {
            isModified = true;
        }
    }
}
