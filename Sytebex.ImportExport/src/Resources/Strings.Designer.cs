// Resource class for the import/export messages; written from the names its callers use.
namespace Sytebex.ImportExport.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Strings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Sytebex.ImportExport.Resources.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Mt1ImportServices_Import_Imported__0__meterss__1__bills {
            get {
                return ResourceManager.GetString("Mt1ImportServices_Import_Imported__0__meterss__1__bills", resourceCulture);
            }
        }
        
        public static string Mt1ImportServices_Import_Skipped__0__meterss__1__bills {
            get {
                return ResourceManager.GetString("Mt1ImportServices_Import_Skipped__0__meterss__1__bills", resourceCulture);
            }
        }
        
        public static string Mt1ImportServices_MatchMeters_Application_was_unable_to_match_one_or_more_meters {
            get {
                return ResourceManager.GetString("Mt1ImportServices_MatchMeters_Application_was_unable_to_match_one_or_more_meters", resourceCulture);
            }
        }
        
        public static string Mt1ImportServices_Parse__0__of__1__bills_cannot_be_imported {
            get {
                return ResourceManager.GetString("Mt1ImportServices_Parse__0__of__1__bills_cannot_be_imported", resourceCulture);
            }
        }
        
        public static string Mt1ImportServices_Parse__0__of__1__bills_were_read_with_errors {
            get {
                return ResourceManager.GetString("Mt1ImportServices_Parse__0__of__1__bills_were_read_with_errors", resourceCulture);
            }
        }
        
        public static string Mt1ImportServices_ParseMeters_No_valid_meters_found {
            get {
                return ResourceManager.GetString("Mt1ImportServices_ParseMeters_No_valid_meters_found", resourceCulture);
            }
        }
        
        public static string WeatherImportError {
            get {
                return ResourceManager.GetString("WeatherImportError", resourceCulture);
            }
        }
        
        public static string WeatherImported {
            get {
                return ResourceManager.GetString("WeatherImported", resourceCulture);
            }
        }
    }
}
