namespace Sytebex.BusinessLogic.Modifications
{
    /// <summary>
    /// Types of modifications caused by weather difference.
    /// </summary>
    public enum OffsetType
    {
        /// <summary>
        /// No offset defined.
        /// </summary>
        None,

        /// <summary>
        /// Offset is fractional i. e. normalized value is calculated by multiplicating of df value by old count of days and dividing by new count of days.
        /// </summary>
        Fractional,

        /// <summary>
        /// Offset is absolute i. e. normalized value is calculated by simple addition of df value.
        /// </summary>
        Asoulte,

        /// <summary>
        /// Sum of all set offsets of normalization method.
        /// </summary>
        Many
    }
}
