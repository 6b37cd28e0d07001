/*
 * Meter tuning options with fixed numeric values, so stored or cast integers keep their meaning.
 */
namespace Sytebex.Shell
{
    public enum MeterTuningOptionType
    {
        Cooling = 0,
        Heating = 1,
        Variable = 2
    }
}
