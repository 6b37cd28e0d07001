/*
 * Exposes a constant version string and a settable static release date.
 */
using System;

namespace Versioning
{
    public static class VersionInfo
    {
        public const string Version = "3.7.137.3300";
        public static DateTime ReleaseDate = new DateTime(2025, 12, 31);
        
    }
}
