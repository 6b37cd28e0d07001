/*
 * Holds units and utilities keyed by long id; both stay null until assigned.
 */
using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.ImportExport
{
    public class DbRootData
    {
        public IDictionary<long, Unit> AllUnits { get; set; }
        public IDictionary<long, Utility> Utilities { get; set; } 
    }
}
