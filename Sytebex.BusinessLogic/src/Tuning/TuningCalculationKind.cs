namespace Sytebex.BusinessLogic.Tuning
{
    /// <summary>
    /// Defines the way to use days while calculation tuning.
    /// </summary>
    public enum TuningCalculationKind
    {
        /// <summary>
        /// No specific way will be used. 
        /// </summary>
        Regular,

        /// <summary>
        /// Bill cost is to be divided by period length.
        /// </summary>
        DivideByDays,

        /// <summary>
        /// Bills are taken by their calendar dates, and a daily factor is added to the constant
        /// coefficient after the fit.
        /// </summary>
        CalenderDateBased
    }
}
