// Written from its callers (OCMainForm's backstage Recent tab, RecentViewModel): the recent projects and folders of the File menu.
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Sytebex.Shell.Model.Observable;
using Sytebex.Shell.Resources;
using Sytebex.Shell.ViewModel;

namespace Sytebex.Shell.View
{
    /// <summary>
    /// Two lists from the RecentViewModel: a click on a project opens it, a click on a folder opens
    /// the file dialog in it. The context menu removes one entry or clears a list.
    /// </summary>
    public class RecentView : BaseView
    {
        public RecentView()
        {
            // The view model must exist before BindToViewModel reads its two roots.
            ViewModel = new RecentViewModel();

            InitializeComponent();

            if (!DesignMode)
            {
                // Binding needs the tree lists that InitializeComponent creates, so it has to run
                // after it.
                BindToViewModel();
            }
        }

        public RecentViewModel ViewModel { get; private set; }

        /// <summary>
        /// This is null when the container's main form is not an OCMainForm. The open methods then
        /// return without doing anything.
        /// </summary>
        private OCMainForm MainForm
        {
            get { return Application.WinFormsContainer.MainForm as OCMainForm; }
        }

        private void BindToViewModel()
        {
            treeListProjects.DataSource = ViewModel.RecentDocsRoot;
            treeListFolders.DataSource = ViewModel.RecentFoldersRoot;
            // The view model replaces both child lists on every refresh and then announces
            // "TreeModel", so the trees are bound to the roots again.
            ViewModel.PropertyChanged += (sender, e) =>
            {
                // Other property changes leave the bindings alone.
                if (e.PropertyName != "TreeModel") return;
                treeListProjects.DataSource = ViewModel.RecentDocsRoot;
                treeListFolders.DataSource = ViewModel.RecentFoldersRoot;
            };
        }

        /// <summary>
        /// Returns the Name of the focused node's record. This is the same field both columns
        /// display. It is null when no node is focused or the record is not a TreeItemWrapper.
        /// </summary>
        private static string GetPath(TreeList treeList)
        {
            var item = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeItemWrapper;
            return item == null ? null : item.Name;
        }

