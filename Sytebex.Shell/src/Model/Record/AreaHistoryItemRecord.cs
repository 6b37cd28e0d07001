/*
 * Maps one dated snapshot of an area's figures between the AreaHistoryItem domain object and an
 * editable record. ApplyDomainToMe copies the fields in; it is reached through the base
 * LoadDomainObject, which then requires a nonzero Id and clears IsDirty. ProduceDomainFromMe
 * builds a fresh domain object from the record, and GetNewDomainObject seeds a blank item under a
 * parent area. Only SquareArea is unit-converted, using the project's area unit in both
 * directions.
 */
using System;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Model;
using Sytebex.Shell.Utils;

namespace Sytebex.Shell.Model.Record
{
    public class AreaHistoryItemRecord : AbstractRecord
    {
        public Area Area { get; set; }
        public DateTime EffectiveDate { get; set; }
        public double SquareArea { get; set; }
        public double PercentConditioned { get; set; }
        public double PercentHeated { get; set; }
        public double WeeklyOperatingHours { get; set; }
        public double WorkersOnMainShift { get; set; }
        public double NumberOfPc { get; set; }
        public string Comment { get; set; }

        protected override void ApplyDomainToMe(object entity)
        {
            var areaHistoryItem = (AreaHistoryItem)entity;

            Id = areaHistoryItem.Id;
            Area = areaHistoryItem.Area;
            EffectiveDate = areaHistoryItem.EffectiveDate;
            // ProduceDomainFromMe reverses this with ConvertToDatabase and the same project
            // setting, so both directions must see the same AreaUnit for the value to round-trip
            // unchanged.
            SquareArea = UnitConversionHelpers.ConvertToDisplay(areaHistoryItem.SquareArea, CacheManager.ProjectSettings.AreaUnit);
            PercentConditioned = areaHistoryItem.PercentConditioned;
            PercentHeated = areaHistoryItem.PercentHeated;
            WeeklyOperatingHours = areaHistoryItem.WeeklyOperatingHours;
            WorkersOnMainShift = areaHistoryItem.WorkersOnMainShift;
            NumberOfPc = areaHistoryItem.NumberOfPc;
            Comment = areaHistoryItem.Comment;
            Id = areaHistoryItem.Id;

        }

        public override object ProduceDomainFromMe()
        {
            var bo = new AreaHistoryItem
            {
                Id = Id,
                Area = Area,
                EffectiveDate = EffectiveDate,
                SquareArea = UnitConversionHelpers.ConvertToDatabase(SquareArea, CacheManager.ProjectSettings.AreaUnit),
                PercentConditioned = PercentConditioned,
                
                PercentHeated = PercentHeated,
                WeeklyOperatingHours = WeeklyOperatingHours,
                WorkersOnMainShift = WorkersOnMainShift,
                NumberOfPc = NumberOfPc,
                Comment = Comment,
            };

            return bo;
        }

        public override Type GetMappedType()
        {
            return typeof(AreaHistoryItem);
        }

        public override object GetNewDomainObject(Type parentEntityType, long parentEntityId, object parameter)
        {
            var area = new AreaHistoryItem();
            // Only the parent Id is set on the referenced Area; parentEntityType and parameter are
            // ignored.
            area.Area = new Area { Id = parentEntityId };
            return area;
        }
    }
}
