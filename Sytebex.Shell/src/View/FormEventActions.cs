// FormEventActions: the actions dialog for one project, site or area event row, written from its callers (ProjectView, SiteView, AreaView).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Sytebex.Data.Model;

namespace Sytebex.Shell.View
{
    /// <summary>
    /// Shows an event (date, user, description, note) and offers to delete it. The caller removes
    /// the event only when the dialog closes with OK and DeleteEvent is set.
    /// </summary>
    public class FormEventActions : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private LabelControl labelEvent;
        private SimpleButton btnDelete;
        private SimpleButton btnClose;

        /// <summary>
        /// Set only by Init, which clears it, and by the Delete button, which sets it; the caller
        /// reads it after the dialog closes.
        /// </summary>
        public bool DeleteEvent { get; private set; }

        public FormEventActions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call before showing. A reused dialog starts undecided. The label shows the short date,
        /// two spaces and the user name, then the description and the note on lines of their own; a
        /// null event leaves it empty.
        /// </summary>
        public void Init(EventItem eventItem)
        {
            DeleteEvent = false;
            labelEvent.Text = eventItem == null
                ? string.Empty
                : string.Format("{0:d}  {1}\n{2}\n{3}", eventItem.Date, eventItem.UserName, eventItem.Description, eventItem.Note);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it with OK. Close returns Cancel through
            // CancelButton, so DeleteEvent stays false.
            DeleteEvent = true;
            DialogResult = DialogResult.OK;
        }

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
            this.labelEvent = new LabelControl();
            this.btnDelete = new SimpleButton();
            this.btnClose = new SimpleButton();
            this.SuspendLayout();
            // 
            // labelEvent
            // 
            this.labelEvent.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelEvent.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelEvent.Location = new Point(24, 12);
            this.labelEvent.Name = "labelEvent";
            this.labelEvent.Size = new Size(329, 60);
            this.labelEvent.TabIndex = 0;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new Point(197, 84);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(75, 23);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "Delete event";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(278, 84);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            // 
            // FormEventActions
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(380, 121);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.labelEvent);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEventActions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Event";
            this.ResumeLayout(false);
        }
    }
}
