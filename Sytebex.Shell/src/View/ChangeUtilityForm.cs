/*
 * A dialog for changing the supplier on the meter held by a MeterViewModel. The lookup edits a
 * scratch MeterRecord, so the live record is only written when OK is pressed. OK then copies the
 * pick across, refreshes the view model and UI, and sends an editor-change request. If the request
 * is not allowed, the original supplier is restored. An app-settings registration keeps the
 * lookup's mouse-wheel behaviour in step with the settings.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;

using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;

using Sytebex.Shell.Model.Record;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.BindingSupport;

namespace Sytebex.Shell.View
{
    public class ChangeUtilityForm : System.Windows.Forms.Form
    {
        #region Fields

        private readonly Sytebex.Data.Model.Utility _meterUtility;
        private readonly MeterRecord _tmpRecord;
        private readonly MeterViewModel _viewModel;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditUtility;
        private DevExpress.XtraEditors.SimpleButton buttonOk;
        private DevExpress.XtraEditors.SimpleButton simpleCancel;

        #endregion 

        public ChangeUtilityForm(MeterViewModel viewModel)
        {
            _viewModel = viewModel;

            InitializeComponent();

            // The lookup edits this scratch record, so the live meter is untouched until OK. The
            // original supplier stays in _meterUtility for the rollback.
            _tmpRecord = new MeterRecord();
            _meterUtility = viewModel.MeterRecordViewModel.MeterRecord.Utility;
            _tmpRecord.Utility = _meterUtility; 
            
            // The lookup lists AllUtilities and is bound through the proxy to the property named
            // Utility on _tmpRecord.
            var helper = new VmBindingProxy();
            helper.AddFromType<MeterRecord>(_tmpRecord);
            ViewUtils.BindComboBox(lookUpEditUtility, helper, 
                _viewModel.MeterRecordViewModel.AllUtilities, "Utility");

            // The form itself is the recipient of the registration.
            Messages.Event.AppSettingsChanged.Register(this, new Action<AppSettingsChangedMessage>(AppSettingsChangedTask));
            // Called once with null so the current wheel setting applies at once; later changes
            // arrive through the registration.
            AppSettingsChangedTask(null);
        }

        void AppSettingsChangedTask(AppSettingsChangedMessage msg)
        {
            // msg is never read, so the null call made in the constructor behaves the same as a
            // real settings message.
            lookUpEditUtility.Properties.AllowMouseWheel =
                Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        }

        private void FormFaded_KeyDown(object sender, KeyEventArgs e)
        {
            // Marking every key as handled stops further processing of the key by the form; the
            // event is only logged.
            e.Handled = true;
            Console.WriteLine(e.ToString());
        }

        private void FormFaded_MouseDown(object sender, MouseEventArgs e)
        {
            Console.WriteLine(e.ToString());
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            var editorChange = new EditorChangeMessage();

            try
            {

                // The live record is changed before the request is sent, so the new supplier is
                // already in place when the request goes out; a refusal undoes it in the finally
                // block.
                _viewModel.MeterRecordViewModel.MeterRecord.Utility = _tmpRecord.Utility;

                // Both notifications are raised so the view model and the UI each reread Utility,
                // and the record is forced dirty.
                _viewModel.MeterRecordViewModel.MeterRecord.RaisePropertyChangedOnViewModel("Utility");
                _viewModel.MeterRecordViewModel.MeterRecord.RaisePropertyChangedOnUi("Utility");
                _viewModel.MeterRecordViewModel.MeterRecord.OverrideDefaultIsDirty(true);

                // The same message object is read in the finally block, so its CallbackIsAllowed
                // must be set by the time Send returns.
                editorChange.EntityId = _viewModel.MeterRecordViewModel.MeterRecord.Id;
                editorChange.EntityType = typeof(Data.Model.Meter);

                Messages.Request.EditorChange.Send(editorChange);
            }
            finally
            {
                // This runs even if sending the request throws. The meter keeps the picked
                // supplier only when the request returns allowed; otherwise the supplier captured
                // at construction is put back and the dialog stays open.
                if (editorChange.CallbackIsAllowed)
                {
                    Close();
                }
                else
                {
                    // The rollback repeats the forward steps, including the notifications and
                    // forcing the record dirty.
                    _viewModel.MeterRecordViewModel.MeterRecord.Utility = _meterUtility;

                    _viewModel.MeterRecordViewModel.MeterRecord.RaisePropertyChangedOnViewModel("Utility");
                    _viewModel.MeterRecordViewModel.MeterRecord.RaisePropertyChangedOnUi("Utility");
                    _viewModel.MeterRecordViewModel.MeterRecord.OverrideDefaultIsDirty(true);
                }

            }

        }

        private void simpleCancel_Click(object sender, EventArgs e)
        {
            // Nothing needs undoing here, since the lookup only ever changed _tmpRecord.
            Close();
        }

        private void lookUpEditUtility_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // A null pick disables OK. For example, if the meter's supplier has Id 3, picking Id 3
            // disables OK and picking Id 5 enables it.
            Utility tmpUtility = (Utility) e.NewValue;

            // OK is enabled only when the picked supplier's Id differs from the meter's current
            // one.
            buttonOk.Enabled = tmpUtility != null && tmpUtility.Id != _viewModel.MeterRecordViewModel.MeterRecord.Utility.Id;
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, sizes and positions come from the form's resources, and every event handler in the
        /// form is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeUtilityForm));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpEditUtility = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditUtility.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Controls.Add(this.simpleCancel);
            this.panelControl1.Controls.Add(this.buttonOk);
            this.panelControl1.Controls.Add(this.lookUpEditUtility);
            this.panelControl1.Name = "panelControl1";
            // 
            // simpleCancel
            // 
            resources.ApplyResources(this.simpleCancel, "simpleCancel");
            this.simpleCancel.Image = global::Sytebex.Shell.Properties.Resources.Cancel;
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
            // lookUpEditUtility
            // 
            resources.ApplyResources(this.lookUpEditUtility, "lookUpEditUtility");
            this.lookUpEditUtility.Name = "lookUpEditUtility";
            this.lookUpEditUtility.Properties.AccessibleDescription = resources.GetString("lookUpEditUtility.Properties.AccessibleDescription");
            this.lookUpEditUtility.Properties.AccessibleName = resources.GetString("lookUpEditUtility.Properties.AccessibleName");
            this.lookUpEditUtility.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEditUtility.Properties.AutoHeight")));
            this.lookUpEditUtility.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditUtility.Properties.Buttons"))))});
            this.lookUpEditUtility.Properties.NullValuePrompt = resources.GetString("lookUpEditUtility.Properties.NullValuePrompt");
            this.lookUpEditUtility.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEditUtility.Properties.NullValuePromptShowForEmptyValue")));
            this.lookUpEditUtility.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lookUpEditUtility_EditValueChanging);
            // 
            // ChangeUtilityForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ChangeUtilityForm";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormFaded_KeyDown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormFaded_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditUtility.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
