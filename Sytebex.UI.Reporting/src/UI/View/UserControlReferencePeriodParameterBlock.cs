/*
 * Shows the report's reference period as a radio group filled from the view model's option list,
 * plus a date editor for the end date. SetViewModel rebuilds the items and the two-way bindings
 * only when a different view model arrives. The radio group's SelectedIndex and the editor's
 * DateTime then push every change to the view model. After each selection, the handler re-reads
 * IsEndDateControlEnabled so the date editor follows the chosen option. The mouse-wheel setting
 * from the base class is applied to the radio group.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Sytebex.Data.Model;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.UI.ViewModel;

namespace Sytebex.UI.Reporting.UI.View
{
    /// <summary>
    /// The reference period of the report: a radio button for each option of the view model (the
    /// ones it disables shown disabled) and the end date, which the view model enables only for
    /// the option that ends at a date.
    /// </summary>
    public class UserControlReferencePeriodParameterBlock : UserControlReportParameters
    {
        /// <summary>
        /// Null until SetViewModel runs; while it is null the selection handler ignores changes.
        /// </summary>
        public ReferencePeriodParameterBlockViewModel ReferencePeriodViewModel;
        private System.ComponentModel.IContainer components = null;
        private GroupControl groupControl1;
        private RadioGroup radioGroupReferencePeriod;
        private LabelControl labelEndDate;
        private DateEdit dateEditEnd;

        public UserControlReferencePeriodParameterBlock()
        {
            InitializeComponent();
        }

        public void SetViewModel(ReferencePeriodParameterBlockViewModel viewModel, ProjectSettings projectSettings)
        {
            // Passing the same view model again leaves the items and bindings as they are.
            if (ReferencePeriodViewModel != viewModel)
            {
                ReferencePeriodViewModel = viewModel;
                // Bindings and items are cleared first, so nothing from the previous view model
                // stays attached or listed.
                radioGroupReferencePeriod.DataBindings.Clear();
                radioGroupReferencePeriod.Properties.Items.Clear();
                dateEditEnd.DataBindings.Clear();
                foreach (ReferencePeriodParameterOption option in viewModel.SourceList)
                {
                    // The caption is the resource named "ReferencePeriodParameterOptions_" plus
                    // the option's text; ResourceManager.GetString gives null when no such
                    // resource exists.
                    radioGroupReferencePeriod.Properties.Items.Add(new RadioGroupItem(option, Strings.ResourceManager.GetString("ReferencePeriodParameterOptions_" + option)));
                    // The item just added is the last one. For example, after the third option
                    // Count is 3, so index 2 takes that option's enabled flag.
                    radioGroupReferencePeriod.Properties.Items[radioGroupReferencePeriod.Properties.Items.Count - 1].Enabled = viewModel.IsOptionEnabled(option);
                }
                // The end date shows in the project's date format.
                dateEditEnd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                dateEditEnd.Properties.DisplayFormat.FormatString = projectSettings.DateDisplayFormat;
                // With OnPropertyChanged, the view model receives each date change at once rather
                // than on validation.
                dateEditEnd.DataBindings.Add("DateTime", viewModel, "EndDate", false, DataSourceUpdateMode.OnPropertyChanged);
                // Items were added in SourceList order, so SelectedIndex is a position in that
                // list.
                radioGroupReferencePeriod.DataBindings.Add("SelectedIndex", viewModel, "SelectedIndex", false, DataSourceUpdateMode.OnPropertyChanged);
                dateEditEnd.Enabled = viewModel.IsEndDateControlEnabled;
                // The base setter may have run before the group was rebuilt, so the current wheel
                // setting is applied again here.
                MouseWheelScrollsChanged();
            }
        }

        protected override void MouseWheelScrollsChanged()
        {
            base.MouseWheelScrollsChanged();
            radioGroupReferencePeriod.Properties.AllowMouseWheel = MouseWheelScrollsRadiosAndDropdowns;
        }

        private void radioGroupReferencePeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips events before a view model is set and while no item is selected (index -1).
            if (ReferencePeriodViewModel == null || radioGroupReferencePeriod.SelectedIndex < 0)
                return;
            // The index is set before IsEndDateControlEnabled is read, so the flag reflects the
            // new option.
            ReferencePeriodViewModel.SelectedIndex = radioGroupReferencePeriod.SelectedIndex;
            dateEditEnd.Enabled = ReferencePeriodViewModel.IsEndDateControlEnabled;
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
            this.radioGroupReferencePeriod = new DevExpress.XtraEditors.RadioGroup();
            this.labelEndDate = new DevExpress.XtraEditors.LabelControl();
            this.dateEditEnd = new DevExpress.XtraEditors.DateEdit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioGroupReferencePeriod
            // 
            this.radioGroupReferencePeriod.Location = new System.Drawing.Point(2, 22);
            this.radioGroupReferencePeriod.Name = "radioGroupReferencePeriod";
            this.radioGroupReferencePeriod.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupReferencePeriod.Size = new System.Drawing.Size(240, 80);
            this.radioGroupReferencePeriod.SelectedIndexChanged += new System.EventHandler(this.radioGroupReferencePeriod_SelectedIndexChanged);
            // 
            // labelEndDate
            // 
            this.labelEndDate.Location = new System.Drawing.Point(10, 109);
            this.labelEndDate.Name = "labelEndDate";
            this.labelEndDate.Size = new System.Drawing.Size(60, 13);
            this.labelEndDate.Text = Strings.YearEnding;
            // 
            // dateEditEnd
            // 
            this.dateEditEnd.Location = new System.Drawing.Point(80, 106);
            this.dateEditEnd.Name = "dateEditEnd";
            this.dateEditEnd.Size = new System.Drawing.Size(120, 20);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.radioGroupReferencePeriod);
            this.groupControl1.Controls.Add(this.labelEndDate);
            this.groupControl1.Controls.Add(this.dateEditEnd);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Text = "Reference period";
            // 
            // UserControlReferencePeriodParameterBlock
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "UserControlReferencePeriodParameterBlock";
            this.Size = new System.Drawing.Size(250, 135);
            this.groupControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
