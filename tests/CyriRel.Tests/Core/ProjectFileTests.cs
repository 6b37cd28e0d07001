/*
 * Integration tests of the project file lifecycle, each passing its inputs as domain data to the
 * shared ProgramDomain, running a static job inside it with Run, and reading the job's findings
 * back with GetData. Between runs some tests edit the SQLite file directly, by rewriting
 * App.Version, adding a trigger or deleting the version row, to send the updater down its upgrade,
 * no-path, failing-step and unreadable branches. The class fixture keeps one domain for all tests
 * of the class, so domain data left by one test is still there in the next; jobs that report
 * "error" clear it first. Open, Scalar and ExecuteNonQuery are internal so other test classes
 * reuse them.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Xunit;

namespace CyriRel.Tests.Core
{
    /// <summary>
    /// The project file as the program handles it: a database controller creates it from the
    /// template, saves it and opens it again through the database updater. Each job runs in a
    /// ProgramDomain and hands its findings back as domain data.
    /// </summary>
    public class ProjectFileTests : IClassFixture<ProgramDomain>
    {
        private readonly ProgramDomain domain;
        /// <summary>
        /// Each test gets its own class instance and so its own GUID subfolder, which lets two
        /// tests both use "Project.CyriRel" without sharing a file.
        /// </summary>
        private readonly string folder;

        public ProjectFileTests(ProgramDomain domain)
        {
            this.domain = domain;
            folder = Path.Combine(domain.Folder, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [Fact]
        public void NewProjectFile_HoldsTheInitialData_AndReadsBackWhatWasSavedAfterReopening()
        {
            domain.SetData("path", Path.Combine(folder, "Project.CyriRel"));

            domain.Run(CreateEditSaveAndReopen);

            Assert.Equal("New Project", domain.GetData<string>("newProjectName"));
            // Exactly one ProjectSettings row is expected in a new file.
            Assert.Equal(1, domain.GetData<int>("newProjectSettings"));
            // An empty list means every CommonUnitId value has a Unit row with that Id.
            Assert.Equal("", domain.GetData<string>("missingCommonUnits"));
            Assert.Equal("Retrofit 2024", domain.GetData<string>("reopenedProjectName"));
            Assert.Equal(domain.GetData<string>("entryVersion"), domain.GetData<string>("fileVersion"));
            Assert.Equal((long)CommonUnitId.Ft2, domain.GetData<long>("areaUnit"));
            Assert.Equal((long)CommonUnitId.Btu, domain.GetData<long>("dbEnergyUnit"));
            Assert.False(domain.GetData<bool>("securityEnabled"));
        }

        [Fact]
        public void NewProjectInAWorkingCopy_SavedAsAFileAndThenSavedAgain_ReopensWithTheLastSave()
        {
            domain.SetData("path", Path.Combine(folder, "Copy.CyriRel"));

            domain.Run(CreateSaveAsSaveAndReopenACopy);

            Assert.Null(domain.GetData<string>("error"));
            Assert.Equal("Second save", domain.GetData<string>("reopenedProjectName"));
        }

        [Fact]
        public void UpdateAndOpenDatabase_UpgradesAnOlderFileStepByStep_AfterBackingItUp()
        {
            var path = Path.Combine(folder, "Older.CyriRel");
            domain.SetData("path", path);
            domain.Run(CreateProjectFile);
            // Rewriting the version row makes a current file look like an older one, so the
            // updater runs its upgrade steps on it.
            SetFileVersion(path, "3.130");

            domain.Run(UpdateAndOpen);

            Assert.Null(domain.GetData<string>("error"));
            Assert.Equal(domain.GetData<string>("entryVersion"), ReadFileVersion(path));
            // The backup name replaces the version's dot with "d", e.g. Older.CyriRel at 3.130
            // gives Older.3d130.bak.
            var backup = Path.Combine(folder, "Older.3d130.bak");
            Assert.True(File.Exists(backup));
            Assert.Equal("3.130", ReadFileVersion(backup));

            // The file keeps the undo steps from this version down to 3.99, so an older
            // program can take it back.
            using (var connection = Open(path))
            {
                Assert.Equal(38L, Scalar(connection, "select count(*) from DowngradeScript"));
                Assert.Equal("update App set Version = '3.136' where Id = 1;", Scalar(connection, "select Script from DowngradeScript where [From] = '3d137' and [To] = '3d136'"));
            }
        }

        [Fact]
        public void UpdateAndOpenDatabase_LeavesAFileWithoutAnUpgradePath_AndStopsOnAMissingOrFailingVersion()
        {
            var path = Path.Combine(folder, "Project.CyriRel");
            domain.SetData("path", path);
            domain.Run(CreateProjectFile);

            // A version no chain of steps leads from is left as it is, without a backup.
            SetFileVersion(path, "3.150");
            domain.Run(UpdateAndOpen);
            Assert.Null(domain.GetData<string>("error"));
            Assert.Equal("3.150", ReadFileVersion(path));
            Assert.False(File.Exists(Path.Combine(folder, "Project.3d150.bak")));

            // A step that fails stops the upgrade with its error; the backup taken before the
            // first step keeps the old version.
            SetFileVersion(path, "3.130");
            using (var connection = Open(path))
            {
                // The trigger aborts any update that would set App.Version to 3.133, so the
                // upgrade step that writes that version fails with an SQLiteException.
                connection.ExecuteNonQuery("create trigger FailingStep before update on App when new.Version = '3.133' begin select raise(abort, 'step 3.133 failed'); end");
            }
            domain.Run(UpdateAndOpen);
            Assert.Equal(typeof(SQLiteException).FullName, domain.GetData<string>("error"));
            Assert.False(domain.GetData<bool>("opened"));
            // The failed run must still have left the backup holding the version the file had
            // before the upgrade began.
            Assert.Equal("3.130", ReadFileVersion(Path.Combine(folder, "Project.3d130.bak")));

            // A file without its version row is not a project file the updater can read.
            using (var connection = Open(path))
            {
                // Removing every App row leaves no version to read, which the updater reports as a
                // DataException.
                connection.ExecuteNonQuery("delete from App");
            }
            domain.Run(UpdateAndOpen);
            Assert.Equal(typeof(DataException).FullName, domain.GetData<string>("error"));
            Assert.False(domain.GetData<bool>("opened"));
        }

        /// <summary>
        /// Two controller lifetimes: the first creates the file from the template, records its
        /// initial data, renames the project and saves; the second reopens the file through
        /// UpdateAndOpenDatabase. Unlike the other jobs, this one catches no exception.
        /// </summary>
        private static void CreateEditSaveAndReopen()
        {
            var domain = AppDomain.CurrentDomain;
            var path = (string)domain.GetData("path");

            using (var controller = new InPlaceDatabaseController())
            {
                controller.CreateDatabase(path);
                var repository = controller.Database.Repository;
                var project = repository.FindAll<Project>().Single();
                var unitIds = repository.FindAll<Unit>().Select(x => x.Id).ToList();
                domain.SetData("newProjectName", project.Name);
                domain.SetData("newProjectSettings", repository.FindAll<ProjectSettings>().Count);
                // Collects the CommonUnitId values that have no Unit row with that Id, joined by
                // commas; the test expects an empty string.
                domain.SetData("missingCommonUnits", string.Join(",", Enum.GetValues(typeof(CommonUnitId)).Cast<CommonUnitId>().Where(x => !unitIds.Contains((long)x))));

                project.Name = "Retrofit 2024";
                repository.Save(project);
                controller.SaveDatabase();
                controller.CloseDatabase();
            }

            using (var controller = new InPlaceDatabaseController())
            {
                controller.UpdateAndOpenDatabase(path);
                var database = controller.Database;
                var version = Assembly.GetEntryAssembly().GetName().Version;
                var settings = database.DatabaseServices.GetCurrectProjectSettings();
                domain.SetData("reopenedProjectName", database.Repository.FindAll<Project>().Single().Name);
                domain.SetData("entryVersion", $"{version.Major}.{version.Build}");
                // Row Id 1 of App holds the file's version.
                domain.SetData("fileVersion", database.Repository.Find<App>(1L).Version);
                domain.SetData("areaUnit", settings.AreaUnit.Id);
                domain.SetData("dbEnergyUnit", settings.DbEnergyConsumptionUnit.Id);
                domain.SetData("securityEnabled", database.DatabaseServices.GetSecurityDto().IsSecurityEnabled);
            }
        }

        [Fact]
        public void MeterLoadedById_FromAFileWithBills_GivesItsNameAfterTheCall()
        {
            domain.SetData("folder", folder);

            domain.Run(LoadMeterById);

            Assert.Equal("Main Meter", domain.GetData<string>("loadedMeter"));
        }

        /// <summary>
        /// The meter of the project of <see cref="UI.ReportJobTests.MakeProject"/> loaded by its id.
        /// </summary>
        private static void LoadMeterById()
        {
            var domain = AppDomain.CurrentDomain;
            try
            {
                // The project comes from ReportJobTests.MakeProject, which includes bills.
                using (var controller = UI.ReportJobTests.MakeProject((string)domain.GetData("folder")))
                {
                    var services = controller.Database.DatabaseServices;
                    domain.SetData("loadedMeter", services.MeterById_Load(services.GetAllMeters().Single().Id).Name);
                }
            }
            catch (Exception e)
            {
                // The exception is written into the same key, so a failing test shows its type and
                // message instead of a bare mismatch.
                domain.SetData("loadedMeter", e.GetType().Name + ": " + e.Message);
            }
        }

        /// <summary>
        /// The working copy is created without a path. SaveDatabase(path) writes it out under a
        /// name, and the later SaveDatabase() with no path is expected to write to that same file,
        /// which the reopen then checks.
        /// </summary>
        private static void CreateSaveAsSaveAndReopenACopy()
        {
            var domain = AppDomain.CurrentDomain;
            var path = (string)domain.GetData("path");
            // Cleared because domain data outlives each run and an earlier test may have left an
            // error behind.
            domain.SetData("error", null);
            try
            {
                using (var controller = new LocalCopyDatabaseController())
                {
                    controller.CreateDatabase();
                    var repository = controller.Database.Repository;
                    var project = repository.FindAll<Project>().Single();
                    project.Name = "First save";
                    repository.Save(project);
                    controller.SaveDatabase(path);
                    project.Name = "Second save";
                    repository.Save(project);
                    controller.SaveDatabase();
                    controller.CloseDatabase();
                }

                using (var controller = new LocalCopyDatabaseController())
                {
                    controller.OpenDatabase(path);
                    domain.SetData("reopenedProjectName", controller.Database.Repository.FindAll<Project>().Single().Name);
                    controller.CloseDatabase();
                }
            }
            catch (Exception exception)
            {
                domain.SetData("error", exception.Message);
            }
        }

        /// <summary>
        /// Also records the entry version so the test can compare the upgraded file against it.
        /// </summary>
        private static void CreateProjectFile()
        {
            var domain = AppDomain.CurrentDomain;
            using (var controller = new InPlaceDatabaseController())
            {
                controller.CreateDatabase((string)domain.GetData("path"));
                controller.SaveDatabase();
                controller.CloseDatabase();
            }
            var version = Assembly.GetEntryAssembly().GetName().Version;
            domain.SetData("entryVersion", $"{version.Major}.{version.Build}");
        }

        private static void UpdateAndOpen()
        {
            var domain = AppDomain.CurrentDomain;
            // Cleared first so that an error from an earlier run in the same domain cannot be
            // mistaken for one from this run.
            domain.SetData("error", null);
            using (var controller = new InPlaceDatabaseController())
            {
                try
                {
                    controller.UpdateAndOpenDatabase((string)domain.GetData("path"));
                }
                catch (Exception exception)
                {
                    // Only the type name is stored, a plain string the test compares with
                    // typeof(...).FullName.
                    domain.SetData("error", exception.GetType().FullName);
                }
                // Shows whether the controller opened a database despite a failed update; the
                // failing-step and missing-version cases expect false.
                domain.SetData("opened", controller.Database != null);
            }
        }

        internal static SQLiteConnection Open(string path)
        {
            // Opens the file directly from the test, outside the program's controllers, so it can
            // be read or changed between runs.
            var connection = new SQLiteConnection($"Data Source={path};Version=3;");
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Returns the first column of the first row as an object; SQLite's count(*) comes back as
        /// a long, so callers cast to long.
        /// </summary>
        internal static object Scalar(SQLiteConnection connection, string sql)
        {
            using (var command = new SQLiteCommand(sql, connection))
            {
                return command.ExecuteScalar();
            }
        }

        private static string ReadFileVersion(string path)
        {
            using (var connection = Open(path))
            {
                return (string)Scalar(connection, "select Version from App where Id = 1");
            }
        }

        /// <summary>
        /// Rewrites only row Id 1, the row ReadFileVersion reads and the updater checks.
        /// </summary>
        private static void SetFileVersion(string path, string version)
        {
            using (var connection = Open(path))
            using (var command = new SQLiteCommand("update App set Version = @version where Id = 1", connection))
            {
                command.Parameters.AddWithValue("@version", version);
                command.ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// Runs raw statements, such as the trigger and the delete above, on connections opened by
    /// Open.
    /// </summary>
    internal static class SQLiteConnectionExtensions
    {
        public static void ExecuteNonQuery(this SQLiteConnection connection, string sql)
        {
            using (var command = new SQLiteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
    }
}
