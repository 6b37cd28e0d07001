/*
 * Holds one calendar month of daily weather as a grid row, with one nullable high and low property
 * per day, plus per-day lists behind the HDD and CDD totals. ApplyDomainToMe is fed one WeatherDay
 * at a time and writes that day's converted temperatures into the matching HiN and LoN properties,
 * found by reflection from the day number. Each applied day, and each complete day found by
 * UpdateStartEndDates, is passed to ParentWeather.UpdateStartEndDates. The record never reports
 * itself dirty, and ProduceDomainFromMe carries only Id and Weather.
 */
namespace Sytebex.Shell.Model.Record
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Sytebex.Data.Model;
    using Sytebex.BusinessLogic.Helpers;
    using Sytebex.BusinessLogic.Tuning;
    using Sytebex.Shell.Utils;
    using System.Linq.Expressions;

    public class WeatherMonthRecord : AbstractRecord
    {
        private int _month, _year;

        #region public interface

        /// <summary>
        /// The hdd and cdd lists get one zero per day of the month, for example 29 entries for
        /// February 2024, so that ApplyDomainToMe can index them by day minus one.
        /// </summary>
        public WeatherMonthRecord(int theYear, int theMonth)
        {
            this.hdd = new List<double>();
            this.cdd = new List<double>();
            for (var i = 0; i < DateTime.DaysInMonth(theYear, theMonth); i++)
            {
                this.hdd.Add(0);
                this.cdd.Add(0);
            }
            this.Year = theYear;
            this.Month = theMonth;
            // -1 is the starting Id; applying a day overwrites it.
            this.Id = -1;
        }

        public WeatherRecord ParentWeather { get; set; }

        #endregion

        #region database entity

        public Weather Weather { get; set; }

        public int Year
        {
            get { return this._year; }
            // Values outside 1901 to 2099 are ignored and leave the previous year in place.
            set
            {
                if(this._year!=value && value > 1900 && value < 2100)
                    this._year = value;
            }
        }

        public int Month
        {
            get { return this._month; }
            // Months outside 1 to 12 are ignored and leave the previous month in place.
            set
            {
                if (this._month != value && value >= 1 && value <= 12)
                {
                    this._month = value;
                }
            }
        }

        public DateTime StartDate
        {
            // Year and Month must both hold accepted values, because DateTime rejects a zero year
            // or month.
            get
            {
                return new DateTime(this._year, this._month, 1);
            }
        }

        public int YearMonth
        {
            // Counts months from year zero so that months compare across years: December 2019
            // gives 2019*12+12 = 24240, and January 2020 gives 24241.
            get
            {
                return this._year * 12 + this._month;
            }
        }

        /// <summary>
        /// Nothing happens without ParentWeather, or when Year is 1970 or earlier. Each day whose
        /// Hi and Lo properties both have values is passed as a date to
        /// ParentWeather.UpdateStartEndDates, in day order.
        /// </summary>
        public void UpdateStartEndDates()
        {
            if (this.ParentWeather!=null && (this.Year>1970 && this.Month>=1 && this.Month<=12))
            {
                for (var day = 1; day <= DateTime.DaysInMonth(this.Year, this.Month); day++)
                {
                    // Property names are built with the invariant culture so that day numbers read
                    // as Hi1 to Hi31. GetValue returns null for a nullable that holds no value.
                    var fieldInfoHi = base.GetType().GetProperty("Hi" + day.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    var fieldInfoLo = base.GetType().GetProperty("Lo" + day.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    if (fieldInfoHi.GetValue(this) != null && fieldInfoLo.GetValue(this) != null)
                    {
                        var aDate = new DateTime(this.Year, this.Month, day);
                        this.ParentWeather.UpdateStartEndDates(aDate);
                    }
                }
            }
        }

        /// <summary>
        /// UpdateStartEndDates and ApplyDomainToMe look these names up by reflection, so renaming
        /// them breaks both methods.
        /// </summary>
        public Nullable<Double> Hi1 { get; set; }
        public Nullable<Double> Lo1 { get; set; }
        public Nullable<Double> Hi2 { get; set; }
        public Nullable<Double> Lo2 { get; set; }
        public Nullable<Double> Hi3 { get; set; }
        public Nullable<Double> Lo3 { get; set; }
        public Nullable<Double> Hi4 { get; set; }
        public Nullable<Double> Lo4 { get; set; }
        public Nullable<Double> Hi5 { get; set; }
        public Nullable<Double> Lo5 { get; set; }
        public Nullable<Double> Hi6 { get; set; }
        public Nullable<Double> Lo6 { get; set; }
        public Nullable<Double> Hi7 { get; set; }
        public Nullable<Double> Lo7 { get; set; }
        public Nullable<Double> Hi8 { get; set; }
        public Nullable<Double> Lo8 { get; set; }
        public Nullable<Double> Hi9 { get; set; }
        public Nullable<Double> Lo9 { get; set; }
        public Nullable<Double> Hi10 { get; set; }
        public Nullable<Double> Lo10 { get; set; }
        public Nullable<Double> Hi11 { get; set; }
        public Nullable<Double> Lo11 { get; set; }
        public Nullable<Double> Hi12 { get; set; }
        public Nullable<Double> Lo12 { get; set; }
        public Nullable<Double> Hi13 { get; set; }
        public Nullable<Double> Lo13 { get; set; }
        public Nullable<Double> Hi14 { get; set; }
        public Nullable<Double> Lo14 { get; set; }
        public Nullable<Double> Hi15 { get; set; }
        public Nullable<Double> Lo15 { get; set; }
        public Nullable<Double> Hi16 { get; set; }
        public Nullable<Double> Lo16 { get; set; }
        public Nullable<Double> Hi17 { get; set; }
        public Nullable<Double> Lo17 { get; set; }
        public Nullable<Double> Hi18 { get; set; }
        public Nullable<Double> Lo18 { get; set; }
        public Nullable<Double> Hi19 { get; set; }
        public Nullable<Double> Lo19 { get; set; }
        public Nullable<Double> Hi20 { get; set; }
        public Nullable<Double> Lo20 { get; set; }
        public Nullable<Double> Hi21 { get; set; }
        public Nullable<Double> Lo21 { get; set; }
        public Nullable<Double> Hi22 { get; set; }
        public Nullable<Double> Lo22 { get; set; }
        public Nullable<Double> Hi23 { get; set; }
        public Nullable<Double> Lo23 { get; set; }
        public Nullable<Double> Hi24 { get; set; }
        public Nullable<Double> Lo24 { get; set; }
        public Nullable<Double> Hi25 { get; set; }
        public Nullable<Double> Lo25 { get; set; }
        public Nullable<Double> Hi26 { get; set; }
        public Nullable<Double> Lo26 { get; set; }
        public Nullable<Double> Hi27 { get; set; }
        public Nullable<Double> Lo27 { get; set; }
        public Nullable<Double> Hi28 { get; set; }
        public Nullable<Double> Lo28 { get; set; }
        public Nullable<Double> Hi29 { get; set; }
        public Nullable<Double> Lo29 { get; set; }
        public Nullable<Double> Hi30 { get; set; }
        public Nullable<Double> Lo30 { get; set; }
        public Nullable<Double> Hi31 { get; set; }
        public Nullable<Double> Lo31 { get; set; }

        /// <summary>
        /// Sum of the per-day values set by ApplyDomainToMe; days that were never applied count as
        /// 0.
        /// </summary>
        public double HDD
        {
            get
            {
                if (hdd.Count > 0)
                {
                    return hdd.Sum();
                }
                return 0.0;
            }
        }

        public double CDD
        {
            get
            {
                if (cdd.Count > 0)
                {
                    return cdd.Sum();
                }
                return 0.0;
            }
        }

        #endregion
        #region overrides
        /// <summary>
        /// Always reports false and discards assignments.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return false;
            }
            protected set
            {
            }
        }
       
        #endregion

        #region implementation


        protected override void ApplyDomainToMe(object entity)
        {
            // Each call fills one day: Id becomes that day's Id, and Weather becomes a new object
            // carrying only the day's Weather Id.
            var entityModel = (WeatherDay)entity; 
            this.Id = entityModel.Id;
            var weather = new Weather() { Id = entityModel.Weather.Id };
            this.Weather = weather;
            var Day = entityModel.Date.Day;
            if (Day >= 1 && Day <= 31)
            {
                // High and low are converted for display and written into the properties named for
                // the day, for example Hi15 and Lo15 for the 15th.
                var fieldInfo = base.GetType().GetProperty("Hi" + Day.ToString(System.Globalization.CultureInfo.InvariantCulture));
                var displayValueHigh = UnitConversionHelpers.ConvertToDisplay(entityModel.HighTemperature, CacheManager.ProjectSettings.TemperatureUnit);
                fieldInfo.SetValue(this, displayValueHigh);
                fieldInfo = base.GetType().GetProperty("Lo" + Day.ToString(System.Globalization.CultureInfo.InvariantCulture));
                var displayValueLow = UnitConversionHelpers.ConvertToDisplay(entityModel.LowTemperature, CacheManager.ProjectSettings.TemperatureUnit);
                fieldInfo.SetValue(this, displayValueLow);
                // As in WeatherDayRecord, the day's HDD and CDD come from the average of the
                // stored temperatures against the balance point, scaled by the unit's Multiplier.
                // The results replace that day's slot in each list.
                var average = (entityModel.HighTemperature + entityModel.LowTemperature) / 2.0;
                var displayValue = UnitConversionHelpers.ConvertToDisplay(Math.Max(TuningConstants.DefaultBalancePoint - average, 0), CacheManager.ProjectSettings.TemperatureUnit.Multiplier);
                hdd[Day - 1] = displayValue;
                displayValue = UnitConversionHelpers.ConvertToDisplay(Math.Max(average - TuningConstants.DefaultBalancePoint, 0), CacheManager.ProjectSettings.TemperatureUnit.Multiplier);
                cdd[Day - 1] = displayValue;
            }
            // Without ParentWeather the day is still stored but not reported.
            if (this.ParentWeather != null)
            {
                this.ParentWeather.UpdateStartEndDates(entityModel.Date);
            }
        }

        public override object ProduceDomainFromMe()
        {
            // Temperatures are not carried into the entity; only Id and Weather are set.
            var weatherDay = new WeatherDay();
            weatherDay.Id = this.Id;
            weatherDay.Weather = this.Weather;
            return weatherDay;
        }

        public override Type GetMappedType()
        {
            return typeof(WeatherDay);
        }

        public override string GetDefaultName()
        {
            return "New Weather";
        }

        public override object GetNewDomainObject(Type parentEntityType, long parentEntityId, object parameter)
        {
            // Returns a blank WeatherDay; the arguments are not used.
            var parentEntity = new WeatherDay();
            return parentEntity;
        }

        /// <summary>
        /// One entry per day of the month, sized in the constructor and indexed by day minus one.
        /// </summary>
        private List<double> hdd;
        private List<double> cdd;

        #endregion
    }
}
