// Written from its callers (OCMainForm's Export CSV page, the CSV export of 006 run through the project's export services, the templates of the Manage Templates page): the CSV bill export.
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Model;
using Sytebex.ImportExport.Bills.Export.Csv;
using Sytebex.ImportExport.Templates;

namespace Sytebex.Shell.View.ImportExport
{
    /// <summary>
    /// The bills of the checked meters are written to one delimited file laid out by an export
    /// template.
    /// </summary>
    public class ExportCsvView : BillExportView
    {
        private LabelControl labelTemplate;
        private LookUpEdit _template;

        public ExportCsvView()
            : base("Export Bills To A CSV File", ImpExpNavigationState.ExportCsv, "CSV (*.csv)|*.csv", ".csv")
        {
            // The template itself is the value.
            labelTemplate = new LabelControl { Name = "labelTemplate", Text = "Template" };
            _template = new LookUpEdit { Name = "_template", Size = new System.Drawing.Size(250, 20) };
            _template.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name"));
            _template.Properties.DisplayMember = "Name";
            _template.Properties.ShowHeader = false;
            _template.Properties.ShowFooter = false;
            InsertRow(labelTemplate, _template);
        }

        protected override void Reset()
        {
            _template.Properties.DataSource = ImportExportViewUtils.GetTemplates(false);
            base.Reset();
        }

        protected override IStep Export(string path, IList<Meter> meters)
        {
            var template = _template.EditValue as Template;
            if (template == null)
                return null;

            var export = new CsvExport { Path = path, Template = template, Meters = meters };
            var step = export.NewStep(CsvExportSteps.Export);
            ImportExportViewUtils.Services.CsvExportServices.ProcessStep(export, step);
            return step;
        }
    }
}
