/*
 * Copies the auto-expand, auto-collapse, full-path-in-title and save-behavior settings into an
 * ApplicationContext's visual and editor settings; the overload without a Settings argument reads
 * Application.Settings.
 */
using Sytebex.Shell.Model.Context;
using Sytebex.Shell.Properties;

namespace Sytebex.Shell.Utils
{
    public static class ContextSettingsManager
    {
        public static void ApplySettings(this ApplicationContext context)
        {
            var settings = Application.Settings;
            context.ApplySettings(settings);
        }

        public static void ApplySettings(this ApplicationContext context, Settings settings)
        {
            context.VisualSettings.IsAutoExpandOnSelection = settings.IsAutoExpandOnSelection;
            context.VisualSettings.IsAutoCollapseOthers = settings.IsAutoCollapseOthers;
            context.VisualSettings.IsFullPathInTitle = settings.IsFullPathInTitle;
            context.EditorSettings.BehaviorOnSave = settings.BehaviorOnSave;
        }
    }
}
