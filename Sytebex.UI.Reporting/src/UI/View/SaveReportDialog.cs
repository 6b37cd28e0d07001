/*
 * Collects a report name and an overwrite flag, which the caller reads after ShowDialog returns
 * OK. Enter runs the OK check through AcceptButton. Cancel or Esc close with DialogResult.Cancel,
 * whatever was typed.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Sytebex.UI.Reporting.UI.View
{
    /// <summary>
    /// Asks for the name a report is saved under and whether a saved report of that name may be
    /// overwritten. OK closes the dialog only when a name is given.
    /// </summary>
    public class SaveReportDialog : XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private LabelControl labelReportName;
        private TextEdit reportName;
        private CheckEdit overrideIfExists;
        private SimpleButton buttonOk;
        private SimpleButton buttonCancel;

        public SaveReportDialog()
        {
            InitializeComponent();
        }

        public string ReportName
        {
            // The name is trimmed only when read, so "  Q1  " is returned as "Q1" while the box
            // still shows the spaces; the setter stores the value as given.
            get { return reportName.Text.Trim(); }
            set { reportName.Text = value; }
        }

        public bool OverrideIfExists
        {
            get { return overrideIfExists.Checked; }
            set { overrideIfExists.Checked = value; }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // An empty or all-blank name leaves DialogResult at None, so the dialog stays open and
            // no message is shown.
            if (string.IsNullOrEmpty(ReportName))
                return;
            DialogResult = DialogResult.OK;
        }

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
            this.labelReportName = new DevExpress.XtraEditors.LabelControl();
            this.reportName = new DevExpress.XtraEditors.TextEdit();
            this.overrideIfExists = new DevExpress.XtraEditors.CheckEdit();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelReportName
            // 
            this.labelReportName.Location = new System.Drawing.Point(12, 15);
            this.labelReportName.Name = "labelReportName";
            this.labelReportName.Size = new System.Drawing.Size(70, 13);
            this.labelReportName.Text = "Report name:";
            // 
            // reportName
            // 
            this.reportName.Location = new System.Drawing.Point(90, 12);
            this.reportName.Name = "reportName";
            this.reportName.Size = new System.Drawing.Size(252, 20);
            // 
            // overrideIfExists
            // 
            this.overrideIfExists.Location = new System.Drawing.Point(88, 40);
            this.overrideIfExists.Name = "overrideIfExists";
            this.overrideIfExists.Properties.Caption = "Overwrite a saved report of the same name";
            this.overrideIfExists.Size = new System.Drawing.Size(254, 19);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(186, 72);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(267, 72);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            // 
            // SaveReportDialog
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(354, 107);
            this.Controls.Add(this.labelReportName);
            this.Controls.Add(this.reportName);
            this.Controls.Add(this.overrideIfExists);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveReportDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save Report";
            this.ResumeLayout(false);
        }
    }
}
