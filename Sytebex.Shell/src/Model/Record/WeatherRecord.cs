/*
 * Maps a Weather data set to and from an editable record and tracks the span of day dates seen for
 * it. StartDate and EndDate are neither loaded nor saved. They begin as an inverted
 * MaxValue/MinValue range, are widened by UpdateStartEndDates, and are returned to that empty
 * state by ResetStartEndDates.
 */
using System;
using Sytebex.Data.Model;
using Sytebex.Shell.Resources;

namespace Sytebex.Shell.Model.Record
{
    public class WeatherRecord : AbstractRecord
    {        
        public string Name { get; set; }                
        public string LocationId { get; set; }
        public string Wban { get; set; }
        public string Description { get; set; }

        public DateTime StartDate { get; protected set; }
        public DateTime EndDate { get; protected set; }
        public bool IsTMY { get; protected set; }
        
        protected override void ApplyDomainToMe(object entity)
        {
            var weather = (Weather)entity;

            Name = weather.Name;
            Id = weather.Id;

            LocationId = weather.LocationId;
            Wban = weather.Wban;
            // A missing description is replaced by the hint string, which ProduceDomainFromMe then
            // writes back as the description.
            Description = weather.Description ?? Strings.WeatherHint;
            StartDate = DateTime.MaxValue;
            EndDate = DateTime.MinValue;

            // Only an explicit true gives true.
            IsTMY = weather.IsTMY == true;
        }
        public override object ProduceDomainFromMe()
        {
            var bo = new Weather{ Name = Name }; 

            bo.Id = Id;
            
            bo.Description = Description;
            bo.LocationId = LocationId;
            bo.Wban = Wban;
            bo.IsTMY = IsTMY;
            
            return bo;
        }
        public override Type GetMappedType()
        {
            return typeof(Weather);
        }

        public override string GetDefaultName()
        {
            return "New Weather";
        }

        public override object GetNewDomainObject(Type parentEntityType, long parentEntityId, object parameter)
        {
            return new Weather 
                        { 
                            Name = GetDefaultName(), 
                            LocationId = "Location", 
                            Wban = "", 
                            IsTMY = false 
                        };
        }

        /// <summary>
        /// After the first call, both bounds equal that date. For example, day d2 followed by an
        /// earlier day d1 gives StartDate d1 and EndDate d2. With no calls, StartDate stays later
        /// than EndDate.
        /// </summary>
        public void UpdateStartEndDates(DateTime weatherDayDate)
        {
            if (weatherDayDate < StartDate)
            {
                StartDate = weatherDayDate;
            }
            if (weatherDayDate > EndDate)
            {
                EndDate = weatherDayDate;
            }
        }

        public void ResetStartEndDates()
        {
            StartDate = DateTime.MaxValue;
            EndDate = DateTime.MinValue;
        }
    }
}
