/*
 * Import and export navigation states, one per import or export screen, plus Default.
 */
namespace Sytebex.Shell
{
    public enum ImpExpNavigationState
    {
        Default,
        ImportMt1,
        ExportMt1,
        ImportCsv,
        ExportCsv,
        ManageTemplates,
        ImportWeather,
        CustomDataExport,
        ImportRates
    }
}
