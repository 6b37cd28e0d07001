/*
 * Base layout for reports, built on XtraReport. Just before printing it puts a page header control
 * into the top margin band and a page footer control into the bottom margin band. Each control is
 * created once; later prints only match its height to the band. Subclasses also get helpers for
 * year-ending month text, chart axis number patterns and CSV export settings. ProjectSettings and
 * ReportStartPageNumber are set from outside before printing.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using DevExpress.XtraCharts;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Model;
using DevExpress.XtraPrinting;
using Sytebex.UI.Infrastructure.Resources;

namespace Sytebex.UI.Reporting.Infrastructure
{
    public class ReportTemplate : XtraReport
    {
        /// <summary>
        /// Stays null until a print finds the band, and is then reused so repeated prints don't add
        /// a second control.
        /// </summary>
        private ReportPageHeaderFooter pageHeader;
        private ReportPageHeaderFooter pageFooter;
        private System.ComponentModel.IContainer components = null;
        private Sytebex.Data.Reporting.Reports.BillRegisterReport.BillRegisterReportDataSet billRegisterReportDataSet1;
        public ReportTemplate()
        {
            InitializeComponent();
            ReportStartPageNumber = 1;
        }
        public ProjectSettings ProjectSettings { get; set; }
        public int ReportStartPageNumber { get; set; }

        protected override void OnBeforePrint(System.Drawing.Printing.PrintEventArgs e)
        {
            // Bands are matched by exact type, so a class derived from TopMarginBand is not found.
            var topBand = Bands.Where(x=> x.GetType() == typeof(TopMarginBand)).FirstOrDefault();
            if (pageHeader == null && topBand != null)
            {
                pageHeader = new ReportPageHeaderFooter(false);
                pageHeader.HeightF = topBand.HeightF;
                // The start page is copied only when the control is created, so changing
                // ReportStartPageNumber after the first print doesn't reach it.
                pageHeader.ReportStartPageNumber = ReportStartPageNumber;
                topBand.Controls.Add(pageHeader);
            }
            else if (pageHeader != null && topBand != null)
                pageHeader.HeightF = topBand.HeightF;

            var bottomBand = Bands.Where(x => x.GetType() == typeof(BottomMarginBand)).FirstOrDefault();
            if (pageFooter == null && bottomBand != null)
            {
                pageFooter = new ReportPageHeaderFooter(true);
                pageFooter.HeightF = bottomBand.HeightF;
                pageFooter.ReportStartPageNumber = ReportStartPageNumber;
                bottomBand.Controls.Add(pageFooter);
            }
            else if (bottomBand != null && pageFooter != null)
                pageFooter.HeightF = bottomBand.HeightF;

            base.OnBeforePrint(e);
        }

        protected string GetYearEndingString(int year, int month)
        {
            return string.Format(Strings.Year_Ending_nn, GetYearEndingDate(year, month));
        }

        protected string GetYearEndingDate(int year, int month)
        {
            var displayFormat = ProjectSettings != null ? ProjectSettings.MonthDisplayFormat : "MM/yyyy";
            // Doubled braces give literal braces, so the pattern MM/yyyy becomes {0:MM/yyyy}.
            // Month 3 of year Y then prints as 03, the current culture's date separator, then Y. A
            // month outside 1 to 12 makes the DateTime constructor throw.
            var formattedDateStr = string.Format("{{0:{0}}}", displayFormat);
            return string.Format(formattedDateStr, new DateTime(year, month, 1));
        }

        protected void SetAxisLabelAndFormat(Axis axis, string label, int precision)
        {
            // Builds a grouped number pattern: precision 2 gives {V:#,#.00}, while 0 or a negative
            // precision gives {V:#,#} with no decimals.
            axis.Label.TextPattern = "{V:#,#";
            if (precision > 0)
            {
                axis.Label.TextPattern += ".";
                for (int i = 0; i < precision; i++)
                    axis.Label.TextPattern += "0";
            }

            axis.Label.TextPattern += "}";
            axis.Title.Text = label;
        }

        protected void SetCSVOptions()
        {
            CsvExportOptions.FollowReportLayout = false;
            ExportOptions.Csv.TextExportMode = TextExportMode.Text;
            ExportOptions.Csv.SkipEmptyColumns = true;
            ExportOptions.Csv.Separator = ",";
            // Encoding.Default depends on the platform and machine settings, so the CSV bytes can
            // differ between machines.
            ExportOptions.Csv.Encoding = System.Text.Encoding.Default;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Margins takes left, right, top and bottom in that order.
        /// </summary>
        private void InitializeComponent()
        {
            this.billRegisterReportDataSet1 = new Sytebex.Data.Reporting.Reports.BillRegisterReport.BillRegisterReportDataSet();
            ((System.ComponentModel.ISupportInitialize)(this.billRegisterReportDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.billRegisterReportDataSet1.DataSetName = "BillRegisterReportDataSet";
            this.billRegisterReportDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.Margins = new System.Drawing.Printing.Margins(100, 100, 23, 35);
            this.Version = "12.2";
            ((System.ComponentModel.ISupportInitialize)(this.billRegisterReportDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
