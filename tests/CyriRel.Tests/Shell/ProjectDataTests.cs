using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyriRel.Tests.Core;
using CyriRel.Tests.Programs;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Data.Services;
using Sytebex.ImportExport.Bills.Import;
using Sytebex.Shell;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Observable;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View;
using Sytebex.Shell.View.ImportExport;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.Delegation;
using Xunit;
using static CyriRel.Tests.UI.MeterSelectorTests;
using Application = Sytebex.Shell.Application;

namespace CyriRel.Tests.Shell
{
    /// <summary>
    /// The project's data as a user keeps it through the shell, behind the licence check: an
    /// electricity meter and a water meter (with demand) exported by the Export MT1 page and
    /// imported by the Import MT1 page into a new project; there, in the project tree of the left
    /// pane (its keys answered by TreeListContextMenu, every box answered Yes), a meter with a
    /// variable copied into its area, the project saved and opened again, a meter's variable copied
    /// and pasted on the meter (not offered) and on the area, the area deleted and
    /// the project saved, and in the weather tree a weather record copied into the project, then its
    /// station imported again by the Import Weather page.
    /// </summary>
    [Collection("Shell.Views")]
    public class ProjectDataTests : IClassFixture<ProgramDomain>
    {
        private readonly ProgramDomain domain;

        public ProjectDataTests(ProgramDomain domain)
        {
            this.domain = domain;
            if (domain.GetData<string>("folder") != null)
                return;
            domain.SetData("folder", domain.Folder);
            domain.Run(KeepProjectData);
        }

        private void AssertDone(string part) => Assert.True(domain.GetData<string>(part) == null, domain.GetData<string>(part));

        [Fact]
        public void TwoMetersBills_ExportedToMt1_ReadBackEqualInANewProject()
        {
            AssertDone("import");
            // 24 bills of the electricity meter and 3 of the water meter, in database units.
            Assert.Equal(27, domain.GetData<string[]>("exported").Length);
            Assert.Equal(domain.GetData<string[]>("exported"), domain.GetData<string[]>("imported"));
        }

        [Fact]
        public void AWaterMeter_ExportedToMt1_IsImportedOnTheWaterUtility()
        {
            AssertDone("import");
            Assert.Equal(new[] { "New Meter: Electricity", "W-1: Water" }, domain.GetData<string[]>("utilities"));
        }

        [Fact]
        public void ACopiedMetersVariable_IsInTheFileAfterReopening()
        {
            AssertDone("copy");
            // The meter's variable and its copy's.
            Assert.Equal(2, domain.GetData<int>("meterVariables"));
        }

        [Fact]
        public void AnAreasVariable_CopiedAndPastedOnAnAreaTwice_GivesTwoCopiesUnderThatAreaAlone_AMetersVariableIsPastedNowhere()
        {
            AssertDone("variable");
            // A meter's variable pasted on the area makes nothing; the area's variable, pasted there twice, a copy
            // each time: its area / meter / site / project links (the area alone), then its node's parent.
            Assert.Equal(0, domain.GetData<int>("meterVariableCopies"));
            var copy = "Area " + domain.GetData<long>("areaId") + " / / / under Area";
            Assert.Equal(new[] { copy, copy }, domain.GetData<string[]>("variableCopies"));
        }

        [Fact]
        public void DeletingAnArea_ThroughTheTreesDelete_RemovesItsMetersFromTheFile()
        {
            AssertDone("delete");
            // The area held the project's three meters.
            Assert.Equal("0 meters, 0 areas", domain.GetData<string>("meters"));
        }

        [Fact]
        public void AWeatherRecord_CopiedAndPastedInTheWeatherTree_GivesASecondRecordWithTheSameDays_AndItsStationImportedAgainUpdatesTheOriginal()
        {
            AssertDone("weather");
            var weathers = domain.GetData<string[]>("weathers");
            Assert.Equal(2, weathers.Length);
            Assert.Equal(weathers[0], weathers[1]);
            Assert.StartsWith("2022-01-01 12 3,", weathers[0]);
            // 50 and 41 °F are 10 and 5 °C; the original's other days and the copy stay.
            Assert.Equal(new[] { "2022-01-01 10 5," + weathers[0].Substring(16), weathers[1] }, domain.GetData<string[]>("reimported"));
        }

