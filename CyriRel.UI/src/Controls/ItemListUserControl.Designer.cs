namespace CyriRel.UI.Controls
{
    partial class ItemListUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl = new DevExpress.XtraEditors.PanelControl();
            this.buttonClearAll = new DevExpress.XtraEditors.SimpleButton();
            this.buttonSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.labelCaption = new System.Windows.Forms.Label();
            this.checkedListBoxControlItems = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();

            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
            this.panelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlItems)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();

            // 
            // panelControl
            // 
            this.panelControl.Controls.Add(this.checkedListBoxControlItems);
            this.panelControl.Controls.Add(this.panel1);
            this.panelControl.Controls.Add(this.panel2);
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl.Location = new System.Drawing.Point(0, 0);
            this.panelControl.Name = "panelControl";
            this.panelControl.Padding = new System.Windows.Forms.Padding(3);
            this.panelControl.Size = new System.Drawing.Size(280, 317);
            this.panelControl.TabIndex = 3;

            // 
            // buttonClearAll
            // 
            this.buttonClearAll.Location = new System.Drawing.Point(85 ,5);
            this.buttonClearAll.Name = "buttonClearAll";
            this.buttonClearAll.Size = new System.Drawing.Size(75, 19);
            this.buttonClearAll.TabIndex = 6;
            this.buttonClearAll.Text = "Clear All";
            this.buttonClearAll.Click += new System.EventHandler(this.ButtonClearAll_Click);
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Location = new System.Drawing.Point(4, 5);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new System.Drawing.Size(75, 19);
            this.buttonSelectAll.TabIndex = 5;
            this.buttonSelectAll.Text = "Select All";
            this.buttonSelectAll.Click += new System.EventHandler(this.ButtonSelecteAll_Click); 
            // 
            // labelCaption
            // 
            this.labelCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCaption.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCaption.Location = new System.Drawing.Point(0, 0);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(270, 21);
            this.labelCaption.TabIndex = 4;
            this.labelCaption.Text = "label1";
            this.labelCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // checkedListBoxControlItems
            // 
            this.checkedListBoxControlItems.CheckOnClick = true;
            this.checkedListBoxControlItems.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkedListBoxControlItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBoxControlItems.IncrementalSearch = true;
            this.checkedListBoxControlItems.Location = new System.Drawing.Point(5, 26);
            this.checkedListBoxControlItems.Name = "checkedListBoxControlItems";
            this.checkedListBoxControlItems.Size = new System.Drawing.Size(270, 261);
            this.checkedListBoxControlItems.TabIndex = 1;

            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelCaption);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(5, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(270, 21);
            this.panel1.TabIndex = 7;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.buttonClearAll);
            this.panel2.Controls.Add(this.buttonSelectAll);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(5, 287);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(270, 25);
            this.panel2.TabIndex = 8;

            // 
            // ItemListUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl);
            this.Name = "ItemListUserControl";
            this.Size = new System.Drawing.Size(280, 317);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
            this.panelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlItems)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl;
        private System.Windows.Forms.Label labelCaption; 
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControlItems;
        private DevExpress.XtraEditors.SimpleButton buttonClearAll;
        private DevExpress.XtraEditors.SimpleButton buttonSelectAll;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
    }
}
