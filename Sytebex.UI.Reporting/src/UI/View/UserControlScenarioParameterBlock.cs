/*
 * Shows a combo box of report scenarios for a ScenarioParameterBlockViewModel. SetViewModel
 * subscribes to the model's list-changed event, fills the combo and binds its SelectedIndex to the
 * model. The SelectedIndexChanged handler also writes the index back. Each time the model raises
 * ScenarioListChangedEvent, the items are rebuilt from SourceList and the model's selected index
 * is shown again. When multiple targets are enabled, target names replace the "Target" and
 * "Target2" text in display names.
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

    public class UserControlScenarioParameterBlock : UserControlReportParameters
    {
        private ScenarioParameterBlockViewModel _scenarioParameterViewModel;
        private IContainer components = null;
        private ComboBoxEdit comboScenario;
        private LabelControl labelScenario;
        private GroupControl groupControl1;


        public UserControlScenarioParameterBlock()
        {
            this.InitializeComponent();
        }

        public void SetViewModel(ScenarioParameterBlockViewModel viewModel)
        {
            if (_scenarioParameterViewModel != viewModel)
            {
                this._scenarioParameterViewModel = viewModel;
                // A handler is added for each new view model that is set.
                this._scenarioParameterViewModel.ScenarioListChangedEvent += ScenarioListChanged;
                this.comboScenario.ResetBindings();

                // The combo is filled before the binding is added, so the bound index has items to
                // point to.
                this.ScenarioListChanged();
                this.comboScenario.DataBindings.Add("SelectedIndex", viewModel, "SelectedIndex");
                // Applies the current mouse-wheel setting to the combo.
                this.MouseWheelScrollsChanged();
            }
        }

        private void ScenarioListChanged()
        {
            this.comboScenario.Properties.Items.Clear();
            foreach (ReportScenarioType reportScenarioType in this._scenarioParameterViewModel.SourceList)
            {
                string displayName = Sytebex.UI.Reporting.Infrastructure.Utils.GetDisplayAttribute(reportScenarioType);
                // A name that is exactly "Target2" becomes Target2Name. A longer name that
                // contains it, such as "Target2 Variance", gets Target2ShortName in its place.
                // "Target" works the same way with the Target1 names.
                if(_scenarioParameterViewModel.IsMultipleTargetsEnabled)
                {
                    //check for target 2 first since Target is a subset
                    if(displayName.Contains("Target2"))
                    {
                        displayName = displayName.Replace("Target2", (displayName == "Target2" ? this._scenarioParameterViewModel.Target2Name : this._scenarioParameterViewModel.Target2ShortName));
                    }
                    else if(displayName.Contains("Target")) //not Target 2
                    {
                        displayName = displayName.Replace("Target", (displayName == "Target" ? this._scenarioParameterViewModel.Target1Name : this._scenarioParameterViewModel.Target1ShortName));
                    }
                }
                this.comboScenario.Properties.Items.Add(displayName);
            }
            // Clearing the items drops the selection, so it is set again from the model.
            this.comboScenario.SelectedIndex = this._scenarioParameterViewModel.SelectedIndex;
        }        

        protected override void MouseWheelScrollsChanged()
        {
            base.MouseWheelScrollsChanged();
            // The combo only reacts to the mouse wheel when the base class's
            // MouseWheelScrollsRadiosAndDropdowns setting allows it.
            this.comboScenario.Properties.AllowMouseWheel = MouseWheelScrollsRadiosAndDropdowns;
        }

        private void comboScenario_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._scenarioParameterViewModel.SelectedIndex = this.comboScenario.SelectedIndex;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlScenarioParameterBlock));
            this.comboScenario = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelScenario = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboScenario.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboScenario
            // 
            resources.ApplyResources(this.comboScenario, "comboScenario");
            this.comboScenario.Name = "comboScenario";
            this.comboScenario.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboScenario.Properties.Buttons"))))});
            this.comboScenario.Properties.DropDownRows = 12;
            this.comboScenario.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboScenario.SelectedIndexChanged += new System.EventHandler(this.comboScenario_SelectedIndexChanged);
            // 
            // labelScenario
            // 
            resources.ApplyResources(this.labelScenario, "labelScenario");
            this.labelScenario.Name = "labelScenario";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.labelScenario);
            this.groupControl1.Controls.Add(this.comboScenario);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.UseDisabledStatePainter = false;
            // 
            // UserControlScenarioParameterBlock
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("UserControlScenarioParameterBlock.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "UserControlScenarioParameterBlock";
            ((System.ComponentModel.ISupportInitialize)(this.comboScenario.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
