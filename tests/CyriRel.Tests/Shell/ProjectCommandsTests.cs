/*
 * Drives the shell's New, Save, Close and Open requests, and checks that a file whose version is
 * newer is refused. Each job is a static method run inside the shared program domain. Inputs go in
 * and observations come out as domain data, which the facts read after Run returns. The refusal
 * fact builds the file in one Run, rewrites its version row with SQLite from outside the domain,
 * and then opens it in a second Run.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Resources;
using CyriRel.Tests.Core;
using Sytebex.Data.Database;
using Sytebex.Shell;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.ViewModel;
using Xunit;
using Application = Sytebex.Shell.Application;

namespace CyriRel.Tests.Shell
{
    /// <summary>
    /// The shell's New and Open commands as the main form sends them: the requests go out through
    /// Messages, DbFileOperationService answers the validation and holds the database, and
    /// MainWindowViewModel keeps the project info. Each job runs in a ProgramDomain; they run
    /// apart from the other collections, since a ProgramDomain sets the process's application data
    /// folder while it lives.
    /// </summary>
    [CollectionDefinition("Shell.ProjectCommands", DisableParallelization = true)]
    public class ProjectCommandsCollection
    {
    }

    [Collection("Shell.ProjectCommands")]
    public class ProjectCommandsTests : IClassFixture<ProgramDomain>
    {
        private readonly ProgramDomain domain;
        private readonly string folder;

        public ProjectCommandsTests(ProgramDomain domain)
        {
            this.domain = domain;
            // xUnit builds this class once per fact, so each fact gets its own subfolder under the
            // fixture's folder and the facts never share a file.
            folder = Path.Combine(domain.Folder, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [Fact]
        public void NewProject_SavedToAFile_IsOpenedAgainWithWhatItHeld()
        {
            var path = Path.Combine(folder, "Project.CyriRel");
            // The static job cannot see this instance, so the path travels as domain data.
            domain.SetData("path", path);

            domain.Run(NewSaveCloseAndOpen);

            // The job catches any exception and stores its text, so this assertion shows that text
            // when a later step failed.
            Assert.Null(domain.GetData<string>("error"));
            Assert.True(domain.GetData<bool>("newOpened"));
            Assert.True(domain.GetData<bool>("newIsNew"));
            Assert.Equal("New Project", domain.GetData<string>("newProjectName"));
            Assert.True(File.Exists(path));
            Assert.True(domain.GetData<bool>("closed"));
            Assert.True(domain.GetData<bool>("openAllowed"));
            Assert.Equal(path, domain.GetData<string>("openedPath"));
            Assert.False(domain.GetData<bool>("openedIsNew"));
            Assert.Equal("Tariff A", domain.GetData<string>("openedRateGroups"));
        }

        [Fact]
        public void OpenProject_RefusesAFileOfANewerVersion_AndKeepsNoProjectOpen()
        {
            var path = Path.Combine(folder, "Newer.CyriRel");
            domain.SetData("path", path);
            domain.Run(CreateProjectFile);
            // The command is built before the connection opens; it needs the connection open only
            // when it executes. Disposal closes both.
            using (var connection = new SQLiteConnection($"Data Source={path}"))
            using (var command = new SQLiteCommand("update App set Version = @version where Id = 1", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@version", "3.150");
                command.ExecuteNonQuery();
            }

            domain.Run(OpenFile);

            Assert.False(domain.GetData<bool>("openAllowed"));
            // The expected text is read from the shell's resources inside the domain, so the
            // comparison does not depend on the wording.
            Assert.Equal(domain.GetData<string>("pleaseUseNewerApplication"), domain.GetData<string>("reason"));
            Assert.Equal("3.150", domain.GetData<string>("mismatchFileVersion"));
            Assert.True(domain.GetData<bool>("mismatchIsFileNewer"));
            Assert.False(domain.GetData<bool>("projectOpened"));
            Assert.True(domain.GetData<bool>("noDatabase"));
        }

        private static void NewSaveCloseAndOpen()
        {
            var domain = AppDomain.CurrentDomain;
            var path = (string)domain.GetData("path");
            var mainWindow = new MainWindowViewModel();
            try
            {
                // The checks after create, close and open all read this one reference, so they see
                // whatever the handlers change on it.
                var info = Application.Context.ProjectInfo;

                // The main form's New command: no file yet, the project lives in a working copy.
                Messages.Request.CreateNewProject.Send(null);
                domain.SetData("newOpened", info.IsProjectOpened);
                domain.SetData("newIsNew", info.IsNewProject);
                var project = Application.DataReader.GetProjectInfo();
                domain.SetData("newProjectName", project.Name);
                Application.DataEditor.CreateAndSaveRateGroupEntity(project.Id, "Tariff A");

                // Save As writes the file, then the project is closed and opened from it.
                Messages.Request.SaveProject.Send(new SaveProjectMessage { PathToFile = path });
                Messages.Request.CloseProject.Send(new CallbackMessage());
                // This is true only when the database controller has been released and the info
                // also reports no open project.
                domain.SetData("closed", Application.DatabaseController == null && !info.IsProjectOpened);

                var open = new OpenProjectMessage { PathToFile = path };
                Messages.Request.OpenProject.Send(open);
                // The open handler fills CallbackIsAllowed during Send.
                domain.SetData("openAllowed", open.CallbackIsAllowed);
                domain.SetData("openedPath", info.ProjectPath);
                domain.SetData("openedIsNew", info.IsNewProject);
                domain.SetData("openedRateGroups", string.Join(",", Application.DataReader.GetAllRateGroups().Select(x => x.Name)));
            }
            catch (Exception ex)
            {
                // Storing the text instead of rethrowing lets the finally block still close the
                // project and lets the fact report the error.
                domain.SetData("error", ex.ToString());
            }
            finally
            {
                Messages.Request.CloseProject.Send(new CallbackMessage());
                GC.KeepAlive(mainWindow);
            }
        }

        private static void CreateProjectFile()
        {
            // Creates and saves a bare project file directly, without the shell's messages, and
            // disposes the controller afterwards.
            using (var controller = new InPlaceDatabaseController())
            {
                controller.CreateDatabase((string)AppDomain.CurrentDomain.GetData("path"));
                controller.SaveDatabase();
            }
        }

        /// <summary>
        /// Opens the file as the main form does, watching for the version mismatch event.
        /// </summary>
        private static void OpenFile()
        {
            var domain = AppDomain.CurrentDomain;
            var mainWindow = new MainWindowViewModel();
            // The static field lives as long as the domain, so it is cleared so that a message
            // from an earlier call cannot be read.
            mismatch = null;
            // The handler is registered before the open request, because the mismatch event
            // arrives during Send.
            Messages.Event.ProjectVersionMissmatch.Register(mainWindow, MismatchReceived);

            var open = new OpenProjectMessage { PathToFile = (string)domain.GetData("path") };
            Messages.Request.OpenProject.Send(open);
            domain.SetData("openAllowed", open.CallbackIsAllowed);
            domain.SetData("reason", open.CallbackReasonWhyNot);
            domain.SetData("pleaseUseNewerApplication", new ResourceManager("Sytebex.Shell.Resources.Strings", typeof(Application).Assembly).GetString("DBVersionOperationService_PleaseUseNewerApplication"));
            // If no mismatch event arrived, null and false are stored, so the facts fail instead
            // of the job throwing.
            domain.SetData("mismatchFileVersion", mismatch?.DBFileVersion);
            domain.SetData("mismatchIsFileNewer", mismatch?.IsFileNewer ?? false);
            domain.SetData("projectOpened", Application.Context.ProjectInfo.IsProjectOpened);
            domain.SetData("noDatabase", Application.DatabaseController == null);
            GC.KeepAlive(mainWindow);
        }

        /// <summary>
        /// This field is static because the static handler writes it and OpenFile reads it after
        /// Send returns.
        /// </summary>
        private static ProjectVersionMissmatchMessage mismatch;

        private static void MismatchReceived(ProjectVersionMissmatchMessage message) => mismatch = message;
    }
}
