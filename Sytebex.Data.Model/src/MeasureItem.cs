/*
 * Holds one dated cost entry of a measure, with Cost, CostNext, a ManualAnchor flag and its own
 * MeasureItemData children. Copying duplicates the children and links them to the new item. The
 * Measure link is left for the owner to set.
 */
using System;

namespace Sytebex.Data.Model
{
    public class MeasureItem : EqualableRecord<MeasureItem>, IDataObject
    {
        public MeasureItem()
        {
            MeasureItemsData = new System.Collections.Generic.List<MeasureItemData>();
        }

        public MeasureItem(MeasureItem orig) : this() // copy-constructor
        {
            EndDate = orig.EndDate;
            Cost = orig.Cost;
            CostNext = orig.CostNext;
            ManualAnchor = orig.ManualAnchor;

            // Each data row is duplicated and re-pointed at this item, so the copy shares no rows
            // with the source.
            orig.MeasureItemsData.ForEachNullable(data =>
            {
                var dup = new MeasureItemData(data);
                dup.MeasureItem = this;
                this.MeasureItemsData.Add(dup);
            });
        }

        public virtual Measure Measure { get; set; }
        public virtual DateTime EndDate { get; set; }
        public virtual double Cost { get; set; }
        public virtual double CostNext { get; set; }
        public virtual bool ManualAnchor { get; set; }

        public virtual System.Collections.Generic.IList<MeasureItemData> MeasureItemsData { get; set; }

        public virtual DataObjectType DataObjectType { get { return DataObjectType.MeasureItem; } }
    }
}
