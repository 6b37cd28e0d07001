/*
 * Lets the user pick report years in a checked list and a data grouping in a combo box, both tied
 * to a ReportYearsParameterBlockViewModel. SetViewModel rebuilds both lists, restores the model's
 * selected years or a default, and binds the combo to the model. The year list and the all-years
 * check edit update each other, and the shared _internalChange flag keeps each change made in code
 * from re-entering the handlers. User changes to the checks end in UpdateViewModel, which hands
 * the checked indices to the model. lastDataGroupBy carries the user's grouping choice over to
 * later view models.
 */
namespace Sytebex.UI.Reporting.UI.View
{
    using Sytebex.UI.Reporting.UI.ViewModel;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Sytebex.Data.Model;
    using Sytebex.UI.Reporting.Infrastructure;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors;

    public class UserControlReportYearsParameterBlock : UserControlReportParameters
    {
        /// <summary>
        /// True while code, not the user, is changing check states; both check handlers return at
        /// once while it is set.
        /// </summary>
        private bool _internalChange = false;
        private CheckEdit checkEditYears;
        private CheckedListBoxControl checkedListBoxYear;
        private IContainer components = null;

        public ReportYearsParameterBlockViewModel ReportYearsModel;
        private GroupControl groupControl1;
        private Panel panel1;
        private Panel panelDataGroupBy;
        private ComboBoxEdit cbDataGroupBy;
        private LabelControl labelControl4;
        /// <summary>
        /// Index of the grouping the user last picked by hand. It is reapplied when a new view
        /// model shows the group-by controls and starts at the first item.
        /// </summary>
        private int lastDataGroupBy = 0;
        /// <summary>
        /// Set by the combo's Modified event and cleared after every SelectedIndexChanged, so only
        /// a change the user made updates lastDataGroupBy.
        /// </summary>
        private bool isModified = false;


        public UserControlReportYearsParameterBlock()
        {
            this.InitializeComponent();
        }

        public void SetViewModel(ReportYearsParameterBlockViewModel viewModel)
        {
            if (viewModel != this.ReportYearsModel)
            {
                try
                {
                    // Set before the lists are cleared and re-checked, so the ItemCheck handler
                    // ignores those changes.
                    this._internalChange = true;
                    this.ReportYearsModel = viewModel;
                    this.checkedListBoxYear.ResetBindings();
                    this.checkedListBoxYear.Items.Clear();
                    this.cbDataGroupBy.ResetBindings();
                    this.cbDataGroupBy.Properties.Items.Clear();

                    this.checkEditYears.Text = Sytebex.UI.Infrastructure.Resources.Strings.Years;
                    string yearFormatText = Sytebex.UI.Infrastructure.Resources.Strings.Year_Ending_nn;

                    

                    foreach (int reportYear in viewModel.AvailableReportYears)
                    {
                        // Each item's value is the year itself, which lets IndexOf(year) below
                        // find it. For ending month 3 and year 2021, the inner format gives
                        // "03/2021", which is then placed into the Year_Ending_nn text.
                        checkedListBoxYear.Items.Add(reportYear, String.Format(yearFormatText, String.Format("{0:00}/{1}", viewModel.ReportEndingMonth, reportYear)));
                    }

                    this.checkEditYears.CheckState = CheckState.Unchecked;
                    // In single selection mode only one year may be checked, so the all-years box
                    // is hidden.
                    this.checkEditYears.Visible = !this.ReportYearsModel.SingleSelectionMode;


                    if (this.checkedListBoxYear.Items.Count > 0)
                    {
                        this.checkedListBoxYear.UnCheckAll();

                        if (this.ReportYearsModel.SingleSelectionMode)
                        {
                            // Single mode restores the first selected year, or checks the first
                            // item when nothing was selected.
                            if (this.ReportYearsModel.SelectedReportYears.Count > 0)
                            {
                                this.checkedListBoxYear.SetItemChecked(this.checkedListBoxYear.Items.IndexOf(this.ReportYearsModel.SelectedReportYears[0]), true);
                            }
                            else
                            {
                                this.checkedListBoxYear.SetItemChecked(0, true);
                            }
                        }
                        else
                        {
                            if (this.ReportYearsModel.SelectedReportYears.Count > 0)
                            {
                                foreach (int year in this.ReportYearsModel.SelectedReportYears)
                                {
                                    this.checkedListBoxYear.SetItemChecked(this.checkedListBoxYear.Items.IndexOf(year), true);
                                }
                            }
                            else
                            {
                                this.checkedListBoxYear.CheckAll();
                            }

       
                        }
                        // The ItemCheck handler skipped the checks above, so the model is given
                        // the initial checked indices here.
                        this.UpdateViewModel();
                        // The all-years box is checked only when every item is checked. The flag
                        // keeps this from calling CheckAll or UnCheckAll.
                        this.checkEditYears.CheckState = this.checkedListBoxYear.Items.Count == this.checkedListBoxYear.CheckedItems.Count ? CheckState.Checked : CheckState.Unchecked;
                    }


                    foreach (DataGroupBy item in viewModel.DataGroupByList)
                    {
                        this.cbDataGroupBy.Properties.Items.Add(item);
                    }

                    // Items are added before binding, so the model's index refers to them.
                    // OnPropertyChanged writes a new index to the model as soon as it changes.
                    cbDataGroupBy.DataBindings.Add("SelectedIndex", viewModel, "DataGoupBy", false, DataSourceUpdateMode.OnPropertyChanged);
                    panelDataGroupBy.Visible = viewModel.IsGroupByControlsVisible;

                    if (viewModel.IsGroupByControlsVisible)
                    {
                        // Reapplies the user's last grouping. isModified is false here, so this
                        // does not count as a user edit.
                        cbDataGroupBy.SelectedIndex = lastDataGroupBy;
                    }

                }
                finally
                {
                    // Cleared in finally, so a failure during setup does not leave the handlers
                    // disabled.
                    this._internalChange = false;
                }
            }
        }

