// UtilityProviderForm: the utility provider dialog that RateGroupView opens for a provider typed into its list, written from that caller and UtilityProviderViewModel.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Sytebex.Data.Model;
using Sytebex.Shell.ViewModel;

namespace Sytebex.Shell.View
{
    /// <summary>
    /// Edits a provider's name, description and office address and lists the utilities it serves.
    /// A provider that does not exist yet is made under the typed name and linked to the utility
    /// the rate group is for; OK saves it.
    /// </summary>
    public class UtilityProviderForm : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private LabelControl labelName;
        private TextEdit _name;
        private LabelControl labelDescription;
        private TextEdit _description;
        private LabelControl labelOfficeAddress;
        private TextEdit _officeAddress;
        private GridControl _utilitiesGrid;
        private GridView _utilitiesGridView;
        private GridColumn _utilityColumn;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public UtilityProviderViewModel ViewModel { get; private set; }

        /// <summary>
        /// ReadData runs before AddNewUtility and before the bindings are added. The bindings then
        /// show the loaded or newly made provider, and the grid already holds the rate group's
        /// utility. A null utility leaves the provider's utility list as ReadData left it.
        /// </summary>
        public UtilityProviderForm(long utilityProviderId, string providerName, Utility utility)
        {
            InitializeComponent();

            ViewModel = new UtilityProviderViewModel();
            ViewModel.ReadData(utilityProviderId, providerName);
            if (utility != null)
            {
                ViewModel.AddNewUtility(utility);
            }

            // OnPropertyChanged writes each change of the editor's value straight to the view
            // model instead of waiting for validation. Save on OK therefore sees the text even
            // while an editor still has focus.
            _name.DataBindings.Add("EditValue", ViewModel, "Name", false, DataSourceUpdateMode.OnPropertyChanged);
            _description.DataBindings.Add("EditValue", ViewModel, "Description", false, DataSourceUpdateMode.OnPropertyChanged);
            _officeAddress.DataBindings.Add("EditValue", ViewModel, "OfficeAddress", false, DataSourceUpdateMode.OnPropertyChanged);
            // The grid's only column reads the Utility field of each entry in the view model's
            // Utilities list. The grid view is not editable, so the list changes only through the
            // view model.
            _utilitiesGrid.DataSource = ViewModel.Utilities;
        }

        /// <summary>
        /// Save runs before DialogResult is set, so a Save that throws leaves the dialog open.
        /// Cancel closes through its button's DialogResult without calling Save, so nothing is
        /// written.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            ViewModel.Save();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// InitializeComponent never creates components, so it stays null and only the base
        /// disposal of the added controls runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelName = new LabelControl();
            this._name = new TextEdit();
            this.labelDescription = new LabelControl();
            this._description = new TextEdit();
            this.labelOfficeAddress = new LabelControl();
            this._officeAddress = new TextEdit();
            this._utilitiesGrid = new GridControl();
            this._utilitiesGridView = new GridView();
            this._utilityColumn = new GridColumn();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Location = new Point(12, 15);
            this.labelName.Name = "labelName";
            this.labelName.Text = "Name";
            // 
            // _name
            // 
            this._name.Location = new Point(110, 12);
            this._name.Name = "_name";
            this._name.Size = new Size(258, 20);
            this._name.TabIndex = 0;
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new Point(12, 41);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Text = "Description";
            // 
            // _description
            // 
            this._description.Location = new Point(110, 38);
            this._description.Name = "_description";
            this._description.Size = new Size(258, 20);
            this._description.TabIndex = 1;
            // 
            // labelOfficeAddress
            // 
            this.labelOfficeAddress.Location = new Point(12, 67);
            this.labelOfficeAddress.Name = "labelOfficeAddress";
            this.labelOfficeAddress.Text = "Office address";
            // 
            // _officeAddress
            // 
            this._officeAddress.Location = new Point(110, 64);
            this._officeAddress.Name = "_officeAddress";
            this._officeAddress.Size = new Size(258, 20);
            this._officeAddress.TabIndex = 2;
            // 
            // _utilitiesGrid
            // 
            this._utilitiesGrid.Location = new Point(12, 96);
            this._utilitiesGrid.MainView = this._utilitiesGridView;
            this._utilitiesGrid.Name = "_utilitiesGrid";
            this._utilitiesGrid.Size = new Size(356, 120);
            this._utilitiesGrid.TabIndex = 3;
            this._utilitiesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this._utilitiesGridView });
            // 
            // _utilitiesGridView
            // 
            this._utilitiesGridView.Columns.AddRange(new GridColumn[] { this._utilityColumn });
            this._utilitiesGridView.GridControl = this._utilitiesGrid;
            this._utilitiesGridView.Name = "_utilitiesGridView";
            this._utilitiesGridView.OptionsBehavior.Editable = false;
            this._utilitiesGridView.OptionsView.ShowGroupPanel = false;
            // 
            // _utilityColumn
            // 
            this._utilityColumn.Caption = "Utilities";
            this._utilityColumn.FieldName = "Utility";
            this._utilityColumn.Name = "_utilityColumn";
            this._utilityColumn.Visible = true;
            this._utilityColumn.VisibleIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(212, 228);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(293, 228);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            // 
            // UtilityProviderForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(380, 263);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this._utilitiesGrid);
            this.Controls.Add(this._officeAddress);
            this.Controls.Add(this.labelOfficeAddress);
            this.Controls.Add(this._description);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this._name);
            this.Controls.Add(this.labelName);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UtilityProviderForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Utility Provider";
            this.ResumeLayout(false);
        }
    }
}
