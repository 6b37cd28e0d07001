// Stand-in for Rhino.Licensing: only the type the shell names; it validates nothing and lets no licence pass.
namespace Rhino.Licensing
{
    /// <summary>
    /// Why a licence was invalidated, as handed to a LicenseInvalidated handler. The shell names
    /// the type in its (empty) handler only, so no reason is defined here.
    /// </summary>
    public enum InvalidationType
    {
    }
}