        private void checkedListBoxYear_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if (this._internalChange)
            {
                return;
            }

            // Single mode keeps exactly one year checked. Unchecking the checked year checks it
            // again, and checking a year unchecks all the others.
            if (this.ReportYearsModel.SingleSelectionMode)
            {
                try
                {
                    this._internalChange = true;
                    CheckedListBoxControl checkedListBox = sender as CheckedListBoxControl;

                    if (e.State != CheckState.Checked)
                    {
                        checkedListBox.SetItemChecked(e.Index, true);
                    }
                    else
                    {
                        for (int i = 0; i < checkedListBox.ItemCount; i++)
                        {
                            if (i != e.Index)
                            {
                                checkedListBox.SetItemChecked(i, false);
                            }
                        }
                    }
                }
                finally
                {
                    this._internalChange = false;
                }
            }

            // Runs in both modes, after any single-mode corrections, so the model sees the final
            // checks.
            this.UpdateViewModel();


            try
            {
                this._internalChange = true;

                this.checkEditYears.CheckState = this.checkedListBoxYear.Items.Count == this.checkedListBoxYear.CheckedItems.Count ? CheckState.Checked : CheckState.Unchecked;
            }
            finally
            {
                this._internalChange = false;
            }
        }

        private void checkEditYears_CheckStateChanged(object sender, EventArgs e)
        {
            if (this._internalChange)
            {
                return;
            }

            // Without the flag, CheckAll and UnCheckAll would run the ItemCheck logic for each
            // item; instead the model is updated once afterwards.
            this._internalChange = true;
            if (this.checkEditYears.CheckState == CheckState.Checked)
            {
                this.checkedListBoxYear.CheckAll();
            }
            else
            {
                this.checkedListBoxYear.UnCheckAll();
            }
            this._internalChange = false;
            this.UpdateViewModel();
        }

        private void UpdateViewModel()
        {
            // Checked indices are positions in the list. These match the order of
            // AvailableReportYears because items were added in that order.
            this.ReportYearsModel.CheckedIndices = this.checkedListBoxYear.CheckedIndices;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlReportYearsParameterBlock));
            this.checkEditYears = new DevExpress.XtraEditors.CheckEdit();
            this.checkedListBoxYear = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.panelDataGroupBy = new System.Windows.Forms.Panel();
            this.cbDataGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditYears.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.panelDataGroupBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDataGroupBy.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkEditYears
            // 
            resources.ApplyResources(this.checkEditYears, "checkEditYears");
            this.checkEditYears.Name = "checkEditYears";
            this.checkEditYears.Properties.Caption = resources.GetString("checkEditYears.Properties.Caption");
            this.checkEditYears.CheckStateChanged += new System.EventHandler(this.checkEditYears_CheckStateChanged);
            // 
            // checkedListBoxYear
            // 
            resources.ApplyResources(this.checkedListBoxYear, "checkedListBoxYear");
            this.checkedListBoxYear.CheckOnClick = true;
            this.checkedListBoxYear.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkedListBoxYear.Name = "checkedListBoxYear";
            this.checkedListBoxYear.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.checkedListBoxYear_ItemCheck);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.panelDataGroupBy);
            this.groupControl1.Controls.Add(this.panel1);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            // 
            // panelDataGroupBy
            // 
            this.panelDataGroupBy.Controls.Add(this.cbDataGroupBy);
            this.panelDataGroupBy.Controls.Add(this.labelControl4);
            resources.ApplyResources(this.panelDataGroupBy, "panelDataGroupBy");
            this.panelDataGroupBy.Name = "panelDataGroupBy";
            this.panelDataGroupBy.VisibleChanged += new System.EventHandler(this.panelDataGroupBy_VisibleChanged);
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
            // panel1
            // 
            this.panel1.Controls.Add(this.checkedListBoxYear);
            this.panel1.Controls.Add(this.checkEditYears);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // UserControlReportYearsParameterBlock
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("UserControlReportYearsParameterBlock.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "UserControlReportYearsParameterBlock";
            ((System.ComponentModel.ISupportInitialize)(this.checkEditYears.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.panelDataGroupBy.ResumeLayout(false);
            this.panelDataGroupBy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDataGroupBy.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void panelDataGroupBy_VisibleChanged(object sender, EventArgs e)
        {
            // Switches between the full height that shows the grouping row and the short height
            // without it.
            this.Height = panelDataGroupBy.Visible ? this.MaximumSize.Height : this.MinimumSize.Height;
        }

        private void cbDataGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isModified)
            {
                // Before any view model is set, the controls are treated as hidden and nothing is
                // remembered.
                if (this.ReportYearsModel?.IsGroupByControlsVisible ?? false)
                {
                    this.lastDataGroupBy = cbDataGroupBy.SelectedIndex;
                }
            }

            isModified = false;
        }

        private void cbDataGroupBy_Modified(object sender, EventArgs e)
        {
            isModified = true;
        }
    }
}
