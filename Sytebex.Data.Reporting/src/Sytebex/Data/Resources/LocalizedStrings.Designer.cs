namespace Sytebex.Data.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LocalizedStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalizedStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Sytebex.Data.Resources.LocalizedStrings", typeof(LocalizedStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string __Cost {
            get {
                return ResourceManager.GetString("__Cost", resourceCulture);
            }
        }
        
        internal static string Absolute {
            get {
                return ResourceManager.GetString("Absolute", resourceCulture);
            }
        }
        
        internal static string AdjustmentsFor {
            get {
                return ResourceManager.GetString("AdjustmentsFor", resourceCulture);
            }
        }
        
        internal static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        
        internal static string AllMeterUnits {
            get {
                return ResourceManager.GetString("AllMeterUnits", resourceCulture);
            }
        }
        
        internal static string Area {
            get {
                return ResourceManager.GetString("Area", resourceCulture);
            }
        }
        
        internal static string Baseline {
            get {
                return ResourceManager.GetString("Baseline", resourceCulture);
            }
        }
        
        internal static string BenchmarkReportServices_GetData_Benchmark_Report_for_Project__ {
            get {
                return ResourceManager.GetString("BenchmarkReportServices_GetData_Benchmark_Report_for_Project__", resourceCulture);
            }
        }
        
        internal static string BenchmarkReportServices_GetData_Comparison_for_ {
            get {
                return ResourceManager.GetString("BenchmarkReportServices_GetData_Comparison_for_", resourceCulture);
            }
        }
        
        internal static string BenchmarkReportServices_GetData_Comparison_for_Selected_ {
            get {
                return ResourceManager.GetString("BenchmarkReportServices_GetData_Comparison_for_Selected_", resourceCulture);
            }
        }
        
        internal static string BenchmarkReportServices_GetData_Days {
            get {
                return ResourceManager.GetString("BenchmarkReportServices_GetData_Days", resourceCulture);
            }
        }
        
        internal static string BenchmarkReportServices_GetData_Site {
            get {
                return ResourceManager.GetString("BenchmarkReportServices_GetData_Site", resourceCulture);
            }
        }
        
        internal static string BenchmarkReportServices_GetData_This_report_displays_ {
            get {
                return ResourceManager.GetString("BenchmarkReportServices_GetData_This_report_displays_", resourceCulture);
            }
        }
        
        internal static string Billmatch {
            get {
                return ResourceManager.GetString("Billmatch", resourceCulture);
            }
        }
        
        internal static string BillMatching {
            get {
                return ResourceManager.GetString("BillMatching", resourceCulture);
            }
        }
        
        internal static string BillRegisterReportServices_GetData_Bill_Data_for {
            get {
                return ResourceManager.GetString("BillRegisterReportServices_GetData_Bill_Data_for", resourceCulture);
            }
        }
        
        internal static string BillRegisterReportServices_GetData_This_report_displays {
            get {
                return ResourceManager.GetString("BillRegisterReportServices_GetData_This_report_displays", resourceCulture);
            }
        }
        
        internal static string BuildingBreakoutReportServices_GetData_Building_Report_for_Project {
            get {
                return ResourceManager.GetString("BuildingBreakoutReportServices_GetData_Building_Report_for_Project", resourceCulture);
            }
        }
        
        internal static string BuildingBreakoutReportServices_GetData_This_report_displays {
            get {
                return ResourceManager.GetString("BuildingBreakoutReportServices_GetData_This_report_displays", resourceCulture);
            }
        }
        
        internal static string CombinedDemand {
            get {
                return ResourceManager.GetString("CombinedDemand", resourceCulture);
            }
        }
        
        internal static string CombinedEnergy {
            get {
                return ResourceManager.GetString("CombinedEnergy", resourceCulture);
            }
        }
        
        internal static string CombinedValues {
            get {
                return ResourceManager.GetString("CombinedValues", resourceCulture);
            }
        }
        
        internal static string Cost {
            get {
                return ResourceManager.GetString("Cost", resourceCulture);
            }
        }
        
        internal static string cost_ {
            get {
                return ResourceManager.GetString("cost_", resourceCulture);
            }
        }
        
        internal static string CostSavingsBreakoutfor {
            get {
                return ResourceManager.GetString("CostSavingsBreakoutfor", resourceCulture);
            }
        }
        
        internal static string Days {
            get {
                return ResourceManager.GetString("Days", resourceCulture);
            }
        }
        
        internal static string Demand_kBtuh {
            get {
                return ResourceManager.GetString("Demand_kBtuh", resourceCulture);
            }
        }
        
        internal static string DeviationFromFitline {
            get {
                return ResourceManager.GetString("DeviationFromFitline", resourceCulture);
            }
        }
        
        internal static string DiagnosticsReportServices_GetData_Bill_Period_5_days {
            get {
                return ResourceManager.GetString("DiagnosticsReportServices_GetData_Bill_Period_5_days", resourceCulture);
            }
        }
        
        internal static string DiagnosticsReportServices_GetData_Cost_is_less_than_20__Lower_than_the_average_bill_for_this_meter {
            get {
                return ResourceManager.GetString("DiagnosticsReportServices_GetData_Cost_is_less_than_20__Lower_than_the_average_bill_for_this_meter", resourceCulture);
            }
        }
        
        internal static string DiagnosticsReportServices_GetData_Cost_is_less_than_20__Lower_than_the_previous_year_s_bill_for_this_meter {
            get {
                return ResourceManager.GetString("DiagnosticsReportServices_GetData_Cost_is_less_than_20__Lower_than_the_previous_year_s_bill_for_this_meter", resourceCulture);
            }
        }
        
        internal static string DiagnosticsReportServices_GetData_Cost_is_more_than_20__Higher_than_the_previous_year_s_bill_for_this_meter {
            get {
                return ResourceManager.GetString("DiagnosticsReportServices_GetData_Cost_is_more_than_20__Higher_than_the_previous_year_s_bill_for_this_meter", resourceCulture);
            }
        }
        
        internal static string DiagnosticsReportServices_GetData_Cost_is_more_than_20_Higher_than_the_average_bill_for_this_meter {
            get {
                return ResourceManager.GetString("DiagnosticsReportServices_GetData_Cost_is_more_than_20_Higher_than_the_average_bill_for_this_meter", resourceCulture);
            }
        }
        
        internal static string DiagnosticsReportServices_GetData_Cost_Usage_is_less_than_20__Lower_than_the_average_bill_for_this_meter {
            get {
                return ResourceManager.GetString("DiagnosticsReportServices_GetData_Cost_Usage_is_less_than_20__Lower_than_the_average_bill_for_this_meter", resourceCulture);
            }
        }
        
        internal static string DiagnosticsReportServices_GetData_Demand_is_less_than_20__Lower_than_the_previous_year_s_bill_for_this_meter {
            get {
                return ResourceManager.GetString("DiagnosticsReportServices_GetData_Demand_is_less_than_20__Lower_than_the_previous_year_s_bill_for_this_meter", resourceCulture);
            }
        }
        
        internal static string DiagnosticsReportServices_GetData_Demand_is_less_than_20_Lower_than_the_average_bill_for_this_meter {
            get {
                return ResourceManager.GetString("DiagnosticsReportServices_GetData_Demand_is_less_than_20_Lower_than_the_average_bill_for_this_meter", resourceCulture);
            }
        }
        
        internal static string DiagnosticsReportServices_GetData_Demand_is_more_than_20__Higher_than_the_average_bill_for_this_meter {
            get {
                return ResourceManager.GetString("DiagnosticsReportServices_GetData_Demand_is_more_than_20__Higher_than_the_average_bill_for_this_meter", resourceCulture);
            }
        }
        
        internal static string DiagnosticsReportServices_GetData_Demand_is_more_than_20__Higher_than_the_previous_year_s_bill_for_this_meter {
            get {
                return ResourceManager.GetString("DiagnosticsReportServices_GetData_Demand_is_more_than_20__Higher_than_the_previous_year_s_bill_for_this_meter", resourceCulture);
            }
        }
        
        internal static string DiagnosticsReportServices_GetData_Diagnostic_Report_for__Project {
            get {
                return ResourceManager.GetString("DiagnosticsReportServices_GetData_Diagnostic_Report_for__Project", resourceCulture);
            }
        }
        
        internal static string DiagnosticsReportServices_GetData_Either_missing_bills_or_bill_period_40_days {
            get {
                return ResourceManager.GetString("DiagnosticsReportServices_GetData_Either_missing_bills_or_bill_period_40_days", resourceCulture);
            }
        }
        
        internal static string DiagnosticsReportServices_GetData_Load_Factor___100_ {
            get {
                return ResourceManager.GetString("DiagnosticsReportServices_GetData_Load_Factor___100_", resourceCulture);
            }
        }
        
        internal static string DiagnosticsReportServices_GetData_Load_Factor___5_ {
            get {
                return ResourceManager.GetString("DiagnosticsReportServices_GetData_Load_Factor___5_", resourceCulture);
            }
        }
        
        internal static string DiagnosticsReportServices_GetData_This_report_displays {
            get {
                return ResourceManager.GetString("DiagnosticsReportServices_GetData_This_report_displays", resourceCulture);
            }
        }
        
        internal static string DiagnosticsReportServices_GetData_Usage_is_less_than_20__Lower_than_the_average_bill_for_this_meter {
            get {
                return ResourceManager.GetString("DiagnosticsReportServices_GetData_Usage_is_less_than_20__Lower_than_the_average_bill_for_this_meter", resourceCulture);
            }
        }
        
        internal static string DiagnosticsReportServices_GetData_Usage_is_less_than_20__Lower_than_the_previous_year_s_bill_for_this_meter {
            get {
                return ResourceManager.GetString("DiagnosticsReportServices_GetData_Usage_is_less_than_20__Lower_than_the_previous_year_s_bill_for_this_meter", resourceCulture);
            }
        }
        
        internal static string DiagnosticsReportServices_GetData_Usage_is_more_than_20__Higher_than_the_average_bill_for_this_meter {
            get {
                return ResourceManager.GetString("DiagnosticsReportServices_GetData_Usage_is_more_than_20__Higher_than_the_average_bill_for_this_meter", resourceCulture);
            }
        }
        
        internal static string DiagnosticsReportServices_GetData_Usage_is_more_than_20__Higher_than_the_previous_year_s_bill_for_this_meter {
            get {
                return ResourceManager.GetString("DiagnosticsReportServices_GetData_Usage_is_more_than_20__Higher_than_the_previous_year_s_bill_for_this_meter", resourceCulture);
            }
        }
        
        internal static string EquivKBtu {
            get {
                return ResourceManager.GetString("EquivKBtu", resourceCulture);
            }
        }
        
        internal static string For {
            get {
                return ResourceManager.GetString("For", resourceCulture);
            }
        }
        
        internal static string FormatString_0_1_for_2 {
            get {
                return ResourceManager.GetString("FormatString_0_1_for_2", resourceCulture);
            }
        }
        
        internal static string FormatString_AllSelected {
            get {
                return ResourceManager.GetString("FormatString_AllSelected", resourceCulture);
            }
        }
        
        internal static string Fractional {
            get {
                return ResourceManager.GetString("Fractional", resourceCulture);
            }
        }
        
        internal static string GuaranteedSavingsReport_Footer1 {
            get {
                return ResourceManager.GetString("GuaranteedSavingsReport_Footer1", resourceCulture);
            }
        }
        
        internal static string GuaranteedSavingsReport_Footer2 {
            get {
                return ResourceManager.GetString("GuaranteedSavingsReport_Footer2", resourceCulture);
            }
        }
        
        internal static string GuaranteedSavingsReport_Footer3 {
            get {
                return ResourceManager.GetString("GuaranteedSavingsReport_Footer3", resourceCulture);
            }
        }
        
        internal static string GuaranteedSavingsReport_Footer3_SimActualCost {
            get {
                return ResourceManager.GetString("GuaranteedSavingsReport_Footer3_SimActualCost", resourceCulture);
            }
        }
        
        internal static string GuaranteedSavingsReport_Footer4 {
            get {
                return ResourceManager.GetString("GuaranteedSavingsReport_Footer4", resourceCulture);
            }
        }
        
        internal static string GuaranteedSavingsReport_PerformanceSummary {
            get {
                return ResourceManager.GetString("GuaranteedSavingsReport_PerformanceSummary", resourceCulture);
            }
        }
        
        internal static string LoadFactorReportServices_GetData__Day {
            get {
                return ResourceManager.GetString("LoadFactorReportServices_GetData__Day", resourceCulture);
            }
        }
        
        internal static string LoadFactorReportServices_GetData_kwMissingErrorMessage {
            get {
                return ResourceManager.GetString("LoadFactorReportServices_GetData_kwMissingErrorMessage", resourceCulture);
            }
        }
        
        internal static string LoadFactorReportServices_GetData_Load_Factor_Report_for_ {
            get {
                return ResourceManager.GetString("LoadFactorReportServices_GetData_Load_Factor_Report_for_", resourceCulture);
            }
        }
        
        internal static string LoadFactorReportServices_GetData_Selected_Areas {
            get {
                return ResourceManager.GetString("LoadFactorReportServices_GetData_Selected_Areas", resourceCulture);
            }
        }
        
        internal static string LoadFactorReportServices_GetData_Selected_Meters {
            get {
                return ResourceManager.GetString("LoadFactorReportServices_GetData_Selected_Meters", resourceCulture);
            }
        }
        
        internal static string LoadFactorReportServices_GetData_Selected_Sites {
            get {
                return ResourceManager.GetString("LoadFactorReportServices_GetData_Selected_Sites", resourceCulture);
            }
        }
        
        internal static string Many {
            get {
                return ResourceManager.GetString("Many", resourceCulture);
            }
        }
        
        internal static string MeterDetailReportServices_GetData {
            get {
                return ResourceManager.GetString("MeterDetailReportServices_GetData", resourceCulture);
            }
        }
        
        internal static string Missing {
            get {
                return ResourceManager.GetString("Missing", resourceCulture);
            }
        }
        
        internal static string MissingBillsReportServices_GetData___Selected {
            get {
                return ResourceManager.GetString("MissingBillsReportServices_GetData___Selected", resourceCulture);
            }
        }
        
        internal static string MissingBillsReportServices_GetData_missing {
            get {
                return ResourceManager.GetString("MissingBillsReportServices_GetData_missing", resourceCulture);
            }
        }
        
        internal static string MissingBillsReportServices_GetData_Missing_Bills_Report_for_Project {
            get {
                return ResourceManager.GetString("MissingBillsReportServices_GetData_Missing_Bills_Report_for_Project", resourceCulture);
            }
        }
        
        internal static string MissingWeatherDataWarning {
            get {
                return ResourceManager.GetString("MissingWeatherDataWarning", resourceCulture);
            }
        }
        
        internal static string ModificationsReportServices_GetData {
            get {
                return ResourceManager.GetString("ModificationsReportServices_GetData", resourceCulture);
            }
        }
        
        internal static string NormalizedSavings {
            get {
                return ResourceManager.GetString("NormalizedSavings", resourceCulture);
            }
        }
        
        internal static string NormalizedSavingsGroupTitle {
            get {
                return ResourceManager.GetString("NormalizedSavingsGroupTitle", resourceCulture);
            }
        }
        
        internal static string NormalizedSavingsGroupTitle_Meter {
            get {
                return ResourceManager.GetString("NormalizedSavingsGroupTitle_Meter", resourceCulture);
            }
        }
        
        internal static string NormalizedSavingsReportTitle {
            get {
                return ResourceManager.GetString("NormalizedSavingsReportTitle", resourceCulture);
            }
        }
        
        internal static string NormalizedSavingsTuningDetails_Title {
            get {
                return ResourceManager.GetString("NormalizedSavingsTuningDetails_Title", resourceCulture);
            }
        }
        
        internal static string NumberOfDays {
            get {
                return ResourceManager.GetString("NumberOfDays", resourceCulture);
            }
        }
        
        internal static string Physical {
            get {
                return ResourceManager.GetString("Physical", resourceCulture);
            }
        }
        
        internal static string PieChartReportServices_GetData__Summary_by_Utility_Type_for_Project__ {
            get {
                return ResourceManager.GetString("PieChartReportServices_GetData__Summary_by_Utility_Type_for_Project__", resourceCulture);
            }
        }
        
        internal static string PieChartReportServices_GetData_Combined_Usage {
            get {
                return ResourceManager.GetString("PieChartReportServices_GetData_Combined_Usage", resourceCulture);
            }
        }
        
        internal static string PieChartReportServices_GetData_Consumption {
            get {
                return ResourceManager.GetString("PieChartReportServices_GetData_Consumption", resourceCulture);
            }
        }
        
        internal static string PieChartReportServices_GetData_Gulf_Med {
            get {
                return ResourceManager.GetString("PieChartReportServices_GetData_Gulf_Med", resourceCulture);
            }
        }
        
        internal static string PieChartReportServices_GetData_This_report_displays_ {
            get {
                return ResourceManager.GetString("PieChartReportServices_GetData_This_report_displays_", resourceCulture);
            }
        }
        
        internal static string PowerFactorAbbrAndSymbol {
            get {
                return ResourceManager.GetString("PowerFactorAbbrAndSymbol", resourceCulture);
            }
        }
        
        internal static string PowerFactorAndSymbol {
            get {
                return ResourceManager.GetString("PowerFactorAndSymbol", resourceCulture);
            }
        }
        
        internal static string Project {
            get {
                return ResourceManager.GetString("Project", resourceCulture);
            }
        }
        
        internal static string RateChange {
            get {
                return ResourceManager.GetString("RateChange", resourceCulture);
            }
        }
        
        internal static string Reference {
            get {
                return ResourceManager.GetString("Reference", resourceCulture);
            }
        }
        
        internal static string RegressionEquation {
            get {
                return ResourceManager.GetString("RegressionEquation", resourceCulture);
            }
        }
        
        internal static string RegularMeters {
            get {
                return ResourceManager.GetString("RegularMeters", resourceCulture);
            }
        }
        
        internal static string ReportNoRateWarning {
            get {
                return ResourceManager.GetString("ReportNoRateWarning", resourceCulture);
            }
        }
        
        internal static string ReportNoRateWarning2 {
            get {
                return ResourceManager.GetString("ReportNoRateWarning2", resourceCulture);
            }
        }
        
        internal static string ReportNoRateWarning3 {
            get {
                return ResourceManager.GetString("ReportNoRateWarning3", resourceCulture);
            }
        }
        
        internal static string ReportServices_GetData__Day {
            get {
                return ResourceManager.GetString("ReportServices_GetData__Day", resourceCulture);
            }
        }
        
        internal static string ReportServices_This_report_displays {
            get {
                return ResourceManager.GetString("ReportServices_This_report_displays", resourceCulture);
            }
        }
        
        internal static string ReportServices_This_report_is_based_on {
            get {
                return ResourceManager.GetString("ReportServices_This_report_is_based_on", resourceCulture);
            }
        }
        
        internal static string ReverseMeters {
            get {
                return ResourceManager.GetString("ReverseMeters", resourceCulture);
            }
        }
        
        internal static string Selected {
            get {
                return ResourceManager.GetString("Selected", resourceCulture);
            }
        }
        
        internal static string Selected_0_s_ {
            get {
                return ResourceManager.GetString("Selected_0_s_", resourceCulture);
            }
        }
        
        internal static string SimpleSavingsReport_GroupTitle {
            get {
                return ResourceManager.GetString("SimpleSavingsReport_GroupTitle", resourceCulture);
            }
        }
        
        internal static string StateOfGarvivikReport_GroupTitle {
            get {
                return ResourceManager.GetString("StateOfGarvivikReport_GroupTitle", resourceCulture);
            }
        }
        
        internal static string String_Actual {
            get {
                return ResourceManager.GetString("String_Actual", resourceCulture);
            }
        }
        
        internal static string String_Actual_Baseline {
            get {
                return ResourceManager.GetString("String_Actual_Baseline", resourceCulture);
            }
        }
        
        internal static string String_Actual_SimActual_Baseline_Target {
            get {
                return ResourceManager.GetString("String_Actual_SimActual_Baseline_Target", resourceCulture);
            }
        }
        
        internal static string String_Actual_SimActual_Baseline_Target2 {
            get {
                return ResourceManager.GetString("String_Actual_SimActual_Baseline_Target2", resourceCulture);
            }
        }
        
        internal static string String_Actual_Year1Baseline {
            get {
                return ResourceManager.GetString("String_Actual_Year1Baseline", resourceCulture);
            }
        }
        
        internal static string String_ActualSlashYear1Baseline {
            get {
                return ResourceManager.GetString("String_ActualSlashYear1Baseline", resourceCulture);
            }
        }
        
        internal static string String_AllBills {
            get {
                return ResourceManager.GetString("String_AllBills", resourceCulture);
            }
        }
        
        internal static string String_Baseline {
            get {
                return ResourceManager.GetString("String_Baseline", resourceCulture);
            }
        }
        
        internal static string String_Baseline_Actual {
            get {
                return ResourceManager.GetString("String_Baseline_Actual", resourceCulture);
            }
        }
        
        internal static string String_Baseline_SimActual {
            get {
                return ResourceManager.GetString("String_Baseline_SimActual", resourceCulture);
            }
        }
        
        internal static string String_Baseline_Target {
            get {
                return ResourceManager.GetString("String_Baseline_Target", resourceCulture);
            }
        }
        
        internal static string String_Baseline_Target2 {
            get {
                return ResourceManager.GetString("String_Baseline_Target2", resourceCulture);
            }
        }
        
        internal static string String_BaselineSlashActual {
            get {
                return ResourceManager.GetString("String_BaselineSlashActual", resourceCulture);
            }
        }
        
        internal static string String_BaselineSlashActualSlashSimActual {
            get {
                return ResourceManager.GetString("String_BaselineSlashActualSlashSimActual", resourceCulture);
            }
        }
        
        internal static string String_BaselineSlashActualSlashSimActualSlashTarget {
            get {
                return ResourceManager.GetString("String_BaselineSlashActualSlashSimActualSlashTarget", resourceCulture);
            }
        }
        
        internal static string String_BaselineSlashActualSlashSimActualSlashTarget2 {
            get {
                return ResourceManager.GetString("String_BaselineSlashActualSlashSimActualSlashTarget2", resourceCulture);
            }
        }
        
        internal static string String_BaselineSlashSimActual {
            get {
                return ResourceManager.GetString("String_BaselineSlashSimActual", resourceCulture);
            }
        }
        
        internal static string String_BaselineSlashTarget {
            get {
                return ResourceManager.GetString("String_BaselineSlashTarget", resourceCulture);
            }
        }
        
        internal static string String_BaselineSlashTarget2 {
            get {
                return ResourceManager.GetString("String_BaselineSlashTarget2", resourceCulture);
            }
        }
        
        internal static string String_BaselineSlashTarget2SlashActual {
            get {
                return ResourceManager.GetString("String_BaselineSlashTarget2SlashActual", resourceCulture);
            }
        }
        
        internal static string String_BaselineSlashTarget2SlashSimActual {
            get {
                return ResourceManager.GetString("String_BaselineSlashTarget2SlashSimActual", resourceCulture);
            }
        }
        
        internal static string String_BaselineSlashTargetSlashActual {
            get {
                return ResourceManager.GetString("String_BaselineSlashTargetSlashActual", resourceCulture);
            }
        }
        
        internal static string String_BaselineSlashTargetSlashSimActual {
            get {
                return ResourceManager.GetString("String_BaselineSlashTargetSlashSimActual", resourceCulture);
            }
        }
        
        internal static string String_BaselineSlashYear1BaselineSlashActual {
            get {
                return ResourceManager.GetString("String_BaselineSlashYear1BaselineSlashActual", resourceCulture);
            }
        }
        
        internal static string String_BaselineSlashYear1BaselineSlashSimActual {
            get {
                return ResourceManager.GetString("String_BaselineSlashYear1BaselineSlashSimActual", resourceCulture);
            }
        }
        
        internal static string String_BillsForTheLastMonths {
            get {
                return ResourceManager.GetString("String_BillsForTheLastMonths", resourceCulture);
            }
        }
        
        internal static string String_BillsForThePeriod {
            get {
                return ResourceManager.GetString("String_BillsForThePeriod", resourceCulture);
            }
        }
        
        internal static string String_NoMissingBills {
            get {
                return ResourceManager.GetString("String_NoMissingBills", resourceCulture);
            }
        }
        
        internal static string String_PrelimBaseline {
            get {
                return ResourceManager.GetString("String_PrelimBaseline", resourceCulture);
            }
        }
        
        internal static string String_PrelimBaseline_Actual {
            get {
                return ResourceManager.GetString("String_PrelimBaseline_Actual", resourceCulture);
            }
        }
        
        internal static string String_PrelimBaseline_SimActual {
            get {
                return ResourceManager.GetString("String_PrelimBaseline_SimActual", resourceCulture);
            }
        }
        
        internal static string String_PrelimBaseline_Target {
            get {
                return ResourceManager.GetString("String_PrelimBaseline_Target", resourceCulture);
            }
        }
        
        internal static string String_PrelimBaseline_Target2 {
            get {
                return ResourceManager.GetString("String_PrelimBaseline_Target2", resourceCulture);
            }
        }
        
        internal static string String_PrelimBaselineSlashActual {
            get {
                return ResourceManager.GetString("String_PrelimBaselineSlashActual", resourceCulture);
            }
        }
        
        internal static string String_PrelimBaselineSlashActualSlashSimActual {
            get {
                return ResourceManager.GetString("String_PrelimBaselineSlashActualSlashSimActual", resourceCulture);
            }
        }
        
        internal static string String_PrelimBaselineSlashActualSlashSimActualSlashTarget {
            get {
                return ResourceManager.GetString("String_PrelimBaselineSlashActualSlashSimActualSlashTarget", resourceCulture);
            }
        }
        
        internal static string String_PrelimBaselineSlashActualSlashSimActualSlashTarget2 {
            get {
                return ResourceManager.GetString("String_PrelimBaselineSlashActualSlashSimActualSlashTarget2", resourceCulture);
            }
        }
        
        internal static string String_PrelimBaselineSlashSimActual {
            get {
                return ResourceManager.GetString("String_PrelimBaselineSlashSimActual", resourceCulture);
            }
        }
        
        internal static string String_PrelimBaselineSlashTarget {
            get {
                return ResourceManager.GetString("String_PrelimBaselineSlashTarget", resourceCulture);
            }
        }
        
        internal static string String_PrelimBaselineSlashTarget2 {
            get {
                return ResourceManager.GetString("String_PrelimBaselineSlashTarget2", resourceCulture);
            }
        }
        
        internal static string String_PrelimBaselineSlashTarget2SlashActual {
            get {
                return ResourceManager.GetString("String_PrelimBaselineSlashTarget2SlashActual", resourceCulture);
            }
        }
        
        internal static string String_PrelimBaselineSlashTarget2SlashSimActual {
            get {
                return ResourceManager.GetString("String_PrelimBaselineSlashTarget2SlashSimActual", resourceCulture);
            }
        }
        
        internal static string String_PrelimBaselineSlashTargetSlashActual {
            get {
                return ResourceManager.GetString("String_PrelimBaselineSlashTargetSlashActual", resourceCulture);
            }
        }
        
        internal static string String_PrelimBaselineSlashTargetSlashSimActual {
            get {
                return ResourceManager.GetString("String_PrelimBaselineSlashTargetSlashSimActual", resourceCulture);
            }
        }
        
        internal static string String_Savings {
            get {
                return ResourceManager.GetString("String_Savings", resourceCulture);
            }
        }
        
        internal static string String_SimActual {
            get {
                return ResourceManager.GetString("String_SimActual", resourceCulture);
            }
        }
        
        internal static string String_SimActual_Actual {
            get {
                return ResourceManager.GetString("String_SimActual_Actual", resourceCulture);
            }
        }
        
        internal static string String_SimActual_Year1Baseline {
            get {
                return ResourceManager.GetString("String_SimActual_Year1Baseline", resourceCulture);
            }
        }
        
        internal static string String_SimActualSlashActual {
            get {
                return ResourceManager.GetString("String_SimActualSlashActual", resourceCulture);
            }
        }
        
        internal static string String_SimActualSlashYear1Baseline {
            get {
                return ResourceManager.GetString("String_SimActualSlashYear1Baseline", resourceCulture);
            }
        }
        
        internal static string String_Target {
            get {
                return ResourceManager.GetString("String_Target", resourceCulture);
            }
        }
        
        internal static string String_Target2 {
            get {
                return ResourceManager.GetString("String_Target2", resourceCulture);
            }
        }
        
        internal static string String_ThisYearsBills {
            get {
                return ResourceManager.GetString("String_ThisYearsBills", resourceCulture);
            }
        }
        
        internal static string String_total_utility_meters {
            get {
                return ResourceManager.GetString("String_total_utility_meters", resourceCulture);
            }
        }
        
        internal static string String_Year1Baseline {
            get {
                return ResourceManager.GetString("String_Year1Baseline", resourceCulture);
            }
        }
        
        internal static string TimeAcrossFuelTypesReportServices_GetData_0_1_for_ {
            get {
                return ResourceManager.GetString("TimeAcrossFuelTypesReportServices_GetData_0_1_for_", resourceCulture);
            }
        }
        
        internal static string TimeAcrossFuelTypesReportServices_GetData_All {
            get {
                return ResourceManager.GetString("TimeAcrossFuelTypesReportServices_GetData_All", resourceCulture);
            }
        }
        
        internal static string TimeAcrossScenariosReportServices_GetData_Difference {
            get {
                return ResourceManager.GetString("TimeAcrossScenariosReportServices_GetData_Difference", resourceCulture);
            }
        }
        
        internal static string TimeAcrossScenariosReportServices_GetData_DifferencePercent {
            get {
                return ResourceManager.GetString("TimeAcrossScenariosReportServices_GetData_DifferencePercent", resourceCulture);
            }
        }
        
        internal static string TimeAcrossYearsReportServices_GetData__0___1__for_ {
            get {
                return ResourceManager.GetString("TimeAcrossYearsReportServices_GetData__0___1__for_", resourceCulture);
            }
        }
        
        internal static string TimeAcrossYearsReportServices_GetData_All {
            get {
                return ResourceManager.GetString("TimeAcrossYearsReportServices_GetData_All", resourceCulture);
            }
        }
        
        internal static string TimeDays {
            get {
                return ResourceManager.GetString("TimeDays", resourceCulture);
            }
        }
        
        internal static string Total {
            get {
                return ResourceManager.GetString("Total", resourceCulture);
            }
        }
        
        internal static string Total_Cost {
            get {
                return ResourceManager.GetString("Total_Cost", resourceCulture);
            }
        }
        
        internal static string TotalAdjustments {
            get {
                return ResourceManager.GetString("TotalAdjustments", resourceCulture);
            }
        }
        
        internal static string TotalUtility {
            get {
                return ResourceManager.GetString("TotalUtility", resourceCulture);
            }
        }
        
        internal static string TuningContractReport_Title {
            get {
                return ResourceManager.GetString("TuningContractReport_Title", resourceCulture);
            }
        }
        
        internal static string TuningContractReportServices_GetData_Tuning_Contract_Report_for_Project {
            get {
                return ResourceManager.GetString("TuningContractReportServices_GetData_Tuning_Contract_Report_for_Project", resourceCulture);
            }
        }
        
        internal static string TuningPeriodBillsOnly {
            get {
                return ResourceManager.GetString("TuningPeriodBillsOnly", resourceCulture);
            }
        }
        
        internal static string TuningSummaryReportServices_GetData {
            get {
                return ResourceManager.GetString("TuningSummaryReportServices_GetData", resourceCulture);
            }
        }
        
        internal static string TwetyFourHours_Abbr {
            get {
                return ResourceManager.GetString("TwetyFourHours_Abbr", resourceCulture);
            }
        }
        
        internal static string UnitName_kBtu {
            get {
                return ResourceManager.GetString("UnitName_kBtu", resourceCulture);
            }
        }
        
        internal static string UnitName_kBtuh {
            get {
                return ResourceManager.GetString("UnitName_kBtuh", resourceCulture);
            }
        }
        
        internal static string UnitSavingsBreakoutfor {
            get {
                return ResourceManager.GetString("UnitSavingsBreakoutfor", resourceCulture);
            }
        }
        
        internal static string usage {
            get {
                return ResourceManager.GetString("usage", resourceCulture);
            }
        }
        
        internal static string VerificationSummaryReportServices_GetData {
            get {
                return ResourceManager.GetString("VerificationSummaryReportServices_GetData", resourceCulture);
            }
        }
    }
}
