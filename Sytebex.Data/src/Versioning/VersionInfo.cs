/*
 * Holds the build's version string as a constant and a release date as a writable static field.
 */
using System;

namespace Versioning
{
    public static class VersionInfo
    {    
        public static DateTime ReleaseDate = new DateTime(2025, 12, 31);

        public const String Version = "3.7.137.3300";
    }
}
