/*
 * Lists every ReportSortOrder value as a radio button, built once in the constructor with
 * localized captions. SetViewModel selects the view model's current order. Later choices flow back
 * through the EditValueChanged handler rather than data binding. The base class's mouse-wheel
 * setting is applied to the radio group.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Sytebex.Data.Model.Enums;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.UI.ViewModel;

namespace Sytebex.UI.Reporting.UI.View
{
    /// <summary>
    /// The order the report lists its items in: a radio button for each sort order, bound to
    /// ReportSortOrder of the view model.
    /// </summary>
    public class UserControlSortOrderParameterBlock : UserControlReportParameters
    {
        public SortOrderParameterViewModel SortOrderViewModel;
        private System.ComponentModel.IContainer components = null;
        private GroupControl groupControl1;
        private RadioGroup radioGroupSortOrder;

        public UserControlSortOrderParameterBlock()
        {
            InitializeComponent();
            // The items do not depend on the view model, so they are built once here. Each item's
            // value is the enum value itself, so EditValue can be cast straight back.
            foreach (ReportSortOrder sortOrder in Utils.GetEnumValues<ReportSortOrder>())
            {
                // The resource key is "ReportSortOrder_" plus the enum name.
                radioGroupSortOrder.Properties.Items.Add(new RadioGroupItem(sortOrder, Utils.GetLocalizedString("ReportSortOrder_" + sortOrder, sortOrder.ToString())));
            }
        }

        public void SetViewModel(SortOrderParameterViewModel viewModel)
        {
            if (SortOrderViewModel != viewModel)
            {
                // Stored before EditValue is set, so the EditValueChanged raised by the next line
                // writes to this view model.
                SortOrderViewModel = viewModel;
                radioGroupSortOrder.EditValue = viewModel.ReportSortOrder;
                // Applies the current wheel setting, which may have been set before this view
                // model arrived.
                MouseWheelScrollsChanged();
            }
        }

        protected override void MouseWheelScrollsChanged()
        {
            base.MouseWheelScrollsChanged();
            radioGroupSortOrder.Properties.AllowMouseWheel = MouseWheelScrollsRadiosAndDropdowns;
        }

        private void radioGroupSortOrder_EditValueChanged(object sender, EventArgs e)
        {
            // The type test skips a null EditValue, so the view model keeps its last order when
            // nothing is selected.
            if (SortOrderViewModel != null && radioGroupSortOrder.EditValue is ReportSortOrder)
                SortOrderViewModel.ReportSortOrder = (ReportSortOrder)radioGroupSortOrder.EditValue;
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
            this.radioGroupSortOrder = new DevExpress.XtraEditors.RadioGroup();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioGroupSortOrder
            // 
            this.radioGroupSortOrder.Location = new System.Drawing.Point(2, 22);
            this.radioGroupSortOrder.Name = "radioGroupSortOrder";
            this.radioGroupSortOrder.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupSortOrder.Size = new System.Drawing.Size(240, 54);
            this.radioGroupSortOrder.EditValueChanged += new System.EventHandler(this.radioGroupSortOrder_EditValueChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.radioGroupSortOrder);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Text = "Sort order";
            // 
            // UserControlSortOrderParameterBlock
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "UserControlSortOrderParameterBlock";
            this.Size = new System.Drawing.Size(250, 80);
            this.groupControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