        private static void KeepProjectData()
        {
            var domain = AppDomain.CurrentDomain;
            var path = Path.Combine((string)domain.GetData("folder"), "Project.CyriRel");
            var mt1 = Path.Combine((string)domain.GetData("folder"), "bills.mt1");
            new ApplicationLauncher().Launch();
            var mainWindow = new MainWindowViewModel();
            var host = new RibbonForm { Width = 1280, Height = 900 };
            Application.WinFormsContainer.MainForm = host;
            var tree = new TreeBundle { Dock = DockStyle.Left, Width = 300 };
            host.Controls.Add(tree);
            host.Show();
            using (new ModalBoxCloser(DialogResult.Yes))
            {
                Part("import", () =>
                {
                    Messages.Request.CreateNewProject.Send(null);
                    AuthManager.AuthenticateOnProjectOpen(host, Application.DataReader.GetProjectInfo().Name);
                    var areaId = Application.DataReader.GetAllAreas().Single().Id;
                    ShellViewsTests.MakeMeter(areaId, meter => { });
                    MakeWaterMeter(areaId);
                    domain.SetData("exported", Bills());
                    Page(host, new ExportMt1View(), ImpExpNavigationState.ExportMt1, "_buttonExport", mt1);
                    Messages.Request.CloseProject.Send(new CallbackMessage());

                    // The new project's import page reads the file; each meter found is kept as a new one.
                    Messages.Request.CreateNewProject.Send(null);
                    AuthManager.AuthenticateOnProjectOpen(host, Application.DataReader.GetProjectInfo().Name);
                    var import = Page(host, new ImportMt1View(), ImpExpNavigationState.ImportMt1, "_buttonRead", mt1);
                    foreach (var meter in (IList<ImportMeter>)Find<GridControl>(import, "gridMeters").DataSource)
                        meter.Action = ImportAction.New;
                    Find<SimpleButton>(import, "_buttonImport").PerformClick();
                    domain.SetData("imported", Bills());
                    domain.SetData("utilities", Application.DataReader.GetAllMeters().OrderBy(x => x.MeterNumber)
                        .Select(x => x.MeterNumber + ": " + Application.DataReader.GetFullyLoadedUtility(x.Utility.Id).Name).ToArray());
                });
                Part("copy", () =>
                {
                    var project = Application.DataReader.GetProjectInfo();
                    var meterId = Application.DataReader.GetAllMeters().First().Id;
                    var definition = (VariableDefinition)new VariableDefinitionRecord().GetNewDomainObject(typeof(Project), project.Id, null);
                    definition.Level = Level.Meter;
                    ShellViewsTests.Save(definition);
                    ShellViewsTests.Save(new VariableRecord().GetNewDomainObject(typeof(Meter), meterId, definition.Id));
                    // An area's variable, for the variable part.
                    var areaLevel = (VariableDefinition)new VariableDefinitionRecord().GetNewDomainObject(typeof(Project), project.Id, null);
                    areaLevel.Level = Level.Area;
                    ShellViewsTests.Save(areaLevel);
                    ShellViewsTests.Save(new VariableRecord().GetNewDomainObject(typeof(Area), Application.DataReader.GetAllAreas().Single().Id, areaLevel.Id));
                    Press(tree, x => x.ItemType == typeof(Meter) && x.ItemId == meterId, Keys.Control | Keys.C);
                    Press(tree, x => x.ItemType == typeof(Area), Keys.Control | Keys.V);
                    SaveAndWait(path);
                    Messages.Request.CloseProject.Send(new CallbackMessage());
                    Messages.Request.OpenProject.Send(new OpenProjectMessage { PathToFile = path });
                    AuthManager.AuthenticateOnProjectOpen(host, project.Name);
                    domain.SetData("meterVariables", Application.DataReader.GetAllVariables().Count(x => x.Meter != null));
                });
                Part("variable", () =>
                {
                    var before = Application.DataReader.GetAllVariables().Select(x => x.Id).ToList();
                    Press(tree, x => x.ItemType == typeof(Variable) && x.Parent.ItemType == typeof(Meter), Keys.Control | Keys.C);
                    Press(tree, x => x.ItemType == typeof(Area), Keys.Control | Keys.V);
                    domain.SetData("meterVariableCopies", Application.DataReader.GetAllVariables().Count(x => !before.Contains(x.Id)));
                    Press(tree, x => x.ItemType == typeof(Variable) && x.Parent.ItemType == typeof(Area), Keys.Control | Keys.C);
                    Press(tree, x => x.ItemType == typeof(Area), Keys.Control | Keys.V);
                    Press(tree, x => x.ItemType == typeof(Variable) && x.Parent.ItemType == typeof(Area), Keys.Control | Keys.C);
                    Press(tree, x => x.ItemType == typeof(Area), Keys.Control | Keys.V);
                    var list = Find<TreeList>(tree, "_treeBundleList");
                    IEnumerable<TreeItemWrapper> Under(TreeItemWrapper node) => node.Children.SelectMany(x => new[] { x }.Concat(Under(x)));
                    var nodes = Under((TreeItemWrapper)list.GetDataRecordByNode(list.Nodes[0])).ToList();
                    domain.SetData("areaId", Application.DataReader.GetAllAreas().Single().Id);
                    domain.SetData("variableCopies", Application.DataReader.GetAllVariables().Where(x => !before.Contains(x.Id)).Select(x =>
                        $"Area {x.Area?.Id} /{x.Meter?.Id} /{x.Site?.Id} /{x.Project?.Id} under "
                        + string.Join(",", nodes.Where(n => n.ItemType == typeof(Variable) && n.ItemId == x.Id).Select(n => n.Parent.ItemType.Name))).ToArray());
                });
                Part("delete", () =>
                {
                    Press(tree, x => x.ItemType == typeof(Area), Keys.Delete);
                    SaveAndWait(path);
                    using (var connection = ProjectFileTests.Open(path))
                        domain.SetData("meters", $"{ProjectFileTests.Scalar(connection, "select count(*) from Meter")} meters, {ProjectFileTests.Scalar(connection, "select count(*) from Area")} areas");
                });
                Part("weather", () =>
                {
                    var weather = (Weather)new WeatherRecord().GetNewDomainObject(typeof(Project), Application.DataReader.GetProjectInfo().Id, null);
                    for (var day = new DateTime(2022, 1, 1); day.Month == 1; day = day.AddDays(1))
                        weather.WeatherDays[day] = new WeatherDay { Weather = weather, Date = day, HighTemperature = 11 + day.Day, LowTemperature = 2 + day.Day };
                    Application.DataEditor.SendJobsToServer(new List<IJob> { new WeatherSaveJob(weather, true, PriorityType.High) });
                    tree.SetViewMode(ProjectTreeKind.WeatherItems);
                    Press(tree, x => x.ItemType == typeof(Weather), Keys.Control | Keys.C);
                    Press(tree, x => x.ItemType == typeof(Project), Keys.Control | Keys.V);
                    string[] Weathers() => Application.DataServices.GetAllWeathersOnly().Select(x => string.Join(",", Application.DataServices.GetWeatherDays(x.Id)
                        .OrderBy(d => d.Date).Select(d => $"{d.Date:yyyy-MM-dd} {d.HighTemperature:0.##} {d.LowTemperature:0.##}"))).ToArray();
                    domain.SetData("weathers", Weathers());
                    // The original's station read again by the Import Weather page (°F), kept as an update.
                    var hlt = Path.Combine((string)domain.GetData("folder"), "weather.hlt");
                    File.WriteAllText(hlt, "23234,Location,Station,2022,1,50,41");
                    Find<SimpleButton>(Page(host, new ImportWeatherView(), ImpExpNavigationState.ImportWeather, "_buttonRead", hlt), "_buttonImport").PerformClick();
                    domain.SetData("reimported", Weathers());
                });
            }
            Messages.Request.CloseProject.Send(new CallbackMessage());
            host.Dispose();
            GC.KeepAlive(mainWindow);
        }

