namespace Sytebex.Data.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Sytebex.Data.Resources.Strings", typeof(Strings).Assembly);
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
        
        internal static string BackupFileAlreadyExists {
            get {
                return ResourceManager.GetString("BackupFileAlreadyExists", resourceCulture);
            }
        }
        
        internal static string BillMatching {
            get {
                return ResourceManager.GetString("BillMatching", resourceCulture);
            }
        }
        
        internal static string CreateMeter_NewMeter {
            get {
                return ResourceManager.GetString("CreateMeter_NewMeter", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Baseline_Breakout_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_Baseline_Breakout_Report", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Baseline_Information_Reports {
            get {
                return ResourceManager.GetString("InitialDataLoader_Baseline_Information_Reports", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Benchmark_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_Benchmark_Report", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Bill_Register_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_Bill_Register_Report", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Building_Breakout_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_Building_Breakout_Report", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Create_New_Report_Group {
            get {
                return ResourceManager.GetString("InitialDataLoader_Create_New_Report_Group", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Custom_Reports {
            get {
                return ResourceManager.GetString("InitialDataLoader_Custom_Reports", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Diagnostic_Reports {
            get {
                return ResourceManager.GetString("InitialDataLoader_Diagnostic_Reports", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Diagnostics_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_Diagnostics_Report", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Guaranteed_Savings_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_Guaranteed_Savings_Report", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Load_Factor_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_Load_Factor_Report", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Meter_Detail_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_Meter_Detail_Report", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Missing_Bills_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_Missing_Bills_Report", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Modifications_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_Modifications_Report", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_NormalizedSavings_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_NormalizedSavings_Report", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_NormalizedSavingsTuningDetails_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_NormalizedSavingsTuningDetails_Report", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Pie_Chart_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_Pie_Chart_Report", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Report_Groups {
            get {
                return ResourceManager.GetString("InitialDataLoader_Report_Groups", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_ReportsTreeName {
            get {
                return ResourceManager.GetString("InitialDataLoader_ReportsTreeName", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Simple_Savings_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_Simple_Savings_Report", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_StateOfGarvivik_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_StateOfGarvivik_Report", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Time_Across_Fuel_Types_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_Time_Across_Fuel_Types_Report", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Time_Across_Items_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_Time_Across_Items_Report", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Time_Across_Scenarios_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_Time_Across_Scenarios_Report", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Time_Across_Years_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_Time_Across_Years_Report", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Tuning_Contract_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_Tuning_Contract_Report", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_TuningSummary_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_TuningSummary_Report", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Usage_and_Savings_Reports {
            get {
                return ResourceManager.GetString("InitialDataLoader_Usage_and_Savings_Reports", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_Utility_Data_Reports {
            get {
                return ResourceManager.GetString("InitialDataLoader_Utility_Data_Reports", resourceCulture);
            }
        }
        
        internal static string InitialDataLoader_VerificationSummary_Report {
            get {
                return ResourceManager.GetString("InitialDataLoader_VerificationSummary_Report", resourceCulture);
            }
        }
        
        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
    }
}
