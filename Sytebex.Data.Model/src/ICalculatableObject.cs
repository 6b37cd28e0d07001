// Written from its users (Area, Meter, Variable; JobHelpers, RecalculateJob): an object that has a calculation record.
namespace Sytebex.Data.Model
{
    /// <summary>
    /// An area, meter or variable: its DataObjectType and Id key its Calculation record.
    /// </summary>
    public interface ICalculatableObject : IDataObject
    {
    }
}
