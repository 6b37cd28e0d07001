/*
 * Checks the bill import's row rules one at a time: merging step results, finding a row's utility
 * and units, deriving bill dates, parsing single field texts and grouping rows into import meters.
 * Each row is built through Row, which starts from a row that already passes the date and data
 * checks, so only the property a test sets decides the outcome. The validators get fixture root
 * data and report twice, through the bool they return and through the row's HasDataError and
 * DataErrorMessage, and the tests check both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Model;
using Sytebex.ImportExport;
using Sytebex.ImportExport.Bills.Import;
using Sytebex.ImportExport.Import;
using Xunit;
using static CyriRel.Tests.ImportExport.ImportExportFixtures;

namespace CyriRel.Tests.ImportExport
{
    public class ImportRulesTests
    {
        /// <summary>
        /// The default end date and usage of 10 let the row pass ValidateBillDate and
        /// ValidateBillData. fill runs after these defaults, so a test can overwrite them or clear
        /// them to null.
        /// </summary>
        private static BillImportRow Row(Action<BillImportRow> fill)
        {
            var row = new BillImportRow { EndDate = new DateTime(2023, 1, 31), OnPeakConsumptionUsage = 10 };
            fill(row);
            return row;
        }

        /// <summary>
        /// Single throws when no import field has this field type, or when more than one does, so a
        /// test can only ever run the one parser registered for that type.
        /// </summary>
        private static bool TryParse(BillImportExportFieldType fieldType, BillImportRow row, string text, string format = null)
        {
            return BillImport.ImportFields.Single(x => x.FieldType == fieldType).TryParse(row, text, format);
        }

        [Fact]
        public void MergingStepsKeepsTheWorstStatusAndEveryMessageInOrder()
        {
            // The worst status wins whatever the order, so a Warning merged after a Failure still
            // leaves Failure. Messages are joined with Environment.NewLine in merge order, and the
            // empty starting Info adds no leading separator.
            var step = new ImportExportStep { Status = StepStatus.Success, Info = "" };
            step.Merge(new ImportExportStep { Status = StepStatus.Failure, Info = "first" });
            step.Merge(new ImportExportStep { Status = StepStatus.Warning, Info = "second" });

            Assert.Equal(StepStatus.Failure, step.Status);
            Assert.Equal("first" + Environment.NewLine + "second", step.Info);
        }

        [Fact]
        public void TheUtilityIsFoundByIdThenNameThenCodeAndTheFirstGivenDecides()
        {
            // Lower-case "e" is still expected to find Electricity by code. badId also carries the
            // valid code "E" and still fails, so a given id is tried first and decides on its own.
            var byCode = Row(x => x.UtilityCode = "e");
            var badId = Row(x => { x.UtilityId = 99; x.UtilityCode = "E"; });
            var badName = Row(x => x.UtilityName = "Gas");

            Assert.True(BillImportRowValidator.ValidateUtility(byCode, RootData()));
            Assert.Same(Electricity, byCode.Utility);
            Assert.False(BillImportRowValidator.ValidateUtility(badId, RootData()));
            Assert.Contains("Utility with Id = 99 does not exist.", badId.DataErrorMessage);
            Assert.False(BillImportRowValidator.ValidateUtility(badName, RootData()));
            Assert.Contains("Utility 'Gas' does not exist.", badName.DataErrorMessage);
        }

        [Fact]
        public void AUnitComesFromTheFactorTheIdOrTheNameAndMustBelongToTheUtility()
        {
            var context = new ImportContext { UnitSystem = UnitSystem.Ip };
            var byFactor = Row(x => { x.Utility = Electricity; x.ConsumptionConversionFactor = 2; });
            // "mwh" is matched by name without regard to case, and the row's factor is then taken
            // from that unit's Multiplier.
            var byName = Row(x => { x.Utility = Electricity; x.ConsumptionUnitName = "mwh"; });
            var foreignId = Row(x => { x.Utility = Electricity; x.ConsumptionUnitId = Therm.Id; });
            var none = Row(x => x.Utility = Electricity);
            // With consumption cleared and only demand given, the row passes and its consumption
            // factor stays 0. A missing consumption unit is therefore an error only when the row
            // has consumption.
            var demandOnly = Row(x => { x.Utility = Electricity; x.OnPeakConsumptionUsage = null; x.OnPeakDemandUsage = 5; x.DemandUnitId = KW.Id; });

            var scaledBase = RootData();
            // KWh is given Multiplier 3, so a conversion factor of 2 given on the row is expected
            // to be scaled by it: 2 × 3 = 6.
            scaledBase.AllUnits[KWh.Id] = new Unit { Id = KWh.Id, Name = "kWh", Multiplier = 3 };

            Assert.True(BillImportRowValidator.ValidateUnits(byFactor, context, scaledBase));
            Assert.Equal(6, byFactor.ConsumptionConversionFactor);
            Assert.True(BillImportRowValidator.ValidateUnits(byName, context, RootData()));
            Assert.Equal(MWh.Multiplier, byName.ConsumptionConversionFactor);
            Assert.False(BillImportRowValidator.ValidateUnits(foreignId, context, RootData()));
            Assert.Contains("Unit mismatch. Utility 'Electricity' does not contain consumption unit 'therm'.", foreignId.DataErrorMessage);
            Assert.False(BillImportRowValidator.ValidateUnits(none, context, RootData()));
            Assert.Contains("Unable to identify Consumption units.", none.DataErrorMessage);
            Assert.True(BillImportRowValidator.ValidateUnits(demandOnly, context, RootData()));
            Assert.Equal(0, demandOnly.ConsumptionConversionFactor);
        }

        [Fact]
        public void BillDatesComeFromTheDatePartsAndTheDayCountAndABillNeedsData()
        {
            // Year, Month and Day build the leap day 2024-02-29. Counting back 29 days, both ends
            // included, gives the start 2024-02-01 (end minus (NumberOfDays − 1)).
            var fromParts = Row(x => { x.EndDate = DateTime.MinValue; x.Year = 2024; x.Month = 2; x.Day = 29; x.NumberOfDays = 29; });
            var noDate = Row(x => x.EndDate = DateTime.MinValue);
            // With no usage at all, ValidateBillData fails. The last assertion shows that a total
            // cost on its own is enough data for a bill.
            var empty = Row(x => x.OnPeakConsumptionUsage = null);

            Assert.True(BillImportRowValidator.ValidateBillDate(fromParts));
            Assert.True(BillImportRowValidator.ValidateStartDate(fromParts));
            Assert.Equal(new DateTime(2024, 2, 1), fromParts.StartDate);
            Assert.False(BillImportRowValidator.ValidateBillDate(noDate));
            Assert.Equal("Unable to determine bill date.", noDate.DataErrorMessage);
            Assert.False(BillImportRowValidator.ValidateBillData(empty));
            Assert.True(empty.HasDataError);
            Assert.True(BillImportRowValidator.ValidateBillData(Row(x => { x.OnPeakConsumptionUsage = null; x.TotalCost = 5m; })));
        }

        [Fact]
        public void FieldsParseNumbersLeniently_DatesStrictlyWhenAFormatIsGiven_AndTheNoneColumnNever()
        {
            var row = new BillImportRow();

            // The trailing percent sign is ignored and the number is read as 15. Text that is only
            // whitespace parses to null and still succeeds, while "n/a" is rejected.
            Assert.True(TryParse(BillImportExportFieldType.OnPeakConsumptionUsage, row, "15%"));
            Assert.Equal(15, row.OnPeakConsumptionUsage);
            Assert.True(TryParse(BillImportExportFieldType.MiscCost, row, "  "));
            Assert.Null(row.MiscCost);
            Assert.False(TryParse(BillImportExportFieldType.TotalCost, row, "n/a"));
            Assert.True(TryParse(BillImportExportFieldType.EndDate, row, "31.01.2023", "dd.MM.yyyy"));
            Assert.Equal(new DateTime(2023, 1, 31), row.EndDate);
            // With a format given the date is matched exactly and is not trimmed, so a leading
            // space makes the parse fail.
            Assert.False(TryParse(BillImportExportFieldType.StartDate, row, " 01.01.2023", "dd.MM.yyyy"));
            Assert.False(TryParse(BillImportExportFieldType.None, row, "MT1"));
        }

        [Fact]
        public void ANumberWithAThousandsCommaAndADecimalDot_ParsesAlikeWhereTheMachineUsesADecimalComma()
        {
            // The culture is saved here and restored in finally, so the de-DE culture set for this
            // test does not leak into later tests on the same thread.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                var row = new BillImportRow();

                // In de-DE the comma is the decimal separator. The text is still expected to read
                // as 1234.5, with the comma taken as a thousands separator because a dot follows
                // it.
                Assert.True(TryParse(BillImportExportFieldType.OnPeakConsumptionUsage, row, "1,234.5"));
                Assert.Equal(1234.5, row.OnPeakConsumptionUsage);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ImportMetersAreGroupedByNumbersAndUtilityAndMatchedOnlyToAMeterOfTheSameUtility()
        {
            var gas = new Utility { Id = 2, Name = "Gas" };
            // The first two rows share M-1 and Electricity and form one group even though the
            // second has a data error. The gas row with the same number forms its own group, and
            // the empty last row adds no import meter, leaving three.
            var rows = new List<BillImportRow>
            {
                Row(x => { x.MeterNumber = "M-1"; x.Utility = Electricity; }),
                Row(x => { x.MeterNumber = "M-1"; x.Utility = Electricity; x.HasDataError = true; }),
                Row(x => { x.MeterNumber = "M-1"; x.Utility = gas; x.HasDataError = true; }),
                Row(x => { x.AccountNumber = "A-2"; x.Utility = Electricity; }),
                Row(x => { })
            };
            var meters = new List<Meter>
            {
                new Meter { Id = 1, MeterNumber = "M-1", AccountNumber = "", Utility = Electricity },
                new Meter { Id = 2, MeterNumber = null, AccountNumber = "A-2", Utility = gas }
            };

            var importMeters = BillImport.GetImportMeters(rows);
            importMeters.Validate();
            importMeters.FindMatch(meters);

            Assert.Equal(3, importMeters.Count);
            // The first group is Valid because it holds one row without a data error. The second
            // is Invalid because its only row has one.
            Assert.Equal(new[] { ImportStatus.Valid, ImportStatus.Invalid, ImportStatus.Valid }, importMeters.Select(x => x.Status).ToArray());
            Assert.Equal(2, importMeters[0].ImportRows.Count);
            // M-1 on Electricity is matched to meters[0]. The A-2 group is not matched to
            // meters[1], because that meter is gas, so it keeps a null TargetMeter and is skipped,
            // as the invalid group is.
            Assert.Same(meters[0], importMeters[0].TargetMeter);
            Assert.Equal(ImportAction.Import, importMeters[0].Action);
            Assert.Equal(ImportAction.Skip, importMeters[1].Action);
            Assert.Null(importMeters[2].TargetMeter);
            Assert.Equal(ImportAction.Skip, importMeters[2].Action);
        }
    }
}
