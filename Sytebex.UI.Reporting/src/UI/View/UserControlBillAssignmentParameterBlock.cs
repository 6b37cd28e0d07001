/*
 * Fills a radio group with one option per normalization method from the view model, labels each
 * from string resources and binds the selected position to the view model's SelectedIndex. The
 * control then resizes itself to fit however many options were added.
 */
using System;
using DevExpress.XtraEditors.Controls;
using Sytebex.Data.Model;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.UI.ViewModel;

namespace Sytebex.UI.Reporting.UI.View
{
    public partial class UserControlBillAssignmentParameterBlock : UserControlReportParameters
    {
        public BillAssignmentParameterBlockViewModel BillAssignmentViewModel;

        public UserControlBillAssignmentParameterBlock()
        {
            InitializeComponent();
        }

        public void SetViewModel(BillAssignmentParameterBlockViewModel viewModel)
        {
            // Passing the same view model again does nothing, so items and bindings are only
            // rebuilt when it changes.
            if (BillAssignmentViewModel != viewModel)
            {
                BillAssignmentViewModel = viewModel;

                // Connect the radio buttons to the viewmodel
                radioGroupBillAssignment.ResetBindings();
                // This replaces the designer's items, so item order matches SourceList order,
                // which the SelectedIndex binding relies on.
                radioGroupBillAssignment.Properties.Items.Clear();
                foreach (NormalizationMethod normalizationMethod in viewModel.SourceList)
                {
                    object normalizationMethodOption = normalizationMethod;
                    // The label key is the method's string form after "BillAssignmentOption_".
                    radioGroupBillAssignment.Properties.Items.Add(new RadioGroupItem(normalizationMethodOption,
                        Strings.ResourceManager.GetString("BillAssignmentOption_" + normalizationMethodOption)));
                }
                radioGroupBillAssignment.DataBindings.Add("SelectedIndex", viewModel, "SelectedIndex");

                MouseWheelScrollsChanged();
            }
        }

        protected override void MouseWheelScrollsChanged()
        {
            base.MouseWheelScrollsChanged();
            radioGroupBillAssignment.Properties.AllowMouseWheel = MouseWheelScrollsRadiosAndDropdowns;
        }

        private void radioGroupBillAssignment_Properties_PropertiesChanged(object sender, EventArgs e)
        {
            // Each term is scaled separately. For three items, that is 2 + 3×26 = 80 units for the
            // radio group and 37 + 78 = 115 for the control.
            radioGroupBillAssignment.Height = Utils.AlignToDisplayScalingFactor(2d) + Utils.AlignToDisplayScalingFactor(26d) * radioGroupBillAssignment.Properties.Items.Count;
            Height = Utils.AlignToDisplayScalingFactor(37d) + Utils.AlignToDisplayScalingFactor(26d) * radioGroupBillAssignment.Properties.Items.Count;
        }
    }
}
