using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CyriRel.Tests.Core;
using CyriRel.Tests.Programs;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTab;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View;
using Sytebex.Shell.View.ImportExport;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.Rates;
using Xunit;
using Application = Sytebex.Shell.Application;

namespace CyriRel.Tests.Shell
{
    /// <summary>
    /// A program domain points the process's local application data at its own folder, so the
    /// views open while no other domain runs.
    /// </summary>
    [CollectionDefinition("Shell.Views", DisableParallelization = true)]
    public class ShellViewsCollection
    {
    }

    /// <summary>
    /// Each screen of the shell opens on an open project as the main form opens it: the editors
    /// are bound and handed the editor change message of a record of the project, the meter
    /// editor shows each of its pages, the settings page is entered through the navigation change
    /// and the import/export views through the import/export navigation. The project is made and
    /// opened through the shell's messages and filled through its edit service and view models.
    /// Two screens stay out, both behind the licence check: HelpView reads the licence when it is
    /// made (the placeholder key refuses it), and ReportHolderView takes the main form as the
    /// OCMainForm, which is made only after the check.
    /// </summary>
    [Collection("Shell.Views")]
    public class ShellViewsTests : IClassFixture<ProgramDomain>
    {
        private readonly ProgramDomain domain;

        public ShellViewsTests(ProgramDomain domain)
        {
            this.domain = domain;
        }

