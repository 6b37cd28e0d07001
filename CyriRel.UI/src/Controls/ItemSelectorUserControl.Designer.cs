namespace CyriRel.UI.Controls
{
    partial class ItemSelectorUserControl
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemSelectorUserControl));
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditAutoCheck = new DevExpress.XtraEditors.CheckEdit();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.itemListUserControl4 = new ItemListUserControl();
            this.itemListUserControl3 = new ItemListUserControl();
            this.itemListUserControl2 = new ItemListUserControl();
            this.itemListUserControl1 = new ItemListUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoCheck.Properties)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(876, 12);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 24);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(957, 12);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 24);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            // 
            // checkEditAutoCheck
            // 
            this.checkEditAutoCheck.Location = new System.Drawing.Point(9, 6);
            this.checkEditAutoCheck.Name = "checkEditAutoCheck";
            this.checkEditAutoCheck.Properties.Caption = "Auto check child items";
            this.checkEditAutoCheck.Size = new System.Drawing.Size(317, 19);
            this.checkEditAutoCheck.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.buttonOK);
            this.panel2.Controls.Add(this.checkEditAutoCheck);
            this.panel2.Controls.Add(this.buttonCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 347);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1044, 43);
            this.panel2.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.itemListUserControl4);
            this.panel1.Controls.Add(this.itemListUserControl3);
            this.panel1.Controls.Add(this.itemListUserControl2);
            this.panel1.Controls.Add(this.itemListUserControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1044, 347);
            this.panel1.TabIndex = 6;
            // 
            // itemListUserControl4
            // 
            this.itemListUserControl4.Caption = "label1";
            this.itemListUserControl4.Dock = System.Windows.Forms.DockStyle.Left;
            this.itemListUserControl4.Location = new System.Drawing.Point(780, 0);
            this.itemListUserControl4.MaxCheckedItems = 0;
            this.itemListUserControl4.Name = "itemListUserControl4";
            this.itemListUserControl4.Padding = new System.Windows.Forms.Padding(0, 5, 5, 5);
            this.itemListUserControl4.SelectedItems = ((System.Collections.Generic.IEnumerable<ITreeListItem>)(resources.GetObject("itemListUserControl4.SelectedItems")));
            this.itemListUserControl4.Size = new System.Drawing.Size(260, 347);
            this.itemListUserControl4.TabIndex = 3;
            this.itemListUserControl4.Visible = false;
            // 
            // itemListUserControl3
            // 
            this.itemListUserControl3.Caption = "label1";
            this.itemListUserControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.itemListUserControl3.Location = new System.Drawing.Point(520, 0);
            this.itemListUserControl3.MaxCheckedItems = 0;
            this.itemListUserControl3.Name = "itemListUserControl3";
            this.itemListUserControl3.Padding = new System.Windows.Forms.Padding(0, 5, 5, 5);
            this.itemListUserControl3.SelectedItems = ((System.Collections.Generic.IEnumerable<ITreeListItem>)(resources.GetObject("itemListUserControl3.SelectedItems")));
            this.itemListUserControl3.Size = new System.Drawing.Size(260, 347);
            this.itemListUserControl3.TabIndex = 2;
            // 
            // itemListUserControl2
            // 
            this.itemListUserControl2.Caption = "label1";
            this.itemListUserControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.itemListUserControl2.Location = new System.Drawing.Point(260, 0);
            this.itemListUserControl2.MaxCheckedItems = 0;
            this.itemListUserControl2.Name = "itemListUserControl2";
            this.itemListUserControl2.Padding = new System.Windows.Forms.Padding(0, 5, 5, 5);
            this.itemListUserControl2.SelectedItems = ((System.Collections.Generic.IEnumerable<ITreeListItem>)(resources.GetObject("itemListUserControl2.SelectedItems")));
            this.itemListUserControl2.Size = new System.Drawing.Size(260, 347);
            this.itemListUserControl2.TabIndex = 1;
            // 
            // itemListUserControl1
            // 
            this.itemListUserControl1.Caption = "label1";
            this.itemListUserControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.itemListUserControl1.Location = new System.Drawing.Point(0, 0);
            this.itemListUserControl1.MaxCheckedItems = 0;
            this.itemListUserControl1.Name = "itemListUserControl1";
            this.itemListUserControl1.Padding = new System.Windows.Forms.Padding(5);
            this.itemListUserControl1.SelectedItems = ((System.Collections.Generic.IEnumerable<ITreeListItem>)(resources.GetObject("itemListUserControl1.SelectedItems")));
            this.itemListUserControl1.Size = new System.Drawing.Size(260, 347);
            this.itemListUserControl1.TabIndex = 0;
            // 
            // ItemSelectorUserControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = "ItemSelectorUserControl";
            this.Size = new System.Drawing.Size(1044, 390);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoCheck.Properties)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton buttonOK;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.CheckEdit checkEditAutoCheck;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private ItemListUserControl itemListUserControl4;
        private ItemListUserControl itemListUserControl3;
        private ItemListUserControl itemListUserControl2;
        public ItemListUserControl itemListUserControl1;
    }
}
