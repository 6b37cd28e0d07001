using System;
using System.IO;
using System.Linq;
using CyriRel.Tests.Core;
using Sytebex.Data.Database;
using Sytebex.Data.ImportExport;
using Sytebex.ImportExport.Bills.Export.Csv;
using Sytebex.Shell;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Properties;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel;
using Xunit;
using Application = Sytebex.Shell.Application;

namespace CyriRel.Tests.Shell
{
    /// <summary>
    /// The Manage Templates page's job: a template made, edited and saved through the view models as
    /// TemplateManagerView drives them is kept in the import/export settings, and the CSV export of
    /// the open project lays its file out by it.
    /// </summary>
    [Collection("Shell.Views")]
    public class TemplateManagerTests : IClassFixture<ProgramDomain>
    {
        private readonly ProgramDomain domain;

        public TemplateManagerTests(ProgramDomain domain)
        {
            this.domain = domain;
        }

        [Fact]
        public void AnExportTemplateSavedByTheManager_LaysOutTheCsvExportOfTheProject()
        {
            domain.SetData("path", Path.Combine(domain.Folder, "bills.csv"));

            domain.Run(SaveTemplateAndExport);

            Assert.Null(domain.GetData<string>("error"));
            Assert.Equal("Meter bills", domain.GetData<string>("stored"));
            Assert.True(domain.GetData<StepStatus>("status") == StepStatus.Success, domain.GetData<string>("info"));
            var lines = File.ReadAllLines(domain.GetData<string>("path"));
            Assert.Equal(25, lines.Length);
            Assert.Equal("Start;Cost", lines[0]);
            Assert.Contains("2022-03-01;103", lines);
        }

        private static void SaveTemplateAndExport()
        {
            var domain = AppDomain.CurrentDomain;
            var path = (string)domain.GetData("path");
            new ApplicationLauncher().Launch();
            var mainWindow = new MainWindowViewModel();
            try
            {
                Messages.Request.CreateNewProject.Send(null);
                ShellViewsTests.MakeMeter(Application.DataReader.GetAllAreas().Single().Id, meter => { });

                // As TemplateManagerView sets up its view model, then its Add button, the bound
                // editors, two rows entered in the mappings grid, the Up button and the Save button.
                var manager = new TemplateManagerViewModel { Settings = Application.ImportExportSettings, CurrentTemplateViewModel = new TemplateViewModel() };
                manager.Reset();
                manager.Add();
                var editor = manager.CurrentTemplateViewModel;
                editor.Name = "Meter bills";
                editor.Delimiter = ";";
                editor.FirstDataRow = 1;
                foreach (var (heading, field, format) in new[] { ("Cost", "TotalCost", null), ("Start", "StartDate", "yyyy-MM-dd") })
                {
                    var mapping = editor.Mappings.AddNew();
                    mapping.Heading = heading;
                    mapping.Field = editor.DatabaseFieldList.Single(x => x.Name == field);
                    mapping.Format = format;
                    editor.Mappings.EndNew(editor.Mappings.IndexOf(mapping));
                    editor.CurrentMapping = mapping;
                }
                editor.MoveCurrentMappingUp();
                manager.TrySaveCurrent();

                // The export page reads the stored templates; the export runs through the project's services.
                var template = new ImportExportSettings().TemplateList.Single(x => x.IsExport);
                domain.SetData("stored", template.Name);
                var export = new CsvExport { Path = path, Template = template, Meters = Application.DataReader.GetAllMeters().ToList() };
                var step = export.NewStep(CsvExportSteps.Export);
                ((IDataServices)Application.DatabaseController.Database).ImportExportServices.CsvExportServices.ProcessStep(export, step);
                domain.SetData("status", step.Status);
                domain.SetData("info", step.Info);
            }
            catch (Exception ex)
            {
                domain.SetData("error", ex.ToString());
            }
            finally
            {
                Messages.Request.CloseProject.Send(new CallbackMessage());
                GC.KeepAlive(mainWindow);
            }
        }
    }
}
