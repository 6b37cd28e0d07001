// Written for the import and export views (ImportCsvView, ImportMt1View, ImportWeatherView, ExportCsvView, ExportMt1View, ImportRatesView): what they share to run the steps of the open project's import/export services.
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.Database;
using Sytebex.Data.ImportExport;
using Sytebex.ImportExport.Templates;

namespace Sytebex.Shell.View.ImportExport
{
    internal static class ImportExportViewUtils
    {
        /// <summary>
        /// The import and export services of the project that is open.
        /// </summary>
        public static IImportExportServices Services
        {
            get { return ((IDataServices)Application.DatabaseController.Database).ImportExportServices; }
        }

        /// <summary>
        /// One line for the step's outcome, then its messages.
        /// </summary>
        public static string Describe(string stepName, IStep step)
        {
            var text = string.Format("{0}: {1}", stepName, step.Status);
            if (!string.IsNullOrWhiteSpace(step.Info))
                text += Environment.NewLine + step.Info.Trim();
            return text + Environment.NewLine;
        }

        /// <summary>
        /// The templates of the given direction, by name.
        /// </summary>
        public static IList<Template> GetTemplates(bool isImport)
        {
            var settings = Application.ImportExportSettings;
            settings.Reload();
            var list = settings.TemplateList ?? new TemplateList();
            return list.Where(x => isImport ? x.IsImport : x.IsExport).OrderBy(x => x.Name).ToList();
        }

        /// <summary>
        /// After data was written into the project: the project is marked changed and every part
        /// that shows project data reloads it.
        /// </summary>
        public static void ProjectDataChanged()
        {
            Application.Context.ProjectInfo.IsDirty = true;
            Messages.Event.ProjectChanged.Send(Application.Context.ProjectInfo.ProjectPath);
        }
    }
}
