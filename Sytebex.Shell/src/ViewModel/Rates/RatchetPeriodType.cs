namespace Sytebex.Shell.ViewModel.Rates
{
    /// <summary>
    /// How a demand ratchet's period is given, stored as the number in RateDemandTOUPeriod's
    /// Ratchet1PeriodType and Ratchet2PeriodType and shown as the index of the rate demand editor's
    /// period radio group: 0 is "for past" a number of months (the contract year when that number
    /// is 12), any other value is "from" a date to a date.
    /// </summary>
    public enum RatchetPeriodType
    {
        ContractYear = 0
    }
}
