namespace Sytebex.BusinessLogic.Licensing
{
    /// <summary>
    /// License state.
    /// </summary>
    public enum LicenseStateEnum
    {
        /// <summary>
        /// License successfully loaded and valid.
        /// </summary>
        Active,

        /// <summary>
        /// License time span is invalid.
        /// </summary>
        Expired,
        
        /// <summary>
        /// Current date is more than version1 release date + 90 days.
        /// </summary>
        MaxReleaseDateViolated,

        /// <summary>
        /// License stream version differs from application assembly version.
        /// </summary>
        MaxVersionViolated,

        /// <summary>
        /// License state is undefined due to any errors.
        /// </summary>
        Broken
    }
}
