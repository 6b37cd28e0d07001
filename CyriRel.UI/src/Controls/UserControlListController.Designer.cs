namespace CyriRel.UI.Controls
{
    public partial class UserControlListController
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
            this.ButtonUp = new DevExpress.XtraEditors.SimpleButton();
            this.ButtonDown = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // ButtonUp
            // 
            this.ButtonUp.Location = new System.Drawing.Point(0, 0);
            this.ButtonUp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ButtonUp.Name = "ButtonUp";
            this.ButtonUp.Size = new System.Drawing.Size(26, 26);
            this.ButtonUp.TabIndex = 0;
            this.ButtonUp.Text = "Up";
            // 
            // ButtonDown
            // 
            this.ButtonDown.Location = new System.Drawing.Point(0, 29);
            this.ButtonDown.Margin = new System.Windows.Forms.Padding(0);
            this.ButtonDown.Name = "ButtonDown";
            this.ButtonDown.Size = new System.Drawing.Size(26, 26);
            this.ButtonDown.TabIndex = 1;
            this.ButtonDown.Text = "Dn";
            // 
            // UserControlListController
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.ButtonDown);
            this.Controls.Add(this.ButtonUp);
            this.Name = "UserControlListController";
            this.Size = new System.Drawing.Size(26, 55);
            this.ResumeLayout(false);

        }

        #endregion

        public DevExpress.XtraEditors.SimpleButton ButtonUp;
        public DevExpress.XtraEditors.SimpleButton ButtonDown;
    }
}
