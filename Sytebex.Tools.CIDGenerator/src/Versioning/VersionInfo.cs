/*
 * Holds the build's version string as a constant, plus a release date at midnight.
 */
using System;

namespace Versioning
{
    public static class VersionInfo
    {
        public const string Version = "3.7.137.3300";
        
        public static DateTime ReleaseDate = new DateTime(2025, 12, 31, 0, 0, 0);
    
            
    }
}
