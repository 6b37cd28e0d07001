using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CyriRel.Tests.Core;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Shell;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.Rates;
using Xunit;
using Application = Sytebex.Shell.Application;

namespace CyriRel.Tests.Shell
{
    /// <summary>
    /// A variable charge and a power-factor item made through their editors as RateGroupView's Add
    /// and the rate's New menu ask for them (an editor change to create one under its parent), filled
    /// in through their controls and left as the main form leaves an editor; then a meter priced by
    /// the group, Recalculate All, and the meter's SimActual page.
    /// </summary>
    [Collection("Shell.Views")]
    public class RateEditorTests : IClassFixture<ProgramDomain>
    {
        private readonly ProgramDomain domain;

        public RateEditorTests(ProgramDomain domain)
        {
            this.domain = domain;
            domain.SetData("path", Path.Combine(domain.Folder, "Rates.CyriRel"));
            if (domain.GetData<string>("error") == null && domain.GetData<string>("caption") == null)
                domain.Run(CreateThroughEditors);
            var error = domain.GetData<string>("error");
            Assert.True(error == null, error);
        }

        [Fact]
        public void NewVariableChargeAndPowerFactorItem_OpenWithTheirUnits_AndSaveWhenLeft()
        {
            // The charge is priced per kWh of the project's electricity; its value row, typed as
            // 0.02 $/kWh, is stored per stored unit and reads back as 0.02 $/kWh.
            Assert.Equal("Value ($/kWh)", domain.GetData<string>("caption"));
            Assert.Equal(new[] { "2023-12-31 0.02" }, domain.GetData<string[]>("chargeValues"));
            // The first row of the power factor table, typed as 0.85 and 1.5.
            Assert.Equal(new[] { "1 0.85 1.5" }, domain.GetData<string[]>("powerFactorRows"));
        }

        [Fact]
        public void SimActualPage_AfterRecalculateAll_ShowsTheVariableChargeOfEachMonth_AlsoAfterTheFileIsOpenedAgain()
        {
            // Month m's bill holds 1000 + 10 m kWh (2022 and 2023); the charge is 0.02 $/kWh to
            // June 2023 (its first value reaches back to the first bill) and 0.03 $/kWh after; the
            // rate's prices are 0, so each bill's total is its charge: 20.2 in January, 32.1 in July 2023.
            var expected = Enumerable.Range(0, 24).Select(i => new DateTime(2022, 1, 1).AddMonths(i))
                .Select(d => (d, (d.Year == 2023 && d.Month > 6 ? 0.03m : 0.02m) * (1000 + 10 * d.Month)))
                .Select(x => $"{x.Item1:yyyy-MM} {x.Item2:0.####} {x.Item2:0.####}").ToArray();
            Assert.Equal(expected, domain.GetData<string[]>("simActual"));
            Assert.Equal(expected, domain.GetData<string[]>("simActualReopened"));
        }

        [Fact]
        public void ARateOpenedByAUserWhoIsNotAnAdministrator_ShowsItsPricesAndSeasonsReadOnly()
        {
            // Every editor of the rate is read-only for an operator, the first season's too.
            Assert.Equal(new string[0], domain.GetData<string[]>("rateEditable"));
        }

        [Fact]
        public void NewRate_TakesTheDefaultEffectiveDate_AndASecondSeasonEndsTheFirstTheDayBefore()
        {
            // A first rate in a project with a pre-retrofit baseline starts on 1 Jan 2000; a
            // second season from 1 Jun 2000 ends the first on 31 May 2000.
            Assert.Equal("2000-01-01 2000-05-31", domain.GetData<string>("newRate"));
        }

        [Fact]
        public void AMetersSimActualBills_ReadWhileAnotherConnectionHoldsTheWriteLock_AreReturned()
        {
            // The meter's 24 months.
            Assert.Equal("24", domain.GetData<string>("billsUnderWriteLock"));
        }

