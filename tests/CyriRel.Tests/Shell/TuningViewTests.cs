using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CyriRel.Tests.Core;
using CyriRel.Tests.Programs;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Sytebex.BusinessLogic;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Data.Services;
using Sytebex.Shell;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;
using Sytebex.UI.Charts.ConcreteCharts;
using Xunit;
using Application = Sytebex.Shell.Application;

namespace CyriRel.Tests.Shell
{
    /// <summary>
    /// The tuning editor's auto-tune and the weather editor's month chart on an open shell
    /// project whose site has two years of weather and whose meter's bills are made from
    /// 25 kWh a day plus 4 kWh per °F heating degree day under 62 °F. The project runs under
    /// the pre- and post-retrofit baseline method and its site has no typical year. Then the
    /// modification editor's modifiers of a tuning with two variable terms, and the scenario page
    /// of a meter with one bill under the pre-retrofit method.
    /// </summary>
    [Collection("Shell.Views")]
    public class TuningViewTests : IClassFixture<ProgramDomain>
    {
        private readonly ProgramDomain domain;

        public TuningViewTests(ProgramDomain domain)
        {
            this.domain = domain;
            if (domain.GetData<string>("error") == null && domain.GetData<double[]>("coefficients") == null)
                domain.Run(TuneAndChart);
            var error = domain.GetData<string>("error");
            Assert.True(error == null, error);
        }

        // Every day of a month has the same mean temperature (°C), 2 to 26 °C over the year.
        private static double Mean(DateTime day) => 12 - 14 * Math.Cos(2 * Math.PI * (day.Month - 1) / 12);

        private static double Usage(DateTime start, DateTime end) =>
            Enumerable.Range(0, (end - start).Days + 1).Sum(d => 25 + 4 * Math.Max(62 - (Mean(start.AddDays(d)) * 1.8 + 32), 0));

        [Fact]
        public void AutoTune_ThenSave_StoresTheFormulaOfTheBills_AndTheRecalculatedBaselineFollowsIt()
        {
            // The base load, the heating coefficient and its balance point (°F).
            Assert.Equal(new double[] { 25, 4, 62 }, domain.GetData<double[]>("coefficients").Select(x => Math.Round(x, 6)));
            var baseline = domain.GetData<double[][]>("baseline");
            Assert.Equal(12, baseline.Length);
            foreach (var bill in baseline)
                Assert.Equal(Usage(new DateTime((long)bill[0]), new DateTime((long)bill[1])), bill[2], 6);
        }

        [Fact]
        public void TuningChart_ClickedOnTheTunedLineBetweenPoints_LeavesEveryBillsInclusionAsItWas()
        {
            var lineClick = domain.GetData<string[]>("lineClick");
            Assert.Equal(lineClick[0], lineClick[1]);
        }

        [Fact]
        public void WeatherChart_OfAPickedMonth_HoldsThatMonthsHighsAndLowsAlone()
        {
            // February 2022 picked after January: its 28 highs and lows (°F), mean ± 3 °C.
            var series = domain.GetData<string[]>("weatherSeries");
            var february = (Mean(new DateTime(2022, 2, 1)) * 1.8 + 32);
            Assert.Equal(new[] { "Hi 28 " + Math.Round(february + 5.4, 6), "Lo 28 " + Math.Round(february - 5.4, 6) }, series);
        }

        [Fact]
        public void ModifierGrid_OfATuningWithTwoVariableTerms_ShowsEachVariablesSavedPercent()
        {
            Assert.Equal(new[] { "Baseload % 0", "Production % 5", "Shifts % 7" }, domain.GetData<string[]>("modifiers"));
        }

        [Fact]
        public void ScenarioChart_OfAMeterWithOneBill_CumulativeAgainstAVariable_IsDrawn()
        {
            // The variable's axis (its abbreviation is empty) and the series shown; the cumulative
            // window of a single bill is empty, so they hold no points.
            Assert.Equal(new[] { "(Production)", "Baseline-SimActual", "Actual", "SimActual", "Baseline" }, domain.GetData<string[]>("cumulativeVariableChart"));
        }

        [Fact]
        public void RunWithProgress_OfAnActionThatThrows_ThrowsItsFailureToTheCaller()
        {
            domain.Run(RunFailingAction);
            Assert.Equal("InvalidOperationException: No fit", domain.GetData<string>("progressFailure"));
        }

