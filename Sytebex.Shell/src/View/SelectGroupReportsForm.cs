// Written from its caller (ReportHolderView: ShowTreeDialog(group reports, group name) returns the reports the group is to hold, or null when cancelled): the dialog that picks and orders the reports of a report group.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Sytebex.Data.BO;
using Sytebex.Data.Model;

namespace Sytebex.Shell.View
{
    /// <summary>
    /// The library reports on the left, the group's reports on the right in their order. Reports
    /// the group already holds come back as the same objects, renamed and renumbered as the user
    /// left them; added ones come back new (Id 0) with the library report they copy.
    /// </summary>
    public class SelectGroupReportsForm : XtraForm
    {
        /// <summary>
        /// A report of the group while the dialog is open.
        /// </summary>
        private class GroupReportRow
        {
            /// <summary>
            /// The group's existing report that this row stands for, or null for a row added from
            /// the library while the dialog is open. On OK, ShowTreeDialog updates this object, or
            /// creates a new report when it is null.
            /// </summary>
            public ReportDefinition Original { get; set; }
            /// <summary>
            /// The library report the row copies; for an added row it is the ItemId of the focused
            /// tree item.
            /// </summary>
            public long LibraryReport_Id { get; set; }
            /// <summary>
            /// Edited in place through the grid's Name column and written back to the report only
            /// on OK.
            /// </summary>
            public string Name { get; set; }
        }

        /// <summary>
        /// Holds the rows in display order, and a row's index becomes its SequenceNumber. A
        /// BindingList raises change events, so the grid shows Add, Remove and Insert at once
        /// without rebinding.
        /// </summary>
        private readonly BindingList<GroupReportRow> _rows = new BindingList<GroupReportRow>();

        public SelectGroupReportsForm()
        {
            InitializeComponent();
            // Bound once here; ShowTreeDialog clears and refills this same list, so the grid
            // binding stays valid across calls.
            gridGroupReports.DataSource = _rows;
        }

        /// <summary>
        /// Returns the group's reports in their new order (SequenceNumber 0, 1, ...), or null when
        /// the user cancels.
        /// </summary>
        public IList<ReportDefinition> ShowTreeDialog(List<ReportDefinition> listReports, string groupName)
        {
            Text = string.Format("Reports of {0}", groupName);
            LoadLibraryReports();

            _rows.Clear();
            // Orders by SequenceNumber, with Name breaking ties. For example, (2,"B"), (0,"Z"),
            // (0,"A") load as A, Z, B.
            foreach (var report in listReports.OrderBy(x => x.SequenceNumber).ThenBy(x => x.Name))
                _rows.Add(new GroupReportRow { Original = report, LibraryReport_Id = report.LibraryReport_Id, Name = report.Name });

            // On Cancel or close, null is returned and no ReportDefinition is touched, because
            // edits so far live only in the rows.
            if (ShowDialog(Application.WinFormsContainer.MainForm) != DialogResult.OK)
                return null;

            // Commits a cell that is still being edited, so a name typed just before pressing OK
            // is kept.
            gridViewGroupReports.PostEditor();
            gridViewGroupReports.UpdateCurrentRow();
            var result = new List<ReportDefinition>();
            for (var i = 0; i < _rows.Count; i++)
            {
                var row = _rows[i];
                // Existing reports are changed in place rather than copied; only added rows
                // produce a new ReportDefinition.
                var report = row.Original ?? new ReportDefinition { LibraryReport_Id = row.LibraryReport_Id };
                report.Name = row.Name;
                // Renumbers from zero in row order whatever the old numbers were. For example,
                // rows A, B, C come back as 0, 1, 2 even if they loaded as 5, 7, 9.
                report.SequenceNumber = i;
                result.Add(report);
            }
            return result;
        }

        /// <summary>
        /// The report tree's library folders with their reports; report groups and saved reports
        /// are left out.
        /// </summary>
        private void LoadLibraryReports()
        {
            // BeginUpdate in try/finally suppresses redraws while the tree is rebuilt, and
            // restores them even if loading the report tree throws.
            treeLibrary.BeginUpdate();
            try
            {
                treeLibrary.Nodes.Clear();
                foreach (var item in Application.DataServices.GetReportTree())
                    AddLibraryItem(item, null);
                treeLibrary.ExpandAll();
            }
            finally
            {
                treeLibrary.EndUpdate();
            }
        }

