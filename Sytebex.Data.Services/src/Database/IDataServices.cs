/*
 * Groups the read-only accessors a database exposes for data access, database operations,
 * reporting, import/export and background jobs.
 */
using Sytebex.Data.Database.SQLite.Database;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Repository;
using Sytebex.Data.Reporting.Services;
using Sytebex.Data.Services;

namespace Sytebex.Data.Database
{
	public interface IDataServices
	{
		IRepository Repository { get; }
		IDatabaseServices DatabaseServices { get; }
		IReportingServices ReportingServices { get; }
		IImportExportServices ImportExportServices { get; }
		IAsynchronousJobManager AsynchronousJobManager { get; }
	}
}
