using System;
using System.Data;
using System.IO;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Microsoft.Office.Interop.Excel;
using Sytebex.UI.Reporting.Infrastructure;
using Xunit;

namespace CyriRel.Tests.UI
{
    /// <summary>
    /// The Excel export of a report in sections, as ExportToXlsCommandHandler makes it: the
    /// document exported page by page, then the pages of each section (found by the report's
    /// section markers) merged by ExcelUtils into one sheet named after the section.
    /// </summary>
    public class SectionMergeTests
    {
        /// <summary>
        /// A report of two sections, A and B, with two values each, every value on a page of its
        /// own; B's last value is given by lastValue, and null leaves its page blank.
        /// </summary>
        private static XtraReport TwoSectionReport(int? lastValue = 4)
        {
            var data = new DataTable("Values");
            data.Columns.Add("Section", typeof(string));
            data.Columns.Add("Value", typeof(int));
            foreach (var (section, value) in new[] { ("A", (int?)1), ("A", 2), ("B", 3), ("B", lastValue) })
                data.Rows.Add(section, value);
            var dataSet = new DataSet();
            dataSet.Tables.Add(data);

            var marker = new ReportSectionMarker();
            marker.DataBindings.Add(new XRBinding("Text", null, "Values.Section"));
            var header = TemplateParts.GroupHeader(new[] { "Section" }, marker);
            var detail = TemplateParts.Band<DetailBand>(TemplateParts.Label("Values.Value", 0F));
            detail.PageBreak = PageBreak.AfterBand;
            var report = new XtraReport { DataSource = dataSet, DataMember = "Values" };
            report.Bands.AddRange(new Band[] { header, detail });
            return report;
        }

        [Fact]
        public void MergeSectionSheets_PutsThePagesOfEachSectionIntoOneSheetNamedAfterIt()
        {
            Assert.Equal(new[] { "\fA", "1", "2", "\fB", "3", "4" }, MergedLines(TwoSectionReport()));
        }

        [Fact]
        public void MergeSectionSheets_MergesABlankPageOfASection()
        {
            Assert.Equal(new[] { "\fA", "1", "2", "\fB", "3" }, MergedLines(TwoSectionReport(null)));
        }

        /// <summary>The report exported page by page, each section merged; the merged file's non-blank lines.</summary>
        private static string[] MergedLines(XtraReport report)
        {
            var folder = Path.Combine(Path.GetTempPath(), "CyriRel.Tests.SectionMerge", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            report.CreateDocument();
            var sections = new DocumentSections(report.PrintingSystem.Pages);
            Assert.Equal(new[] { "A:0-1", "B:2-3" }, sections.Select(s => $"{s.Name}:{s.StartPageIndex}-{s.EndPageIndex}"));

            var pages = Path.Combine(folder, "temp_workbook.xlsx");
            report.PrintingSystem.ExportToXlsx(pages, new XlsxExportOptions { ExportMode = XlsxExportMode.SingleFilePageByPage });
            var merged = Path.Combine(folder, "report.xls");
            using (var excel = new ExcelUtils())
            {
                var workbook = excel.ExcelApp.Workbooks.Open(pages);
                Assert.Equal(4, workbook.Sheets.Count);
                for (var i = 0; i < sections.Count; i++)
                    excel.MergeSectionSheets(workbook, i + 1, sections[i]);
                workbook.SaveAs(merged, XlFileFormat.xlWorkbookNormal);
                workbook.Close(XlSaveAction.xlDoNotSaveChanges);
            }

            return File.ReadAllLines(merged).Where(l => l.Trim().Length > 0).ToArray();
        }
    }
}
