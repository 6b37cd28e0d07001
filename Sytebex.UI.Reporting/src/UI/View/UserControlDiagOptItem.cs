/*
 * Init sets only the texts, and AddVal1 and AddVal2 fill the two lists, in any order. Value1 and
 * Value2 then read or write the choice as plain ints. Both drop-downs take no typed text, so a
 * value comes only from the list or from the setters.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Sytebex.UI.Reporting.UI.View
{
    /// <summary>
    /// One pair of diagnostic thresholds in FormDiagnosticOptions: a titled group with two rows,
    /// each a caption, a drop-down of the allowed values and the unit. Value1 and Value2 are the
    /// chosen values, -1 while none is chosen.
    /// </summary>
    public class UserControlDiagOptItem : XtraUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private GroupControl groupControl;
        private LabelControl labelCaption1;
        private ComboBoxEdit comboValue1;
        private LabelControl labelUnit1;
        private LabelControl labelCaption2;
        private ComboBoxEdit comboValue2;
        private LabelControl labelUnit2;

        public UserControlDiagOptItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the group title and the caption and unit of each row.
        /// </summary>
        public void Init(string title, string caption1, string unit1, string caption2, string unit2)
        {
            groupControl.Text = title;
            labelCaption1.Text = caption1;
            labelUnit1.Text = unit1;
            labelCaption2.Text = caption2;
            labelUnit2.Text = unit2;
        }

        /// <summary>
        /// Values are not checked for duplicates, so adding 5 twice gives two entries of 5. Items
        /// are added as boxed ints, so a picked entry passes the int test in Value1.
        /// </summary>
        public void AddVal1(int value)
        {
            comboValue1.Properties.Items.Add(value);
        }

        public void AddVal2(int value)
        {
            comboValue2.Properties.Items.Add(value);
        }

        public int Value1
        {
            // Anything other than a boxed int, including null, reads as -1. For example, picking
            // the entry 15 yields 15, and an empty box yields -1.
            get { return comboValue1.EditValue is int ? (int)comboValue1.EditValue : -1; }
            // Any negative value clears the choice, so setting -7 reads back as -1. Zero and above
            // are stored as a boxed int.
            set { comboValue1.EditValue = value < 0 ? null : (object)value; }
        }

        public int Value2
        {
            get { return comboValue2.EditValue is int ? (int)comboValue2.EditValue : -1; }
            set { comboValue2.EditValue = value < 0 ? null : (object)value; }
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
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.labelCaption1 = new DevExpress.XtraEditors.LabelControl();
            this.comboValue1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelUnit1 = new DevExpress.XtraEditors.LabelControl();
            this.labelCaption2 = new DevExpress.XtraEditors.LabelControl();
            this.comboValue2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelUnit2 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupControl
            // 
            this.groupControl.Controls.Add(this.labelCaption1);
            this.groupControl.Controls.Add(this.comboValue1);
            this.groupControl.Controls.Add(this.labelUnit1);
            this.groupControl.Controls.Add(this.labelCaption2);
            this.groupControl.Controls.Add(this.comboValue2);
            this.groupControl.Controls.Add(this.labelUnit2);
            this.groupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl.Name = "groupControl";
            // 
            // labelCaption1
            // 
            this.labelCaption1.Location = new System.Drawing.Point(8, 30);
            this.labelCaption1.Name = "labelCaption1";
            this.labelCaption1.Size = new System.Drawing.Size(90, 13);
            // 
            // comboValue1
            // 
            this.comboValue1.Location = new System.Drawing.Point(104, 27);
            this.comboValue1.Name = "comboValue1";
            this.comboValue1.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.comboValue1.Size = new System.Drawing.Size(60, 20);
            // 
            // labelUnit1
            // 
            this.labelUnit1.Location = new System.Drawing.Point(170, 30);
            this.labelUnit1.Name = "labelUnit1";
            this.labelUnit1.Size = new System.Drawing.Size(150, 13);
            // 
            // labelCaption2
            // 
            this.labelCaption2.Location = new System.Drawing.Point(8, 60);
            this.labelCaption2.Name = "labelCaption2";
            this.labelCaption2.Size = new System.Drawing.Size(90, 13);
            // 
            // comboValue2
            // 
            this.comboValue2.Location = new System.Drawing.Point(104, 57);
            this.comboValue2.Name = "comboValue2";
            this.comboValue2.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.comboValue2.Size = new System.Drawing.Size(60, 20);
            // 
            // labelUnit2
            // 
            this.labelUnit2.Location = new System.Drawing.Point(170, 60);
            this.labelUnit2.Name = "labelUnit2";
            this.labelUnit2.Size = new System.Drawing.Size(150, 13);
            // 
            // UserControlDiagOptItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl);
            this.Name = "UserControlDiagOptItem";
            this.Size = new System.Drawing.Size(251, 90);
            this.groupControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
