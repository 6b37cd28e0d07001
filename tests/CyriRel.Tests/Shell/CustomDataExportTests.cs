/*
 * Exports custom data from a project opened in the shell, inside a separate program domain. Each
 * test gives that domain a fresh folder, runs the static Export there, and reads the results back
 * from named domain data slots. Export makes the project, launches the shell, opens the project,
 * and loads the export view through the navigation message. It then writes the workbook, and
 * finally saves and reapplies settings with a site chosen. Errors are caught and stored under
 * "error" or "applied error" instead of being thrown, so the assertions can show their text.
 */
using System;
using System.IO;
using System.Linq;
using CyriRel.Tests.Core;
using CyriRel.Tests.UI;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Model;
using Sytebex.ImportExport;
using Sytebex.Shell;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View.ImportExport;
using Sytebex.Shell.ViewModel;
using Xunit;

namespace CyriRel.Tests.Shell
{
    /// <summary>
    /// The custom data export job: the project of the report tests opened in the shell, the view
    /// loading its choices when the import/export navigation opens it, and the export run as its
    /// button runs it, with the view model's default choices (time across, every meter, all bills).
    /// </summary>
    [Collection("Shell.Views")]
    public class CustomDataExportTests : IClassFixture<ProgramDomain>
    {
        /// <summary>
        /// This one domain is shared by every test in the class, so state passes between runs only
        /// through the data each test sets first.
        /// </summary>
        private readonly ProgramDomain domain;

        public CustomDataExportTests(ProgramDomain domain)
        {
            this.domain = domain;
        }

        [Fact]
        public void Export_WithTheDefaultChoices_WritesTheMeterAndItsActualMonthsIntoTheWorkbook()
        {
            // A fresh folder for each run keeps the two tests from reusing each other's project
            // file.
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));

            domain.Run(Export);

            Assert.Null(domain.GetData<string>("error"));
            // The view loaded the project's choices: its reporting years are the bills' year.
            Assert.Equal(new[] { 2023 }, domain.GetData<int[]>("years"));
            Assert.Equal(StepStatus.Success, domain.GetData<StepStatus>("status"));
            // The workbook's sheet is tab separated; the Actual row holds the bills, 1010 to 1120 kWh.
            var actual = domain.GetData<string[]>("workbook").Select(x => x.Split('\t'))
                .Single(x => x.Contains("Main Meter") && x.Contains("Actual"));
            // The Actual row should end with twelve monthly values, 1010 to 1120, then their sum
            // and 12. The sum is 12 × 1000 + 10 × 78 = 12780.
            Assert.Equal(Enumerable.Range(1, 12).Select(m => (1000 + 10 * m).ToString()).Concat(new[] { "12780", "12" }),
                actual.Skip(actual.Length - 14));
        }

        [Fact]
        public void SettingsSavedWithASiteChosen_AreAppliedAgain_WithThatSite()
        {
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));

            domain.Run(Export);

            Assert.Null(domain.GetData<string>("error"));
            Assert.Null(domain.GetData<string>("applied error"));
            // The settings applied again should select exactly the site ids stored before saving.
            Assert.Equal(domain.GetData<long[]>("site"), domain.GetData<long[]>("applied"));
        }

        private static void Export()
        {
            var domain = AppDomain.CurrentDomain;
            var folder = (string)domain.GetData("folder");
            try
            {
                // Only the project file written into the folder is needed here; the returned
                // object is disposed at once.
                ReportJobTests.MakeProject(folder).Dispose();
                new ApplicationLauncher().Launch();
                var mainWindow = new MainWindowViewModel();
                // The project file name must match the one MakeProject writes into the same
                // folder.
                Messages.Request.OpenProject.Send(new OpenProjectMessage { PathToFile = Path.Combine(folder, "Project.CyriRel") });

                using (var view = new CustomDataExportView())
                {
                    // The navigation message is sent after the view exists, so the view loads its
                    // choices before the years are read on the next line.
                    Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.CustomDataExport);
                    domain.SetData("years", view.ViewModel.AvailableReportYears?.ToArray());
                    var file = Path.Combine(folder, "export.xlsx");
                    var step = new ImportExportStep();
                    view.ViewModel.ExportToExcel(file, step);
                    domain.SetData("status", step.Status);
                    domain.SetData("workbook", File.ReadAllLines(file));

                    // The site chosen, the choices saved as settings, and those settings applied.
                    try
                    {
                        // Single requires the project to hold exactly one site.
                        var site = new[] { Application.DataReader.GetAllSites().Single().Id };
                        domain.SetData("site", site);
                        view.ViewModel.SelectedLevel = Level.Site;
                        view.ViewModel.SelectedProjectItemIds.AddRange(site);
                        view.ViewModel.LoadProjectItems();
                        view.ViewModel.SaveSettings("Site");
                        view.ViewModel.LoadAllSavedSettings();
                        // Single expects exactly one saved setting named "Site".
                        view.ViewModel.ApplySavedSettings(view.ViewModel.AllSavedSettings.Single(x => x.Name == "Site"));
                        domain.SetData("applied", view.ViewModel.SelectedProjectItemIds.ToArray());
                    }
                    catch (Exception e)
                    {
                        domain.SetData("applied error", e.GetType().Name + ": " + e.Message);
                    }
                }
                // Keeps the main window view model reachable until this point, after the export
                // and settings steps have used the shell.
                GC.KeepAlive(mainWindow);
            }
            catch (Exception e)
            {
                domain.SetData("error", e.ToString());
            }
            finally
            {
                // Closes the project whether or not the steps before it failed.
                Messages.Request.CloseProject.Send(new CallbackMessage());
            }
        }
    }
}
