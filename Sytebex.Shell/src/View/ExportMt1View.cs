// Written from its callers (OCMainForm's Export MT1 page, the MT1 export of 006 run through the project's export services): the MT1 bill export.
using System.Collections.Generic;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Model;
using Sytebex.ImportExport.Bills.Export.Mt1;

namespace Sytebex.Shell.View.ImportExport
{
    /// <summary>
    /// The bills of the checked meters are written to one MT1 file.
    /// </summary>
    public class ExportMt1View : BillExportView
    {
        public ExportMt1View()
            : base("Export Bills To An MT1 File", ImpExpNavigationState.ExportMt1, "MT1 (*.mt1)|*.mt1", ".mt1")
        {
        }

        protected override IStep Export(string path, IList<Meter> meters)
        {
            var export = new Mt1Export { Path = path, Meters = meters };
            var step = export.NewStep(Mt1ExportSteps.Export);
            ImportExportViewUtils.Services.Mt1ExportServices.ProcessStep(export, step);
            return step;
        }
    }
}
