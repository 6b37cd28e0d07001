// Written from its callers (OCMainForm's Import CSV page, the CSV import of 006 run through the project's import services, the templates of the Manage Templates page): the CSV bill import.
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Sytebex.Data.ImportExport;
using Sytebex.ImportExport.Bills.Import;
using Sytebex.ImportExport.Bills.Import.Csv;
using Sytebex.ImportExport.Templates;

namespace Sytebex.Shell.View.ImportExport
{
    /// <summary>
    /// The bills of CSV files, imported as BillImportView imports them. The files are read
    /// through an import template, which maps their columns to bill fields.
    /// </summary>
    public class ImportCsvView : BillImportView<CsvImport>
    {
        private LabelControl labelTemplate;
        private LookUpEdit _template;

        public ImportCsvView()
            : base("Import Bills From CSV Files", ImpExpNavigationState.ImportCsv, "CSV (*.csv;*.txt)|*.csv;*.txt")
        {
            // The template itself is the value.
            labelTemplate = new LabelControl { Name = "labelTemplate", Text = "Template" };
            _template = new LookUpEdit { Name = "_template", Size = new System.Drawing.Size(250, 20) };
            _template.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name"));
            _template.Properties.DisplayMember = "Name";
            _template.Properties.ShowHeader = false;
            _template.Properties.ShowFooter = false;
            InsertRow(labelTemplate, _template);
            LoadTemplates();
        }

        protected override void Reset()
        {
            base.Reset();
            LoadTemplates();
        }

        private void LoadTemplates()
        {
            if (!DesignMode)
                _template.Properties.DataSource = ImportExportViewUtils.GetTemplates(true);
        }

        protected override IProcessServices ImportServices
        {
            get { return ImportExportViewUtils.Services.CsvImporServices; }
        }

        protected override CsvImport NewImport(string path)
        {
            var template = _template.EditValue as Template;
            return template == null ? null : new CsvImport { Path = path, Template = template };
        }

        protected override IStep NewStep(CsvImport import, string step)
        {
            return import.NewStep((CsvImportSteps)Enum.Parse(typeof(CsvImportSteps), step));
        }

        protected override IList<ImportMeter> GetImportMeters(CsvImport import)
        {
            return import.ImportMeters;
        }
    }
}
