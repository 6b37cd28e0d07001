/*
 * Declares the contract for a reporting service: quick-chart queries, one data call per executive
 * report, an Excel export, and lookups of project settings, utilities, time-of-use types and
 * units. Each chart or report is selected by the type of request object passed in. The `using
 * static` directives bring each chart's nested response types into scope unqualified. The request
 * types stay qualified because each chart class nests its own type named `Request`, and a bare
 * `Request` would be ambiguous. The lookup methods at the end take ids and types that the chart
 * and report requests can be built from.
 */
using System.Collections.Generic;
using Sytebex.Data.Model;

using static Sytebex.Data.Reporting.QuickCharts.BillData;
using static Sytebex.Data.Reporting.QuickCharts.BillItemDataSet;
using static Sytebex.Data.Reporting.QuickCharts.BillDataByUtility;
using static Sytebex.Data.Reporting.QuickCharts.BillItemDataByUtility;
using static Sytebex.Data.Reporting.QuickCharts.BillDataByYear2;
using static Sytebex.Data.Reporting.QuickCharts.BillData2;
using static Sytebex.Data.Reporting.QuickCharts.BillData3;
using static Sytebex.Data.Reporting.QuickCharts.BillData4;
using static Sytebex.Data.Reporting.QuickCharts.BillItemDataByUtilityMonth;
using static Sytebex.Data.Reporting.QuickCharts.LastXFiscalYears;

using Sytebex.Data.Reporting.Reports.BenchmarkReport;
using Sytebex.Data.Reporting.Reports.BillRegisterReport;
using Sytebex.Data.Reporting.Reports.BuildingBreakoutReport;
using Sytebex.Data.Reporting.Reports.CustomDataReport;
using Sytebex.Data.Reporting.Reports.PieChartReport;
using Sytebex.Data.Reporting.Reports.DiagnosticsReport;
using Sytebex.Data.Reporting.Reports.LoadFactorReport;
using Sytebex.Data.Reporting.Reports.MissingBillsReport;
using Sytebex.Data.Reporting.Reports.TimeAcrossFuelTypesReport;
using Sytebex.Data.Reporting.Reports.TimeAcrossItemsReport;
using Sytebex.Data.Reporting.Reports.TimeAcrossScenariosReport;
using Sytebex.Data.Reporting.Reports.SimpleSavingsReport;
using Sytebex.Data.Reporting.Reports.NormalizedSavingsReport;
using Sytebex.Data.Reporting.Reports.NormalizedSavingsTuningDetails;
using Sytebex.Data.Reporting.Reports.StateOfGarvivikReport;
using Sytebex.Data.Reporting.Reports.BaselineBreakoutReport;
using Sytebex.Data.Reporting.Reports.TimeAcrossYearsReport;
using Sytebex.Data.Reporting.Reports.TuningContractReport;
using Sytebex.Data.Reporting.Reports.MeterDetailReport;



using Sytebex.Data.Reporting.Reports.ModificationsReport;
using Sytebex.Data.Reporting.Reports.GuaranteedSavingsReport;
using Sytebex.Data.Reporting.Reports.VerificationSummaryReport;
using Sytebex.Data.Reporting.Reports.TuningSummaryReport;

namespace Sytebex.Data.Reporting.Services
{
    /// <summary>
    /// These are the functions to support the Sytebex.Data.Reporting Services Contract.
    /// </summary>
    public interface IReportingServices
    {
        #region QuickCharts
        /// <summary>
        /// Each quick-chart method pairs a request and a response nested in the same chart class,
        /// so a request from one chart class cannot be passed to another chart's method.
        /// </summary>
        BillDataResponse                        GetBillData(QuickCharts.BillData.Request request);                           //Total Cost or Total Usage
        BillItemDataResponse                    GetBillItemData(QuickCharts.BillItemDataSet.Request request);      //Item Cost, Item Quantity, Item Threshold, Item Budget, Item Modeled Cost or Item Modeled Usage
        BillDataByUtilityResponse               GetBillDataByUtility(QuickCharts.BillDataByUtility.Request request);    //Utility Cost or Utility Usage
        BillItemDataByUtilityResponse           GetBillItemDataByUtility(QuickCharts.BillItemDataByUtility.Request request);    //Utility Item Cost or Utility Item Quantity
        /// <summary>
        /// The method name says item data by year, but it takes and returns the `BillDataByYear2`
        /// types.
        /// </summary>
        BillDataByYear2Response                 GetBillItemDataByYear(QuickCharts.BillDataByYear2.Request request);    //Periodized in months per each year base

        /// <summary>
        /// These three share the trailing comment of `GetBillData` but use distinct request types,
        /// so each needs its own method name rather than an overload.
        /// </summary>
        BillData2Response                       GetBillItemData2(QuickCharts.BillData2.Request request);    //Total Cost or Total Usage
        BillData3Response                       GetBillItemData3(QuickCharts.BillData3.Request request);    //Total Cost or Total Usage
        BillData4Response                       GetBillItemData4(QuickCharts.BillData4.Request request);    //Total Cost or Total Usage

