/*
 * Serves chart data, report data, an Excel export and project lookups by forwarding each call to a
 * static handler, passing along the database and repository given at construction. Chart requests
 * go to the QuickCharts types, report requests go to one service class per report, and lookups go
 * to ServicesHelper. The class keeps no state beyond the two dependencies, so calls need no
 * particular order. Most report methods are overloads of GetData that differ only by request type,
 * so the compile-time type of the argument chooses the handler.
 */
using System.Collections.Generic;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Repository;
using Sytebex.Data.Reporting.QuickCharts;
using static Sytebex.Data.Reporting.QuickCharts.BillData;
using static Sytebex.Data.Reporting.QuickCharts.BillData2;
using static Sytebex.Data.Reporting.QuickCharts.BillData3;
using static Sytebex.Data.Reporting.QuickCharts.BillData4;
using static Sytebex.Data.Reporting.QuickCharts.BillDataByUtility;
using static Sytebex.Data.Reporting.QuickCharts.BillDataByYear2;
using static Sytebex.Data.Reporting.QuickCharts.BillItemDataByUtility;
using static Sytebex.Data.Reporting.QuickCharts.BillItemDataByUtilityMonth;
using static Sytebex.Data.Reporting.QuickCharts.BillItemDataSet;
using static Sytebex.Data.Reporting.QuickCharts.LastXFiscalYears;
using Sytebex.Data.Reporting.Reports.BaselineBreakoutReport;
using Sytebex.Data.Reporting.Reports.BenchmarkReport;
using Sytebex.Data.Reporting.Reports.BillRegisterReport;
using Sytebex.Data.Reporting.Reports.BuildingBreakoutReport;
using Sytebex.Data.Reporting.Reports.CustomDataReport;
using Sytebex.Data.Reporting.Reports.DiagnosticsReport;
using Sytebex.Data.Reporting.Reports.GuaranteedSavingsReport;
using Sytebex.Data.Reporting.Reports.LoadFactorReport;
using Sytebex.Data.Reporting.Reports.MeterDetailReport;
using Sytebex.Data.Reporting.Reports.MissingBillsReport;
using Sytebex.Data.Reporting.Reports.ModificationsReport;
using Sytebex.Data.Reporting.Reports.NormalizedSavingsReport;
using Sytebex.Data.Reporting.Reports.NormalizedSavingsTuningDetails;
using Sytebex.Data.Reporting.Reports.PieChartReport;
using Sytebex.Data.Reporting.Reports.SimpleSavingsReport;
using Sytebex.Data.Reporting.Reports.StateOfGarvivikReport;
using Sytebex.Data.Reporting.Reports.TimeAcrossFuelTypesReport;
using Sytebex.Data.Reporting.Reports.TimeAcrossItemsReport;
using Sytebex.Data.Reporting.Reports.TimeAcrossScenariosReport;
using Sytebex.Data.Reporting.Reports.TimeAcrossYearsReport;
using Sytebex.Data.Reporting.Reports.TuningContractReport;
using Sytebex.Data.Reporting.Reports.TuningSummaryReport;
using Sytebex.Data.Reporting.Reports.VerificationSummaryReport;

namespace Sytebex.Data.Reporting.Services
{
    /// <summary>
    /// Implements IReportingServices purely by delegation, so any filtering, validation or
    /// empty-result behaviour comes from the handler each method calls, not from this class.
    /// </summary>
    public class ReportigServices : IReportingServices
    {
        /// <summary>
        /// Set only in the constructor, so every call on this instance sends the same database
        /// object to its handler.
        /// </summary>
        private readonly IDatabase _database;
        /// <summary>
        /// Like the database field, this readonly field is fixed for the instance's lifetime and
        /// shared by every method.
        /// </summary>
        private readonly IRepository _repository;

        /// <summary>
        /// Neither argument is checked for null, so a null dependency is stored as is and shows up
        /// only when a handler uses it.
        /// </summary>
        public ReportigServices(IDatabase database, IRepository repository)
        {
            _database = database;
            _repository = repository;
        }


        /// <summary>
        /// Each chart request type is written as QuickCharts.X.Request because the using static
        /// directives import a nested Request from several types, so the short name alone would be
        /// ambiguous.
        /// </summary>
        public BillDataResponse GetBillData(QuickCharts.BillData.Request request)
        {
            return BillData.GetData(request, _database, _repository);
        }

        /// <summary>
        /// Hands over the request unchanged, and the handler receives both data sources, like every
        /// QuickCharts method here.
        /// </summary>
        public BillItemDataResponse GetBillItemData(QuickCharts.BillItemDataSet.Request request)
        {
            return BillItemDataSet.GetData(request, _database, _repository);
        }

        public BillDataByUtilityResponse GetBillDataByUtility(QuickCharts.BillDataByUtility.Request request)
        {
            return BillDataByUtility.GetData(request, _database, _repository);
        }

        public BillItemDataByUtilityResponse GetBillItemDataByUtility(QuickCharts.BillItemDataByUtility.Request request)
        {
            return BillItemDataByUtility.GetData(request, _database, _repository);
        }