        /// <summary>
        /// The action run under the progress form as the Auto Tune button runs the fit, failing.
        /// </summary>
        private static void RunFailingAction()
        {
            var domain = AppDomain.CurrentDomain;
            using (new ModalBoxCloser())
            using (var host = new Form())
            {
                host.Show();
                try
                {
                    ViewUtils.RunWithProgress("Auto tune in progress", (progress, token, parameters) => throw new InvalidOperationException("No fit"),
                        new Dictionary<string, object> { { "OverrideBillInclude", false } }, host);
                    domain.SetData("progressFailure", "returned");
                }
                catch (Exception e)
                {
                    domain.SetData("progressFailure", e.GetType().Name + ": " + e.Message);
                }
            }
        }

        [Fact]
        public void RunWithProgress_OfAnActionThatEndsAtOnce_ClosesItsFormItself()
        {
            domain.Run(RunEmptyAction);
            Assert.Equal(0, domain.GetData<int>("progressFormsClosedByHand"));
        }

        /// <summary>
        /// The progress form of an action that ends before the form is shown, run as the Auto Tune
        /// button runs the fit; a form left open is closed by the box closer. The owner hands out
        /// its handle only once the action has ended.
        /// </summary>
        private static void RunEmptyAction()
        {
            using (var boxes = new ModalBoxCloser())
            using (var ended = new ManualResetEventSlim())
            using (var host = new Form())
            {
                host.Show();
                ViewUtils.RunWithProgress("Auto tune in progress", (progress, token, parameters) => ended.Set(),
                    new Dictionary<string, object> { { "OverrideBillInclude", false } }, new LateOwner(host, ended));
                AppDomain.CurrentDomain.SetData("progressFormsClosedByHand", boxes.Captions.Count);
            }
        }

        private class LateOwner : IWin32Window
        {
            private readonly Form form;
            private readonly ManualResetEventSlim ended;
            public LateOwner(Form form, ManualResetEventSlim ended) { this.form = form; this.ended = ended; }

            public IntPtr Handle
            {
                get
                {
                    ended.Wait(5000);
                    Thread.Sleep(200);
                    return form.Handle;
                }
            }
        }

