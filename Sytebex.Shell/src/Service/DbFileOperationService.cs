/*
 * Opens, creates, saves and closes project databases in response to messages that the constructor
 * registers. The load/create handler chooses an in-place or local-copy controller, then creates or
 * opens the database and compares its stored version with the application's version. Only when the
 * versions match is the controller assigned to DatabaseController. That setter publishes the
 * database globally and builds the read and edit services. On any failure the outcome and reason
 * go back to the sender in the message's callback fields, and the close handler tears everything
 * down.
 */
using DevExpress.XtraSplashScreen;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Shell.DataAccess;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Sytebex.Shell.Service
{
    public class DbFileOperationService
    {
        /// <summary>
        /// Backing field; always assign through the property so that the globals and services are
        /// updated with it.
        /// </summary>
        DatabaseController _databaseController;

        public DbFileOperationService()
        {
            Messages.Validation.LoadCreateProject.Register(this, BeforeNewOrOpenProjectMessageTask);
            Messages.Request.SaveProject.Register(this, SaveProjectTask);
            Messages.Event.ProjectClosed.Register(this, CloseProjectTask);
        }

        public DatabaseController DatabaseController
        {
            get
            {
                return _databaseController;
            }
            // Assigning a controller with a database sets Globals.CurrentDatabase, builds a reader
            // and an editor over that database and prepares the project cache. Assigning null, or
            // a controller with no database, sets the global to null and clears both services.
            private set
            {
                _databaseController = value;
                var db = _databaseController?.Database;
                Globals.CurrentDatabase = db;
                if (db != null)
                {
                    DataReader = new DbReadService(db);
                    DataEditor = new DbEditService(db);
                    CacheManager.PrepareProjectSpecificCache();
                }
                else
                {
                    DataReader = null;
                    DataEditor = null;
                }
            }
        }

        public DbEditService DataEditor { get; private set; }

        public DbReadService DataReader { get; private set; }

        private void BeforeNewOrOpenProjectMessageTask(LoadCreateProjectMessage callbackMsg)
        {
            // IsOpenInPlace chooses between working on the file directly and working on a local
            // copy.
            var databaseController = callbackMsg.IsOpenInPlace
                ? (DatabaseController)new InPlaceDatabaseController()
                : new LocalCopyDatabaseController();
            if (callbackMsg.IsNew)
            {
                // With no file path, the database is created without a location.
                if (String.IsNullOrEmpty(callbackMsg.FilePath))
                {
                    databaseController.CreateDatabase();
                }
                else
                {
                    databaseController.CreateDatabase(callbackMsg.FilePath);
                }
            }
            else
            {
                try
                {
                    databaseController.UpdateAndOpenDatabase(callbackMsg.FilePath);
                }
                catch (DataException)
                {
                    databaseController.CloseDatabase();
                    databaseController.Dispose();
                    callbackMsg.CallbackIsAllowed = false;
                    callbackMsg.CallbackReasonWhyNot =
                        Strings.DBVersionOperationService_PleaseUseNewerApplication;
                    return;
                }
                catch (IOException ioException)
                {
                    databaseController.CloseDatabase();
                    databaseController.Dispose();
                    callbackMsg.CallbackIsAllowed = false;
                    callbackMsg.CallbackReasonWhyNot = ioException.Message;
                    callbackMsg.CallbackException = ioException;
                    return;
                }
                catch (System.Data.SQLite.SQLiteException ex)
                {
                    // Only these three result codes close and dispose the controller. Only
                    // ReadOnly gets the localized reason; the other codes pass on the SQLite
                    // message.
                    if (ex.ResultCode == System.Data.SQLite.SQLiteErrorCode.CantOpen
                        || ex.ResultCode == System.Data.SQLite.SQLiteErrorCode.Corrupt
                        || ex.ResultCode == System.Data.SQLite.SQLiteErrorCode.ReadOnly)
                    {
                        databaseController.CloseDatabase();
                        databaseController.Dispose();
                    }

                    callbackMsg.CallbackReasonWhyNot = ex.ResultCode == System.Data.SQLite.SQLiteErrorCode.ReadOnly
                        ? Strings.DBVersionOperationService_AttemptToWriteAReadOnlyDatabase
                        : ex.Message;
                    callbackMsg.CallbackIsAllowed = false;
                    callbackMsg.CallbackException = ex;

                    return;
                }
                catch (Exception ex)
                {
                    callbackMsg.CallbackIsAllowed = false;
                    callbackMsg.CallbackReasonWhyNot = ex.Message;
                    callbackMsg.CallbackException = ex;

                    return;
                }
            }

            // This is reached after a create or a successful open. The version check runs only
            // when the controller holds a database.
            if (databaseController != null && databaseController.Database != null)
            {
                // The file's version is the greatest Version among its App rows. It is compared as
                // a string with the application's "Major.Build".
                var fileDBversion = databaseController.Database.Repository.FindAll<App>().Max(x => x.Version);
                var appDBversion = GetCurrentDBVersion();
                if (fileDBversion == appDBversion)
                {
                    // Only on a match does the controller become current, through the property
                    // setter.
                    DatabaseController = databaseController;
                    callbackMsg.CallbackIsAllowed = true;
                }
                else
                {
                    databaseController.CloseDatabase();
                    databaseController.Dispose();
                    callbackMsg.CallbackIsAllowed = false;
                    // On a mismatch the controller is closed. The version details are attached as
                    // MessageData, and the reason depends on which side is newer.
                    bool isFileNewer = IsFileNewer(fileDBversion, appDBversion);
                    var message = new ProjectVersionMissmatchMessage
                    {
                        AppDBversion = appDBversion,
                        DBFileVersion = fileDBversion,
                        IsFileNewer = isFileNewer
                    };

                    callbackMsg.MessageData = message;

                    if (isFileNewer)
                    {
                        callbackMsg.CallbackReasonWhyNot =
                            Strings.DBVersionOperationService_PleaseUseNewerApplication;
                    }
                    else
                    {
                        callbackMsg.CallbackReasonWhyNot =
                            Strings.DBVersionOperationService_PleaseUpgradeTheFile;
                    }
                }
            }
            else
            {
                databaseController.CloseDatabase();
                databaseController.Dispose();
                callbackMsg.CallbackIsAllowed = false;
                // When no database is present, the reason is the already-opened text with the
                // file's name. Any visible wait form is then closed, and errors from closing it
                // are ignored.
                callbackMsg.CallbackReasonWhyNot = String.Format(Strings.DBVersionOperationService_TheProjectAlreadyOpened,
                    Path.GetFileName(callbackMsg.FilePath));

                try
                {
                    if (SplashScreenManager.Default.IsSplashFormVisible)
                    {
                        SplashScreenManager.CloseDefaultWaitForm();
                    }
                }
                catch
                { }
            }
        }

        private static string GetCurrentDBVersion()
        {
            Version ass_ver = Assembly.GetEntryAssembly().GetName().Version;
            return string.Format("{0}.{1}", ass_ver.Major, ass_ver.Build);
        }

        /// <summary>
        /// Compares the two parts numerically, major first. For example, file "4.9" against app
        /// "4.117": the majors are equal and 9 &gt; 117 is false, so the file is treated as older.
        /// Both strings need at least two dot-separated integers, or the parsing throws.
        /// </summary>
        private static bool IsFileNewer(string fileDBver, string appDBver)
        {
            string[] file = fileDBver.Split('.');
            string[] app = appDBver.Split('.');

            var major1 = Int32.Parse(file[0]);
            var major2 = Int32.Parse(app[0]);

            if (major1 != major2) return major1 > major2;

            var minor1 = Int32.Parse(file[1]);
            var minor2 = Int32.Parse(app[1]);

            return minor1 > minor2;
        }

        private void SaveProjectTask(SaveProjectMessage msg)
        {
            // A project must be open, or DatabaseController is null here. The current project is
            // written into the database first, and then the database is saved as a file.
            DatabaseController.Database.DatabaseServices.SaveCurrentProject();

            // The backup flag is set on every save, so a value from an earlier message does not
            // carry over.
            DatabaseController.BackupBeforeSave = msg.BackupBeforeSave;
            
            if (string.IsNullOrEmpty(msg.PathToFile))
                DatabaseController.SaveDatabase();
            else
                DatabaseController.SaveDatabase(msg.PathToFile);
        }

        private void CloseProjectTask(string s)
        {
            // The editor is disposed first. Setting DatabaseController to null then also clears
            // the reader and Globals.CurrentDatabase.
            if (DataEditor != null)
            {
                DataEditor.Dispose();
                DataEditor = null;
            }

            if (DatabaseController != null)
            {
                DatabaseController.Dispose();
                DatabaseController = null;
            }
        }
    }
}
