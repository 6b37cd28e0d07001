// Written from its users (LicenseHelper): the strongly-typed resource class of LocalizedStrings.resx.
namespace Sytebex.BusinessLogic.Resources {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Sytebex.BusinessLogic.Resources.LocalizedStrings", typeof(LocalizedStrings).Assembly);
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
        
        internal static string LicenseHelper_GenerateLicenseMesage__30_days_trial___0__left_ {
            get {
                return ResourceManager.GetString("LicenseHelper_GenerateLicenseMesage__30_days_trial___0__left_", resourceCulture);
            }
        }
        
        internal static string LicenseHelper_GenerateLicenseMesage_active {
            get {
                return ResourceManager.GetString("LicenseHelper_GenerateLicenseMesage_active", resourceCulture);
            }
        }
        
        internal static string LicenseHelper_GenerateLicenseMesage_broken {
            get {
                return ResourceManager.GetString("LicenseHelper_GenerateLicenseMesage_broken", resourceCulture);
            }
        }
        
        internal static string LicenseHelper_GenerateLicenseMesage_expired {
            get {
                return ResourceManager.GetString("LicenseHelper_GenerateLicenseMesage_expired", resourceCulture);
            }
        }
        
        internal static string LicenseHelper_GenerateLicenseMesage_maxrelease {
            get {
                return ResourceManager.GetString("LicenseHelper_GenerateLicenseMesage_maxrelease", resourceCulture);
            }
        }
        
        internal static string LicenseHelper_GenerateLicenseMesage_maxversion {
            get {
                return ResourceManager.GetString("LicenseHelper_GenerateLicenseMesage_maxversion", resourceCulture);
            }
        }
        
        internal static string LicenseHelper_GenerateLicenseMesage_trial_expired {
            get {
                return ResourceManager.GetString("LicenseHelper_GenerateLicenseMesage_trial_expired", resourceCulture);
            }
        }
        
        internal static string LicenseHelper_LicenseImportLogic_Application_broken__Please_reinstall_the_package_ {
            get {
                return ResourceManager.GetString("LicenseHelper_LicenseImportLogic_Application_broken__Please_reinstall_the_package_", resourceCulture);
            }
        }
    }
}