        /// <summary>
        /// Routes to BillDataByYear2, so the method name and the handler name differ; the response
        /// type follows the handler.
        /// </summary>
        public BillDataByYear2Response GetBillItemDataByYear(QuickCharts.BillDataByYear2.Request request)
        {
            return BillDataByYear2.GetData(request, _database, _repository);
        }

        public BillData2Response GetBillItemData2(QuickCharts.BillData2.Request request)
        {
            return BillData2.GetData(request, _database, _repository);
        }

        public BillData3Response GetBillItemData3(QuickCharts.BillData3.Request request)
        {
            return BillData3.GetData(request, _database, _repository);

        }

        public BillData4Response GetBillItemData4(QuickCharts.BillData4.Request request)
        {
            return BillData4.GetData(request, _database, _repository);
        }

        public BillItemDataByUtilityMonthResponse GetBillItemDataByUtilityMonth(QuickCharts.BillItemDataByUtilityMonth.Request request)
        {
            return BillItemDataByUtilityMonth.GetData(request, _database, _repository);
        }

        /// <summary>
        /// The return type is fully qualified for the same reason the request types are: a bare
        /// Response could resolve to a nested type from more than one imported type.
        /// </summary>
        public QuickCharts.LastXFiscalYears.Response GetLastXYears(QuickCharts.LastXFiscalYears.Request request)
        {
            return LastXFiscalYears.GetData(request, _database, _repository);
        }

        /// <summary>
        /// The report handlers start here; each of the following GetData overloads takes its own
        /// request type and returns the matching response from that report's service class.
        /// </summary>
        public BenchmarkReportDataResponse GetData(BenchmarkReportDataRequest request)
        {
            return BenchmarkReportServices.GetData(request, _database, _repository);
        }

        public BillRegisterReportDataResponse GetData(BillRegisterReportDataRequest request)
        {
            return BillRegisterReportServices.GetData(request, _database, _repository);
        }

        public BuildingBreakoutReportDataResponse GetData(BuildingBreakoutReportDataRequest request)
        {
            return BuildingBreakoutReportServices.GetData(request, _database, _repository);
        }

        /// <summary>
        /// The only report method not named GetData; it forwards to
        /// CustomDataExportServices.ExportDataToExcel and returns that call's result unchanged.
        /// </summary>
        public CustomDataExportResponse ExportDataToExcel(CustomDataReportRequest request)
        {
            return CustomDataExportServices.ExportDataToExcel(request, _database, _repository);
        }

        public PieChartReportDataResponse GetData(PieChartReportDataRequest request)
        {
            return PieChartReportServices.GetData(request, _database, _repository);

        }

        public DiagnosticsReportDataResponse GetData(DiagnosticsReportDataRequest request)
        {
            return DiagnosticsReportServices.GetData(request, _database, _repository);
        }

        public LoadFactorReportDataResponse GetData(LoadFactorReportDataRequest request)
        {
            return LoadFactorReportServices.GetData(request, _database, _repository);
        }

        public MissingBillsReportDataResponse GetData(MissingBillsReportDataRequest request)
        {
            return MissingBillsReportServices.GetData(request, _database, _repository);
        }

        public TimeAcrossYearsReportDataResponse GetData(TimeAcrossYearsReportDataRequest request)
        {
            return TimeAcrossYearsReportServices.GetData(request, _database, _repository);
        }

        public TimeAcrossFuelTypesReportDataResponse GetData(TimeAcrossFuelTypesReportDataRequest request)
        {
            return TimeAcrossFuelTypesReportServices.GetData(request, _database, _repository);
        }

        public TimeAcrossItemsReportDataResponse GetData(TimeAcrossItemsReportDataRequest request)
        {
            return TimeAcrossItemsReportServices.GetData(request, _database, _repository);

        }

        public TimeAcrossScenariosReportDataResponse GetData(TimeAcrossScenariosReportDataRequest request)
        {
            return TimeAcrossScenariosReportServices.GetData(request, _database, _repository);
        }

        public SimpleSavingsReportDataResponse GetData(SimpleSavingsReportDataRequest request)
        {
            return SimpleSavingsReportServices.GetData(request, _database, _repository);
        }

        public NormalizedSavingsReportDataResponse GetData(NormalizedSavingsReportDataRequest request)
        {
            return NormalizedSavingsReportServices.GetData(request, _database, _repository);
        }

        /// <summary>
        /// Unlike its neighbours, this handler's type name ends in Services without the word
        /// Report, and its response type lacks Report as well.
        /// </summary>
        public NormalizedSavingsTuningDetailsDataResponse GetData(NormalizedSavingsTuningDetailsDataRequest request)
        {
            return NormalizedSavingsTuningDetailsServices.GetData(request, _database, _repository);
        }

        public StateOfGarvivikReportDataResponse GetData(StateOfGarvivikReportDataRequest request)
        {
            return StateOfGarvivikReportServices.GetData(request, _database, _repository);
        }

