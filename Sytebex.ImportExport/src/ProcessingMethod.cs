/*
 * Value processing kinds for a field: none, text, numeric or date-time.
 */
using System;

namespace Sytebex.ImportExport
{
    public enum ProcessingMethod
    {
        None = 0,
        Text = 1,
        Numeric = 2,
        DateTime = 3
    }
}
