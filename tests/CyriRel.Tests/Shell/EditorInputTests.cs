/*
 * Builds one scenario in which text is typed into the shell's real editors, and checks the project
 * data the editors save. The constructor starts TypeIntoEditors through the ProgramDomain fixture
 * only if no earlier run recorded "done" or "error". Inside it, each Job stores its result in an
 * AppDomain data slot named after it, or its exception text under the name plus " error". Every
 * fact then reads one slot through Result, so one failed job fails only its own fact.
 * TypeIntoEditors creates the data, sets up the editors with Editor, and then runs the jobs in
 * order on that shared project. Open switches between items the way the project tree does.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CyriRel.Tests.Core;
using CyriRel.Tests.Programs;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View;
using Sytebex.Shell.ViewModel;
using Xunit;
using Application = Sytebex.Shell.Application;

namespace CyriRel.Tests.Shell
{
    /// <summary>
    /// What a user types into the editors reaches the project. The editors are made with the main
    /// form, before a project opens, and are handed their records and left as OCMainForm hands and
    /// leaves them: an editor change request, on which the open editor saves what it holds
    /// (BeforeEditorChangeTask) and the editor of the chosen item reads it (EditorChangeTask).
    /// </summary>
    [Collection("Shell.Views")]
    public class EditorInputTests : IClassFixture<ProgramDomain>
    {
        /// <summary>
        /// The fixture is shared by every fact of the class; its data slots carry the scenario's
        /// results.
        /// </summary>
        private readonly ProgramDomain domain;

        public EditorInputTests(ProgramDomain domain)
        {
            this.domain = domain;
            // The same path is set on every construction; the scenario saves the project there and
            // reopens it.
            domain.SetData("path", Path.Combine(domain.Folder, "input.CyriRel"));
            // xUnit builds this class once per fact, so the scenario runs only on the first
            // construction. A recorded error also stops a rerun.
            if (domain.GetData<string>("error") == null && domain.GetData<object>("done") == null)
                domain.Run(TypeIntoEditors);
            var error = domain.GetData<string>("error");
            // A failure outside the jobs fails every fact, with the stored exception text as the
            // message.
            Assert.True(error == null, error);
        }

        [Fact]
        public void BillsTypedIntoTheRegisterOfTwoMeters_AreSavedOnLeavingThePage_AndADuplicatePeriodEndIsRefused()
        {
            // The bills read back, then the caption of the box that refused the duplicate and the
            // error its Period End cell shows.
            Assert.Equal(new[] { "1 2024-01-31 110", "1 2024-02-29 120", "2 2024-01-31 210", "Validation Error", "'Period End' has to be unique." },
                Result<string[]>("bills"));
        }

        [Fact]
        public void ATouPeriodSwitchedOnAndAUnitChangedInTheMeterEditor_AreSaved()
        {
            // HasOffPeak followed by the unit symbol, as the touType job joins them with a space.
            Assert.Equal("True MWh", Result<string>("touType"));
        }

        [Fact]
        public void AnEditorHandedOneRecordThenAnother_ShowsTheSecondsName()
        {
            // The second record's name from each editor, in the order site, area, meter, weather,
            // definition.
            Assert.Equal(new[] { "Site B", "Area B", "Meter B", "Weather B", "Definition B" }, Result<string[]>("names"));
        }

        [Fact]
        public void APercentConditionedTypedIntoTheAreaHistory_IsStored()
        {
            Assert.Equal(new[] { 65d }, Result<double[]>("percentConditioned"));
        }

        [Fact]
        public void DailyRowsGeneratedForADefinition_EndOnTheLastReadingDate()
        {
            // Days 01 to 10, zero-padded, so sorting the strings, as the job does, gives date
            // order.
            Assert.Equal(Enumerable.Range(1, 10).Select(d => $"2024-01-{d:00}").ToArray(), Result<string[]>("generated"));
        }

        /// <summary>
        /// Static state shared by Editor, Open and the two message handlers: the host form, the
        /// editor now visible, and the save steps to run when it is left.
        /// </summary>
        private static RibbonForm host;
        private static Control shown;
        private static Action<EditorChangeMessage> leave;
        /// <summary>
        /// One hand-over action per entity type. Registering an editor again for a type replaces
        /// the earlier one.
        /// </summary>
        private static readonly Dictionary<Type, Action<EditorChangeMessage>> editors = new Dictionary<Type, Action<EditorChangeMessage>>();

        private static void TypeIntoEditors()
        {
            var domain = AppDomain.CurrentDomain;
            try
            {
                // Starts the application services before any view model or message is used.
                new ApplicationLauncher().Launch();
                var mainWindow = new MainWindowViewModel();
                host = new RibbonForm { Width = 1280, Height = 900 };
                // The ribbon form stands in for the main form and is shown, so the editors placed
                // on it become visible controls.
                Application.WinFormsContainer.MainForm = host;
                host.Show();
                // This closer lives through every job; the bills job counts its captions to find
                // the boxes the duplicate bill raised.
                using (var boxes = new ModalBoxCloser())
                {
                    Messages.Request.CreateNewProject.Send(null);
                    var project = Application.DataReader.GetProjectInfo();
                    // Single requires the new project to hold exactly one site and one area;
                    // otherwise it throws and the whole run records an error.
                    var siteA = Application.DataReader.GetAllSites().Single();
                    var areaA = Application.DataReader.GetAllAreas().Single();
                    var meters = new[] { Application.DataEditor.CreateAndSaveMeter(areaA.Id).ItemId, Application.DataEditor.CreateAndSaveMeter(areaA.Id).ItemId };
                    var siteB = (Site)new SiteRecord().GetNewDomainObject(typeof(Project), project.Id, null);
                    siteB.Name = "Site B";
                    ShellViewsTests.Save(siteB);
                    // Area B is given Site A as its parent, the same site as Area A.
                    var areaB = (Area)new AreaRecord().GetNewDomainObject(typeof(Site), siteA.Id, null);
                    areaB.Name = "Area B";
                    ShellViewsTests.Save(areaB);
                    // Bill totals as typed, not summed from the bill items.
                    foreach (var (id, name) in meters.Zip(new[] { "Meter A", "Meter B" }, (id, name) => (id, name)))
                    {
                        var meter = Application.DataReader.GetMeterById(id);
                        meter.Name = name;
                        meter.TotalType = BillTotalType.Manual;
                        ShellViewsTests.Save(meter);
                    }
                    var weathers = new[] { "Weather A", "Weather B" }.Select(name =>
                    {
                        var weather = (Weather)new WeatherRecord().GetNewDomainObject(typeof(Project), project.Id, null);
                        weather.Name = weather.LocationId = name;
                        // Weathers are saved as a high-priority job sent to the server, not
                        // through ShellViewsTests.Save.
                        Application.DataEditor.SendJobsToServer(new List<IJob> { new WeatherSaveJob(weather, true, PriorityType.High) });
                        return weather.Id;
                    }).ToList();
                    var definitions = new[] { "Definition A", "Definition B" }.Select(name =>
                    {
                        var definition = (VariableDefinition)new VariableDefinitionRecord().GetNewDomainObject(typeof(Project), project.Id, null);
                        definition.Name = name;
                        ShellViewsTests.Save(definition);
                        return definition.Id;
                    }).ToList();

                    // The editors are made with the main form; the project is saved, closed and
                    // opened again as the main form opens a project file.
                    var meterView = Editor(new MeterView { EditorType = EditorNavigationState.Meter }, typeof(Meter), (v, m) =>
                    {
                        // The record view model is handed the message before the view itself, in
                        // the same order for every editor.
                        v.meterViewModel.MeterRecordViewModel.EditorChangeTask(m);
                        v.EditorChangeTask(m);
                    }, v => new Action<EditorChangeMessage>[]
                    {
                        v.meterViewModel.MeterRecordViewModel.BeforeEditorChangeTask, v.meterViewModel.RateGroupsViewModel.BeforeEditorChangeTask, v.monthlyMinViewModel.BeforeEditorChangeTask,
                        v.monthlyMaxViewModel.BeforeEditorChangeTask, v.baselineEditorViewModel.BeforeEditorChangeTask, v.postRetrofitEditorViewModel.BeforeEditorChangeTask, v.year1tuningEditorViewModel.BeforeEditorChangeTask,
                    });
                    var siteView = Editor(new SiteView { EditorType = EditorNavigationState.Site }, typeof(Site), (v, m) =>
                    {
                        v.ViewModel.SiteRecordViewModel.EditorChangeTask(m);
                        v.EditorChangeTask(m);
                    }, v => new Action<EditorChangeMessage>[] { v.ViewModel.SiteRecordViewModel.BeforeEditorChangeTask });
                    var areaView = Editor(new AreaView { EditorType = EditorNavigationState.Area }, typeof(Area), (v, m) =>
                    {
                        v.ViewModel.AreaRecordViewModel.EditorChangeTask(m);
                        v.EditorChangeTask(m);
                    }, v => new Action<EditorChangeMessage>[] { v.ViewModel.AreaRecordViewModel.BeforeEditorChangeTask });
                    var weatherView = Editor(new WeatherView { EditorType = EditorNavigationState.Weather }, typeof(Weather), (v, m) =>
                    {
                        v.ViewModel.WeatherRecordViewModel.EditorChangeTask(m);
                        v.EditorChangeTask(m);
                    }, v => new Action<EditorChangeMessage>[] { v.ViewModel.WeatherRecordViewModel.BeforeEditorChangeTask });
                    var definitionView = Editor(new VariableDefinitionView { EditorType = EditorNavigationState.VariableDefinition }, typeof(VariableDefinition), (v, m) =>
                    {
                        v.VariableDefinitionViewModel.VariableDefinitionRecordViewModel.EditorChangeTask(m);
                        v.EditorChangeTask(m);
                    }, v => new Action<EditorChangeMessage>[] { v.VariableDefinitionViewModel.VariableDefinitionRecordViewModel.BeforeEditorChangeTask });
                    // The shown editor's save steps run before an editor change. Before the first
                    // Open, leave is null and nothing runs.
                    Messages.Validation.BeforeEditorChange.Register(host, m => leave?.Invoke(m));
                    // A message without an entity type is ignored; a type with no registered
                    // editor throws KeyNotFoundException, which a Job records.
                    Messages.Request.EditorChange.Register(host, m => { if (m.EntityType != null) editors[m.EntityType](m); });

                    // Save, close and open go through the same messages a project file uses, so
                    // the editors then work on the reopened project.
                    Messages.Request.SaveProject.Send(new SaveProjectMessage { PathToFile = (string)domain.GetData("path") });
                    Messages.Request.CloseProject.Send(new CallbackMessage());
                    var open = new OpenProjectMessage { PathToFile = (string)domain.GetData("path") };
                    Messages.Request.OpenProject.Send(open);
                    // A refused open throws with the stated reason, which the outer catch stores
                    // as the run's error.
                    if (!open.CallbackIsAllowed)
                        throw new InvalidOperationException("The project file did not open: " + open.CallbackReasonWhyNot);
                    // Authenticates with the project name read before the save and reopen.
                    AuthManager.AuthenticateOnProjectOpen(host, project.Name);

                    // Two bills typed for the first meter and one for the second, each saved as the
                    // bill register page is left; then a bill of the first meter typed with the
                    // Period End of the one before it.
                    var pages = (XtraTabControl)meterView.Controls.Find("xtraTabControlMeter", true).Single();
                    // Find with true searches nested controls as well; Single requires exactly one
                    // match, so a renamed control fails here.
                    var grid = (ColumnView)((GridControl)meterView.Controls.Find("gridControlBills", true).Single()).MainView;
                    // Opens the meter and goes to the bill register page, then adds one row per
                    // bill. Going back to the details page leaves the register page, which is when
                    // the bills are saved.
                    void TypeBills(long meterId, params (DateTime, decimal)[] bills)
                    {
                        Open(typeof(Meter), meterId);
                        pages.SelectedTabPage = pages.TabPages.Single(x => x.Name == "xtraTabPageBillRegister");
                        foreach (var (end, cost) in bills)
                        {
                            grid.AddNewRow();
                            grid.SetFocusedRowCellValue(grid.Columns["EndDate"], end);
                            grid.SetFocusedRowCellValue(grid.Columns["TotalCost"], cost);
                            grid.UpdateCurrentRow();
                        }
                        pages.SelectedTabPage = pages.TabPages.Single(x => x.Name == "xtraTabPageMeterDetails");
                        ShellViewsTests.DoEvents();
                    }
                    Job("bills", () =>
                    {
                        TypeBills(meters[0], (new DateTime(2024, 1, 31), 110), (new DateTime(2024, 2, 29), 120));
                        TypeBills(meters[1], (new DateTime(2024, 1, 31), 210));
                        // Only the captions added after this count come from the duplicate bill.
                        var shownBoxes = boxes.Captions.Count;
                        // This bill repeats the period end of meter 1's second bill, so it is
                        // expected to be refused.
                        TypeBills(meters[0], (new DateTime(2024, 2, 29), 130));
                        var error = new ErrorInfo();
                        ((IDXDataErrorInfo)grid.GetRow(grid.RowCount - 1)).GetPropertyError("EndDate", error);
                        var duplicate = boxes.Captions.Skip(shownBoxes).Concat(new[] { error.ErrorText });
                        // The refused row is deleted before moving on to the other meter.
                        grid.DeleteRow(grid.RowCount - 1);
                        Open(typeof(Meter), meters[1]);
                        // The index i numbers the meters from 1, so meter 1's first bill reads as
                        // "1", its end date and 110.
                        return meters.SelectMany((id, i) => Application.DataReader.GetBillsByMeterId(id).OrderBy(x => x.EndDate)
                            .Select(x => $"{i + 1} {x.EndDate:yyyy-MM-dd} {x.TotalCost}"))
                            .Concat(duplicate).ToArray();
                    });

                    // Off Peak ticked and another unit picked in the first meter's consumption
                    // editor, then the meter left.
                    Job("touType", () =>
                    {
                        Open(typeof(Meter), meters[0]);
                        // Finds the TOU type view bound to consumption among the views in the
                        // scrolling panel.
                        var consumption = meterView.Controls.Find("xtraScrollableControlTouType", true).Single().Controls.OfType<TouTypeView>()
                            .Single(x => x.BindedRecordViewModel.MeterTOUTypeRecord.TOUType == TouType.Consumption);
                        ((CheckEdit)consumption.Controls.Find("checkEditOffPeak", true).Single()).Toggle();
                        var units = (LookUpEdit)consumption.Controls.Find("lookUpEditUnits", true).Single();
                        // Selects the unit by its index in the view model's list; the index of MWh
                        // decides what is stored.
                        units.ItemIndex = consumption.BindedRecordViewModel.Units.ToList().FindIndex(x => x.Symbol == "MWh");
                        // Opening the other meter leaves this one, so its save steps run before
                        // the read-back.
                        Open(typeof(Meter), meters[1]);
                        var stored = Application.DataReader.GetMeterById(meters[0]).MeterTouTypes[TouType.Consumption];
                        return stored.HasOffPeak + " " + stored.DisplayUnit.Symbol;
                    });

                    // Each editor handed a record, then a second one.
                    Job("names", () =>
                    {
                        var names = new List<string>();
                        // Each editor with two record ids; the second name shown must replace the
                        // first.
                        foreach (var (view, type, a, b) in new (Control, Type, long, long)[]
                        {
                            (siteView, typeof(Site), siteA.Id, siteB.Id), (areaView, typeof(Area), areaA.Id, areaB.Id), (meterView, typeof(Meter), meters[0], meters[1]),
                            (weatherView, typeof(Weather), weathers[0], weathers[1]), (definitionView, typeof(VariableDefinition), definitions[0], definitions[1]),
                        })
                        {
                            Open(type, a);
                            Open(type, b);
                            // Reads the text of the _name control, which must show the second
                            // record's name and not the first.
                            names.Add(view.Controls.Find("_name", true).Single().Text);
                        }
                        return names.ToArray();
                    });

                    // A row typed into the first area's history, then the area left.
                    Job("percentConditioned", () =>
                    {
                        Open(typeof(Area), areaA.Id);
                        // Typing stays inside the grid's view; the row is committed with
                        // UpdateCurrentRow and saved by leaving the area.
                        var history = (ColumnView)((GridControl)areaView.Controls.Find("gridControlAreaHistory", true).Single()).MainView;
                        history.AddNewRow();
                        history.SetFocusedRowCellValue(history.Columns["EffectiveDate"], new DateTime(2024, 1, 1));
                        history.SetFocusedRowCellValue(history.Columns["PercentConditioned"], 65d);
                        history.UpdateCurrentRow();
                        // Opening a site leaves the area, which runs the area's save steps.
                        Open(typeof(Site), siteA.Id);
                        return Application.DataReader.GetAreaHistoryItemsByAreaId(areaA.Id).Select(x => x.PercentConditioned).ToArray();
                    });

                    // Daily rows generated for the first definition from 1 to 10 January 2024,
                    // then the definition left.
                    Job("generated", () =>
                    {
                        Open(typeof(VariableDefinition), definitions[0]);
                        ((DateEdit)definitionView.Controls.Find("_firstReadingDate", true).Single()).DateTime = new DateTime(2024, 1, 1);
                        ((DateEdit)definitionView.Controls.Find("_lastReadingDate", true).Single()).DateTime = new DateTime(2024, 1, 10);
                        ((SimpleButton)definitionView.Controls.Find("simpleButtonGenerateData", true).Single()).PerformClick();
                        // Opening the second definition leaves the first, and its save steps run
                        // before the rows are read.
                        Open(typeof(VariableDefinition), definitions[1]);
                        return Application.DataReader.GetVariableRegisterItemsByVariableDefinitionId(definitions[0])
                            .Select(x => x.EndDate.ToString("yyyy-MM-dd")).OrderBy(x => x).ToArray();
                    });
                }
                // Keeps the main window view model reachable until every job has run, so it cannot
                // be collected before then.
                GC.KeepAlive(mainWindow);
                // Marks success, so later constructions skip the scenario and only read its
                // results.
                domain.SetData("done", true);
            }
            catch (Exception e)
            {
                // The whole exception text is stored; each fact's constructor fails with it.
                domain.SetData("error", e.ToString());
            }
            finally
            {
                // Runs whether or not the scenario succeeded. host is null if launching failed
                // before the form was made.
                Messages.Request.CloseProject.Send(new CallbackMessage());
                host?.Dispose();
            }
        }

        /// <summary>
        /// An editor of the main form, hidden until an item of its kind is chosen: then the editor
        /// shown before is hidden, this one shown and handed the item's record, and its save steps
        /// are the ones run when it is left.
        /// </summary>
        private static TView Editor<TView>(TView view, Type entityType, Action<TView, EditorChangeMessage> hand, Func<TView, Action<EditorChangeMessage>[]> save) where TView : Control
        {
            // The editor fills the host and starts hidden; only the editor of the chosen item is
            // ever visible.
            view.Dock = DockStyle.Fill;
            view.Visible = false;
            host.Controls.Add(view);
            // Handing over an item hides the editor shown before, makes this one the shown editor,
            // and sets its save steps as leave.
            editors[entityType] = m =>
            {
                if (shown != null)
                    shown.Visible = false;
                shown = view;
                // save(view) is called each time the editor is left, so the save steps are read
                // from the view as it is then.
                leave = before => { foreach (var step in save(view)) step(before); };
                view.Visible = true;
                // Pending events run before the record is handed over, so the editor is already
                // visible when it receives it.
                ShellViewsTests.DoEvents();
                hand(view, m);
            };
            return view;
        }

        /// <summary>Runs a job of the test and keeps its result, or the error it ended in.</summary>
        private static void Job(string name, Func<object> job)
        {
            try
            {
                // Each result goes into its own slot, and an exception is stored under the name
                // plus " error", so the later jobs still run.
                AppDomain.CurrentDomain.SetData(name, job());
            }
            catch (Exception e)
            {
                AppDomain.CurrentDomain.SetData(name + " error", e.ToString());
            }
        }

        private T Result<T>(string name)
        {
            // Any recorded error fails the fact, with the exception text as the message, before
            // the value is read.
            var error = domain.GetData<string>(name + " error");
            Assert.True(error == null, error);
            return domain.GetData<T>(name);
        }

        /// <summary>The item chosen in the project tree: an editor change request for it.</summary>
        private static void Open(Type entityType, long id)
        {
            Messages.Request.EditorChange.Send(new EditorChangeMessage { EntityType = entityType, EntityId = id });
            // Lets pending events run, so the hand-over and the previous editor's save steps
            // finish before the caller continues.
            ShellViewsTests.DoEvents();
        }
    }
}