        private static void CreateThroughEditors()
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
                AuthManager.AuthenticateOnProjectOpen(host, project.Name);
                var rateGroup = Application.DataEditor.CreateAndSaveRateGroupEntity(project.Id, "Tariff A");
                var rate = new RateViewModel();
                rate.CreateAndSaveNewRate(rateGroup.Id);
                rate.Season1Active = true;
                rate.Season2Active = true;
                rate.Season2From = new DateTime(2000, 6, 1);
                rate.SetSeasonEndDates();
                domain.SetData("newRate", rate.Rate.EffectiveDate.ToString("yyyy-MM-dd") + " " + rate.Season1To.ToString("yyyy-MM-dd"));

                // The rate editor opened on the rate by an operator.
                var level = AuthContext.GrantedLevel;
                AuthContext.Set(AccessLevel.Operator);
                using (var rateView = Show(host, new RateView { EditorType = EditorNavigationState.Rate }))
                {
                    rateView.EditorChangeTask(new EditorChangeMessage { EntityType = typeof(Rate), EntityId = rate.Rate.Id, ParentEntityId = rateGroup.Id });
                    domain.SetData("rateEditable", new[] { "_consumptionRate", "_demandRate", "_monthlyCharge", "_seasonName1", "_seasonFromDay1", "_seasonToMonth1" }
                        .Where(name => !((BaseEdit)rateView.Controls.Find(name, true).Single()).ReadOnly).ToArray());
                }
                AuthContext.Set(level);

                // The variable charge editor as the main form's designer sets it up.
                var charges = Show(host, new VariableChargeView { EditorType = EditorNavigationState.VariableCharge, LabelNameVisible = true });
                charges.EditorChangeTask(CreateNew<VariableCharge>(typeof(RateGroup), rateGroup.Id));
                var grid = (GridControl)charges.Controls.Find("_varChargeValuesGrid", true).Single();
                var values = (GridView)grid.MainView;
                domain.SetData("caption", values.Columns["Value"].Caption);
                ((SimpleButton)charges.Controls.Find("_addVarCharge", true).Single()).PerformClick();
                values.SetRowCellValue(0, "EndDate", new DateTime(2023, 12, 31));
                values.SetRowCellValue(0, "Value", 0.02);
                charges.ViewModel.BeforeEditorChangeTask(new EditorChangeMessage());
                var kWh = charges.ViewModel.ConsumptionUnit;
                domain.SetData("chargeValues", Application.DataReader.GetVariableChargeById(charges.ViewModel.VariableCharge.Id).VariableChargeValues
                    .Select(x => x.EndDate.ToString("yyyy-MM-dd") + " " + Math.Round(x.Value.ConvertFrom(kWh), 6)).ToArray());

                var powerFactor = Show(host, new RatePowerFactorItemView { EditorType = EditorNavigationState.RatePowerFactorItem, LabelNameVisible = true });
                powerFactor.EditorChangeTask(CreateNew<RatePowerFactorItem>(typeof(Rate), rate.Rate.Id));
                // Option 2 with its calculation 3 shows the power factor table, whose page is picked.
                ((CheckEdit)powerFactor.Controls.Find("PFradioOption2", true).Single()).Checked = true;
                ((CheckEdit)powerFactor.Controls.Find("_opt2Calc3Active", true).Single()).Checked = true;
                var table = (XtraTabPage)powerFactor.Controls.Find("_tabPowerFactorTable", true).Single();
                ((XtraTabControl)table.Parent).SelectedTabPage = table;
                ShellViewsTests.DoEvents();
                ((TextEdit)powerFactor.Controls.Find("PFtabEdit1_1", true).Single()).EditValue = 0.85;
                ((TextEdit)powerFactor.Controls.Find("PFtabEdit2_1", true).Single()).EditValue = 1.5;
                powerFactor.ViewModel.BeforeEditorChangeTask(new EditorChangeMessage());
                domain.SetData("powerFactorRows", Application.DataReader.GetRatePowerFactorItemById(powerFactor.ViewModel.RatePowerFactorItem.Id).RatePowerFactorCharges
                    .Select(x => x.TableRow + " " + x.Value1 + " " + x.Value2).ToArray());