        /// <summary>
        /// Runs a part of the job; its error, if any, is left as domain data under its name.
        /// </summary>
        internal static void Part(string name, Action part)
        {
            try
            {
                part();
            }
            catch (Exception e)
            {
                AppDomain.CurrentDomain.SetData(name, e.ToString());
            }
        }

        /// <summary>
        /// A water meter with three monthly bills of usage, demand and cost, saved as a new meter.
        /// </summary>
        private static void MakeWaterMeter(long areaId)
        {
            var meter = new Area { Id = areaId }.NewMeter(Application.DataReader.GetFullyLoadedUtility((long)UtilityType.Water), UnitSystem.Ip);
            meter.Name = meter.MeterNumber = "W-1";
            for (var month = 1; month <= 3; month++)
            {
                var bill = meter.NewBill();
                bill.StartDate = new DateTime(2022, month, 1);
                bill.EndDate = bill.StartDate.AddMonths(1).AddDays(-1);
                bill.PeriodMonth = ModelHelpers.NewPeriodMonth(bill.EndDate);
                bill.SetUsage(TouType.Consumption, TouPeriod.OnPeak, 20000.0 * month);
                bill.SetUsage(TouType.Demand, TouPeriod.OnPeak, 40.0 + month);
                bill.SetCost(TouType.Consumption, TouPeriod.OnPeak, 50m * month);
                bill.TotalCost = 50m * month;
                meter.Bills.Add(bill);
            }
            meter.FirstBillDate = meter.Bills[0].StartDate;
            Application.DataEditor.SendJobsToServer(new List<IJob> { new MeterSaveJob(meter, PriorityType.High) });
        }

