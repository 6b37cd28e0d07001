using System;

namespace Sytebex.BusinessLogic.Licensing
{
    /// <summary>
    /// Contains constants defining parameters related to application licensing.
    /// </summary>
    public static class Parameters
    {
        /// <summary>
        /// Global key node at Windows Registry.
        /// </summary>
        public const string LICENSE_REGISRY_GLOBAL_KEY = "HKEY_CLASSES_ROOT";

        /// <summary>
        /// Subkey node at Windows Registry.
        /// </summary>
        public const string LICENSE_REGISRY_SUBKEY = "Licenses";

        /// <summary>
        /// Sytebex registry node identifier.        
        /// </summary>
        public const string LICENSE_REGISTRY_NODE = "412247a3-a775-43a0-9c79-fb5b55dd0bac";

        /// <summary>
        /// The name of the node inside the registry subkey which stores application ID.
        /// </summary>
        public const string APPLICATION_CID_NODE_NAME = "Guid";

        /// <summary>
        /// The name of the node inside the registry subkey which stores application usage start date.
        /// </summary>
        public const string APPLICATION_USAGE_START_DATE_NODE_NAME = "Usage";
        
        /// <summary>
        /// The name of the node inside the registry subkey which stores application license key.
        /// </summary>
        public const string APPLICATION_LICENSE_DATA_NODE_NAME = "Data";

        /// <summary>
        /// Key used to encode license keys.
        /// </summary>
        public const string RSA_PRIVATE_KEY = "<RSA_PRIVATE_KEY_PLACEHOLDER>";

        /// <summary>
        /// Count of days to expiration moment for Trial license type.
        /// </summary>
        public const int TRIAL_EXPIRATION_LIMIT = 30;

        /// <summary>
        /// Key used to encode license keys.
        /// </summary>
        public const string RSA_LICENSE_DECODE_KEY = "<RSA_LICENSE_DECODE_KEY_PLACEHOLDER>";
        
        /// <summary>
        /// Date format to be used in certificates and registry for saving and recieving data to and from.
        /// </summary>
        public const string LICENSE_DATE_FORMAT = "dd.MM.yyyy";

        /// <summary>
        /// The name of license importer application EXE.
        /// </summary>
        public const string LICENSE_IMPORTER_APP_EXE_NAME = "CyriRel.Tools.LicenseImporter.exe";

        /// <summary>
        /// The name of base application EXE.
        /// </summary>
        public const string BASE_APPLICATION_EXE_MAME = "CyriRel.exe";
    }
}
