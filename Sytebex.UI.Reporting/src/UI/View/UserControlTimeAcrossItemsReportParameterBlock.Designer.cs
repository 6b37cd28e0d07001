namespace Sytebex.UI.Reporting.UI.View
{
    partial class UserControlTimeAcrossItemsReportParameterBlock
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this._addTotals = new DevExpress.XtraEditors.CheckEdit();
            this._oneGraphPerYear = new DevExpress.XtraEditors.CheckEdit();
            this._pageBreakForEachNewYear = new DevExpress.XtraEditors.CheckEdit();
            this._markHighAndLowValues = new DevExpress.XtraEditors.CheckEdit();
            this._dontDisplayGraphs = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._addTotals.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._oneGraphPerYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pageBreakForEachNewYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._markHighAndLowValues.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dontDisplayGraphs.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this._addTotals);
            this.groupControl1.Controls.Add(this._oneGraphPerYear);
            this.groupControl1.Controls.Add(this._pageBreakForEachNewYear);
            this.groupControl1.Controls.Add(this._markHighAndLowValues);
            this.groupControl1.Controls.Add(this._dontDisplayGraphs);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(300, 125);
            this.groupControl1.TabIndex = 20;
            // 
            // _addTotals
            // 
            this._addTotals.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._addTotals.Location = new System.Drawing.Point(15, 91);
            this._addTotals.Name = "_addTotals";
            this._addTotals.Properties.Caption = "Add Totals";
            this._addTotals.Size = new System.Drawing.Size(271, 19);
            this._addTotals.TabIndex = 19;
            // 
            // _oneGraphPerYear
            // 
            this._oneGraphPerYear.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._oneGraphPerYear.Location = new System.Drawing.Point(15, 11);
            this._oneGraphPerYear.Name = "_oneGraphPerYear";
            this._oneGraphPerYear.Properties.Caption = "1 Graph per Year";
            this._oneGraphPerYear.Size = new System.Drawing.Size(271, 19);
            this._oneGraphPerYear.TabIndex = 18;
            // 
            // _pageBreakForEachNewYear
            // 
            this._pageBreakForEachNewYear.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._pageBreakForEachNewYear.Location = new System.Drawing.Point(15, 31);
            this._pageBreakForEachNewYear.Name = "_pageBreakForEachNewYear";
            this._pageBreakForEachNewYear.Properties.Caption = "Page Break for Each New Year";
            this._pageBreakForEachNewYear.Size = new System.Drawing.Size(271, 19);
            this._pageBreakForEachNewYear.TabIndex = 12;
            // 
            // _markHighAndLowValues
            // 
            this._markHighAndLowValues.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._markHighAndLowValues.Location = new System.Drawing.Point(15, 71);
            this._markHighAndLowValues.Name = "_markHighAndLowValues";
            this._markHighAndLowValues.Properties.Caption = "Mark High and Low Values";
            this._markHighAndLowValues.Size = new System.Drawing.Size(271, 19);
            this._markHighAndLowValues.TabIndex = 17;
            // 
            // _dontDisplayGraphs
            // 
            this._dontDisplayGraphs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._dontDisplayGraphs.Location = new System.Drawing.Point(15, 51);
            this._dontDisplayGraphs.Name = "_dontDisplayGraphs";
            this._dontDisplayGraphs.Properties.Caption = "Don't Display Graphs";
            this._dontDisplayGraphs.Size = new System.Drawing.Size(271, 19);
            this._dontDisplayGraphs.TabIndex = 16;
            this._dontDisplayGraphs.CheckedChanged += new System.EventHandler(this._dontDisplayGraphs_CheckedChanged);
            // 
            // UserControlTimeAcrossItemsReportParameterBlock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "UserControlTimeAcrossItemsReportParameterBlock";
            this.Size = new System.Drawing.Size(300, 125);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._addTotals.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._oneGraphPerYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pageBreakForEachNewYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._markHighAndLowValues.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dontDisplayGraphs.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit _addTotals;
        private DevExpress.XtraEditors.CheckEdit _oneGraphPerYear;
        private DevExpress.XtraEditors.CheckEdit _pageBreakForEachNewYear;
        private DevExpress.XtraEditors.CheckEdit _markHighAndLowValues;
        private DevExpress.XtraEditors.CheckEdit _dontDisplayGraphs;
    }
}
