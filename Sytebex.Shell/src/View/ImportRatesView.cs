// Written from its callers (OCMainForm's Import Rates page, DbReadService.GetRateGroupsStructure and DbEditService.ImportRateGroups): the import of rate groups from another project file.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Sytebex.Data.Model;
using Sytebex.Shell.Resources;
using Sytebex.Shell.View.Tools;

namespace Sytebex.Shell.View.ImportExport
{
    /// <summary>
    /// Read lists the rate groups of the chosen project file; Import copies the checked ones,
    /// with their rates and charges, into the open project.
    /// </summary>
    public class ImportRatesView : BaseView
    {
        /// <summary>
        /// Used only to build the open-file filter, as an extension without its dot.
        /// </summary>
        private const string EXETENSION_NAME = "CyriRel";

        public ImportRatesView()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                // Registration is skipped in the designer; at run time every wizard page opening
                // calls the handler below.
                Messages.Event.ImpExpWizardOpened.Register(this, ImpExpWizardOpenedTask);
            }
        }

        /// <summary>
        /// Clears the view only when the wizard opens on the rate import page, so groups from an
        /// earlier visit are not shown.
        /// </summary>
        private void ImpExpWizardOpenedTask(ImpExpNavigationState state)
        {
            if (state == ImpExpNavigationState.ImportRates)
                Reset();
        }

        /// <summary>
        /// The file name is kept; Import stays disabled until a Read lists at least one group.
        /// </summary>
        private void Reset()
        {
            _rateGroups.Items.Clear();
            _info.Text = string.Empty;
            _buttonImport.Enabled = false;
        }

        private void _fileName_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                // The filter gives two choices: project files by this extension first, then all
                // files under the All_Files label.
                dialog.Filter = string.Format("{0} (*.{1})|*.{1}|{2}|*.*", Strings.CyriRel_Project, EXETENSION_NAME, Strings.All_Files);
                dialog.InitialDirectory = ViewUtils.GetDefaultDataFolder();
                dialog.CheckFileExists = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    _fileName.Text = dialog.FileName;
            }
        }

        private void _buttonRead_Click(object sender, EventArgs e)
        {
            // Reset comes first, so a failed or empty read leaves no groups from a previous file
            // and Import stays off.
            Reset();
            if (string.IsNullOrWhiteSpace(_fileName.Text))
                return;

            try
            {
                // Groups are listed by name and all start checked; the list shows each RateGroup
                // by its Name through DisplayMember. An exception puts only its message in the
                // info text, and Import stays disabled.
                foreach (var rateGroup in Application.DataReader.GetRateGroupsStructure(_fileName.Text).OrderBy(x => x.Name))
                    _rateGroups.SetItemChecked(_rateGroups.Items.Add(rateGroup), true);
            }
            catch (Exception ex)
            {
                _info.Text = ex.Message;
                return;
            }
            _info.Text = string.Format("{0} rate group(s) found.", _rateGroups.Items.Count);
            // Example: a file with 3 groups shows "3 rate group(s) found." and enables Import. A
            // file with 0 groups leaves it disabled.
            _buttonImport.Enabled = _rateGroups.Items.Count > 0;
        }

        private void _buttonImport_Click(object sender, EventArgs e)
        {
            // CheckedIndices point into Items, which hold the RateGroup objects that Read added,
            // so the cast recovers the checked groups.
            var selected = _rateGroups.CheckedIndices.Cast<int>().Select(i => (RateGroup)_rateGroups.Items[i]).ToList();
            if (selected.Count == 0)
                return;

            try
            {
                // The copy runs through ViewUtils.DoInLoadingForm. An exception that reaches this
                // catch appends its message below the earlier text and returns before Import is
                // disabled.
                ViewUtils.DoInLoadingForm(() => Application.DataEditor.ImportRateGroups(_fileName.Text, selected), Strings.Import, true);
            }
            catch (Exception ex)
            {
                _info.Text += Environment.NewLine + ex.Message;
                return;
            }
            _info.Text += Environment.NewLine + string.Format("{0} rate group(s) imported.", selected.Count);
            // After a successful copy, Import stays off until the next Read. The project is then
            // marked changed so its views reload.
            _buttonImport.Enabled = false;
            ImportExportViewUtils.ProjectDataChanged();
        }

        #region Component Designer generated code

        private IContainer components = null;
        private LabelControl labelTitle;
        private LabelControl labelFile;
        private ButtonEdit _fileName;
        private SimpleButton _buttonRead;
        private SimpleButton _buttonImport;
        private LabelControl labelRateGroups;
        private CheckedListBoxControl _rateGroups;
        private MemoEdit _info;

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
            this.labelTitle = new LabelControl();
            this.labelFile = new LabelControl();
            this._fileName = new ButtonEdit();
            this._buttonRead = new SimpleButton();
            this._buttonImport = new SimpleButton();
            this.labelRateGroups = new LabelControl();
            this._rateGroups = new CheckedListBoxControl();
            this._info = new MemoEdit();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(10, 10);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = "Import Rate Groups From Another Project";
            // 
            // labelFile / _fileName / buttons
            // 
            this.labelFile.Location = new System.Drawing.Point(10, 45);
            this.labelFile.Name = "labelFile";
            this.labelFile.Text = "Project";
            this._fileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._fileName.Location = new System.Drawing.Point(80, 42);
            this._fileName.Name = "_fileName";
            this._fileName.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
            this._fileName.Size = new System.Drawing.Size(420, 20);
            this._fileName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this._fileName_ButtonClick);
            this._buttonRead.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._buttonRead.Location = new System.Drawing.Point(510, 40);
            this._buttonRead.Name = "_buttonRead";
            this._buttonRead.Size = new System.Drawing.Size(90, 24);
            this._buttonRead.Text = "Read";
            this._buttonRead.Click += new EventHandler(this._buttonRead_Click);
            this._buttonImport.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._buttonImport.Location = new System.Drawing.Point(606, 40);
            this._buttonImport.Name = "_buttonImport";
            this._buttonImport.Size = new System.Drawing.Size(90, 24);
            this._buttonImport.Text = Strings.Import;
            this._buttonImport.Click += new EventHandler(this._buttonImport_Click);
            // 
            // labelRateGroups / _rateGroups
            // 
            this.labelRateGroups.Location = new System.Drawing.Point(10, 75);
            this.labelRateGroups.Name = "labelRateGroups";
            this.labelRateGroups.Text = Strings.RateGroup;
            this._rateGroups.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._rateGroups.DisplayMember = "Name";
            this._rateGroups.Location = new System.Drawing.Point(80, 72);
            this._rateGroups.Name = "_rateGroups";
            this._rateGroups.Size = new System.Drawing.Size(616, 263);
            // 
            // _info
            // 
            this._info.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._info.Location = new System.Drawing.Point(10, 345);
            this._info.Name = "_info";
            this._info.Properties.ReadOnly = true;
            this._info.Size = new System.Drawing.Size(686, 90);
            // 
            // ImportRatesView
            // 
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this._fileName);
            this.Controls.Add(this._buttonRead);
            this.Controls.Add(this._buttonImport);
            this.Controls.Add(this.labelRateGroups);
            this.Controls.Add(this._rateGroups);
            this.Controls.Add(this._info);
            this.Name = "ImportRatesView";
            this.Size = new System.Drawing.Size(706, 445);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
