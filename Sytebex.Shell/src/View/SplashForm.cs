// SplashForm: the start-up splash screen that OCMainForm shows while it builds, with the licence line it is sent, written from that caller.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Sytebex.Shell.View
{
    public class SplashForm : DevExpress.XtraWaitForm.WaitForm
    {
        /// <summary>
        /// The commands that the caller can send through the wait form's command channel.
        /// </summary>
        public enum SplashScreenCommandEnum
        {
            setLicenseText
        }

        private LabelControl labelProduct;
        private LabelControl labelLicense;

        public SplashForm()
        {
            InitializeComponent();
        }

        public override void ProcessCommand(Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
            // Other commands go only to the base class. Convert.ToString turns a null argument
            // into an empty string, so the label then goes blank.
            if (cmd is SplashScreenCommandEnum && (SplashScreenCommandEnum)cmd == SplashScreenCommandEnum.setLicenseText)
            {
                labelLicense.Text = Convert.ToString(arg);
            }
        }

        private void InitializeComponent()
        {
            this.labelProduct = new LabelControl();
            this.labelLicense = new LabelControl();
            this.SuspendLayout();
            // 
            // labelProduct
            // 
            this.labelProduct.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold);
            this.labelProduct.Location = new Point(24, 24);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Text = System.Windows.Forms.Application.ProductName;
            // 
            // labelLicense
            // 
            this.labelLicense.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelLicense.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelLicense.Location = new Point(24, 90);
            this.labelLicense.Name = "labelLicense";
            this.labelLicense.Size = new Size(352, 40);
            // 
            // SplashForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(400, 150);
            this.Controls.Add(this.labelLicense);
            this.Controls.Add(this.labelProduct);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SplashForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
