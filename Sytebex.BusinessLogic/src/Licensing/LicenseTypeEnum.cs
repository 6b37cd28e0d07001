namespace Sytebex.BusinessLogic.Licensing
{
    /// <summary>
    /// License type.
    /// </summary>
    public enum LicenseTypeEnum
    {
        /// <summary>
        /// Trial license type.
        /// </summary>
        Trial,

        /// <summary>
        /// Paid license type.
        /// </summary>
        Full
    }
}
