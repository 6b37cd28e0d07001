/*
 * Exposes a constant version string and a release date.
 */
namespace Versioning
{
    public static class VersionInfo
    {
        public const string Version = "3.7.137.3300";
        /// <summary>
        /// Unlike the const Version, this is a static field that can be reassigned at run time.
        /// </summary>
        public static System.DateTime ReleaseDate = new System.DateTime(2025, 12, 31);
    }
}
