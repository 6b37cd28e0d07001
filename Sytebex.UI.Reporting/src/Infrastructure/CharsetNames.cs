/*
 * Supplies a fixed table that pairs readable charset names with the encoding identifier strings
 * they stand for, for code that lets a user pick a text encoding by label.
 */
using System.Collections.Generic;

namespace Sytebex.UI.Reporting.Infrastructure
{
    /// <summary>
    /// Name is the human-readable label and Value is the charset identifier that label stands for.
    /// </summary>
    public class CharsetNameLookup
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public static class CharsetNames
    {
        /// <summary>
        /// Rows are sorted alphabetically by Name. The field is public, static and mutable, so any
        /// change made through it is seen by every user of the list for the rest of the process.
        /// </summary>
        public static List<CharsetNameLookup> LookupList = new List<CharsetNameLookup>
        {
            new CharsetNameLookup { Name = "Arabic (ISO)", Value = "ISO-8859-6" },
            new CharsetNameLookup { Name = "Arabic (Windows)", Value = "Windows-1256" },
            new CharsetNameLookup { Name = "Baltic (ISO)", Value = "ISO-8859-4" },
            new CharsetNameLookup { Name = "Baltic (Windows)", Value = "Windows-1257" },
            new CharsetNameLookup { Name = "Central European (ISO)", Value = "ISO-8859-2" },
            new CharsetNameLookup { Name = "Central European (Windows)", Value = "Windows-1250" },
            new CharsetNameLookup { Name = "Cyrillic (ISO)", Value = "ISO-8859-5" },
            new CharsetNameLookup { Name = "Cyrillic (KOI8-R)", Value = "KOI8-R" },
            new CharsetNameLookup { Name = "Cyrillic (Windows)", Value = "Windows-1251" },
            new CharsetNameLookup { Name = "Latin 9 (ISO)", Value = "ISO-8859-15" },
            new CharsetNameLookup { Name = "Unicode (UTF-7)", Value = "utf-7" },
            new CharsetNameLookup { Name = "Unicode (UTF-8)", Value = "utf-8" },
            new CharsetNameLookup { Name = "Western European (ISO)", Value = "ISO-8859-1" },
            new CharsetNameLookup { Name = "Western European (Windows)", Value = "Windows-1252" }
        };
    }
}
