/*
 * Lookup entry contract: a read-only value paired with a settable name.
 */
namespace Sytebex.Shell.Model
{
    public interface ILookupEntry
    {
        object Value { get; }
        string Name { get; set; }
    }
}
