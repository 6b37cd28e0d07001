using CyriRel.UI.Controls;
namespace Sytebex.UI.Reporting.UI.View
{
    partial class FormProjectItems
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProjectItems));
            this.itemSelectorUserControl1 = new CyriRel.UI.Controls.ItemSelectorUserControl();
            this.SuspendLayout();
            // 
            // itemSelectorUserControl1
            // 
            this.itemSelectorUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemSelectorUserControl1.Location = new System.Drawing.Point(0, 0);
            this.itemSelectorUserControl1.Name = "itemSelectorUserControl1";
            this.itemSelectorUserControl1.SelectedItems = ((System.Collections.Generic.List<CyriRel.UI.Controls.ITreeListItem>)(resources.GetObject("itemSelectorUserControl1.SelectedItems")));
            this.itemSelectorUserControl1.Size = new System.Drawing.Size(777, 378);
            this.itemSelectorUserControl1.TabIndex = 0;
            this.itemSelectorUserControl1.ButtonOKClicked += new System.EventHandler(this.itemSelectorUserControl1_ButtonOKClicked);
            this.itemSelectorUserControl1.ButtonCancelClicked += new System.EventHandler(this.itemSelectorUserControl1_ButtonCancelClicked);
            // 
            // FormProjectItems
            // 
            this.ClientSize = new System.Drawing.Size(777, 378);
            this.Controls.Add(this.itemSelectorUserControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormProjectItems";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }


        #endregion

        private ItemSelectorUserControl itemSelectorUserControl1;
    }
}
