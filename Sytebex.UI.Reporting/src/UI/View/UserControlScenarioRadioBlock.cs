/*
 * Lists the view model's scenarios as radio buttons and keeps the chosen index in step with it.
 * SetViewModel subscribes to ScenarioListChangedEvent and fills the group at once. Each later list
 * change rebuilds the items, reapplies the view model's SelectedIndex and resizes the block. When
 * multiple targets are enabled, captions mentioning Target or Target2 get the project's target
 * names. Selections go back to the view model through the SelectedIndexChanged handler rather than
 * through data binding.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Sytebex.Data.Model;
using Sytebex.UI.Reporting.UI.ViewModel;

namespace Sytebex.UI.Reporting.UI.View
{
    /// <summary>
    /// The scenario of a report whose scenario parameter asks for radio buttons: one for each
    /// scenario of the view model, the target scenarios named after the project's targets as in
    /// UserControlScenarioParameterBlock, the chosen one bound to SelectedIndex.
    /// </summary>
    public class UserControlScenarioRadioBlock : UserControlReportParameters
    {
        /// <summary>
        /// Null until SetViewModel; the selection handler checks for this.
        /// </summary>
        private ScenarioParameterBlockViewModel _scenarioParameterViewModel;
        private System.ComponentModel.IContainer components = null;
        private GroupControl groupControl1;
        private RadioGroup radioGroupScenario;

        public UserControlScenarioRadioBlock()
        {
            InitializeComponent();
        }

        public void SetViewModel(ScenarioParameterBlockViewModel viewModel)
        {
            if (_scenarioParameterViewModel != viewModel)
            {
                _scenarioParameterViewModel = viewModel;
                // After this, every raise of the event rebuilds the radio items from the view
                // model's current list.
                _scenarioParameterViewModel.ScenarioListChangedEvent += ScenarioListChanged;
                ScenarioListChanged();
                MouseWheelScrollsChanged();
            }
        }

        private void ScenarioListChanged()
        {
            // Clearing first keeps a rebuild from appending a second copy of every scenario.
            radioGroupScenario.Properties.Items.Clear();
            foreach (ReportScenarioType reportScenarioType in _scenarioParameterViewModel.SourceList)
            {
                string displayName = Sytebex.UI.Reporting.Infrastructure.Utils.GetDisplayAttribute(reportScenarioType);
                if (_scenarioParameterViewModel.IsMultipleTargetsEnabled)
                {
                    // Target2 is tested first because any caption containing Target2 also contains
                    // Target; replacing Target first would leave a stray 2. A caption of exactly
                    // "Target" becomes Target1Name, while "Savings vs Target" becomes "Savings vs
                    // " plus Target1ShortName.
                    if (displayName.Contains("Target2"))
                        displayName = displayName.Replace("Target2", displayName == "Target2" ? _scenarioParameterViewModel.Target2Name : _scenarioParameterViewModel.Target2ShortName);
                    else if (displayName.Contains("Target"))
                        displayName = displayName.Replace("Target", displayName == "Target" ? _scenarioParameterViewModel.Target1Name : _scenarioParameterViewModel.Target1ShortName);
                }
                radioGroupScenario.Properties.Items.Add(new RadioGroupItem(reportScenarioType, displayName));
            }
            // Applied after the rebuild, since clearing the items drops the selection.
            radioGroupScenario.SelectedIndex = _scenarioParameterViewModel.SelectedIndex;
            // The height grows with the item count. For example, 3 scenarios give 30 + 24 * 3 =
            // 102.
            Height = 30 + 24 * radioGroupScenario.Properties.Items.Count;
        }

        protected override void MouseWheelScrollsChanged()
        {
            base.MouseWheelScrollsChanged();
            // Mirrors the base class setting onto the radio group.
            radioGroupScenario.Properties.AllowMouseWheel = MouseWheelScrollsRadiosAndDropdowns;
        }

        private void radioGroupScenario_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_scenarioParameterViewModel != null)
                _scenarioParameterViewModel.SelectedIndex = radioGroupScenario.SelectedIndex;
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
            this.radioGroupScenario = new DevExpress.XtraEditors.RadioGroup();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioGroupScenario
            // 
            this.radioGroupScenario.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioGroupScenario.Name = "radioGroupScenario";
            this.radioGroupScenario.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupScenario.SelectedIndexChanged += new System.EventHandler(this.radioGroupScenario_SelectedIndexChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.radioGroupScenario);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Text = "Scenario";
            // 
            // UserControlScenarioRadioBlock
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "UserControlScenarioRadioBlock";
            this.Size = new System.Drawing.Size(250, 80);
            this.groupControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
