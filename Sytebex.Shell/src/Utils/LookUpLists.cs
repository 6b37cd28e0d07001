/*
 * Static lists of value and display-text pairs for lookup editors. Each list is built once, when
 * the class is first initialized, and the entries keep the order shown. Some labels are fixed
 * literals. Others come from the Strings resources and are read at initialization, so the resource
 * text that applies at that moment is the text the lists keep.
 */
using System.Collections.Generic;
using Sytebex.ImportExport;
using Sytebex.ImportExport.Bills.Import;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Resources;

namespace Sytebex.Shell.Utils {
    public static class LookUpLists {

        /// <summary>
        /// A single template type with a fixed English label that does not come from resources.
        /// </summary>
        public static readonly IList<LookUpEntry<ImportExportTemplateType>> TemplateTypeList =
            new List<LookUpEntry<ImportExportTemplateType>> {
                new LookUpEntry<ImportExportTemplateType>(ImportExportTemplateType.BillImportExport, "Bill Import/Export")
            };

        /// <summary>
        /// Unit systems with fixed abbreviation labels, also not taken from resources.
        /// </summary>
        public static readonly IList<LookUpEntry<UnitSystem>> UnitSystemList =
            new List<LookUpEntry<UnitSystem>> {
                new LookUpEntry<UnitSystem>(UnitSystem.Ip, "IP"),
                new LookUpEntry<UnitSystem>(UnitSystem.Si, "SI")
            };

        /// <summary>
        /// The first entry is None, so a control bound to this list shows it first.
        /// </summary>
        public static readonly IList<LookUpEntry<ProcessingMethod>> ProcessingMethodList =
            new List<LookUpEntry<ProcessingMethod>> {
                new LookUpEntry<ProcessingMethod>(ProcessingMethod.None, Strings.None),
                new LookUpEntry<ProcessingMethod>(ProcessingMethod.Text, Strings.Text),
                new LookUpEntry<ProcessingMethod>(ProcessingMethod.Numeric, Strings.Numeric),
                new LookUpEntry<ProcessingMethod>(ProcessingMethod.DateTime, Strings.DateTime)
            };

        /// <summary>
        /// Values 1 to 12 are calendar month numbers, and each label puts the number before the
        /// localized name. Entry 3, for example, displays "3 - " followed by Strings.March.
        /// </summary>
        public static readonly IList<LookUpEntry<int>> MonthList =
            new List<LookUpEntry<int>> {
                new LookUpEntry<int>(1, "1 - " + Strings.January),
                new LookUpEntry<int>(2, "2 - " + Strings.February),
                new LookUpEntry<int>(3, "3 - " + Strings.March),
                new LookUpEntry<int>(4, "4 - " + Strings.April),
                new LookUpEntry<int>(5, "5 - " + Strings.May),
                new LookUpEntry<int>(6, "6 - " + Strings.June),
                new LookUpEntry<int>(7, "7 - " + Strings.July),
                new LookUpEntry<int>(8, "8 - " + Strings.August),
                new LookUpEntry<int>(9, "9 - " + Strings.September),
                new LookUpEntry<int>(10, "10 - " + Strings.October),
                new LookUpEntry<int>(11, "11 - " + Strings.November),
                new LookUpEntry<int>(12, "12 - " + Strings.December),
            };

        /// <summary>
        /// Locale codes paired with each language's name written in that language, so the label
        /// does not depend on the current resources.
        /// </summary>
        public static readonly IList<LookUpEntry<string>> LocaleList =
            new List<LookUpEntry<string>> {
                new LookUpEntry<string>("en", "English"),
                new LookUpEntry<string>("ru", "Русский")
            };

        /// <summary>
        /// Import actions in the order Import, Update, New, Skip, with localized labels.
        /// </summary>
        public static readonly IList<LookUpEntry<ImportAction>> ImportActionList =
            new List<LookUpEntry<ImportAction>> {
                new LookUpEntry<ImportAction>(ImportAction.Import, Strings.Import),
                new LookUpEntry<ImportAction>(ImportAction.Update, Strings.Update),
                new LookUpEntry<ImportAction>(ImportAction.New, Strings.New),
                new LookUpEntry<ImportAction>(ImportAction.Skip, Strings.Skip)
            };

        /// <summary>
        /// The two ways a bill total is obtained: entered manually or calculated.
        /// </summary>
        public static readonly IList<LookUpEntry<BillTotalType>> TotalTypes =
            new List<LookUpEntry<BillTotalType>> {
                new LookUpEntry<BillTotalType>(BillTotalType.Manual, Strings.Manual), 
                new LookUpEntry<BillTotalType>(BillTotalType.Calculated, Strings.Calculated)
            };
    }
}
