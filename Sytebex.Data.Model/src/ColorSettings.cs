/*
 * Stores a named colour for one item type as a packed ARGB integer.
 */
using System;
using Sytebex.Data.Model.Enums;

namespace Sytebex.Data.Model
{
    [Serializable]
    public class ColorSettings : EqualableRecord<ColorSettings>
    {
        public virtual ColorItemType ColorItemType { get; set; }
        public virtual string Name { get; set; }
        public virtual int ColorARGB { get; set; }
    }
}
