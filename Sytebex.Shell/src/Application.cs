/*
 * Holds process-wide services as static members. The static constructor builds one
 * DbFileOperationService and a default context, and the data properties forward to that service.
 * Initialize is called later to swap in the given context and container and to create the unit
 * converter.
 */
using Sytebex.Data.Database;
using Sytebex.Shell.DataAccess;
using Sytebex.Shell.Model.Context;
using Sytebex.Shell.Properties;
using Sytebex.Shell.Service;

namespace Sytebex.Shell
{
    public static class Application
    {
        private static WinFormsContainer _winFormsContainer;

        private static readonly DbFileOperationService DbFileService;

        static Application()
        {
            DbFileService = new DbFileOperationService();
            Context = new ApplicationContext();
        }

        public static Settings Settings => Settings.Default;

        public static ImportExportSettings ImportExportSettings => ImportExportSettings.Default;

        public static ApplicationContext Context { get; private set; }

        public static DbEditService DataEditor => DbFileService.DataEditor;

        public static DbReadService DataReader => DbFileService.DataReader;

        public static DatabaseController DatabaseController => DbFileService.DatabaseController;

        /// <summary>
        /// Casts the database to IDataServices on every read, so a database object that does not
        /// implement it throws InvalidCastException here.
        /// </summary>
        public static Data.Services.IDatabaseServices DataServices => ((IDataServices)DbFileService.DatabaseController.Database).DatabaseServices;

        private static UiUnitConverter UiUnitConverter { get; set; }

        public static WinFormsContainer WinFormsContainer
        {
            // Until a container is set, each read builds a new one that is not stored, so separate
            // callers do not share an instance.
            get { return _winFormsContainer ?? new WinFormsContainer(); }
            private set { _winFormsContainer = value; }
        }

        public static void Initialize(ApplicationContext context, WinFormsContainer winFormsContainer)
        {
            Context = context;
            UiUnitConverter = new UiUnitConverter();
            WinFormsContainer = winFormsContainer;
        }
    }
}
