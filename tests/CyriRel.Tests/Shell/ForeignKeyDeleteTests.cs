/*
 * Runs one shell session inside the shared program domain. The session creates a new project,
 * builds rows linked by foreign keys, deletes items with the tree's Delete key while every box is
 * answered Yes, and stores row counts read from the saved file as domain data. The three facts
 * only compare those stored strings. Each part stores its count under its own key; if a part
 * throws, its error text is stored under the part's name instead. That is why each assertion falls
 * back with ?? to that name, so a failure shows the error text as the actual value.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CyriRel.Tests.Core;
using CyriRel.Tests.Programs;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;
using Sytebex.BusinessLogic.Licensing;
using Sytebex.Data.Model;
using Sytebex.Shell;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.Delegation;
using Sytebex.UI.Reporting.Infrastructure;
using Xunit;
using static CyriRel.Tests.Shell.ProjectDataTests;
using Application = Sytebex.Shell.Application;

namespace CyriRel.Tests.Shell
{
    /// <summary>
    /// Deletes through the project tree's delete (TreeListContextMenu, the box answered Yes) on a
    /// project file whose connections have foreign keys on: a variable and a variable definition
    /// whose variables a modification's and a measure's modifiers use, then a meter with a
    /// monthly maximum, and in the reports tree the day folder of a report saved as the save-report
    /// command saves it; the file read back after each save.
    /// </summary>
    [Collection("Shell.Views")]
    public class ForeignKeyDeleteTests : IClassFixture<ProgramDomain>
    {
        private readonly ProgramDomain domain;

        public ForeignKeyDeleteTests(ProgramDomain domain)
        {
            this.domain = domain;
            // xUnit builds this class once per fact but shares the fixture, so a "folder" entry
            // means the session has already run. The session runs only once for all three facts.
            if (domain.GetData<string>("folder") != null)
                return;
            domain.SetData("folder", domain.Folder);
            domain.Run(DeleteThroughTheTree);
        }

        [Fact]
        public void AVariableAndADefinitionUsedByModifiers_DeletedInTheTrees_LeaveNoModifiersBehind()
        {
            // The second variable's definition is deleted with it; the modification and the measure stay.
            Assert.Equal("0 Variable, 1 VariableDefinition, 0 ModificationModifierMember, 0 MeasureModifierMember, 1 Modification, 1 Measure",
                domain.GetData<string>("variables") ?? domain.GetData<string>("variable"));
        }

        [Fact]
        public void AMeterWithAMonthlyMaximum_DeletedInTheTree_IsRemovedWithItsMaximum()
        {
            Assert.Equal("0 Meter, 0 MeterMonthlyMaximum", domain.GetData<string>("maximums") ?? domain.GetData<string>("meter"));
        }

        [Fact]
        public void ASavedReportsDayFolder_DeletedInTheReportsTree_IsRemovedWithItsSavedReport()
        {
            Assert.Equal("0 day folder, 0 SavedReport", domain.GetData<string>("folders") ?? domain.GetData<string>("folder"));
        }

        private static void DeleteThroughTheTree()
        {
            // The job is static and runs inside the domain, so it reads the folder that the
            // constructor stored through SetData.
            var path = Path.Combine((string)AppDomain.CurrentDomain.GetData("folder"), "Project.CyriRel");
            new ApplicationLauncher().Launch();
            var mainWindow = new MainWindowViewModel();
            var host = new RibbonForm();
            Application.WinFormsContainer.MainForm = host;
            var tree = new TreeBundle { Dock = DockStyle.Left };
            host.Controls.Add(tree);
            host.Show();
            // Only the steps inside this block get their boxes answered Yes; closing the project
            // after the block does not.
            using (new ModalBoxCloser(DialogResult.Yes))
            {
                Messages.Request.CreateNewProject.Send(null);
                var project = Application.DataReader.GetProjectInfo();
                AuthManager.AuthenticateOnProjectOpen(host, project.Name);
                // Single throws unless the new project has exactly one area. The empty action
                // leaves the meter as MakeMeter builds it.
                var meterId = ShellViewsTests.MakeMeter(Application.DataReader.GetAllAreas().Single().Id, meter => { });
                var modification = Application.DataEditor.CreateAndSaveModificationEntity(meterId, "Lighting", "", ModificationKind.ManualDirect, TuningType.PreRetrofit, true, true, 0, 0);
                var measure = Application.DataEditor.CreateAndSaveMeasureEntity(meterId, "LED lamps", MeasureKind.ManualDirect);
                // Each call saves a project-level definition and a variable of it, and makes both
                // the modification and the measure use that variable. Two calls give 2 variables,
                // 2 definitions and 2 rows in each member table. Deleting the first variable and
                // the second definition should leave 0 variables, the first definition, 0 member
                // rows, and the modification and the measure.
                Variable UsedVariable()
                {
                    var definition = new VariableDefinitionRecord().GetNewDomainObject(typeof(Project), project.Id, null);
                    ShellViewsTests.Save(definition);
                    var variable = (Variable)new VariableRecord().GetNewDomainObject(typeof(Project), project.Id, ((VariableDefinition)definition).Id);
                    ShellViewsTests.Save(variable);
                    ShellViewsTests.Save(new ModificationModifierMember { Modification = modification, ModificationModifierKind = ModifierKind.Variable, Variable = variable });
                    ShellViewsTests.Save(new MeasureModifierMember { Measure = measure, MeasureModifierKind = ModifierKind.Variable, Variable = variable });
                    return variable;
                }
                var first = UsedVariable();
                var second = UsedVariable();
                Part("variable", () =>
                {
                    // Each tree is read again from the project as it is shown.
                    tree.SetViewMode(ProjectTreeKind.VariableDefinitionItems);
                    // The definition is deleted in the definitions view and the variable in the
                    // project tree. Press searches whatever view is shown, so the view is switched
                    // before each press.
                    Press(tree, x => x.ItemType == typeof(VariableDefinition) && x.ItemId == second.VariableDefinition.Id, Keys.Delete);
                    tree.SetViewMode(ProjectTreeKind.ProjectTree);
                    Press(tree, x => x.ItemType == typeof(Variable) && x.ItemId == first.Id, Keys.Delete);
                    AppDomain.CurrentDomain.SetData("variables", Count(path, "Variable", "VariableDefinition", "ModificationModifierMember", "MeasureModifierMember", "Modification", "Measure"));
                });
                Part("meter", () =>
                {
                    // The Meter carries only its id, so the saved maximum refers to the existing
                    // meter by key. Deleting the meter must then remove this row as well.
                    ShellViewsTests.Save(new MeterMonthlyMaximum { Meter = new Meter { Id = meterId }, EndDate = new DateTime(2022, 1, 31), PricingMaximumUsage = 5000 });
                    Press(tree, x => x.ItemType == typeof(Meter) && x.ItemId == meterId, Keys.Delete);
                    AppDomain.CurrentDomain.SetData("maximums", Count(path, "Meter", "MeterMonthlyMaximum"));
                });
                Part("folder", () =>
                {
                    // A report saved as the report holder's Save command saves it (silently, under a free name).
                    var print = new PrintControl { PrintingSystem = new PrintingSystem() };
                    print.PrintingSystem.AddCommandHandler(new SaveReportCommandHandler("Bill Register", Application.DataServices));
                    print.ExecCommand(PrintingSystemCommand.SaveFile, new object[] { true });
                    // The save files the report under a folder named after today's date; the same
                    // format finds that folder's id.
                    var day = Application.DataServices.GetReportFolderByName(DateTime.Today.ToString("M/d/yyyy")).Id;
                    // The reports tree reads the licence Main assigns once its check passes.
                    ApplicationLicense.Assign(new LicenseData());
                    tree.SetViewMode(ProjectTreeKind.ReportsTree);
                    Press(tree, x => x.ItemType == typeof(ReportFolder) && x.ItemId == day, Keys.Delete);
                    // Only the day folder's own row is counted, while SavedReport is counted over
                    // the whole table.
                    SaveAndWait(path);
                    using (var connection = ProjectFileTests.Open(path))
                        AppDomain.CurrentDomain.SetData("folders", $"{ProjectFileTests.Scalar(connection, "select count(*) from ReportFolder where Id = " + day)} day folder, "
                            + $"{ProjectFileTests.Scalar(connection, "select count(*) from SavedReport")} SavedReport");
                });
            }
            // Project close and disposal happen after the box closer is gone.
            Messages.Request.CloseProject.Send(new CallbackMessage());
            host.Dispose();
            // The view model is not used after it is built; this keeps it reachable until the
            // session ends.
            GC.KeepAlive(mainWindow);
        }

        /// <summary>
        /// The project saved to the file, and the rows of each table there.
        /// </summary>
        private static string Count(string path, params string[] tables)
        {
            // Saving first makes the file match the project in memory. One count(*) is run per
            // table and the results are joined with ", ", so ("Meter", "MeterMonthlyMaximum")
            // gives "0 Meter, 0 MeterMonthlyMaximum".
            SaveAndWait(path);
            using (var connection = ProjectFileTests.Open(path))
                return string.Join(", ", tables.Select(x => $"{ProjectFileTests.Scalar(connection, "select count(*) from " + x)} {x}"));
        }
    }
}
