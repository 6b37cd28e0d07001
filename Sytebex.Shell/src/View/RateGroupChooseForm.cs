/*
 * Lets the user pick one rate group for a meter's utility from those not already assigned, and
 * returns its Id through RateGroupId when OK is pressed. The list is bound in the constructor. The
 * OK button stays disabled until the binding context changes and finds at least one entry.
 * Mouse-wheel behaviour of the drop-down follows the application settings and is updated whenever
 * those change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Sytebex.Shell.Properties;
using Sytebex.BusinessLogic;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;
using System.Drawing;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using Sytebex.Shell.ViewModel.EditorBase;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList.Menu;
using Sytebex.Data;
using Sytebex.Data.Model;
using System.Text;
using Sytebex.Shell.Model;

using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Sytebex.Shell.Model.Message;
using DevExpress.Utils.Drawing;

namespace Sytebex.Shell.View
{
    public class RateGroupChooseForm : Form
    {
        private IContainer components = null;
        private LookUpEdit _rateGroups;
        private SimpleButton simpleCancel;
        private SimpleButton buttonOk;
        /// <summary>
        /// Stays 0 unless OK is pressed with a selection.
        /// </summary>
        public long RateGroupId { get; private set; }

        public RateGroupChooseForm(Utility meterUtility, List<RateGroup> assignedGroups)
        {
            InitializeComponent();
            _rateGroups.BindingContextChanged += _rateGroups_BindingContextChanged;

            // Rate groups are compared by Id: if Ids 3 and 5 are assigned, a utility offering 3, 5
            // and 7 lists only 7.
            var assignedId = assignedGroups.Select(x => x.Id).ToList();

            var rateGroups =
                Application.DataReader.GetAllRateGroups()
                    .Where(x => x.Utility.Id == meterUtility.Id && !assignedId.Contains(x.Id));
            ViewUtils.BindComboBox(_rateGroups, rateGroups, "Name", "Id");
            _rateGroups.ItemIndex = 0;
            _rateGroups.Refresh();
            buttonOk.Enabled = false;

            // Application settings
            Messages.Event.AppSettingsChanged.Register(this, AppSettingsChangedTask);
            // Called once with null to apply the current setting before any change message
            // arrives.
            AppSettingsChangedTask(null);
        }

        void AppSettingsChangedTask(AppSettingsChangedMessage msg)
        {
            _rateGroups.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        }

        void _rateGroups_BindingContextChanged(object sender, EventArgs e)
        {
            // With no candidates OK stays disabled, so OK cannot be pressed on an empty list.
            if (((IEnumerable<RateGroup>)_rateGroups.Properties.DataSource).Any())
            {
                _rateGroups.ItemIndex = 0;
                buttonOk.Enabled = true;
            }
            else
            {
                buttonOk.Enabled = false;
            }
            _rateGroups.Refresh();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            RateGroupId = ((RateGroup)_rateGroups.GetSelectedDataRow()).Id;
            // The OK result marks the choice for a caller using ShowDialog; Cancel only closes the
            // form, leaving RateGroupId at 0.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void simpleCancel_Click(object sender, EventArgs e)
        {
            Close();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RateGroupChooseForm));
            this._rateGroups = new DevExpress.XtraEditors.LookUpEdit();
            this.simpleCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this._rateGroups.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _rateGroups
            // 
            resources.ApplyResources(this._rateGroups, "_rateGroups");
            this._rateGroups.Name = "_rateGroups";
            this._rateGroups.Properties.AccessibleDescription = resources.GetString("_rateGroups.Properties.AccessibleDescription");
            this._rateGroups.Properties.AccessibleName = resources.GetString("_rateGroups.Properties.AccessibleName");
            this._rateGroups.Properties.AutoHeight = ((bool)(resources.GetObject("_rateGroups.Properties.AutoHeight")));
            this._rateGroups.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_rateGroups.Properties.Buttons"))))});
            this._rateGroups.Properties.NullText = resources.GetString("_rateGroups.Properties.NullText");
            this._rateGroups.Properties.NullValuePrompt = resources.GetString("_rateGroups.Properties.NullValuePrompt");
            this._rateGroups.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_rateGroups.Properties.NullValuePromptShowForEmptyValue")));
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
            // RateGroupChooseForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.simpleCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this._rateGroups);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RateGroupChooseForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this._rateGroups.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