        /// <summary>
        /// A project that was removed since the list was built is offered for removal from the list.
        /// </summary>
        private bool CheckExists(string path, bool isProject)
        {
            // Projects are checked as files and folders as directories, so a folder entry passes
            // only if the directory is still there.
            if (isProject ? File.Exists(path) : Directory.Exists(path))
                return true;

            XtraMessageBox.Show(this, Strings.FileDoesntExist, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // Removal passes false as the last argument, the same call the single-entry Remove
            // menu makes.
            if (XtraMessageBox.Show(this, Strings.RemoveFromListQuestion, Strings.Remove_From_List, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                ViewModel.RemoveRecentItem(isProject, path, false);
            return false;
        }

        private void OpenProject(bool openInPlace)
        {
            var path = GetPath(treeListProjects);
            // The checks short-circuit in this order. The missing-entry message boxes therefore
            // appear only when there is a path and a main form.
            if (string.IsNullOrEmpty(path) || MainForm == null || !CheckExists(path, true))
                return;

            // The plain Open menu item and a left click both take this branch.
            if (!openInPlace)
            {
                // OpenFile starts another instance when a project is already open here.
                if (MainForm.OpenFile(path))
                    MainForm.HideApplicationButtonContentControl();
                return;
            }

            // Opening in place replaces the project of this window, so that one is closed first.
            if (Application.Context.ProjectInfo.IsProjectOpened)
            {
                XtraMessageBox.Show(this, Strings.Please_Close_Project, Strings.Open_In_Place, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The backstage content stays visible when opening fails, so the user is still in the
            // Recent list.
            if (MainForm.TryToOpenProject(path, true))
                MainForm.HideApplicationButtonContentControl();
        }

        private void OpenFolder()
        {
            var path = GetPath(treeListFolders);
            if (string.IsNullOrEmpty(path) || MainForm == null || !CheckExists(path, false))
                return;

            // The backstage content is hidden only when OpenFileInDir reports success.
            if (MainForm.OpenFileInDir(path))
                MainForm.HideApplicationButtonContentControl();
        }

        private void treeListProjects_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click on a focused node opens it. A right click is left to the context
            // menu.
            if (e.Button == MouseButtons.Left && treeListProjects.FocusedNode != null)
                OpenProject(false);
        }

        private void treeListFolders_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && treeListFolders.FocusedNode != null)
                OpenFolder();
        }

        private void menuProjectOpen_Click(object sender, EventArgs e)
        {
            OpenProject(false);
        }

        private void menuProjectOpenInPlace_Click(object sender, EventArgs e)
        {
            OpenProject(true);
        }

        private void menuProjectRemove_Click(object sender, EventArgs e)
        {
            // With nothing focused, GetPath gives null and the menu item does nothing.
            var path = GetPath(treeListProjects);
            if (!string.IsNullOrEmpty(path))
                ViewModel.RemoveRecentItem(true, path, false);
        }

        private void menuProjectClearAll_Click(object sender, EventArgs e)
        {
            // A null path with true as the last argument clears the whole project list rather than
            // one entry.
            ViewModel.RemoveRecentItem(true, null, true);
        }

        private void menuFolderOpen_Click(object sender, EventArgs e)
        {
            OpenFolder();
        }

        private void menuFolderRemove_Click(object sender, EventArgs e)
        {
            var path = GetPath(treeListFolders);
            if (!string.IsNullOrEmpty(path))
                ViewModel.RemoveRecentItem(false, path, false);
        }

        private void menuFolderClearAll_Click(object sender, EventArgs e)
        {
            // The same clear-all call as for projects, with false selecting the folder list.
            ViewModel.RemoveRecentItem(false, null, true);
        }

        #region Component Designer generated code

        /// <summary>
        /// Both context menus are created with this container, so disposing it releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private SplitContainerControl splitContainer;
        private LabelControl labelProjects;
        private LabelControl labelFolders;
        private TreeList treeListProjects;
        private TreeList treeListFolders;
        private DevExpress.XtraTreeList.Columns.TreeListColumn columnProjectName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn columnFolderName;
        private ContextMenuStrip contextMenuProjects;
        private ContextMenuStrip contextMenuFolders;
        private ToolStripMenuItem menuProjectOpen;
        private ToolStripMenuItem menuProjectOpenInPlace;
        private ToolStripMenuItem menuProjectRemove;
        private ToolStripMenuItem menuProjectClearAll;
        private ToolStripMenuItem menuFolderOpen;
        private ToolStripMenuItem menuFolderRemove;
        private ToolStripMenuItem menuFolderClearAll;

        /// <summary>
        /// The tree lists and split container are child controls and are disposed by the base
        /// class. This override only adds the container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each label is added after its tree list. WinForms docks the controls added later first,
        /// so the label takes the panel's top edge and the tree fills the rest. Projects go in
        /// Panel1 and folders in Panel2. Both trees are read-only and carry their own context menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer = new SplitContainerControl();
            this.labelProjects = new LabelControl();
            this.labelFolders = new LabelControl();
            this.treeListProjects = new TreeList();
            this.treeListFolders = new TreeList();
            this.columnProjectName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.columnFolderName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.contextMenuProjects = new ContextMenuStrip(this.components);
            this.contextMenuFolders = new ContextMenuStrip(this.components);
            this.menuProjectOpen = new ToolStripMenuItem();
            this.menuProjectOpenInPlace = new ToolStripMenuItem();
            this.menuProjectRemove = new ToolStripMenuItem();
            this.menuProjectClearAll = new ToolStripMenuItem();
            this.menuFolderOpen = new ToolStripMenuItem();
            this.menuFolderRemove = new ToolStripMenuItem();
            this.menuFolderClearAll = new ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.treeListProjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListFolders)).BeginInit();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Horizontal = true;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.treeListProjects);
            this.splitContainer.Panel1.Controls.Add(this.labelProjects);
            this.splitContainer.Panel2.Controls.Add(this.treeListFolders);
            this.splitContainer.Panel2.Controls.Add(this.labelFolders);
            this.splitContainer.SplitterPosition = 380;
            // 
            // labelProjects
            // 
            this.labelProjects.Dock = DockStyle.Top;
            this.labelProjects.Name = "labelProjects";
            this.labelProjects.Text = "Recent Projects";
            // 
            // labelFolders
            // 
            this.labelFolders.Dock = DockStyle.Top;
            this.labelFolders.Name = "labelFolders";
            this.labelFolders.Text = "Recent Folders";
            // 
            // treeListProjects
            // 
            this.columnProjectName.Caption = "Project";
            this.columnProjectName.FieldName = "Name";
            this.columnProjectName.Name = "columnProjectName";
            this.columnProjectName.Visible = true;
            this.columnProjectName.VisibleIndex = 0;
            this.treeListProjects.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.columnProjectName });
            this.treeListProjects.ContextMenuStrip = this.contextMenuProjects;
            this.treeListProjects.Dock = DockStyle.Fill;
            this.treeListProjects.Name = "treeListProjects";
            this.treeListProjects.OptionsBehavior.Editable = false;
            this.treeListProjects.OptionsView.ShowIndicator = false;
            this.treeListProjects.MouseClick += new MouseEventHandler(this.treeListProjects_MouseClick);
            // 
            // treeListFolders
            // 
            this.columnFolderName.Caption = "Folder";
            this.columnFolderName.FieldName = "Name";
            this.columnFolderName.Name = "columnFolderName";
            this.columnFolderName.Visible = true;
            this.columnFolderName.VisibleIndex = 0;
            this.treeListFolders.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.columnFolderName });
            this.treeListFolders.ContextMenuStrip = this.contextMenuFolders;
            this.treeListFolders.Dock = DockStyle.Fill;
            this.treeListFolders.Name = "treeListFolders";
            this.treeListFolders.OptionsBehavior.Editable = false;
            this.treeListFolders.OptionsView.ShowIndicator = false;
            this.treeListFolders.MouseClick += new MouseEventHandler(this.treeListFolders_MouseClick);
            // 
            // contextMenuProjects
            // 
            this.contextMenuProjects.Items.AddRange(new ToolStripItem[] { this.menuProjectOpen, this.menuProjectOpenInPlace, this.menuProjectRemove, this.menuProjectClearAll });
            this.contextMenuProjects.Name = "contextMenuProjects";
            this.menuProjectOpen.Name = "menuProjectOpen";
            this.menuProjectOpen.Text = "Open";
            this.menuProjectOpen.Click += new EventHandler(this.menuProjectOpen_Click);
            this.menuProjectOpenInPlace.Name = "menuProjectOpenInPlace";
            this.menuProjectOpenInPlace.Text = Strings.Open_In_Place;
            this.menuProjectOpenInPlace.Click += new EventHandler(this.menuProjectOpenInPlace_Click);
            this.menuProjectRemove.Name = "menuProjectRemove";
            this.menuProjectRemove.Text = Strings.Remove_From_List;
            this.menuProjectRemove.Click += new EventHandler(this.menuProjectRemove_Click);
            this.menuProjectClearAll.Name = "menuProjectClearAll";
            this.menuProjectClearAll.Text = Strings.Clear_All;
            this.menuProjectClearAll.Click += new EventHandler(this.menuProjectClearAll_Click);
            // 
            // contextMenuFolders
            // 
            this.contextMenuFolders.Items.AddRange(new ToolStripItem[] { this.menuFolderOpen, this.menuFolderRemove, this.menuFolderClearAll });
            this.contextMenuFolders.Name = "contextMenuFolders";
            this.menuFolderOpen.Name = "menuFolderOpen";
            this.menuFolderOpen.Text = "Open";
            this.menuFolderOpen.Click += new EventHandler(this.menuFolderOpen_Click);
            this.menuFolderRemove.Name = "menuFolderRemove";
            this.menuFolderRemove.Text = Strings.Remove_From_List;
            this.menuFolderRemove.Click += new EventHandler(this.menuFolderRemove_Click);
            this.menuFolderClearAll.Name = "menuFolderClearAll";
            this.menuFolderClearAll.Text = Strings.Clear_All;
            this.menuFolderClearAll.Click += new EventHandler(this.menuFolderClearAll_Click);
            // 
            // RecentView
            // 
            this.Controls.Add(this.splitContainer);
            this.Name = "RecentView";
            this.Size = new System.Drawing.Size(760, 480);
            ((System.ComponentModel.ISupportInitialize)(this.treeListProjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListFolders)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