                // The charge's first value ended in June and a second of 0.03 $/kWh added in its
                // editor; a meter priced by the rate group; Recalculate All; the meter's SimActual
                // page, then again after the project is saved and opened.
                values.SetRowCellValue(0, "EndDate", new DateTime(2023, 6, 30));
                ((SimpleButton)charges.Controls.Find("_addVarCharge", true).Single()).PerformClick();
                values.SetRowCellValue(1, "EndDate", new DateTime(2023, 12, 31));
                values.SetRowCellValue(1, "Value", 0.03);
                charges.ViewModel.BeforeEditorChangeTask(new EditorChangeMessage());
                var meterId = ShellViewsTests.MakeMeter(Application.DataReader.GetAllAreas().Single().Id,
                    meter => meter.PricingMode = PricingModeKind.UtilityRate, (start, end) => 1000 + 10 * start.Month);
                var meterRateGroups = new MeterRateGroupViewModel();
                meterRateGroups.ReadData(meterId);
                meterRateGroups.AddRateGroup(rateGroup.Id);
                meterRateGroups.Save();
                Application.DataEditor.RecalculateMeters();
                var chargeField = $"VariableCharge{charges.ViewModel.VariableCharge.Id}CostRowCostValue";
                domain.SetData("simActual", SimActualPage(host, meterId, chargeField));
                // The meter's bills read while a second connection to the working copy holds its write lock.
                using (var writer = ProjectFileTests.Open(((IDesktopDatabase)Application.DatabaseController.Database).Path))
                {
                    ProjectFileTests.Scalar(writer, "BEGIN IMMEDIATE");
                    try
                    {
                        domain.SetData("billsUnderWriteLock", Application.DataReader.GetCalculatedBills(meterId, ScenarioType.SimActual).Count.ToString());
                    }
                    catch (Exception e)
                    {
                        domain.SetData("billsUnderWriteLock", e.GetBaseException().Message);
                    }
                }
                ProjectDataTests.SaveAndWait((string)domain.GetData("path"));
                Messages.Request.CloseProject.Send(new CallbackMessage());
                Messages.Request.OpenProject.Send(new OpenProjectMessage { PathToFile = (string)domain.GetData("path") });
                AuthManager.AuthenticateOnProjectOpen(host, project.Name);
                domain.SetData("simActualReopened", SimActualPage(host, meterId, chargeField));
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

        /// <summary>
        /// Each row of the meter editor's SimActual page: its month, the charge's cell and the total.
        /// </summary>
        private static string[] SimActualPage(Form host, long meterId, string chargeField)
        {
            using (var view = Show(host, new MeterView { EditorType = EditorNavigationState.Meter }))
            {
                var change = new EditorChangeMessage { EntityType = typeof(Meter), EntityId = meterId };
                view.meterViewModel.MeterRecordViewModel.EditorChangeTask(change);
                view.EditorChangeTask(change);
                var pages = (XtraTabControl)view.Controls.Find("xtraTabControlMeter", true).Single();
                pages.SelectedTabPage = pages.TabPages.Single(x => x.Name == "xtraTabPageSimactual");
                ShellViewsTests.DoEvents();
                var rows = (GridView)((GridControl)view.Controls.Find("_simActualEditor", true).Single().Controls.Find("_grid", true).Single()).MainView;
                return Enumerable.Range(0, rows.RowCount).Select(i =>
                    $"{rows.GetRowCellValue(i, "EndDate"):yyyy-MM} {rows.GetRowCellValue(i, chargeField):0.####} {rows.GetRowCellValue(i, "Total"):0.####}").ToArray();
            }
        }

        private static EditorChangeMessage CreateNew<T>(Type parentType, long parentId) =>
            new EditorChangeMessage { EntityType = typeof(T), IsCreateNew = true, ParentEntityType = parentType, ParentEntityId = parentId };

        private static TView Show<TView>(Form host, TView view) where TView : Control
        {
            view.Dock = DockStyle.Fill;
            host.Controls.Add(view);
            view.BringToFront();
            ShellViewsTests.DoEvents();
            return view;
        }
    }
}
