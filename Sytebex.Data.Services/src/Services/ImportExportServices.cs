/*
 * Groups the bill import and export process services behind one object, creating each one once in
 * the constructor and exposing it through a get-only property, so every access returns the same
 * instance.
 */
using Sytebex.Data.Database;
using Sytebex.Data.ImportExport;
using Sytebex.ImportExport.Bills.Import.Csv;
using Sytebex.ImportExport.Bills.Import.Mt1;
using Sytebex.ImportExport.Bills.Export.Mt1;
using Sytebex.ImportExport.Bills.Export.Csv;
using Sytebex.ImportExport.Bills.Import.Weather;

namespace Sytebex.Data.Services
{
    public class ImportExportServices : IImportExportServices
    {
        public ImportExportServices(INHibernateDatabase database, IDatabaseServices services)
        {
            // Importers receive the database services, while exporters receive the NHibernate
            // database directly.
            Mt1ImporServices = new Mt1ImportServices(services);
            Mt1ExportServices = new Mt1ExportServices(database);
            CsvImporServices = new CsvImportServices(services);
            CsvExportServices = new CsvExportServices(database);
            WeatherImportService = new WeatherImportServices(services);
        }

        public IProcessServices Mt1ImporServices { get; }

        public IProcessServices Mt1ExportServices { get; }

        public IProcessServices CsvImporServices { get; }

        public IProcessServices CsvExportServices { get;  }

        public IProcessServices WeatherImportService { get; }
    }
}
