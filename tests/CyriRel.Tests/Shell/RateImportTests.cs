/*
 * Tests the shell's Import Rates job end to end. The test method picks a fresh folder and a source
 * file path, stores the path as named data of the ProgramDomain fixture, and runs
 * ImportFromAnotherProject there. ImportFromAnotherProject builds and saves a source project
 * holding one rate group, then starts a second new project and clicks ImportRatesView's Read and
 * Import buttons. It hands its results back as strings under "read", "info", "imported" and
 * "rate", and any exception under "error". The project is closed in its finally block whether the
 * run fails or not.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CyriRel.Tests.Core;
using CyriRel.Tests.UI;
using DevExpress.XtraEditors;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.View.ImportExport;
using Sytebex.Shell.ViewModel;
using Xunit;
using Application = Sytebex.Shell.Application;

namespace CyriRel.Tests.Shell
{
    /// <summary>
    /// The shell's Import Rates job: the rate groups of another project file are read, then copied
    /// with their rates and items into the open project, by ImportRatesView's Read and Import buttons.
    /// </summary>
    [Collection("Shell.ProjectCommands")]
    public class RateImportTests : IClassFixture<ProgramDomain>
    {
        private readonly ProgramDomain domain;

        public RateImportTests(ProgramDomain domain)
        {
            this.domain = domain;
        }

        [Fact]
        public void ImportRates_CopiesTheRateGroupOfAnotherProjectFile_WithItsRateAndItems()
        {
            // Each run gets its own folder named by a new Guid, so the source file never meets one
            // left behind by another test or run.
            var folder = Path.Combine(domain.Folder, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            domain.SetData("path", Path.Combine(folder, "Source.CyriRel"));

            // The steps run through the fixture and return results only through its named data,
            // which the assertions below read.
            domain.Run(ImportFromAnotherProject);

            // This is checked first so that a failure inside the run shows its full exception text
            // rather than a later value mismatch.
            Assert.Null(domain.GetData<string>("error"));
            Assert.Equal("Tariff A", domain.GetData<string>("read"));
            Assert.Equal("1 rate group(s) found." + Environment.NewLine + "1 rate group(s) imported.", domain.GetData<string>("info"));
            Assert.Equal("Tariff A", domain.GetData<string>("imported"));
            // The fields are joined by "|": the name, then 0.12 and 15 as set on the source rate,
            // then "Summer", its one consumption item.
            Assert.Equal("Flat|0.12|15|Summer", domain.GetData<string>("rate"));
        }

        private static void ImportFromAnotherProject()
        {
            var domain = AppDomain.CurrentDomain;
            var path = (string)domain.GetData("path");
            // GC.KeepAlive in the finally block holds this object until the end, so it is not
            // collected while the project messages are sent.
            var mainWindow = new MainWindowViewModel();
            try
            {
                // The source project: a rate group holding a rate with a usage price, a monthly
                // charge and a consumption item, saved to its file as the shell's editors save them.
                Messages.Request.CreateNewProject.Send(null);
                var rateGroup = Application.DataEditor.CreateAndSaveRateGroupEntity(Application.DataReader.GetProjectInfo().Id, "Tariff A");
                var rate = new Rate
                {
                    Name = "Flat",
                    RateGroup = rateGroup,
                    EffectiveDate = new DateTime(2023, 1, 1),
                    EffectiveTo = new DateTime(2023, 12, 31),
                    UsageRate = 0.12,
                    UsageUnit = new Unit { Id = (long)CommonUnitId.KJ },
                    DemandUnit = new Unit { Id = (long)CommonUnitId.W },
                    MonthlyCharge = 15,
                    Season1Active = true
                };
                // The rate goes out in one job batch and its consumption item in a later one; the
                // item refers to the rate object itself.
                Application.DataEditor.SendJobsToServer(new List<IJob> { new SaveUpdateJob(rate, PriorityType.High) });
                Application.DataEditor.SendJobsToServer(new List<IJob>
                {
                    new SaveJob(new RateConsumptionItem { Name = "Summer", Rate = rate, EffectiveFrom = rate.EffectiveDate, EffectiveTo = rate.EffectiveTo }, PriorityType.High)
                });
                // Saving writes the source project to path, the same file the view reads after
                // this project is closed.
                Messages.Request.SaveProject.Send(new SaveProjectMessage { PathToFile = path });
                Messages.Request.CloseProject.Send(new CallbackMessage());

                // The open project is another new one; the view reads the file, lists its rate
                // groups checked, and imports them.
                Messages.Request.CreateNewProject.Send(null);
                var view = new ImportRatesView();
                // The Read button reads from the path typed into this file box.
                MeterSelectorTests.Find<ButtonEdit>(view, "_fileName").Text = path;
                MeterSelectorTests.Find<SimpleButton>(view, "_buttonRead").PerformClick();
                domain.SetData("read", string.Join(",", MeterSelectorTests.Find<CheckedListBoxControl>(view, "_rateGroups").CheckedItems.Cast<RateGroup>().Select(x => x.Name)));
                MeterSelectorTests.Find<SimpleButton>(view, "_buttonImport").PerformClick();
                domain.SetData("info", MeterSelectorTests.Find<MemoEdit>(view, "_info").Text);

                // Single below throws, and the run ends in "error", unless exactly one group
                // holding exactly one rate is found.
                var imported = Application.DataReader.GetAllRateGroups();
                domain.SetData("imported", string.Join(",", imported.Select(x => x.Name)));
                var copy = Application.DataReader.GetRateById(imported.Single().Rates.Single().Id);
                domain.SetData("rate", string.Join("|", copy.Name, copy.UsageRate, copy.MonthlyCharge,
                    string.Join(",", copy.RateConsumptionItems.Select(x => x.Name))));
            }
            catch (Exception ex)
            {
                domain.SetData("error", ex.ToString());
            }
            finally
            {
                // Closing here leaves no project open for the next test, on success or failure.
                Messages.Request.CloseProject.Send(new CallbackMessage());
                GC.KeepAlive(mainWindow);
            }
        }
    }
}
