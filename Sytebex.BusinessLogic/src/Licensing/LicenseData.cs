/*
 * License model: the two enums classify a license, and LicenseData carries what LicenseHelper
 * reads from the registry and derives from it.
 */
namespace Sytebex.BusinessLogic.Licensing
{
    using System;

    public enum LicenseStateEnum
    {
        /// <summary>
        /// Active has value 0, so it is the state of a fresh LicenseData until SetLicenseType
        /// changes it.
        /// </summary>
        Active,
        Expired,
        Broken,
        MaxReleaseDateViolated,
        MaxVersionViolated
    }

    public enum LicenseTypeEnum
    {
        Trial,
        Full
    }

    /// <summary>
    /// These are public fields rather than properties, so SetLicenseType can pass them directly as
    /// out arguments.
    /// </summary>
    public class LicenseData
    {
        public Guid ComputerGuid;
        public int DaysLeft;
        public DateTime? ExpirationDate;
        public Version MaxVersion;
        public DateTime? MaxReleaseDate;
        public string LicenseBody;
        public string LicenseMessage;
        public LicenseStateEnum LicenseState;
        public LicenseTypeEnum LicenseType;
        public bool CustomReportStateOfGarvivikVisible;
    }
}