        public BaselineBreakoutReportDataResponse GetData(BaselineBreakoutReportDataRequest request)
        {
            return BaselineBreakoutReportServices.GetData(request, _database, _repository);
        }

        public TuningContractReportDataResponse GetData(TuningContractReportDataRequest request)
        {
            return TuningContractReportServices.GetData(request, _database, _repository);
        }

        public MeterDetailReportDataResponse GetData(MeterDetailReportDataRequest request)
        {
            return MeterDetailReportServices.GetData(request, _database, _repository);
        }

        public ModificationsReportDataResponse GetData(ModificationsReportDataRequest request)
        {
            return ModificationsReportServices.GetData(request, _database, _repository);
        }

        public GuaranteedSavingsReportDataResponse GetData(GuaranteedSavingsReportDataRequest request)
        {
            return GuaranteedSavingsReportServices.GetData(request, _database, _repository);
        }

        public VerificationSummaryReportDataResponse GetData(VerificationSummaryReportDataRequest request)
        {
            return VerificationSummaryReportServices.GetData(request, _database, _repository);
        }

        public TuningSummaryReportDataResponse GetData(TuningSummaryReportDataRequest request)
        {
            return TuningSummaryReportServices.GetData(request, _database, _repository);
        }

        /// <summary>
        /// The remaining methods are project lookups, all answered by ServicesHelper, and each
        /// passes only the dependencies that helper's signature takes.
        /// </summary>
        public IList<int> GetAvailableReportingYears()
        {
            // Takes both the database and the repository, as do the next two lookups.
            return ServicesHelper.GetAvailableReportingYears(_database, _repository);
        }

        public PeriodMonth GetMaxBillPeriodMonth()
        {
            return ServicesHelper.GetMaxBillPeriodMonth(_database, _repository);
        }

        public int GetMaxTuningMonthCount()
        {
            return ServicesHelper.GetMaxTuningMonthCount(_database, _repository);
        }

        /// <summary>
        /// Callers that omit utilityBaseType send -1, which reaches the helper unchanged; how the
        /// helper reads it is decided there. Only the database goes along, not the repository.
        /// </summary>
        public IDictionary<string, long> GetProjectUtilities(int utilityBaseType = -1)
        {
            return ServicesHelper.GetProjectUtilities(_database, utilityBaseType);
        }

        /// <summary>
        /// Also needs only the database, so the repository is not involved in listing time-of-use
        /// periods.
        /// </summary>
        public IList<TouPeriod> GetProjectTouPeriods()
        {
            return ServicesHelper.GetProjectTouPeriods(_database);
        }

        /// <summary>
        /// From here down every lookup receives only the repository.
        /// </summary>
        public IList<Unit> GetCommonUnitsAcrossUtilityTypes()
        {
            return ServicesHelper.GetCommonUnitsAcrossUtilityTypes(_repository);
        }

        public ProjectSettings GetProjectSettings()
        {
            return ServicesHelper.GetProjectSettings(_repository);
        }

        /// <summary>
        /// The name is passed through as given, so its matching rules and the result for an unknown
        /// name come from the helper.
        /// </summary>
        public Unit GetUnitByName(string unitName)
        {
            return ServicesHelper.GetUnitByName(_repository, unitName);
        }

        /// <summary>
        /// The id goes straight to the helper, which decides what comes back when no utility has
        /// that id.
        /// </summary>
        public Utility GetUtilityById(long utilityId)
        {
            return ServicesHelper.GetUtilityById(_repository, utilityId);
        }

        public IList<TouType> GetTouTypesByUtilityId(long utilityId)
        {
            return ServicesHelper.GetTouTypesByUtilityId(_repository, utilityId);
        }

        /// <summary>
        /// Both the utility id and the TouType are forwarded, so the default unit depends on the
        /// pair rather than on either alone.
        /// </summary>
        public Unit GetUtilityTouTypeDefaultUnit(long utilityId, TouType touType)
        {
            return ServicesHelper.GetUtilityTouTypeDefaultUnit(_repository, utilityId, touType);
        }

        /// <summary>
        /// Differs from the previous method by returning a list of units for the same utility and
        /// TouType pair instead of one default.
        /// </summary>
        public IList<Unit> GetUtilityMeterTouTypetUnits(long utilityId, TouType touType)
        {
            return ServicesHelper.GetUtilityMeterTouTypetUnits(_repository, utilityId, touType);
        }

        /// <summary>
        /// Returns whatever flag the helper derives from the repository; this class adds no
        /// caching, so each call asks again.
        /// </summary>
        public bool IsModeledOrMinimumRatesUsed()
        {
            return ServicesHelper.IsModeledOrMinimumRatesUsed(_repository);
        }

        /// <summary>
        /// Like the previous check, this is recomputed by the helper on every call.
        /// </summary>
        public bool IsYear1OptionUsed()
        {
            return ServicesHelper.IsYear1OptionUsed(_repository);
        }

    }
}
