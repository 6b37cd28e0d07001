// Written for ExportMt1View and ExportCsvView: what the two bill exports share, the meters of the open project to check and the file the bills are written to.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Model;
using Sytebex.Shell.Resources;
using Sytebex.Shell.View.Tools;

namespace Sytebex.Shell.View.ImportExport
{
    /// <summary>
    /// The bills of the checked meters are written to one file.
    /// </summary>
    public abstract class BillExportView : BaseView
    {
        /// <summary>
        /// Compared with the state sent when the import/export wizard opens. Every view of this
        /// kind gets every opening, and only the view whose page matches resets.
        /// </summary>
        private readonly ImpExpNavigationState _navigationState;
        /// <summary>
        /// Filter pair of the derived view, such as "CSV (*.csv)|*.csv". It must hold both a
        /// description and a pattern, because the save dialog's filter adds only the all-files pair
        /// after it.
        /// </summary>
        private readonly string _fileFilter;
        private readonly string _defaultExtension;

        protected BillExportView(string title, ImpExpNavigationState navigationState, string fileFilter, string defaultExtension)
        {
            // InitializeComponent must run before labelTitle is used, because labelTitle is
            // created there.
            InitializeComponent();
            labelTitle.Text = title;
            _navigationState = navigationState;
            _fileFilter = fileFilter;
            _defaultExtension = defaultExtension;

            if (!DesignMode)
            {
                // Outside design mode the view rebuilds its meter list each time its wizard page
                // opens.
                Messages.Event.ImpExpWizardOpened.Register(this, ImpExpWizardOpenedTask);
            }
        }

        private void ImpExpWizardOpenedTask(ImpExpNavigationState state)
        {
            if (state == _navigationState)
                Reset();
        }

        /// <summary>
        /// The bills of the meters written to the file at path through the project's export
        /// services; the step that did it, or null while something else it needs is not chosen.
        /// </summary>
        protected abstract IStep Export(string path, IList<Meter> meters);

        /// <summary>
        /// A row of the view's own (label and editor) put above the file; the meter list
        /// shrinks to make room.
        /// </summary>
        protected void InsertRow(Control label, Control editor)
        {
            // The meter list is anchored on all sides, so shrinking it by one 26-pixel row frees
            // space above the bottom-anchored file row. The new label at 289 and editor at 286 sit
            // 26 pixels above the file label (315) and file box (312).
            _meters.Height -= 26;
            // Bottom-left anchoring keeps the inserted row moving with the file row when the view
            // is resized.
            label.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label.Location = new System.Drawing.Point(10, 289);
            editor.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            editor.Location = new System.Drawing.Point(80, 286);
            Controls.Add(label);
            Controls.Add(editor);
        }

        /// <summary>
        /// Lists the meters of the open project, all checked; a view with more to show reloads
        /// it here.
        /// </summary>
        protected virtual void Reset()
        {
            // The status text and the list are emptied before the project check, so with no
            // project open the view shows nothing rather than an earlier project's meters.
            _info.Text = string.Empty;
            _meters.Items.Clear();
            if (!Application.Context.ProjectInfo.IsProjectOpened)
                return;
            // Meters are listed by name. Items.Add returns the new index, which is used at once to
            // check the item, so every meter starts checked.
            foreach (var meter in Application.DataReader.GetAllMeters().OrderBy(x => x.Name))
                _meters.SetItemChecked(_meters.Items.Add(meter), true);
        }

        private void _fileName_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (var dialog = new SaveFileDialog())
            {
                // For example, a filter of "CSV (*.csv)|*.csv" gives "CSV (*.csv)|*.csv|<all-files
                // text>|*.*".
                dialog.Filter = string.Format("{0}|{1}|*.*", _fileFilter, Strings.All_Files);
                dialog.DefaultExt = _defaultExtension;
                dialog.InitialDirectory = ViewUtils.GetDefaultDataFolder();
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    _fileName.Text = dialog.FileName;
            }
        }

        private void _buttonSelectAll_Click(object sender, EventArgs e)
        {
            _meters.CheckAll();
        }

        private void _buttonSelectNone_Click(object sender, EventArgs e)
        {
            _meters.UnCheckAll();
        }

