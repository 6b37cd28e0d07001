/*
 * Contract for objects carrying a settable cancellation flag.
 */
namespace Sytebex.Shell.View
{
    public interface ILocked
    {
        bool IsCanceled { get; set; }
    }
}
