/*
 * Fills a combo box with localized labels for a view model's variable options and keeps the
 * combo's selected index and the view model's SelectedIndex in step, through a data binding and
 * through the change handler. SetViewModel has to run before the user picks an entry, because the
 * handler writes to the stored view model. Whether the mouse wheel scrolls the combo follows the
 * base class setting.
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
    using DevExpress.XtraEditors;
    using Sytebex.UI.Infrastructure.Resources;

    /// <summary>
    /// Measure picker; combo positions follow SourceList order, so SelectedIndex maps straight back
    /// to an option.
    /// </summary>
    public class UserControlVariableParameterBlock : UserControlReportParameters
    {
        private VariableParameterBlockViewModel _variableParameterViewModel;
        private IContainer components = null;
        private ComboBoxEdit comboVariable;
        private LabelControl labelVariable;
        private GroupControl groupControl1;


        public UserControlVariableParameterBlock()
        {
            this.InitializeComponent();
        }

        public void SetViewModel(VariableParameterBlockViewModel viewModel)
        {
            // Passing the same view model again skips the rebuild, leaving items and binding as
            // they are.
            if (this._variableParameterViewModel != viewModel)
            {
                this._variableParameterViewModel = viewModel;
                this.comboVariable.ResetBindings();
                // Clearing first makes item positions start at 0 and match SourceList order
                // exactly.
                this.comboVariable.Properties.Items.Clear();
                foreach (ReportVariableOption reportVariableOption in viewModel.SourceList)
                {
                    // SquareUnits is labelled by area unit: Ip uses the "SquareFeets" key, any
                    // other unit system "SquareMeters". Other options use their enum name as the
                    // key, passed as both arguments.
                    string name = (reportVariableOption == ReportVariableOption.SquareUnits) ? (viewModel.UnitSystem == Sytebex.Data.Model.UnitSystem.Ip ? "SquareFeets" : "SquareMeters") : reportVariableOption.ToString();
                    this.comboVariable.Properties.Items.Add(Sytebex.UI.Reporting.Infrastructure.Utils.GetLocalizedString(name, name));
                }
                // The binding is added after the items exist, so the bound index refers to filled
                // positions.
                this.comboVariable.DataBindings.Add("SelectedIndex", viewModel, "SelectedIndex");
                // Applies the current mouse-wheel setting to the newly filled combo.
                this.MouseWheelScrollsChanged();
            }
        }

        protected override void MouseWheelScrollsChanged()
        {
            base.MouseWheelScrollsChanged();
            this.comboVariable.Properties.AllowMouseWheel = MouseWheelScrollsRadiosAndDropdowns;
        }

        private void comboVariable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Combo positions equal SourceList positions, so index 2 selects the third option in
            // SourceList.
            this._variableParameterViewModel.SelectedIndex = this.comboVariable.SelectedIndex;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlVariableParameterBlock));
            this.comboVariable = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelVariable = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboVariable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboVariable
            // 
            resources.ApplyResources(this.comboVariable, "comboVariable");
            this.comboVariable.Name = "comboVariable";
            this.comboVariable.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboVariable.Properties.Buttons"))))});
            this.comboVariable.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboVariable.SelectedIndexChanged += new System.EventHandler(this.comboVariable_SelectedIndexChanged);
            // 
            // labelVariable
            // 
            resources.ApplyResources(this.labelVariable, "labelVariable");
            this.labelVariable.Name = "labelVariable";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.labelVariable);
            this.groupControl1.Controls.Add(this.comboVariable);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.UseDisabledStatePainter = false;
            // 
            // UserControlVariableParameterBlock
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("UserControlVariableParameterBlock.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "UserControlVariableParameterBlock";
            ((System.ComponentModel.ISupportInitialize)(this.comboVariable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