        [Fact]
        public void EachEditorAndImportExportView_OpensOnAnOpenProject_WithoutAnError()
        {
            domain.SetData("path", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N") + ".CyriRel"));

            domain.Run(OpenEachView);

            var failures = domain.GetData<string[]>("failures");
            Assert.True(failures.Length == 0, string.Join(Environment.NewLine, failures));
            Assert.Equal(ExpectedViews, domain.GetData<string[]>("opened"));
            Assert.Equal(MeterPages.OrderBy(x => x), domain.GetData<string[]>("meterPages").OrderBy(x => x));
        }

        private static readonly string[] ExpectedViews =
        {
            "ProjectView", "SiteView", "AreaView", "MeterView", "VariableView", "VariableDefinitionView", "WeatherView",
            "ModificationView", "MeasureView", "RateGroupView", "RateView", "RateConsumptionItemView", "RateDemandItemView",
            "RatePowerFactorItemView", "RateMaxMinMonthlyItemView", "VariableChargeView", "SettingsView", "ApplicationSettingsView", "RecentView",
            "ImportMt1View", "ExportMt1View", "ImportCsvView", "ExportCsvView", "TemplateManagerView", "ImportWeatherView",
            "CustomDataExportView", "ImportRatesView",
        };

        private static readonly string[] MeterPages =
        {
            "xtraTabPageMeterDetails", "xtraTabPageBillRegister", "xtraTabPageBaselineTuning", "xtraTabPagePostRetrofitTuning",
            "xtraTabPageYear1Tuning", "xtraTabPageCompareTunings", "xtraTabPageScenarioInspection", "xtraTabPageSimactual",
            "xtraTabPageRatesAndCosts", "xtraTabPageMonthlyMinimumRates", "xtraTabPageMonthlyMaximumRates", "xtraTabPageCharts",
            "xtraTabPageNotes", "xtraTabPageEvents",
        };

        private static readonly List<string> failures = new List<string>();
        private static readonly List<string> opened = new List<string>();
        private static readonly List<string> meterPages = new List<string>();
        private static long monthlyPricedMeterId;
        private static string current;
        private static RibbonForm host;
        private static ModalBoxCloser boxes;

        private static void OpenEachView()
        {
            var domain = AppDomain.CurrentDomain;
            System.Windows.Forms.Application.ThreadException += (sender, e) => failures.Add(current + ": " + e.Exception);
            current = "start";
            try
            {
                // What Program.Main does before the licence check, then the main form's own first
                // steps: its view model, and the form registered as the main form.
                new ApplicationLauncher().Launch();
                var mainWindow = new MainWindowViewModel();
                host = new RibbonForm { Width = 1280, Height = 900 };
                Application.WinFormsContainer.MainForm = host;
                host.Show();
                using (boxes = new ModalBoxCloser())
                {
                    var ids = MakeProject((string)domain.GetData("path"));
                    OpenEditors(ids);
                    OpenSettingsAndImportExport();
                }
                GC.KeepAlive(mainWindow);
            }
            catch (Exception e)
            {
                failures.Add(current + ": " + e);
            }
            finally
            {
                Messages.Request.CloseProject.Send(new CallbackMessage());
                host?.Dispose();
                domain.SetData("failures", failures.ToArray());
                domain.SetData("opened", opened.ToArray());
                domain.SetData("meterPages", meterPages.ToArray());
            }
        }

        /// <summary>
        /// A new project with a site, an area, two meters with two years of bills, a variable, weather,
        /// a modification, a measure and a rate group with a rate and its items, saved to a file
        /// and opened again.
        /// </summary>
        private static Dictionary<Type, long> MakeProject(string path)
        {
            current = "the project";
            Messages.Request.CreateNewProject.Send(null);
            var project = Application.DataReader.GetProjectInfo();
            var site = Application.DataReader.GetAllSites().Single();
            var area = Application.DataReader.GetAllAreas().Single();

            // The meter priced by its rate group, tuned on its first year before the retrofit and
            // on its second after it, with a year 1 tuning; and a meter priced by monthly
            // minimums and maximums.
            var meterId = MakeMeter(area.Id, meter =>
            {
                meter.PricingMode = PricingModeKind.UtilityRate;
                meter.TuningStartBillNumber = 1;
                meter.TuningNumberOfBills = 12;
                meter.Tuning2StartBillNumber = 13;
                meter.Tuning2NumberOfBills = 12;
                meter.IsUsingYear1Tuning = true;
            });
            monthlyPricedMeterId = MakeMeter(area.Id, meter =>
            {
                meter.PricingMode = PricingModeKind.AverageUtility;
                meter.PricingMinimumMode = PricingMinimumKind.MonthlyMinimum;
                meter.PricingMaximumMode = PricingMaximumKind.MonthlyMaximum;
            });

            // Two years of daily temperatures, the site's weather.
            var weather = (Weather)new WeatherRecord().GetNewDomainObject(typeof(Project), project.Id, null);
            for (var day = new DateTime(2022, 1, 1); day.Year <= 2023; day = day.AddDays(1))
                weather.WeatherDays[day] = new WeatherDay { Weather = weather, Date = day, HighTemperature = 60 + 20 * Math.Sin(day.DayOfYear / 58.0), LowTemperature = 45 + 20 * Math.Sin(day.DayOfYear / 58.0) };
            Application.DataEditor.SendJobsToServer(new List<IJob> { new WeatherSaveJob(weather, true, PriorityType.High) });
            site = Application.DataReader.GetSiteById(site.Id);
            site.Weather = weather;
            Save(site);

            // A variable definition with two years of readings, and the project's variable of it.
            var definition = (VariableDefinition)new VariableDefinitionRecord().GetNewDomainObject(typeof(Project), project.Id, null);
            Save(definition);
            for (var month = 1; month <= 24; month++)
            {
                var endDate = new DateTime(2022, 1, 1).AddMonths(month).AddDays(-1);
                Save(new VariableRegister { VariableDefinition = definition, EndDate = endDate, PeriodMonth = ModelHelpers.NewPeriodMonth(endDate), Value = 20 + month });
            }
            var variable = (Variable)new VariableRecord().GetNewDomainObject(typeof(Project), project.Id, definition.Id);
            Save(variable);

            var modification = Application.DataEditor.CreateAndSaveModificationEntity(meterId, "Lighting retrofit", "", ModificationKind.ManualDirect, TuningType.PreRetrofit, true, true, 0, 0);
            var measure = Application.DataEditor.CreateAndSaveMeasureEntity(meterId, "LED lamps", MeasureKind.ManualDirect);

            // The rate group, its rate and the rate's items as their editors create them, and the
            // group given to the meter as the meter editor adds it.
            var rateGroup = Application.DataEditor.CreateAndSaveRateGroupEntity(project.Id, "Tariff A");
            var rate = new RateViewModel();
            rate.CreateAndSaveNewRate(rateGroup.Id);
            var consumption = new RateConsumptionItemViewModel();
            consumption.CreateAndSaveNewRateItem(rate.Rate.Id);
            var demand = new RateDemandItemViewModel();
            demand.CreateAndSaveNewRateItem(rate.Rate.Id);
            var powerFactor = new RatePowerFactorItemViewModel();
            powerFactor.CreateAndSaveNewRateItem(rate.Rate.Id);
            var variableCharge = new VariableChargeViewModel();
            variableCharge.CreateAndSaveNewVarCharge(rateGroup.Id);
            var meterRateGroups = new MeterRateGroupViewModel();
            meterRateGroups.ReadData(meterId);
            meterRateGroups.AddRateGroup(rateGroup.Id);
            meterRateGroups.Save();

            // Saved to a file, closed, and opened again as the main form opens a project.
            current = "the project file";
            Messages.Request.SaveProject.Send(new SaveProjectMessage { PathToFile = path });
            Messages.Request.CloseProject.Send(new CallbackMessage());
            var open = new OpenProjectMessage { PathToFile = path };
            Messages.Request.OpenProject.Send(open);
            if (!open.CallbackIsAllowed)
                throw new InvalidOperationException("The project file did not open: " + open.CallbackReasonWhyNot);
            AuthManager.AuthenticateOnProjectOpen(host, project.Name);

            return new Dictionary<Type, long>
            {
                [typeof(Project)] = project.Id,
                [typeof(Site)] = site.Id,
                [typeof(Area)] = area.Id,
                [typeof(Meter)] = meterId,
                [typeof(Weather)] = weather.Id,
                [typeof(VariableDefinition)] = definition.Id,
                [typeof(Variable)] = variable.Id,
                [typeof(Modification)] = modification.Id,
                [typeof(Measure)] = measure.Id,
                [typeof(RateGroup)] = rateGroup.Id,
                [typeof(Rate)] = rate.Rate.Id,
                [typeof(RateConsumptionItem)] = consumption.RateConsumptionItem.Id,
                [typeof(RateDemandItem)] = demand.RateDemandItem.Id,
                [typeof(RatePowerFactorItem)] = powerFactor.RatePowerFactorItem.Id,
                [typeof(VariableCharge)] = variableCharge.VariableCharge.Id,
            };
        }

        /// <summary>
        /// A meter with two years (or the given number) of monthly bills, saved as the bill register
        /// saves them, and its pricing and tuning periods as the meter and tuning editors save them;
        /// a bill's usage (kWh) is 1000 + 100 × its number unless given from its start and end date.
        /// </summary>
        internal static long MakeMeter(long areaId, Action<Meter> setUp, Func<DateTime, DateTime, double> usage = null, int billCount = 24)
        {
            var meterId = Application.DataEditor.CreateAndSaveMeter(areaId).ItemId;
            var unit = Application.DataReader.GetMeterById(meterId).MeterTouTypes[TouType.Consumption].DisplayUnit;
            var bills = new List<Bill>();
            for (var month = 1; month <= billCount; month++)
            {
                var bill = new Bill { Meter = new Meter { Id = meterId }, StartDate = new DateTime(2022, 1, 1).AddMonths(month - 1), TotalCost = 100m + month };
                bill.EndDate = bill.StartDate.AddMonths(1).AddDays(-1);
                bill.PeriodMonth = ModelHelpers.NewPeriodMonth(bill.EndDate);
                bill.BillItems.Add(new BillItem { Bill = bill, TouType = TouType.Consumption });
                bill.SetUsage(TouType.Consumption, TouPeriod.OnPeak, (usage?.Invoke(bill.StartDate, bill.EndDate) ?? 1000d + 100 * month).ConvertFrom(unit));
                bill.SetCost(TouType.Consumption, TouPeriod.OnPeak, 100m + month);
                Application.DataEditor.SendJobsToServer(new List<IJob> { new BillSaveJob(bill, PriorityType.Low) });
                bills.Add(bill);
            }
            var meter = Application.DataReader.GetMeterById(meterId);
            meter.FirstBillDate = BillRegisterHelpers.CalculateFirstBillStartDate(bills) ?? DateTime.MinValue;
            setUp(meter);
            Save(meter);
            return meterId;
        }

        /// <summary>
        /// Each editor as the main form's designer sets it up and as its editor change handler
        /// hands it a record; the meter editor then shows each of its pages.
        /// </summary>
        private static void OpenEditors(Dictionary<Type, long> ids)
        {
            EditorChangeMessage Change<T>(Type parent = null) => new EditorChangeMessage
            {
                EntityType = typeof(T),
                EntityId = ids[typeof(T)],
                ParentEntityType = parent,
                ParentEntityId = parent == null ? 0 : ids[parent],
            };

            Open("ProjectView", () => new ProjectView { EditorType = EditorNavigationState.Project }, view =>
            {
                view.ViewModel.ProjectRecordViewModel.EditorChangeTask(Change<Project>());
                view.EditorChangeTask(Change<Project>());
            });
            Open("SiteView", () => new SiteView { EditorType = EditorNavigationState.Site }, view =>
            {
                view.ViewModel.SiteRecordViewModel.EditorChangeTask(Change<Site>(typeof(Project)));
                view.EditorChangeTask(Change<Site>(typeof(Project)));
            });
            Open("AreaView", () => new AreaView { EditorType = EditorNavigationState.Area }, view =>
            {
                view.ViewModel.AreaRecordViewModel.EditorChangeTask(Change<Area>(typeof(Site)));
                view.EditorChangeTask(Change<Area>(typeof(Site)));
            });
            // The meter editor shows each page it shows for the meter: under the pre-retrofit
            // baseline method, then under the pre- and post-retrofit one (the post-retrofit tuning
            // and the tunings compared), and for the meter priced by monthly minimums and maximums.
            Open("MeterView", () => new MeterView { EditorType = EditorNavigationState.Meter }, view =>
            {
                ShowMeterPages(view, Change<Meter>(typeof(Area)));
                var settings = Application.DataServices.GetCurrectProjectSettings();
                settings.BaselineMethod = BaselineMethod.PreAndPostRetrofit;
                Save(settings);
                CacheManager.RefreshProjectSettingsCache();
                ShowMeterPages(view, Change<Meter>(typeof(Area)));
                var monthlyPriced = Change<Meter>(typeof(Area));
                monthlyPriced.EntityId = monthlyPricedMeterId;
                ShowMeterPages(view, monthlyPriced);
            });
            Open("VariableView", () => new VariableView { EditorType = EditorNavigationState.Variable }, view =>
            {
                view.ViewModel.VariableRecordViewModel.EditorChangeTask(Change<Variable>(typeof(Project)));
                view.EditorChangeTask(Change<Variable>(typeof(Project)));
            });
            Open("VariableDefinitionView", () => new VariableDefinitionView { EditorType = EditorNavigationState.VariableDefinition }, view =>
            {
                view.VariableDefinitionViewModel.VariableDefinitionRecordViewModel.EditorChangeTask(Change<VariableDefinition>(typeof(Project)));
                view.EditorChangeTask(Change<VariableDefinition>(typeof(Project)));
            });
            Open("WeatherView", () => new WeatherView { EditorType = EditorNavigationState.Weather }, view =>
            {
                view.ViewModel.CanCreateNewRecords = true;
                view.ViewModel.WeatherRecordViewModel.EditorChangeTask(Change<Weather>(typeof(Project)));
                view.EditorChangeTask(Change<Weather>(typeof(Project)));
            });
            Open("ModificationView", () => new ModificationView { EditorType = EditorNavigationState.Modification, ViewModel = new ModificationViewModel() },
                view => view.EditorChangeTask(Change<Modification>(typeof(Meter))));
            Open("MeasureView", () => new MeasureView { EditorType = EditorNavigationState.Measure, ViewModel = new MeasureViewModel() },
                view => view.EditorChangeTask(Change<Measure>(typeof(Meter))));
            Open("RateGroupView", () => new RateGroupView { EditorType = EditorNavigationState.RateGroup },
                view => view.EditorChangeTask(Change<RateGroup>(typeof(Project))));
            Open("RateView", () => new RateView { EditorType = EditorNavigationState.Rate, LabelNameVisible = true }, view =>
            {
                view.RegisterEditorChageTask();
                view.EditorChangeTask(Change<Rate>(typeof(RateGroup)));
            });
            Open("RateConsumptionItemView", () => new RateConsumptionItemView { EditorType = EditorNavigationState.RateConsumptionItem, LabelNameVisible = true }, view =>
            {
                view.RegisterEditorChangeTask();
                view.EditorChangeTask(Change<RateConsumptionItem>(typeof(Rate)));
            });
            Open("RateDemandItemView", () => new RateDemandItemView { EditorType = EditorNavigationState.RateDemandItem, LabelNameVisible = true }, view =>
            {
                view.RegisterEditorChageTask();
                view.EditorChangeTask(Change<RateDemandItem>(typeof(Rate)));
            });
            Open("RatePowerFactorItemView", () => new RatePowerFactorItemView { EditorType = EditorNavigationState.RatePowerFactorItem, LabelNameVisible = true }, view =>
            {
                view.RegisterEditorChageTask();
                view.EditorChangeTask(Change<RatePowerFactorItem>(typeof(Rate)));
            });
            // The rate's monthly maximum and minimum item is kept under the rate's id.
            Open("RateMaxMinMonthlyItemView", () => new RateMaxMinMonthlyItemView { EditorType = EditorNavigationState.RateMaxMinMonthlyItem, LabelNameVisible = true }, view =>
            {
                view.RegisterEditorChageTask();
                view.EditorChangeTask(new EditorChangeMessage { EntityType = typeof(RateMaxMinMonthlyItem), EntityId = ids[typeof(Rate)], ParentEntityType = typeof(Rate), ParentEntityId = ids[typeof(Rate)] });
            });
            Open("VariableChargeView", () => new VariableChargeView { EditorType = EditorNavigationState.VariableCharge, LabelNameVisible = true }, view =>
            {
                view.RegisterEditorChageTask();
                view.EditorChangeTask(Change<VariableCharge>(typeof(RateGroup)));
            });
        }

        private static void ShowMeterPages(MeterView view, EditorChangeMessage change)
        {
            current = "MeterView";
            view.meterViewModel.MeterRecordViewModel.EditorChangeTask(change);
            view.EditorChangeTask(change);
            DoEvents();
            var pages = (XtraTabControl)view.Controls.Find("xtraTabControlMeter", true).Single();
            foreach (var page in pages.TabPages.Where(x => x.PageVisible && !meterPages.Contains(x.Name)).ToList())
            {
                current = "MeterView, page " + page.Name;
                meterPages.Add(page.Name);
                pages.SelectedTabPage = page;
                DoEvents();
            }
        }

        /// <summary>
        /// The settings pages, the project's entered through the navigation change, and each import/export view,
        /// entered through the import/export navigation, as the main form's buttons enter them.
        /// </summary>
        private static void OpenSettingsAndImportExport()
        {
            Open("SettingsView", () => new SettingsView { EditorType = EditorNavigationState.None },
                view => Messages.Request.NavigationChange.Send(new NavigationChangeMessage(SectionNavigationState.Settings)));
            // The application's options and recent projects, which bind themselves as the
            // backstage view shows them.
            Open("ApplicationSettingsView", () => new ApplicationSettingsView { EditorType = EditorNavigationState.None }, view => { });
            Open("RecentView", () => new RecentView { EditorType = EditorNavigationState.None }, view => { });

            current = "the import/export section";
            Messages.Request.NavigationChange.Send(new NavigationChangeMessage(SectionNavigationState.ImportExport));
            Open("ImportMt1View", () => new ImportMt1View(), view => Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.ImportMt1));
            Open("ExportMt1View", () => new ExportMt1View(), view => Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.ExportMt1));
            Open("ImportCsvView", () => new ImportCsvView(), view => Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.ImportCsv));
            Open("ExportCsvView", () => new ExportCsvView(), view => Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.ExportCsv));
            Open("TemplateManagerView", () => new TemplateManagerView(), view => Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.ManageTemplates));
            Open("ImportWeatherView", () => new ImportWeatherView { EditorType = EditorNavigationState.None }, view => Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.ImportWeather));
            Open("CustomDataExportView", () => new CustomDataExportView { EditorType = EditorNavigationState.None }, view => Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.CustomDataExport));
            Open("ImportRatesView", () => new ImportRatesView { EditorType = EditorNavigationState.None }, view => Messages.Request.ImpExpNavigationChange.Send(ImpExpNavigationState.ImportRates));
        }

        /// <summary>
        /// Creates the view, shows it filling the main form in place of the one before, binds it
        /// and lets the form handle what the binding posted; an error on the way names the view.
        /// </summary>
        private static void Open<TView>(string name, Func<TView> create, Action<TView> bind) where TView : Control
        {
            current = name;
            var failed = failures.Count;
            var shown = boxes.Captions.Count;
            try
            {
                var view = create();
                view.Dock = DockStyle.Fill;
                foreach (Control other in host.Controls)
                    other.Visible = false;
                host.Controls.Add(view);
                DoEvents();
                bind(view);
                DoEvents();
            }
            catch (Exception e)
            {
                failures.Add(current + ": " + e);
            }
            failures.AddRange(boxes.Captions.Skip(shown).Select(x => name + ": a message box, " + x));
            if (failures.Count == failed)
                opened.Add(name);
        }

        internal static void DoEvents()
        {
            for (var i = 0; i < 5; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        internal static void Save(object entity)
        {
            var error = Application.DataEditor.SaveEntity(entity);
            if (error != null)
                throw new InvalidOperationException("Saving " + entity.GetType().Name + ": " + error);
        }
    }
}
