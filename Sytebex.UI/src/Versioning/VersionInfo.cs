/*
 * Exposes a fixed version string and a release date as static members.
 */
using System;

namespace Versioning
{
    public static class VersionInfo
    {
        public const string Version = "3.7.137.3300";

        /// <summary>
        /// Not readonly, so any code may reassign it at runtime.
        /// </summary>
        public static DateTime ReleaseDate = new DateTime(2025, 12, 31);
    }
}