        BillItemDataByUtilityMonthResponse      GetBillItemDataByUtilityMonth(QuickCharts.BillItemDataByUtilityMonth.Request request);    //Utility Item Cost or Utility Item Quantity

        /// <summary>
        /// Unlike the other charts, the return type is written qualified here, the same way as its
        /// request.
        /// </summary>
        QuickCharts.LastXFiscalYears.Response   GetLastXYears(QuickCharts.LastXFiscalYears.Request request);
        #endregion

        #region Executive Reports
        /// <summary>
        /// Every report fetch is an overload of `GetData`. The compiler picks the overload from the
        /// declared type of the argument, so a caller must hold the request in its concrete report
        /// type. Each request class maps to exactly one report and response type.
        /// </summary>
        BenchmarkReportDataResponse             GetData(BenchmarkReportDataRequest request);
        BillRegisterReportDataResponse          GetData(BillRegisterReportDataRequest request);
        BuildingBreakoutReportDataResponse      GetData(BuildingBreakoutReportDataRequest request);
        /// <summary>
        /// The custom data report is the one report reached through a separately named export
        /// method rather than a `GetData` overload.
        /// </summary>
        CustomDataExportResponse                ExportDataToExcel(CustomDataReportRequest request);
        PieChartReportDataResponse              GetData(PieChartReportDataRequest request);
        DiagnosticsReportDataResponse           GetData(DiagnosticsReportDataRequest request);
        LoadFactorReportDataResponse            GetData(LoadFactorReportDataRequest request);
        MissingBillsReportDataResponse          GetData(MissingBillsReportDataRequest request);
        TimeAcrossFuelTypesReportDataResponse   GetData(TimeAcrossFuelTypesReportDataRequest request);
        TimeAcrossItemsReportDataResponse       GetData(TimeAcrossItemsReportDataRequest request);
        TimeAcrossScenariosReportDataResponse   GetData(TimeAcrossScenariosReportDataRequest request);
        SimpleSavingsReportDataResponse         GetData(SimpleSavingsReportDataRequest request);
        NormalizedSavingsReportDataResponse     GetData(NormalizedSavingsReportDataRequest request);
        NormalizedSavingsTuningDetailsDataResponse GetData(NormalizedSavingsTuningDetailsDataRequest request);
        StateOfGarvivikReportDataResponse       GetData(StateOfGarvivikReportDataRequest request);
        BaselineBreakoutReportDataResponse      GetData(BaselineBreakoutReportDataRequest request);
        TimeAcrossYearsReportDataResponse       GetData(TimeAcrossYearsReportDataRequest request);
        TuningContractReportDataResponse        GetData(TuningContractReportDataRequest request);
        MeterDetailReportDataResponse           GetData(MeterDetailReportDataRequest request);
        ModificationsReportDataResponse         GetData(ModificationsReportDataRequest request);
        GuaranteedSavingsReportDataResponse     GetData(GuaranteedSavingsReportDataRequest request);
        VerificationSummaryReportDataResponse   GetData(VerificationSummaryReportDataRequest request);

        /// <summary>
        /// This overload follows the same pattern, keyed on its own request type.
        /// </summary>
        TuningSummaryReportDataResponse         GetData(TuningSummaryReportDataRequest request);
        #endregion
        
        // Misc utility methods
        IList<int> GetAvailableReportingYears();

        PeriodMonth 			GetMaxBillPeriodMonth();				//Maximum month-year combination where bill data exists
        int 					GetMaxTuningMonthCount();				//Maximum month count exists in tuning monthly calculations.

        /// <summary>
        /// A caller that omits the argument gets `-1` written into the call site by the compiler.
        /// The dictionary values are `long`, the same type as the utility ids taken by
        /// `GetUtilityById` and `GetTouTypesByUtilityId`.
        /// </summary>
        IDictionary<string, long> GetProjectUtilities(int utilityBaseType = -1);
        IList<TouPeriod>        GetProjectTouPeriods();
        IList<Unit>             GetCommonUnitsAcrossUtilityTypes();

        ProjectSettings     GetProjectSettings();
        /// <summary>
        /// The unit is looked up by its string name, not by an id.
        /// </summary>
        Unit				GetUnitByName(string unitName);
        /// <summary>
        /// Takes the same `long` utility id used by the time-of-use lookups below.
        /// </summary>
        Utility				GetUtilityById(long utilityId);
        /// <summary>
        /// The returned list gives the `TouType` values that the next two methods take together
        /// with the same utility id.
        /// </summary>
        IList<TouType> 		GetTouTypesByUtilityId(long utilityId);
        /// <summary>
        /// This returns one unit for a utility and time-of-use pair, while the method below returns
        /// a list for the same pair of inputs.
        /// </summary>
        Unit				GetUtilityTouTypeDefaultUnit(long utilityId, TouType touType);
        IList<Unit>			GetUtilityMeterTouTypetUnits(long utilityId, TouType touType);
        /// <summary>
        /// These two methods take no arguments and give project-wide yes/no flags. Callers can use
        /// them to decide which options to offer before building a request.
        /// </summary>
        bool                IsModeledOrMinimumRatesUsed();
        bool                IsYear1OptionUsed();
    }
}
