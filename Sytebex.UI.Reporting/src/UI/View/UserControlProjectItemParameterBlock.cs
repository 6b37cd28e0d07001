/*
 * Exchanges state with ProjectItemParameterBlockViewModel by hand rather than through data
 * bindings. SetViewModel fills the level list from SourceList. The combo box, the radio group and
 * the select button each write one value to the view model and then call RefreshControls, which
 * copies every caption, checked, enabled and visible state back. The refreshing flag is raised
 * around every programmatic update, so the change handlers ignore the events those updates raise.
 * SetViewModel must run first: the other handlers return early without it, and buttonSelect_Click
 * needs it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Sytebex.Data.Model;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.UI.ViewModel;

namespace Sytebex.UI.Reporting.UI.View
{
    /// <summary>
    /// The project items a report covers: the level, all items or the items chosen in
    /// FormProjectItems, whether each item gets a report of its own, and the names and events the
    /// report adds. Each editor writes to the view model, and RefreshControls reads its state back
    /// after every change, since the view model tells of none.
    /// </summary>
    public class UserControlProjectItemParameterBlock : UserControlReportParameters
    {
        public ProjectItemParameterBlockViewModel ProjectItemViewModel;
        /// <summary>
        /// True while code, not the user, is setting controls. Without it, RefreshControls setting
        /// Checked would fire checkEdit_CheckedChanged and write half-refreshed values back.
        /// Setting the combo's SelectedItem would also re-enter comboLevel_SelectedIndexChanged.
        /// </summary>
        private bool refreshing;
        private System.ComponentModel.IContainer components = null;
        private GroupControl groupControl1;
        private LabelControl labelLevel;
        private ComboBoxEdit comboLevel;
        private RadioGroup radioGroupItems;
        private SimpleButton buttonSelect;
        private LabelControl labelSelectedItems;
        private CheckEdit chk_SeparateReport;
        private CheckEdit chk_ShowSiteName;
        private CheckEdit chk_ShowAreaName;
        private CheckEdit chk_ShowEvents;
        private CheckEdit chk_ShowModifications;

        public UserControlProjectItemParameterBlock()
        {
            InitializeComponent();
            // Each radio's value matches its index: 0 for all items and 1 for the chosen ones. The
            // index is what ProjectItemParameterIndex holds.
            radioGroupItems.Properties.Items.Add(new RadioGroupItem(0, Strings.ProjectItemParameterBlockViewModel_SelectedItemsText__All_));
            radioGroupItems.Properties.Items.Add(new RadioGroupItem(1, "Selected"));
        }

        public void SetViewModel(ProjectItemParameterBlockViewModel viewModel)
        {
            if (ProjectItemViewModel != viewModel)
            {
                ProjectItemViewModel = viewModel;
                // Clearing and refilling the list can raise SelectedIndexChanged. The guard keeps
                // that from writing a level to the new view model, and the finally block lowers
                // the flag even if filling throws.
                refreshing = true;
                try
                {
                    comboLevel.Properties.Items.Clear();
                    foreach (var level in viewModel.SourceList)
                    {
                        // Tag holds the level itself, which RefreshControls and
                        // comboLevel_SelectedIndexChanged read back; the caption is only for
                        // display.
                        comboLevel.Properties.Items.Add(new MxComboBoxItem { Caption = Sytebex.UI.Reporting.Infrastructure.Utils.GetDisplayAttribute(level), Tag = level });
                    }
                }
                finally
                {
                    refreshing = false;
                }
                // RefreshControls can find the view model's level in the combo only after the list
                // has been filled.
                RefreshControls();
                MouseWheelScrollsChanged();
            }
        }

        /// <summary>
        /// Shows the view model's state: the level, the items option and the items chosen, and
        /// which options are there and may be changed.
        /// </summary>
        public void RefreshControls()
        {
            if (ProjectItemViewModel == null) return;
            refreshing = true;
            try
            {
                var viewModel = ProjectItemViewModel;
                // Items are matched by the level in Tag. If ReportLevel is not in SourceList, the
                // result is null and the combo shows no choice.
                comboLevel.SelectedItem = comboLevel.Properties.Items.Cast<MxComboBoxItem>().FirstOrDefault(x => (Level)x.Tag == viewModel.ReportLevel);
                comboLevel.Enabled = viewModel.LevelSelectorEnabled;
                radioGroupItems.SelectedIndex = viewModel.ProjectItemParameterIndex;
                radioGroupItems.Enabled = viewModel.IsRadioGroupEnabled;
                buttonSelect.Text = viewModel.SelectButtonText;
                buttonSelect.Enabled = viewModel.IsButtonSelectEnabled;
                labelSelectedItems.Text = viewModel.SelectedItemsText;
                chk_SeparateReport.Text = viewModel.SeparatingControlCaption;
                chk_SeparateReport.Checked = viewModel.SeparateReportPerLevelEntity;
                chk_SeparateReport.Visible = viewModel.IsSeparatingControlVisible;
                chk_SeparateReport.Enabled = viewModel.IsSeparatingEnabled;
                chk_ShowSiteName.Checked = viewModel.ShowSiteName;
                chk_ShowAreaName.Checked = viewModel.ShowAreaName;
                // One flag shows or hides both name boxes together.
                chk_ShowSiteName.Visible = chk_ShowAreaName.Visible = viewModel.IsShowSiteAreaNamesControlVisible;
                chk_ShowEvents.Text = viewModel.ShowEventsCaption;
                chk_ShowEvents.Checked = viewModel.ShowEvents;
                chk_ShowModifications.Text = viewModel.ShowModificationsCaption;
                chk_ShowModifications.Checked = viewModel.ShowModifications;
                chk_ShowEvents.Visible = chk_ShowModifications.Visible = viewModel.IsShowEventsModsControlVisible;
            }
            finally
            {
                refreshing = false;
            }
        }

        protected override void MouseWheelScrollsChanged()
        {
            base.MouseWheelScrollsChanged();
            // When the inherited flag is false, turning the mouse wheel over the combo or the
            // radio group no longer changes their value.
            comboLevel.Properties.AllowMouseWheel = MouseWheelScrollsRadiosAndDropdowns;
            radioGroupItems.Properties.AllowMouseWheel = MouseWheelScrollsRadiosAndDropdowns;
        }

        private void comboLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null SelectedItem, as happens while the list is empty, is skipped rather than
            // cast.
            if (refreshing || ProjectItemViewModel == null || comboLevel.SelectedItem == null) return;
            ProjectItemViewModel.ReportLevel = (Level)((MxComboBoxItem)comboLevel.SelectedItem).Tag;
            RefreshControls();
        }

        private void radioGroupItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 means no radio is selected, and it is not passed on.
            if (refreshing || ProjectItemViewModel == null || radioGroupItems.SelectedIndex < 0) return;
            ProjectItemViewModel.ProjectItemParameterIndex = radioGroupItems.SelectedIndex;
            RefreshControls();
        }

        /// <summary>
        /// The items are chosen in FormProjectItems, down to the report's level (Site, Area or
        /// Meter being the first, second and third level of its tree).
        /// </summary>
        private void buttonSelect_Click(object sender, EventArgs e)
        {
            using (var form = new FormProjectItems())
            {
                // ProjectItemViewModel is used here without a null check, so SetViewModel must
                // have run before the button can be clicked.
                form.SetViewModel(ProjectItemViewModel.ItemSelectorViewModel);
                // The form counts levels from zero, so a level whose numeric value is 2 becomes 1.
                form.SetSelectLevel((int)ProjectItemViewModel.ReportLevel - 1);
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Only OK replaces the selection. The items are copied into a new list while
                    // the form is still open, before the using block disposes it.
                    ProjectItemViewModel.SelectedItems = new List<CyriRel.UI.Controls.ITreeListItem>(form.GetSelectedItems());
                }
            }
            // This also runs on Cancel, where it only redraws the unchanged state.
            RefreshControls();
        }

        private void checkEdit_CheckedChanged(object sender, EventArgs e)
        {
            // One handler serves all five boxes and copies every box each time, not just the one
            // clicked. Unlike the combo and radio handlers, it does not call RefreshControls, so
            // captions and visibility stay as they are until something else refreshes.
            if (refreshing || ProjectItemViewModel == null) return;
            ProjectItemViewModel.SeparateReportPerLevelEntity = chk_SeparateReport.Checked;
            ProjectItemViewModel.ShowSiteName = chk_ShowSiteName.Checked;
            ProjectItemViewModel.ShowAreaName = chk_ShowAreaName.Checked;
            ProjectItemViewModel.ShowEvents = chk_ShowEvents.Checked;
            ProjectItemViewModel.ShowModifications = chk_ShowModifications.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelLevel = new DevExpress.XtraEditors.LabelControl();
            this.comboLevel = new DevExpress.XtraEditors.ComboBoxEdit();
            this.radioGroupItems = new DevExpress.XtraEditors.RadioGroup();
            this.buttonSelect = new DevExpress.XtraEditors.SimpleButton();
            this.labelSelectedItems = new DevExpress.XtraEditors.LabelControl();
            this.chk_SeparateReport = new DevExpress.XtraEditors.CheckEdit();
            this.chk_ShowSiteName = new DevExpress.XtraEditors.CheckEdit();
            this.chk_ShowAreaName = new DevExpress.XtraEditors.CheckEdit();
            this.chk_ShowEvents = new DevExpress.XtraEditors.CheckEdit();
            this.chk_ShowModifications = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelLevel
            // 
            this.labelLevel.Location = new System.Drawing.Point(10, 29);
            this.labelLevel.Name = "labelLevel";
            this.labelLevel.Size = new System.Drawing.Size(60, 13);
            this.labelLevel.Text = "Level";
            // 
            // comboLevel
            // 
            this.comboLevel.Location = new System.Drawing.Point(80, 26);
            this.comboLevel.Name = "comboLevel";
            this.comboLevel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboLevel.Size = new System.Drawing.Size(160, 20);
            this.comboLevel.SelectedIndexChanged += new System.EventHandler(this.comboLevel_SelectedIndexChanged);
            // 
            // radioGroupItems
            // 
            this.radioGroupItems.Location = new System.Drawing.Point(4, 52);
            this.radioGroupItems.Name = "radioGroupItems";
            this.radioGroupItems.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupItems.Size = new System.Drawing.Size(120, 50);
            this.radioGroupItems.SelectedIndexChanged += new System.EventHandler(this.radioGroupItems_SelectedIndexChanged);
            // 
            // buttonSelect
            // 
            this.buttonSelect.Location = new System.Drawing.Point(130, 76);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(110, 23);
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // labelSelectedItems
            // 
            this.labelSelectedItems.Location = new System.Drawing.Point(10, 106);
            this.labelSelectedItems.Name = "labelSelectedItems";
            this.labelSelectedItems.Size = new System.Drawing.Size(230, 13);
            // 
            // chk_SeparateReport
            // 
            this.chk_SeparateReport.Location = new System.Drawing.Point(8, 126);
            this.chk_SeparateReport.Name = "chk_SeparateReport";
            this.chk_SeparateReport.Size = new System.Drawing.Size(230, 19);
            this.chk_SeparateReport.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // chk_ShowSiteName
            // 
            this.chk_ShowSiteName.Location = new System.Drawing.Point(8, 149);
            this.chk_ShowSiteName.Name = "chk_ShowSiteName";
            this.chk_ShowSiteName.Properties.Caption = "Show site names";
            this.chk_ShowSiteName.Size = new System.Drawing.Size(230, 19);
            this.chk_ShowSiteName.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // chk_ShowAreaName
            // 
            this.chk_ShowAreaName.Location = new System.Drawing.Point(8, 172);
            this.chk_ShowAreaName.Name = "chk_ShowAreaName";
            this.chk_ShowAreaName.Properties.Caption = "Show area names";
            this.chk_ShowAreaName.Size = new System.Drawing.Size(230, 19);
            this.chk_ShowAreaName.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // chk_ShowEvents
            // 
            this.chk_ShowEvents.Location = new System.Drawing.Point(8, 195);
            this.chk_ShowEvents.Name = "chk_ShowEvents";
            this.chk_ShowEvents.Size = new System.Drawing.Size(230, 19);
            this.chk_ShowEvents.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // chk_ShowModifications
            // 
            this.chk_ShowModifications.Location = new System.Drawing.Point(8, 218);
            this.chk_ShowModifications.Name = "chk_ShowModifications";
            this.chk_ShowModifications.Size = new System.Drawing.Size(230, 19);
            this.chk_ShowModifications.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.labelLevel);
            this.groupControl1.Controls.Add(this.comboLevel);
            this.groupControl1.Controls.Add(this.radioGroupItems);
            this.groupControl1.Controls.Add(this.buttonSelect);
            this.groupControl1.Controls.Add(this.labelSelectedItems);
            this.groupControl1.Controls.Add(this.chk_SeparateReport);
            this.groupControl1.Controls.Add(this.chk_ShowSiteName);
            this.groupControl1.Controls.Add(this.chk_ShowAreaName);
            this.groupControl1.Controls.Add(this.chk_ShowEvents);
            this.groupControl1.Controls.Add(this.chk_ShowModifications);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Text = "Items";
            // 
            // UserControlProjectItemParameterBlock
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "UserControlProjectItemParameterBlock";
            this.Size = new System.Drawing.Size(250, 245);
            this.groupControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
