/*
 * Runs the MT1 bill import through Mt1ImportServices step by step. A Parse step reads a file
 * written by the fixtures into import rows and import meters, and a later Match step looks those
 * import meters up among the project meters handed to LookUpServices. Match works on the
 * ImportMeters that Parse left on the same Mt1Import, so the steps have to run in that order on
 * one import object. Each outcome is read from the step's Status and Info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Model;
using Sytebex.ImportExport.Bills.Import;
using Sytebex.ImportExport.Bills.Import.Mt1;
using Xunit;
using static CyriRel.Tests.ImportExport.ImportExportFixtures;

namespace CyriRel.Tests.ImportExport
{
    public class Mt1ImportTests
    {
        [Fact]
        public void ParseAndMatchReadTheBillsGroupTheirMeterAndFindItInTheProject()
        {
            // The third bill has month 13 and so no valid date. The other two import, which gives
            // the "1 of 3" message.
            var path = WriteFile("bills.mt1",
                Mt1Row("M-100", 2023, 1, 31, 31, "120.50", "100.25", "1000"),
                Mt1Row("M-100", 2023, 2, 28, 28, "110", "90", "900"),
                Mt1Row("M-100", 2023, 13, 31, 31, "1", "1", "1"));
            var meter = new Meter { Id = 7, MeterNumber = "M-100", AccountNumber = "A-1", Utility = Electricity };
            var services = new Mt1ImportServices(LookUpServices(new List<Meter> { meter }));
            var import = new Mt1Import { Path = path };

            var parse = import.NewStep(Mt1ImportSteps.Parse);
            services.ProcessStep(import, parse);

            // One bill of three that cannot be imported only makes the step a Warning.
            Assert.Equal(StepStatus.Warning, parse.Status);
            Assert.Contains("1 of 3 bills cannot be imported", parse.Info);
            Assert.Equal(3, import.ImportRows.Count);
            var january = import.ImportRows[0];
            Assert.False(january.HasDataError, january.DataErrorMessage);
            Assert.Equal(new DateTime(2023, 1, 31), january.EndDate);
            // The start date comes from the end date 2023-01-31 and 31 days, counted inclusively.
            Assert.Equal(new DateTime(2023, 1, 1), january.StartDate);
            Assert.Equal(1000, january.OnPeakConsumptionUsage);
            Assert.Equal(100.25m, january.OnPeakConsumptionCost);
            Assert.Equal(120.50m, january.TotalCost);
            Assert.Same(Electricity, january.Utility);
            Assert.True(import.ImportRows[2].HasDataError);
            Assert.Contains("Bill has no valid date.", import.ImportRows[2].DataErrorMessage);
            // All three rows, including the one with a bad date, form the single M-100 import
            // meter, and that meter is still Valid.
            var importMeter = Assert.Single(import.ImportMeters);
            Assert.Equal(ImportStatus.Valid, importMeter.Status);
            Assert.Equal(3, importMeter.ImportRows.Count);

            var match = import.NewStep(Mt1ImportSteps.Match);
            services.ProcessStep(import, match);

            Assert.Equal(StepStatus.Success, match.Status);
            Assert.Same(meter, importMeter.TargetMeter);
            Assert.Equal(ImportAction.Import, importMeter.Action);
        }

        [Fact]
        public void AFileWithoutOneImportableBillOrAMissingFileFailsTheParseStep()
        {
            // February 30 does not exist, so the file's only bill fails. That fails the whole step
            // and no import meters are made.
            var path = WriteFile("bad.mt1", Mt1Row("M-100", 2023, 2, 30, 30, "1", "1", "1"));
            var services = new Mt1ImportServices(LookUpServices());

            var import = new Mt1Import { Path = path };
            var step = import.NewStep(Mt1ImportSteps.Parse);
            services.ProcessStep(import, step);

            Assert.Equal(StepStatus.Failure, step.Status);
            Assert.Contains("1 of 1 bills cannot be imported", step.Info);
            Assert.Empty(import.ImportMeters);

            // A path with no file behind it also fails Parse, and the path is named in Info.
            var missing = new Mt1Import { Path = path + ".missing" };
            var missingStep = missing.NewStep(Mt1ImportSteps.Parse);
            services.ProcessStep(missing, missingStep);

            Assert.Equal(StepStatus.Failure, missingStep.Status);
            Assert.Contains(".missing", missingStep.Info);
        }

        [Fact]
        public void AnUnmatchedMeterOnlyWarnsAndIsLeftForTheUserToDecide()
        {
            // The file's meter M-200 differs from the project's only meter, M-100.
            var path = WriteFile("bills.mt1", Mt1Row("M-200", 2023, 1, 31, 31, "1", "1", "1"));
            var other = new Meter { Id = 8, MeterNumber = "M-100", AccountNumber = "A-1", Utility = Electricity };
            var services = new Mt1ImportServices(LookUpServices(new List<Meter> { other }));
            var import = new Mt1Import { Path = path };
            services.ProcessStep(import, import.NewStep(Mt1ImportSteps.Parse));

            var match = import.NewStep(Mt1ImportSteps.Match);
            services.ProcessStep(import, match);

            // An unmatched meter only warns and keeps a null TargetMeter, leaving the decision to
            // the user.
            Assert.Equal(StepStatus.Warning, match.Status);
            Assert.Equal("Application was unable to match one or more meters.", match.Info.Trim());
            Assert.Null(import.ImportMeters.Single().TargetMeter);
        }
    }
}
