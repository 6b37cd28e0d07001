/*
 * Process-wide holder for the current LicenseData, which stays null until Assign stores one.
 */
namespace Sytebex.BusinessLogic.Licensing
{
    public static class ApplicationLicense
    {
        public static LicenseData LicenseData { get; private set; }

        public static void Assign(LicenseData licenseData)
        {
            LicenseData = licenseData;
        }
    }
}