        private void _buttonExport_Click(object sender, EventArgs e)
        {
            // Without a file name nothing is exported and no message is shown.
            if (string.IsNullOrWhiteSpace(_fileName.Text))
                return;

            // Checked indices are turned back into the Meter objects stored as list items, in list
            // order (by name). An empty selection still reaches Export as an empty list.
            var step = Export(_fileName.Text, _meters.CheckedIndices.Cast<int>().Select(i => (Meter)_meters.Items[i]).ToList());
            // A null step means the derived view lacked a needed choice, and the earlier info text
            // is left as it was.
            if (step != null)
                _info.Text = ImportExportViewUtils.Describe("Export", step);
        }

        #region Component Designer generated code

        private IContainer components = null;
        private LabelControl labelTitle;
        private LabelControl labelMeters;
        private CheckedListBoxControl _meters;
        private SimpleButton _buttonSelectAll;
        private SimpleButton _buttonSelectNone;
        private LabelControl labelFile;
        private ButtonEdit _fileName;
        private SimpleButton _buttonExport;
        private MemoEdit _info;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The meter list stretches with the view, while the file row, the Export button and the
        /// info box are bottom-anchored; InsertRow relies on that.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitle = new LabelControl();
            this.labelMeters = new LabelControl();
            this._meters = new CheckedListBoxControl();
            this._buttonSelectAll = new SimpleButton();
            this._buttonSelectNone = new SimpleButton();
            this.labelFile = new LabelControl();
            this._fileName = new ButtonEdit();
            this._buttonExport = new SimpleButton();
            this._info = new MemoEdit();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(10, 10);
            this.labelTitle.Name = "labelTitle";
            // 
            // labelMeters / _meters
            // 
            this.labelMeters.Location = new System.Drawing.Point(10, 45);
            this.labelMeters.Name = "labelMeters";
            this.labelMeters.Text = "Meters";
            this._meters.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._meters.DisplayMember = "Name";
            this._meters.Location = new System.Drawing.Point(80, 42);
            this._meters.Name = "_meters";
            this._meters.Size = new System.Drawing.Size(420, 260);
            this._buttonSelectAll.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._buttonSelectAll.Location = new System.Drawing.Point(510, 42);
            this._buttonSelectAll.Name = "_buttonSelectAll";
            this._buttonSelectAll.Size = new System.Drawing.Size(90, 24);
            this._buttonSelectAll.Text = "Select All";
            this._buttonSelectAll.Click += new EventHandler(this._buttonSelectAll_Click);
            this._buttonSelectNone.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._buttonSelectNone.Location = new System.Drawing.Point(510, 70);
            this._buttonSelectNone.Name = "_buttonSelectNone";
            this._buttonSelectNone.Size = new System.Drawing.Size(90, 24);
            this._buttonSelectNone.Text = "Select None";
            this._buttonSelectNone.Click += new EventHandler(this._buttonSelectNone_Click);
            // 
            // labelFile / _fileName / _buttonExport
            // 
            this.labelFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.labelFile.Location = new System.Drawing.Point(10, 315);
            this.labelFile.Name = "labelFile";
            this.labelFile.Text = "File";
            this._fileName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._fileName.Location = new System.Drawing.Point(80, 312);
            this._fileName.Name = "_fileName";
            this._fileName.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
            this._fileName.Size = new System.Drawing.Size(420, 20);
            this._fileName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this._fileName_ButtonClick);
            this._buttonExport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._buttonExport.Location = new System.Drawing.Point(510, 310);
            this._buttonExport.Name = "_buttonExport";
            this._buttonExport.Size = new System.Drawing.Size(90, 24);
            this._buttonExport.Text = "Export";
            this._buttonExport.Click += new EventHandler(this._buttonExport_Click);
            // 
            // _info
            // 
            this._info.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._info.Location = new System.Drawing.Point(10, 345);
            this._info.Name = "_info";
            this._info.Properties.ReadOnly = true;
            this._info.Size = new System.Drawing.Size(590, 90);
            // 
            // BillExportView
            // 
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelMeters);
            this.Controls.Add(this._meters);
            this.Controls.Add(this._buttonSelectAll);
            this.Controls.Add(this._buttonSelectNone);
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this._fileName);
            this.Controls.Add(this._buttonExport);
            this.Controls.Add(this._info);
            this.Name = "BillExportView";
            this.Size = new System.Drawing.Size(610, 445);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
