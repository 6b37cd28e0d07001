/*
 * Shows a dialog listing the variable definitions of one project that match a node's level and are
 * not yet used by that node's variables, and returns the id of the one the user picks. The
 * constructor builds and binds that list and subscribes to settings messages. OK and Cancel close
 * the form. A binding-context handler enables OK when the list has entries, and any value change
 * also enables it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Sytebex.Data;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.View.Tools;

namespace Sytebex.Shell.View
{
	public class FormChooseVariableDefinition : Form
	{
		/// <summary>
		/// Set only in buttonOk_Click, and only when a VariableDefinition row is selected.
		/// </summary>
		public long VariableDefinitionId { get; private set; }

		#region Constructor
		public FormChooseVariableDefinition(long projectId, long levelId, Level nodeLevel)
		{
			{
				InitializeComponent();
				var allVarDefinitions = Application.DataReader.GetAllVariableDefinitions();
				// levelId is matched against the project, area, site or meter chosen by nodeLevel;
				// variables without that link are skipped.
				var allVars = Application.DataReader.GetAllVariables().Where(x => (nodeLevel == Level.Project && x.Project != null && x.Project.Id == levelId) ||
					(nodeLevel == Level.Area && x.Area != null && x.Area.Id == levelId) ||
					(nodeLevel == Level.Site && x.Site != null && x.Site.Id == levelId) ||
					(nodeLevel == Level.Meter && x.Meter != null && x.Meter.Id == levelId));

				// ToList runs the variable query once, so the Contains check below searches a
				// fixed list of ids.
				var usedDefinitiondIds = allVars.Select(x => x.VariableDefinition).Select(y => y.Id).ToList();

				// Offered definitions belong to projectId, have the node's level and are not yet
				// used at the node.
				var items = allVarDefinitions.Where(x => x.Project.Id == projectId && x.Level == nodeLevel && !usedDefinitiondIds.Contains(x.Id));
				ViewUtils.BindComboBox(lookUpEditVarDefinition, items, "Name", "Id");
			}
			// Preselects the first offered definition.
			lookUpEditVarDefinition.ItemIndex = 0;
			lookUpEditVarDefinition.Refresh();
			// OK stays disabled until the value changes or the binding handler finds items.
			buttonOk.Enabled = false;

			// This form is passed as the recipient, so each later settings message reapplies the
			// mouse-wheel option to the lookup.
			Messages.Event.AppSettingsChanged.Register(this, AppSettingsChangedTask);
			// Called once with null so the mouse-wheel setting applies before any settings message
			// arrives.
			AppSettingsChangedTask(null); // dummy call, to initialize the settings
		}
		#endregion

		#region Events
		private void AppSettingsChangedTask(AppSettingsChangedMessage msg)
		{
			// Only the current Application.Settings value is read and the message is ignored, so
			// the constructor's null call is harmless.
			this.lookUpEditVarDefinition.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
		}

		private void FormFaded_KeyDown(object sender, KeyEventArgs e)
		{
			// Marks every key press that reaches the form's KeyDown as handled.
			e.Handled = true;
		}

		private void FormFaded_MouseDown(object sender, MouseEventArgs e)
		{
			// Writes each mouse-down event's text to the console.
			Console.WriteLine(e.ToString());
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			// The "as" cast yields null for a missing or non-VariableDefinition row, and the
			// dialog then stays open.
			var selectedDefinition = lookUpEditVarDefinition.GetSelectedDataRow() as VariableDefinition;
			if (selectedDefinition == null)
				return;
			VariableDefinitionId = selectedDefinition.Id;
			// Setting DialogResult before Close lets a ShowDialog caller see OK.
			this.DialogResult = DialogResult.OK;
			Close();
		}

		private void simpleCancel_Click(object sender, EventArgs e)
		{
			// VariableDefinitionId stays 0 when the dialog is cancelled.
			Close();
		}

		private void lookUpEditUtility_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			this.buttonOk.Enabled = true;
		}

		private void lookUpEditVarDefinition_BindingContextChanged(object sender, EventArgs e)
		{
			// DataSource must be the VariableDefinition sequence bound in the constructor; an
			// empty list keeps OK disabled.
			if (((IEnumerable<VariableDefinition>)this.lookUpEditVarDefinition.Properties.DataSource).Any())
			{
				this.lookUpEditVarDefinition.ItemIndex = 0;
				this.buttonOk.Enabled = true;
			}
			else
				this.buttonOk.Enabled = false;
			this.lookUpEditVarDefinition.Refresh();
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Disposes the designer components before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code

		private IContainer components;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditVarDefinition;
		private DevExpress.XtraEditors.SimpleButton buttonOk;
		private DevExpress.XtraEditors.SimpleButton simpleCancel;

		/// <summary>
		/// Attaches the event handlers the constructor relies on, so it must run before the lookup
		/// is bound.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChooseVariableDefinition));
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.simpleCancel = new DevExpress.XtraEditors.SimpleButton();
			this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
			this.lookUpEditVarDefinition = new DevExpress.XtraEditors.LookUpEdit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditVarDefinition.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.simpleCancel);
			this.panelControl1.Controls.Add(this.buttonOk);
			this.panelControl1.Controls.Add(this.lookUpEditVarDefinition);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// simpleCancel
			// 
			this.simpleCancel.Image = global::Sytebex.Shell.Properties.Resources.Cancel;
			resources.ApplyResources(this.simpleCancel, "simpleCancel");
			this.simpleCancel.Name = "simpleCancel";
			this.simpleCancel.Click += new System.EventHandler(this.simpleCancel_Click);
			// 
			// buttonOk
			// 
			resources.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.Image = global::Sytebex.Shell.Properties.Resources.OK;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// lookUpEditVarDefinition
			// 
			resources.ApplyResources(this.lookUpEditVarDefinition, "lookUpEditVarDefinition");
			this.lookUpEditVarDefinition.Name = "lookUpEditVarDefinition";
			this.lookUpEditVarDefinition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditVarDefinition.Properties.Buttons"))))});
			this.lookUpEditVarDefinition.Properties.NullText = resources.GetString("lookUpEditVarDefinition.Properties.NullText");
			this.lookUpEditVarDefinition.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lookUpEditUtility_EditValueChanging);
			this.lookUpEditVarDefinition.BindingContextChanged += new System.EventHandler(this.lookUpEditVarDefinition_BindingContextChanged);
			// 
			// FormChooseVariableDefinition
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelControl1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormChooseVariableDefinition";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormFaded_KeyDown);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormFaded_MouseDown);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditVarDefinition.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
