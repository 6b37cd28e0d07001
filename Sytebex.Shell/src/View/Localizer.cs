/*
 * Swaps the print preview's close-all-tabs menu caption for the application's close-all-reports
 * resource string.
 */
using DevExpress.XtraPrinting.Localization;
using Sytebex.UI.Infrastructure.Resources;

namespace Sytebex.Shell.View
{
    public class Localizer : PreviewLocalizer
    {
        public override string GetLocalizedString(PreviewStringId id)
        {
            if (id == PreviewStringId.MenuItem_CloseAllTabs)
            {
                return Strings.CloseAllReports;
            }

            // Every other id keeps the stock DevExpress text.
            return base.GetLocalizedString(id);
        }
    }
}
