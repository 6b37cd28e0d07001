/*
 * Base record type carrying only a numeric Id.
 */
using System;
using Sytebex.Data.Model;

namespace Sytebex.Data
{
    [Serializable]
    public class Record : IRecord
    {
        public virtual long Id { get; set; }
    }
}
