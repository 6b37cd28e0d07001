// Written from its callers (OCMainForm's Import MT1 page, the MT1 import of 006 run through the project's import services): the MT1 bill import.
using System;
using System.Collections.Generic;
using Sytebex.Data.ImportExport;
using Sytebex.ImportExport.Bills.Import;
using Sytebex.ImportExport.Bills.Import.Mt1;

namespace Sytebex.Shell.View.ImportExport
{
    /// <summary>
    /// The bills of MT1 files, imported as BillImportView imports them.
    /// </summary>
    public class ImportMt1View : BillImportView<Mt1Import>
    {
        public ImportMt1View()
            : base("Import Bills From MT1 Files", ImpExpNavigationState.ImportMt1, "MT1 (*.mt1)|*.mt1")
        {
        }

        protected override IProcessServices ImportServices
        {
            get { return ImportExportViewUtils.Services.Mt1ImporServices; }
        }

        protected override Mt1Import NewImport(string path)
        {
            return new Mt1Import { Path = path };
        }

        protected override IStep NewStep(Mt1Import import, string step)
        {
            return import.NewStep((Mt1ImportSteps)Enum.Parse(typeof(Mt1ImportSteps), step));
        }

        protected override IList<ImportMeter> GetImportMeters(Mt1Import import)
        {
            return import.ImportMeters;
        }
    }
}
