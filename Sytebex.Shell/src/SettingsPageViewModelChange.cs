/*
 * Names the settings group that changed on the settings page, one member per option group, so
 * handlers can react to only that group.
 */
namespace Sytebex.Shell
{
    public enum SettingsPageViewModelChange
    {
        UnitSystem,
        Currency,
        StartingMonth,
        NormalizationMethod,
        BaselineMethod,
        TuningPreferences,
        TuningViewOptions,
        BillRegisterOptions,
        ReportHeadersFooters,
        ColorSettings,
        TreeViewOptions,
        CollaborationOptions,
        WeatherRegisterOptions,
        MultipleTargetOptions
    }
}
