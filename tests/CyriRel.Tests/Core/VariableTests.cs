using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Record;
using CyriRel.Tests.UI;
using Xunit;

namespace CyriRel.Tests.Core
{
    /// <summary>
    /// The variables job: a variable definition with monthly readings, its variable on a meter and
    /// a variable member of the meter's tuning give the Baseline scenario coefficient × the
    /// variable's value of each bill on recalculation.
    /// </summary>
    public class VariableTests : IClassFixture<ProgramDomain>
    {
        private readonly ProgramDomain domain;

        public VariableTests(ProgramDomain domain)
        {
            this.domain = domain;
        }

        // The production read for month m of 2023.
        private static double Reading(int month) => 100 + 7 * month;

        [Fact]
        public void BaselineScenario_OfAMeterTunedOnAVariable_IsTheBaseLoadAndTheCoefficientTimesTheVariableOfEachBill()
        {
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));

            domain.Run(TuneMeterOnVariable);

            Assert.Null(domain.GetData<string>("error"));
            // 20 kWh a day plus 2 kWh a unit. Each reading covers the days after the one before
            // (the first from the first reading date) and is shared over the bills by days: the
            // readings end with the calendar months of the bills, so each bill takes its month's.
            var expected = Enumerable.Range(1, 12).Select(m => DateTime.DaysInMonth(2023, m) * 20 + 2 * Reading(m)).ToArray();
            var usages = domain.GetData<double[]>("usages");
            Assert.Equal(12, usages.Length);
            for (var i = 0; i < 12; i++)
                Assert.Equal(expected[i], usages[i], 6);
        }

        [Fact]
        public void AMetersVariable_SavedAgainAsTheVariableEditorSavesIt_StaysOnItsMeter()
        {
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));

            domain.Run(ResaveMetersVariable);

            Assert.Null(domain.GetData<string>("error"));
            Assert.Equal(domain.GetData<long>("meterId"), domain.GetData<long>("savedMeterId"));
        }

        [Fact]
        public void TwoVariablesOfOneDefinition_EachReadingItsRegisters_KeepTheirOwnAdjustments()
        {
            // One definition with a January reading, as a session hands it to both its variables;
            // the first variable is adjusted to 50 for January, the second is not.
            var register = new VariableRegister { Id = 1, EndDate = new DateTime(2023, 1, 31), Value = Reading(1) };
            var definition = new VariableDefinition { VariableRegisterItems = new List<VariableRegister> { register } };
            var adjusted = new Variable { Id = 1, VariableDefinition = definition };
            adjusted.VariableAdjustments.Add(new VariableAdjustment { Variable = adjusted, VariableRegister = register, Value = 50 });
            var plain = new Variable { Id = 2, VariableDefinition = definition };

            var adjustedRegisters = adjusted.VariableRegisterItems;
            var plainRegisters = plain.VariableRegisterItems;

            Assert.Equal(50, adjustedRegisters.Single().AdjustedValue);
            Assert.Equal(Reading(1), plainRegisters.Single().AdjustedValue);
        }

        [Fact]
        public void ADefinitionsCopy_OfAVariableWithAnAdjustment_HoldsTheVariableAndItsAdjustmentOnTheCopysRegisters()
        {
            // A saved definition with a January reading and a variable adjusted to 50 for January.
            var register = new VariableRegister { Id = 1, EndDate = new DateTime(2023, 1, 31), Value = Reading(1) };
            var definition = new VariableDefinition { Id = 1, Variables = new List<Variable>(), VariableRegisterItems = new List<VariableRegister> { register } };
            var variable = new Variable { Id = 1, VariableDefinition = definition };
            variable.VariableAdjustments.Add(new VariableAdjustment { Id = 1, Variable = variable, VariableRegister = register, Value = 50 });
            definition.Variables.Add(variable);

            var copy = definition.Clone();

            var copiedVariable = copy.Variables.Single();
            Assert.Same(copy, copiedVariable.VariableDefinition);
            Assert.Same(copy.VariableRegisterItems.Single(), copiedVariable.VariableAdjustments.Single().VariableRegister);
        }

        private static void ResaveMetersVariable()
        {
            var domain = AppDomain.CurrentDomain;
            try
            {
                using (var controller = ReportJobTests.MakeProject((string)domain.GetData("folder")))
                {
                    var services = controller.Database.DatabaseServices;
                    var meter = services.GetMeterById(services.GetAllMeters().Single().Id);
                    var definition = new VariableDefinition { Name = "Production", Unit = "t", Level = Level.Meter, Project = services.GetProjectById(meter.Area.Site.Project.Id) };
                    services.ProcessJobs(new List<IJob> { new SaveUpdateJob(definition, PriorityType.High) });
                    services.ProcessJobs(new List<IJob> { new SaveUpdateJob(new Variable { Meter = new Meter { Id = meter.Id }, VariableDefinition = new VariableDefinition { Id = definition.Id } }, PriorityType.High) });

                    // The editor's record loads the variable and, once changed, saves what it produces.
                    var record = new VariableRecord();
                    record.LoadDomainObject(services.GetAllVariables().Single());
                    services.ProcessJobs(new List<IJob> { new UpdateJob(record.ProduceDomainFromMe(), PriorityType.High) });

                    domain.SetData("meterId", meter.Id);
                    domain.SetData("savedMeterId", services.GetAllVariables().Single().Meter?.Id ?? 0L);
                }
            }
            catch (Exception e)
            {
                domain.SetData("error", e.ToString());
            }
        }

        private static void TuneMeterOnVariable()
        {
            var domain = AppDomain.CurrentDomain;
            try
            {
                using (var controller = ReportJobTests.MakeProject((string)domain.GetData("folder")))
                {
                    var services = controller.Database.DatabaseServices;
                    var meter = services.GetMeterById(services.GetAllMeters().Single().Id);
                    Action<object> save = x => services.ProcessJobs(new List<IJob> { new SaveUpdateJob(x, PriorityType.High) });

                    // The definition as the definition editor saves it: made under the project,
                    // first reading on 1 January (its first register row then ends on 31 January),
                    // each register row saved with its period month; then the variable made under
                    // the meter for that definition.
                    var definition = new VariableDefinition
                    {
                        Name = "Production", Unit = "t", Level = Level.Meter,
                        Project = services.GetProjectById(meter.Area.Site.Project.Id), FirstReadingStartDate = new DateTime(2023, 1, 1)
                    };
                    save(definition);
                    for (var month = 1; month <= 12; month++)
                    {
                        var end = new DateTime(2023, month, DateTime.DaysInMonth(2023, month));
                        save(new VariableRegister
                        {
                            VariableDefinition = new VariableDefinition { Id = definition.Id }, EndDate = end,
                            PeriodMonth = ModelHelpers.NewPeriodMonth(ModelHelpers.NewPeriodMonth(end).Id), Value = Reading(month)
                        });
                    }
                    var variable = new Variable { Meter = new Meter { Id = meter.Id }, VariableDefinition = new VariableDefinition { Id = definition.Id } };
                    save(variable);

                    // The variable's member beside the base load of the usage tuning.
                    BaselineScenarioTests.SaveManualTuning(services, meter, new TuningEquationMember
                    {
                        TuningEquationMemberKind = TuningEquationMemberKind.Variable, Variable = variable, RegressionCoefficient = 2
                    });
                    domain.SetData("usages", BaselineScenarioTests.RecalculatedBaselineUsages(services, meter));
                }
            }
            catch (Exception e)
            {
                domain.SetData("error", e.ToString());
            }
        }
    }
}
