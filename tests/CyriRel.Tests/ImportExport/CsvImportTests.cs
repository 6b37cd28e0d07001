/*
 * Tests the CSV bill import's parse step as a template drives it. BillTemplate, also used by the
 * export tests, maps eight headings to bill fields with dates in yyyy-MM-dd. Parse runs one parse
 * step with look-up services answering from the fixture utility and units. The cases are a good
 * row beside one with an impossible date, a file lacking its utility column, a template not meant
 * for import, and a template that matches columns by position.
 */
using System;
using System.Linq;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Model;
using Sytebex.ImportExport;
using Sytebex.ImportExport.Bills.Import;
using Sytebex.ImportExport.Bills.Import.Csv;
using Sytebex.ImportExport.Templates;
using Xunit;
using static CyriRel.Tests.ImportExport.ImportExportFixtures;

namespace CyriRel.Tests.ImportExport
{
    public class CsvImportTests
    {
        internal static Template BillTemplate()
        {
            // FisrtDataRow = 1 keeps the heading line out of the bills, since each test file has
            // one heading line before its data.
            var template = new Template { Name = "Bills", IsImport = true, IsExport = true, FisrtDataRow = 1 };
            var ordinal = 0;
            // Ordinals run 1 to 8 in list order. Each field is found by name among the bill
            // template fields, and Single throws if a name is missing.
            foreach (var (heading, field, format) in new[]
                     {
                         ("Meter", "MeterNumber", null), ("Account", "AccountNumber", null), ("Utility", "UtilityCode", null),
                         ("Start", "StartDate", "yyyy-MM-dd"), ("End", "EndDate", "yyyy-MM-dd"),
                         ("Usage", "OnPeakConsumptionUsage", null), ("Cost", "OnPeakConsumptionCost", null), ("Unit", "ConsumptionUnitName", null)
                     })
            {
                template.Mappings.Add(new Mapping
                {
                    Ordinal = ++ordinal,
                    Heading = heading,
                    Format = format,
                    Field = Fields.TemplateFields[ImportExportTemplateType.BillImportExport].Single(x => x.Name == field)
                });
            }
            return template;
        }

        private static CsvImportStep Parse(CsvImport import)
        {
            var step = import.NewStep(CsvImportSteps.Parse);
            new CsvImportServices(LookUpServices()).ProcessStep(import, step);
            return step;
        }

        [Fact]
        public void ParseReadsTheColumnsTheTemplateNamesAndRefusesARowWithABadDate()
        {
            // The quoted "1,250.5" holds the delimiter but must stay one field, read as 1250.5. 30
            // February has no valid date.
            var path = WriteFile("bills.csv",
                "Meter,Account,Utility,Start,End,Usage,Cost,Unit",
                "M-1,A-9,E,2023-01-01,2023-01-31,\"1,250.5\",1500.00,MWh",
                "M-1,A-9,E,2023-02-01,2023-02-30,10,1200,MWh");
            var import = new CsvImport { Path = path, Template = BillTemplate() };

            var step = Parse(import);

            // One good row of two makes the step a warning rather than a failure, and meter M-1,
            // shared by both rows, stays valid.
            Assert.Equal(StepStatus.Warning, step.Status);
            Assert.Contains("1 of 2 bills were read with errors.", step.Info);
            Assert.Contains("1 of 2 bills cannot be imported.", step.Info);
            var good = import.ImportRows[0];
            Assert.False(good.HasReadErrors || good.HasDataError, good.DataErrorMessage);
            Assert.Equal("M-1", good.MeterNumber);
            Assert.Equal(new DateTime(2023, 1, 1), good.StartDate);
            Assert.Equal(new DateTime(2023, 1, 31), good.EndDate);
            Assert.Equal(1250.5, good.OnPeakConsumptionUsage);
            Assert.Equal(1500m, good.OnPeakConsumptionCost);
            // MWh maps to its multiplier 1000 as the conversion factor, while the usage stays
            // 1250.5 as written.
            Assert.Equal(1000, good.ConsumptionConversionFactor);
            var bad = import.ImportRows[1];
            Assert.True(bad.HasReadErrors);
            Assert.Equal("End", bad.ReadErrorFields.Single().Name);
            Assert.Contains("Unable to determine bill date.", bad.DataErrorMessage);
            Assert.Equal(ImportStatus.Valid, import.ImportMeters.Single().Status);
        }

        [Fact]
        public void AMissingUtilityColumnOrATemplateNotForImportFailsTheParseStep()
        {
            // The template still maps Utility, but the file has no such heading, so the row has no
            // utility. As the only row, it fails the step.
            var path = WriteFile("bills.csv", "Meter,Account,Start,End,Usage,Unit", "M-1,A-9,2023-01-01,2023-01-31,10,kWh");

            var noUtility = new CsvImport { Path = path, Template = BillTemplate() };
            var step = Parse(noUtility);

            Assert.Equal(StepStatus.Failure, step.Status);
            Assert.Contains("1 of 1 bills cannot be imported.", step.Info);
            Assert.Equal("Unable to identify utility", noUtility.ImportRows.Single().DataErrorMessage);

            var template = BillTemplate();
            template.IsImport = false;
            var exportOnly = new CsvImport { Path = path, Template = template };
            step = Parse(exportOnly);

            Assert.Equal(StepStatus.Failure, step.Status);
            Assert.Contains("The template can not be used for import.", step.Info);
            // ImportRows stays null because the template check fails before any row is read.
            Assert.Null(exportOnly.ImportRows);
        }

        [Fact]
        public void ATemplateThatIgnoresHeadingsReadsColumnsByTheirOrdinal()
        {
            var template = BillTemplate();
            // The headings a to h match no mapping name. With IgnoreHeadings the columns are taken
            // by ordinal, so the second column is the account and the sixth is the usage.
            template.IgnoreHeadings = true;
            var path = WriteFile("bills.csv", "a,b,c,d,e,f,g,h", "M-1,A-9,E,2023-01-01,2023-01-31,10,20,kWh");
            var import = new CsvImport { Path = path, Template = template };

            var step = Parse(import);

            Assert.Equal(StepStatus.Success, step.Status);
            var row = import.ImportRows.Single();
            Assert.Equal("A-9", row.AccountNumber);
            Assert.Equal(10, row.OnPeakConsumptionUsage);
            // kWh has a multiplier of 1, so the conversion factor is 1.
            Assert.Equal(1, row.ConsumptionConversionFactor);
        }
    }
}
