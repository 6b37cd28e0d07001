/*
 * Connects one SQLite project database to its service objects. The constructor creates a single
 * transactional worker and a single asynchronous job manager built on it, passes that worker to
 * both the database services and the job manager, and gives the repository, reporting and
 * import/export services this same database instance. Disposing the database disposes its database
 * services through OnDisposing.
 */
using Sytebex.Data;
using Sytebex.Data.Database.SQLite.Database;
using Sytebex.Data.Repository;
using Sytebex.Data.Services;

namespace Sytebex.Data.Database
{
	public sealed class CyriRelDatabase : SqliteDatabase, ICyriRelDesktopDatabase
	{
          public CyriRelDatabase(string path, bool isNew)
               : base(path, isNew, false)
          {
               // The same worker instance goes to the job manager and to DatabaseServices, so both
               // run their work through it.
               var dbWorker = new DatabaseTransactionalWorker(this);
               var asyncJobManager = new AsynchronousJobManager(dbWorker);

               Repository = new Sytebex.Data.Repository.Repository(this);
               DatabaseServices = new DatabaseServices(this, dbWorker, asyncJobManager);
               ReportingServices = new Sytebex.Data.Reporting.Services.ReportigServices(this, Repository);
               ImportExportServices = new Sytebex.Data.Services.ImportExportServices(this, DatabaseServices);
               AsynchronousJobManager = asyncJobManager;
          }
          public IRepository Repository { get; }
          public IDatabaseServices DatabaseServices { get; }
          public Data.Reporting.Services.IReportingServices ReportingServices { get; }
          public Data.ImportExport.IImportExportServices ImportExportServices { get; }
          public IAsynchronousJobManager AsynchronousJobManager { get; }

          protected override void OnDisposing() => DatabaseServices.Dispose();
     }

}