        private void AddLibraryItem(ProjectTreeItem item, TreeListNode parent)
        {
            // A folder is shown only if it exists and is a library folder. Otherwise its whole
            // subtree is skipped. Report items become leaf nodes, and items of any other type are
            // ignored.
            if (item.ItemType == typeof(ReportFolder))
            {
                var folder = Application.DataServices.GetReportFolderById(item.ItemId);
                if (folder == null || folder.ReportFolderType != ReportFolderType.LibraryReportFolder)
                    return;
                var node = treeLibrary.AppendNode(new object[] { item.ItemName }, parent);
                foreach (var child in item.Children)
                    AddLibraryItem(child, node);
            }
            else if (item.ItemType == typeof(ReportDefinition))
            {
                var node = treeLibrary.AppendNode(new object[] { item.ItemName }, parent);
                // Only report nodes get a Tag, which is how _buttonAdd_Click tells an addable
                // report from a folder.
                node.Tag = item;
            }
        }

        private void _buttonAdd_Click(object sender, EventArgs e)
        {
            // Also runs on a double-click in the tree. A folder node or no focus adds nothing,
            // while the same library report may be added more than once.
            var item = treeLibrary.FocusedNode == null ? null : treeLibrary.FocusedNode.Tag as ProjectTreeItem;
            if (item == null)
                return;
            _rows.Add(new GroupReportRow { LibraryReport_Id = item.ItemId, Name = item.ItemName });
            // Focuses the new last row so Up, Down or Remove act on it next.
            gridViewGroupReports.FocusedRowHandle = _rows.Count - 1;
        }

        private void _buttonRemove_Click(object sender, EventArgs e)
        {
            var row = gridViewGroupReports.GetFocusedRow() as GroupReportRow;
            // A removed original report is simply absent from the list that ShowTreeDialog
            // returns.
            if (row != null)
                _rows.Remove(row);
        }

        private void _buttonUp_Click(object sender, EventArgs e)
        {
            Move(-1);
        }

        private void _buttonDown_Click(object sender, EventArgs e)
        {
            Move(1);
        }

        /// <summary>
        /// The offset is -1 for Up and +1 for Down, and a move past either end is ignored. Example
        /// with four rows: the row at index 2 moving down is removed, then inserted at index 3.
        /// </summary>
        private void Move(int offset)
        {
            var row = gridViewGroupReports.GetFocusedRow() as GroupReportRow;
            if (row == null)
                return;
            var index = _rows.IndexOf(row);
            var newIndex = index + offset;
            if (newIndex < 0 || newIndex >= _rows.Count)
                return;
            _rows.RemoveAt(index);
            _rows.Insert(newIndex, row);
            // Keeps focus on the moved row so repeated clicks keep moving the same row.
            gridViewGroupReports.FocusedRowHandle = newIndex;
        }

        #region Windows Form Designer generated code

