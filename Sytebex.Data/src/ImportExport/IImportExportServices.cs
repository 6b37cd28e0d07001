/*
 * Bundles five IProcessServices instances: Mt1 and Csv import and export, plus weather import.
 */
namespace Sytebex.Data.ImportExport {
	public interface IImportExportServices {
		IProcessServices Mt1ImporServices { get; }

		IProcessServices Mt1ExportServices { get; }

		IProcessServices CsvImporServices { get; }

		IProcessServices CsvExportServices { get; }

		IProcessServices WeatherImportService { get; }
	}
}
