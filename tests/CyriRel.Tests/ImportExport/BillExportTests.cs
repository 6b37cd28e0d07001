/*
 * Tests bill export at the level of single fields and lines. An MT1 row written from an in-memory
 * bill by the export definition's field exporters is parsed back by the MT1 import. A CSV export
 * with a non-export template fails without writing. A template's mappings come out in ordinal
 * order with their formats and fixed text, and CsvWriter quotes only the values that need it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Model;
using Sytebex.ImportExport;
using Sytebex.ImportExport.Bills.Export;
using Sytebex.ImportExport.Bills.Export.Csv;
using Sytebex.ImportExport.Bills.Export.Mt1;
using Sytebex.ImportExport.Bills.Import.Mt1;
using Sytebex.ImportExport.Export;
using Xunit;
using static CyriRel.Tests.ImportExport.ImportExportFixtures;

namespace CyriRel.Tests.ImportExport
{
    /// <summary>
    /// BillExport.Units is shared by every export, so the tests that fill it run one at a time;
    /// they run apart from the other collections too, since a ProgramDomain sets the process's
    /// application data folder while it lives.
    /// </summary>
    [CollectionDefinition("BillExport.Units", DisableParallelization = true)]
    public class BillExportUnitsCollection
    {
    }

    [Collection("BillExport.Units")]
    public class BillExportTests
    {
        [Fact]
        public void AnMt1LineWrittenFromABillIsReadBackByTheMt1Import()
        {
            // The display unit MWh (multiplier 1000) sets how the usage is written: the 2500 set
            // below comes out as 2.5, with a conversion factor of 1000.
            var meter = new Meter { Id = 3, MeterNumber = "M-7", AccountNumber = "A-1", Utility = Electricity };
            meter.MeterTouTypes[TouType.Consumption] = new MeterTouType { Meter = meter, TouType = TouType.Consumption, DisplayUnit = MWh };
            var bill = meter.NewBill();
            bill.StartDate = new DateTime(2023, 3, 1);
            bill.EndDate = new DateTime(2023, 3, 31);
            bill.TotalCost = 410.5m;
            bill.SetUsage(TouType.Consumption, TouPeriod.OnPeak, 2500);
            bill.SetCost(TouType.Consumption, TouPeriod.OnPeak, 400m);
            // Cleared before filling, so the static table holds just the fixture units, whatever
            // an earlier test left in it.
            BillExport.Units.Clear();
            foreach (var unit in Units)
                BillExport.Units.Add(unit.Id, unit);
            var export = new Mt1Export();
            var path = WriteFile("export.mt1");

            // The row loop of Mt1ExportServices.Export, over a bill given in memory.
            using (var writer = new StreamWriter(path))
            {
                // Fields go out in FileField ordinal order, each turned to text by FieldExporter
                // against the export's context, as one CSV line.
                new CsvWriter(writer).WriteLine(export.ExportDefinition.Fields.OrderBy(x => x.FileField.Ordinal)
                    .Select(x => FieldExporter.Export(x, bill, export.Context)));
            }

            var fields = File.ReadAllLines(path).Single().Split(',');
            // 46 columns, the MT1 layout Mt1Row also builds. The bill date is the end date, split
            // into year, month and day, followed by 31 days and the total cost.
            Assert.Equal(46, fields.Length);
            Assert.Equal(new[] { "MT1", "M-7", "A-1", "E", "1000", "1", "2023", "3", "31", "31", "410.5" }, fields.Take(11));
            var import = new Mt1Import { Path = path };
            var step = import.NewStep(Mt1ImportSteps.Parse);
            // LookUpServices answers only the utility, unit, meter and weather look-ups, so
            // parsing needs no database.
            new Mt1ImportServices(LookUpServices()).ProcessStep(import, step);

            Assert.Equal(StepStatus.Success, step.Status);
            var row = import.ImportRows.Single();
            // The file carries no start date, so the import has to get 1 March back from the 31
            // March end date and the 31 days.
            Assert.Equal(bill.EndDate, row.EndDate);
            Assert.Equal(bill.StartDate, row.StartDate);
            Assert.Equal(2.5, row.OnPeakConsumptionUsage);
            Assert.Equal(400m, row.OnPeakConsumptionCost);
            Assert.Equal(1000, row.ConsumptionConversionFactor);
        }

        [Fact]
        public void ACsvExportWithATemplateNotForExportFailsBeforeTouchingTheFile()
        {
            var template = CsvImportTests.BillTemplate();
            template.IsExport = false;
            // The file starts out holding "old", so an untouched file can be told apart from a
            // rewritten one.
            var path = WriteFile("kept.csv", "old");
            var export = new CsvExport { Path = path, Template = template };
            var step = export.NewStep(CsvExportSteps.Export);

            new CsvExportServices(null).ProcessStep(export, step);

            Assert.Equal(StepStatus.Failure, step.Status);
            Assert.Contains("The template can not be used for export.", step.Info);
            Assert.Equal("old", File.ReadAllText(path).Trim());
        }

        [Fact]
        public void ATemplatesColumnsAreWrittenInOrdinalOrderWithTheirFormatOrFixedText()
        {
            var template = CsvImportTests.BillTemplate();
            // Reversing the mappings makes list order the opposite of ordinal order, so the
            // expected heading order shows that fields are sorted by ordinal.
            template.Mappings = template.Mappings.Reverse().ToList();
            template.Mappings.Single(x => x.Heading == "Cost").Format = "N1";
            template.Mappings.Single(x => x.Heading == "Utility").FixedText = "ELEC";
            var meter = new Meter { MeterNumber = "M-7", AccountNumber = null, Utility = Electricity };
            var bill = new Bill { Meter = meter, StartDate = new DateTime(2023, 3, 1), EndDate = new DateTime(2023, 3, 31) };
            bill.BillItems.Add(new BillItem { Bill = bill, TouType = TouType.Consumption, OnPeakCost = 12.34m });
            meter.MeterTouTypes[TouType.Consumption] = new MeterTouType { Meter = meter, TouType = TouType.Consumption };

            var definition = BillExportServices.CreateBillExportDefinition(template);
            var values = definition.Fields.Select(x => FieldExporter.Export(x, bill, new ExportContext())).ToList();

            Assert.Equal(new[] { "Meter", "Account", "Utility", "Start", "End", "Usage", "Cost", "Unit" }, definition.Fields.Select(x => x.FileField.Name));
            // A null account becomes empty. No usage was set and the meter tou type has no display
            // unit, so Usage and Unit are empty. Cost is formatted with N1 in the current culture,
            // and Utility gives the fixed text in place of the code E.
            Assert.Equal(new[] { "M-7", "", "ELEC", "2023-03-01", "2023-03-31", "", 12.34m.ToString("N1"), "" }, values);
            // A map with no format falls back to the current culture's short date for the end
            // date.
            Assert.Equal(bill.EndDate.ToString("d"), FieldExporter.Export(new ExportFieldMap<Bill>
            {
                FileField = new FileField(),
                ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.EndDate)
            }, bill, new ExportContext()));
        }

        [Fact]
        public void CsvWriterQuotesOnlyValuesHoldingTheDelimiterTheQualifierOrALineFeed()
        {
            using (var stream = new MemoryStream())
            {
                var writer = new StreamWriter(stream);
                // Only "a;b" (holding the delimiter), 5"x (holding the qualifier, which is doubled
                // inside the quotes) and the line-feed value get quotes. A null writes nothing
                // between delimiters, and 1.5 is written in the current culture.
                new CsvWriter(writer) { Delimiter = ";" }.WriteLine(new object[] { "plain", "a;b", "5\"x", "two\nlines", null, 1.5 });
                // The writer buffers, so it is flushed before the stream's bytes are read. ToArray
                // copies those bytes into a fresh stream that is read from the start.
                writer.Flush();

                Assert.Equal("plain;\"a;b\";\"5\"\"x\";\"two\nlines\";;" + 1.5.ToString(CultureInfo.CurrentCulture) + Environment.NewLine,
                    new StreamReader(new MemoryStream(stream.ToArray())).ReadToEnd());
            }
        }
    }
}