        private IContainer components = null;
        private LabelControl labelLibrary;
        private LabelControl labelGroupReports;
        private TreeList treeLibrary;
        private TreeListColumn columnLibraryName;
        private GridControl gridGroupReports;
        private GridView gridViewGroupReports;
        private GridColumn columnName;
        private SimpleButton _buttonAdd;
        private SimpleButton _buttonRemove;
        private SimpleButton _buttonUp;
        private SimpleButton _buttonDown;
        private SimpleButton _buttonOK;
        private SimpleButton _buttonCancel;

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
            this.labelLibrary = new LabelControl();
            this.labelGroupReports = new LabelControl();
            this.treeLibrary = new TreeList();
            this.columnLibraryName = new TreeListColumn();
            this.gridGroupReports = new GridControl();
            this.gridViewGroupReports = new GridView();
            this.columnName = new GridColumn();
            this._buttonAdd = new SimpleButton();
            this._buttonRemove = new SimpleButton();
            this._buttonUp = new SimpleButton();
            this._buttonDown = new SimpleButton();
            this._buttonOK = new SimpleButton();
            this._buttonCancel = new SimpleButton();
            ((ISupportInitialize)(this.treeLibrary)).BeginInit();
            ((ISupportInitialize)(this.gridGroupReports)).BeginInit();
            ((ISupportInitialize)(this.gridViewGroupReports)).BeginInit();
            this.SuspendLayout();
            // 
            // labelLibrary / treeLibrary
            // 
            this.labelLibrary.Location = new System.Drawing.Point(10, 10);
            this.labelLibrary.Name = "labelLibrary";
            this.labelLibrary.Text = "Library Reports";
            this.columnLibraryName.Caption = "Report";
            this.columnLibraryName.FieldName = "Name";
            this.columnLibraryName.Name = "columnLibraryName";
            this.columnLibraryName.Visible = true;
            this.columnLibraryName.VisibleIndex = 0;
            this.treeLibrary.Columns.AddRange(new TreeListColumn[] { this.columnLibraryName });
            this.treeLibrary.Location = new System.Drawing.Point(10, 30);
            this.treeLibrary.Name = "treeLibrary";
            this.treeLibrary.OptionsBehavior.Editable = false;
            this.treeLibrary.Size = new System.Drawing.Size(260, 360);
            this.treeLibrary.DoubleClick += new EventHandler(this._buttonAdd_Click);
            // 
            // _buttonAdd / _buttonRemove
            // 
            this._buttonAdd.Location = new System.Drawing.Point(280, 150);
            this._buttonAdd.Name = "_buttonAdd";
            this._buttonAdd.Size = new System.Drawing.Size(80, 24);
            this._buttonAdd.Text = "Add >";
            this._buttonAdd.Click += new EventHandler(this._buttonAdd_Click);
            this._buttonRemove.Location = new System.Drawing.Point(280, 180);
            this._buttonRemove.Name = "_buttonRemove";
            this._buttonRemove.Size = new System.Drawing.Size(80, 24);
            this._buttonRemove.Text = "< Remove";
            this._buttonRemove.Click += new EventHandler(this._buttonRemove_Click);
            // 
            // labelGroupReports / gridGroupReports
            // 
            this.labelGroupReports.Location = new System.Drawing.Point(370, 10);
            this.labelGroupReports.Name = "labelGroupReports";
            this.labelGroupReports.Text = "Reports In Group";
            this.gridGroupReports.Location = new System.Drawing.Point(370, 30);
            this.gridGroupReports.MainView = this.gridViewGroupReports;
            this.gridGroupReports.Name = "gridGroupReports";
            this.gridGroupReports.Size = new System.Drawing.Size(260, 360);
            this.gridGroupReports.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewGroupReports });
            this.gridViewGroupReports.Columns.AddRange(new GridColumn[] { this.columnName });
            this.gridViewGroupReports.GridControl = this.gridGroupReports;
            this.gridViewGroupReports.Name = "gridViewGroupReports";
            this.gridViewGroupReports.OptionsView.ShowGroupPanel = false;
            this.columnName.Caption = "Report";
            this.columnName.FieldName = "Name";
            this.columnName.Name = "columnName";
            this.columnName.Visible = true;
            this.columnName.VisibleIndex = 0;
            // 
            // _buttonUp / _buttonDown
            // 
            this._buttonUp.Location = new System.Drawing.Point(640, 150);
            this._buttonUp.Name = "_buttonUp";
            this._buttonUp.Size = new System.Drawing.Size(70, 24);
            this._buttonUp.Text = "Up";
            this._buttonUp.Click += new EventHandler(this._buttonUp_Click);
            this._buttonDown.Location = new System.Drawing.Point(640, 180);
            this._buttonDown.Name = "_buttonDown";
            this._buttonDown.Size = new System.Drawing.Size(70, 24);
            this._buttonDown.Text = "Down";
            this._buttonDown.Click += new EventHandler(this._buttonDown_Click);
            // 
            // _buttonOK / _buttonCancel
            // 
            this._buttonOK.DialogResult = DialogResult.OK;
            this._buttonOK.Location = new System.Drawing.Point(470, 400);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new System.Drawing.Size(75, 24);
            this._buttonOK.Text = "OK";
            this._buttonCancel.DialogResult = DialogResult.Cancel;
            this._buttonCancel.Location = new System.Drawing.Point(555, 400);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 24);
            this._buttonCancel.Text = "Cancel";
            // 
            // SelectGroupReportsForm
            // 
            this.AcceptButton = this._buttonOK;
            this.CancelButton = this._buttonCancel;
            this.ClientSize = new System.Drawing.Size(720, 435);
            this.Controls.Add(this.labelLibrary);
            this.Controls.Add(this.treeLibrary);
            this.Controls.Add(this._buttonAdd);
            this.Controls.Add(this._buttonRemove);
            this.Controls.Add(this.labelGroupReports);
            this.Controls.Add(this.gridGroupReports);
            this.Controls.Add(this._buttonUp);
            this.Controls.Add(this._buttonDown);
            this.Controls.Add(this._buttonOK);
            this.Controls.Add(this._buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectGroupReportsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((ISupportInitialize)(this.treeLibrary)).EndInit();
            ((ISupportInitialize)(this.gridGroupReports)).EndInit();
            ((ISupportInitialize)(this.gridViewGroupReports)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