        /// <summary>
        /// Each bill of the project's meters: its dates, usage and demand (database units) and costs.
        /// </summary>
        private static string[] Bills() => Application.DataReader.GetAllMeters().OrderBy(x => x.MeterNumber)
            .SelectMany(meter => Application.DataReader.GetBillsByMeterId(meter.Id).OrderBy(x => x.EndDate).Select(x =>
                $"{meter.MeterNumber} {x.StartDate:d}-{x.EndDate:d} {Math.Round(x.GetUsage(TouType.Consumption, TouPeriod.OnPeak) ?? 0, 3)} "
                + $"{Math.Round(x.GetUsage(TouType.Demand, TouPeriod.OnPeak) ?? 0, 3)} {x.GetCost(TouType.Consumption, TouPeriod.OnPeak)} {x.TotalCost}")).ToArray();

        /// <summary>
        /// An import/export page shown as the import/export navigation opens it, its file entered
        /// and its button clicked.
        /// </summary>
        private static T Page<T>(Form host, T view, ImpExpNavigationState state, string button, string file) where T : Control
        {
            view.Dock = DockStyle.Fill;
            host.Controls.Add(view);
            view.BringToFront();
            Messages.Request.ImpExpNavigationChange.Send(state);
            Find<ButtonEdit>(view, "_fileName").Text = file;
            Find<SimpleButton>(view, button).PerformClick();
            return view;
        }

        /// <summary>
        /// The node focused in the tree, then the keys pressed on it.
        /// </summary>
        internal static void Press(TreeBundle bundle, Func<TreeItemWrapper, bool> node, Keys keys)
        {
            var tree = Find<TreeList>(bundle, "_treeBundleList");
            tree.FocusedNode = tree.FindNode(x => node((TreeItemWrapper)tree.GetDataRecordByNode(x)));
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { new KeyEventArgs(keys) });
            ShellViewsTests.DoEvents();
        }

        internal static void SaveAndWait(string path)
        {
            var manager = (AsynchronousJobManager)Application.DataServices.AsynchronousJobManager;
            for (var i = 0; i < 1000 && manager.GetJobs().Count > 0; i++)
                ShellViewsTests.DoEvents();
            Messages.Request.SaveProject.Send(new SaveProjectMessage { PathToFile = path });
        }
    }
}