        private static void TuneAndChart()
        {
            var domain = AppDomain.CurrentDomain;
            RibbonForm host = null;
            try
            {
                new ApplicationLauncher().Launch();
                var mainWindow = new MainWindowViewModel();
                host = new RibbonForm { Width = 1280, Height = 900 };
                Application.WinFormsContainer.MainForm = host;
                host.Show();
                Messages.Request.CreateNewProject.Send(null);
                var project = Application.DataReader.GetProjectInfo();
                var site = Application.DataReader.GetAllSites().Single();
                var settings = Application.DataServices.GetCurrectProjectSettings();
                settings.BaselineMethod = BaselineMethod.PreAndPostRetrofit;
                ShellViewsTests.Save(settings);
                CacheManager.RefreshProjectSettingsCache();

                // Two years of daily temperatures (stored in °C), the site's weather.
                var weather = (Weather)new WeatherRecord().GetNewDomainObject(typeof(Project), project.Id, null);
                for (var day = new DateTime(2022, 1, 1); day.Year <= 2023; day = day.AddDays(1))
                    weather.WeatherDays[day] = new WeatherDay { Weather = weather, Date = day, HighTemperature = Mean(day) + 3, LowTemperature = Mean(day) - 3 };
                Application.DataEditor.SendJobsToServer(new List<IJob> { new WeatherSaveJob(weather, true, PriorityType.High) });
                site = Application.DataReader.GetSiteById(site.Id);
                site.Weather = weather;
                ShellViewsTests.Save(site);
                var meterId = ShellViewsTests.MakeMeter(Application.DataReader.GetAllAreas().Single().Id, meter =>
                {
                    meter.TuningStartBillNumber = 1;
                    meter.TuningNumberOfBills = 12;
                }, Usage);

                // The baseline tuning page as the meter editor shows it, its Auto Tune button
                // answered No (keep the bills chosen) and the tuning saved as on leaving the page.
                var view = new TuningView { Dock = DockStyle.Fill };
                var editor = new TuningEditorViewModel(view, TuningType.PreRetrofit);
                view.EditorViewModel = editor;
                host.Controls.Add(view);
                editor.MeterId = meterId;
                ShellViewsTests.DoEvents();
                editor.TuningViewModel.AutoTune(new NoProgress(), CancellationToken.None, new Dictionary<string, object> { { "OverrideBillInclude", false } });
                editor.TuningViewModel.SetAutoResult();
                editor.Save();
                var manager = (AsynchronousJobManager)Application.DataServices.AsynchronousJobManager;
                for (var i = 0; i < 1000 && manager.GetJobs().Count > 0; i++)
                    ShellViewsTests.DoEvents();

                var members = Application.DataReader.GetTunings(meterId, TuningType.PreRetrofit).Single(x => x.TouType == TouType.Consumption).TuningEquationMembers;
                var heating = members.Single(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating);
                domain.SetData("coefficients", new[]
                {
                    members.Single(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Baseload).RegressionCoefficient,
                    heating.RegressionCoefficient, UnitConversionHelpers.ConvertToDisplay(heating.BalancePoint, CacheManager.ProjectSettings.TemperatureUnit),
                });
                var kWh = Application.DataReader.GetMeterById(meterId).MeterTouTypes[TouType.Consumption].DisplayUnit;
                domain.SetData("baseline", Application.DataReader.GetCalculatedBills(meterId, ScenarioType.Baseline)
                    .Select(x => new[] { x.StartDate.Ticks, x.EndDate.Ticks, (x.GetUsage(TouType.Consumption, TouPeriod.SumMax) ?? -1).ConvertTo(kWh) }).ToArray());

                // The tuning chart clicked on its tuned series' line between two points, so the
                // chart selects the series with no point.
                var tuningChart = ((TuningChart)view.Controls.Find("_tuningChart", true).Single()).Chart;
                Func<string> included = () => string.Join(",", editor.TuningViewModel.TuningGridItems.Select(x => x.IsIncluded));
                var includedBefore = included();
                try
                {
                    var actual = tuningChart.Series.Cast<Series>().Single(x => x.Tag is TuningSeriesKind && (TuningSeriesKind)x.Tag == TuningSeriesKind.Actual);
                    ((HotTrackEventHandler)typeof(ChartControl).GetField("ObjectSelected", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tuningChart))
                        (tuningChart, new HotTrackEventArgs(actual, null, tuningChart.CalcHitInfo(100, 100)));
                    domain.SetData("lineClick", new[] { includedBefore, included() });
                }
                catch (Exception e)
                {
                    domain.SetData("lineClick", new[] { includedBefore, e.ToString() });
                }

                // The weather editor opened on the weather, its second month row picked.
                var weatherView = new WeatherView { EditorType = EditorNavigationState.Weather, Dock = DockStyle.Fill };
                host.Controls.Add(weatherView);
                weatherView.BringToFront();
                weatherView.ViewModel.CanCreateNewRecords = true;
                var change = new EditorChangeMessage { EntityType = typeof(Weather), EntityId = weather.Id, ParentEntityType = typeof(Project), ParentEntityId = project.Id };
                weatherView.ViewModel.WeatherRecordViewModel.EditorChangeTask(change);
                weatherView.EditorChangeTask(change);
                ShellViewsTests.DoEvents();
                weatherView.ViewModel.ChartMonth = 1;
                domain.SetData("weatherSeries", weatherView.ViewModel.ChartHistoryData.DataSeries
                    .Select(x => x.Name + " " + x.DataPoints.Count + " " + string.Join(",", x.DataPoints.Select(p => Math.Round((double)p.Y, 6)).Distinct())).ToArray());

                // Two variables of the project, calculated, then both terms of the meter's
                // post-retrofit usage tuning (a variable's calculation drops the terms using it), and
                // a modification of the meter holding 5 % for the first and 7 % for the second: the
                // modification editor opened on it shows its modifier grid.
                var variables = new[] { "Production", "Shifts" }.Select(name =>
                {
                    var definition = (VariableDefinition)new VariableDefinitionRecord().GetNewDomainObject(typeof(Project), project.Id, null);
                    definition.Name = name;
                    ShellViewsTests.Save(definition);
                    var variable = (Variable)new VariableRecord().GetNewDomainObject(typeof(Project), project.Id, definition.Id);
                    ShellViewsTests.Save(variable);
                    return variable;
                }).ToList();
                for (var i = 0; i < 1000 && manager.GetJobs().Count > 0; i++)
                    ShellViewsTests.DoEvents();
                var tuning = Application.DataReader.GetTunings(meterId, TuningType.PostRetrofit).Single(x => x.TouType == TouType.Consumption);
                foreach (var variable in variables)
                    ShellViewsTests.Save(new TuningEquationMember { Tuning = tuning, TuningEquationMemberKind = TuningEquationMemberKind.Variable, Variable = variable });
                var modification = Application.DataEditor.CreateAndSaveModificationEntity(meterId, "Shutdown", "", ModificationKind.ManualDirect, TuningType.PostRetrofit, true, true, 0, 0);
                for (var i = 0; i < 2; i++)
                    ShellViewsTests.Save(new ModificationModifierMember { Modification = modification, ModificationModifierKind = ModifierKind.Variable, TouType = TouType.Consumption, TouPeriod = tuning.TouPeriod, Variable = variables[i], Value = 5 + 2 * i });
                var modificationView = new ModificationView { EditorType = EditorNavigationState.Modification, ViewModel = new ModificationViewModel(), Dock = DockStyle.Fill };
                host.Controls.Add(modificationView);
                modificationView.BringToFront();
                modificationView.EditorChangeTask(new EditorChangeMessage { EntityType = typeof(Modification), EntityId = modification.Id, ParentEntityType = typeof(Meter), ParentEntityId = meterId });
                ShellViewsTests.DoEvents();
                var modifiers = (GridView)((GridControl)modificationView.Controls.Find("gridModifiers", true).Single()).MainView;
                var modifierColumn = modifiers.Columns.Single(x => x.Tag is ModificationModifierColumn);
                domain.SetData("modifiers", Enumerable.Range(0, modifiers.RowCount)
                    .Select(h => modifiers.GetRowCellDisplayText(h, "Name") + " " + modifiers.GetRowCellDisplayText(h, modifierColumn)).ToArray());

                // Under the pre-retrofit baseline method, a meter with its first bill alone,
                // recalculated: the meter editor's scenario page, cumulative, charted against the
                // first variable.
                settings.BaselineMethod = BaselineMethod.PreRetrofit;
                ShellViewsTests.Save(settings);
                CacheManager.RefreshProjectSettingsCache();
                var areaId = Application.DataReader.GetAllAreas().Single().Id;
                var oneBillMeterId = ShellViewsTests.MakeMeter(areaId, meter => { }, billCount: 1);
                Application.DataEditor.RecalculateMeters(new List<Meter> { Application.DataReader.GetMeterById(oneBillMeterId) });
                var meterView = new MeterView { EditorType = EditorNavigationState.Meter, Dock = DockStyle.Fill };
                host.Controls.Add(meterView);
                meterView.BringToFront();
                var meterChange = new EditorChangeMessage { EntityType = typeof(Meter), EntityId = oneBillMeterId, ParentEntityType = typeof(Area), ParentEntityId = areaId };
                meterView.meterViewModel.MeterRecordViewModel.EditorChangeTask(meterChange);
                meterView.EditorChangeTask(meterChange);
                var pages = (XtraTabControl)meterView.Controls.Find("xtraTabControlMeter", true).Single();
                pages.SelectedTabPage = pages.TabPages.Single(x => x.Name == "xtraTabPageScenarioInspection");
                ShellViewsTests.DoEvents();
                var scenarioView = meterView.Controls.Find("_scenarioEditor", true).Single();
                ((CheckEdit)scenarioView.Controls.Find("_cusum", true).Single()).Checked = true;
                var axisType = (LookUpEdit)scenarioView.Controls.Find("_axisType", true).Single();
                try
                {
                    axisType.EditValue = axisType.Properties.GetKeyValueByDisplayText("Production");
                    ShellViewsTests.DoEvents();
                    var chart = ((ScenarioChart)scenarioView.Controls.Find("_scenarioChart", true).Single()).Chart;
                    domain.SetData("cumulativeVariableChart", new[] { ((XYDiagram)chart.Diagram).AxisX.Title.Text }.Concat(chart.Series.Select(x => x.Name)).ToArray());
                }
                catch (Exception e)
                {
                    domain.SetData("cumulativeVariableChart", new[] { e.Message });
                }
                GC.KeepAlive(mainWindow);
            }
            catch (Exception e)
            {
                domain.SetData("error", e.ToString());
            }
            finally
            {
                Messages.Request.CloseProject.Send(new CallbackMessage());
                host?.Dispose();
            }
        }

        private class NoProgress : IProgress
        {
            public event EventHandler<ProgressEventArgs> ProgressChanged;
            public void SetProgress(double value) { }
            public void Cancel() { }
        }
    }
}
