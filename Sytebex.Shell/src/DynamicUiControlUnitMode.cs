/*
 * Unit mode of a dynamic UI control: none, area unit or custom unit.
 */
namespace Sytebex.Shell
{
    public enum DynamicUiControlUnitMode
    {
        None,
        AreaUnit,
        CustomUnit
    }
}
