/*
 * Holds one day of weather for editing, converting temperatures between stored and display units.
 * Id encodes save state: -1 means nothing to save and 0 means a new row awaiting insert. The
 * constructor, the Date setter, the ShouldSave setter and OverrideDefaultIsDirty move Id between
 * -1 and 0. IsDirty and IsInsertNeeded both require a date after 1900-01-01 and at least one
 * non-zero temperature, so a blank row never counts as dirty or as needing insert.
 */
namespace Sytebex.Shell.Model.Record
{
    using System;
    using System.Linq.Expressions;
    using Sytebex.BusinessLogic.Helpers;
    using Sytebex.BusinessLogic.Tuning;
    using Sytebex.Data.Model;
    using Sytebex.Shell.Utils;

    public class WeatherDayRecord : AbstractRecord
    {
        private DateTime _dateTime;
        private bool _isDirty;

        private static readonly DateTime MinDate = new DateTime(1900, 1, 1);

        public WeatherDayRecord()
        {
            this.Id = -1L;
        }

        #region overrides
        public override bool IsDirty
        {
            // The stored flag counts only when the date is past MinDate and a temperature is
            // non-zero. For example, a day dated 1900-01-01 stays clean whatever else is set.
            get { return this._isDirty && Date > MinDate && (this.HighTemperature != 0 || this.LowTemperature != 0); } 
            protected set {this._isDirty=value;}
        }

        public bool ShouldSave
        {
            get { return this.IsDirty || this.IsInsertNeeded(); }
            // Setting true turns a -1 Id into 0 so that the row needs insert; setting false turns
            // 0 back into -1.
            set
            {
                this.IsDirty = value;
                if (!value && this.Id == 0)
                {
                    this.Id = -1L;
                }
                if (value && this.Id < 0)
                {
                    this.Id = 0L;
                }
            }
        }

        public override void OverrideDefaultIsDirty(bool isDirty)
        {
            base.OverrideDefaultIsDirty(isDirty);
            // Clearing dirtiness on an unsaved row also drops it from insert by restoring Id -1.
            if (!isDirty && this.Id == 0)
            {
                this.Id = -1L;
            }
        }

        public override bool IsInsertNeeded()
        {
            return this.Id == 0 && Date > MinDate && (this.HighTemperature != 0 || this.LowTemperature != 0);
        }
        #endregion

        /// <summary>
        /// Public entry for reloading this record from an entity; it does exactly what
        /// ApplyDomainToMe does.
        /// </summary>
        public void UpdateFromObject(WeatherDay entity)
        {
            this.ApplyDomainToMe(entity);
        }
        #region implementation

        protected override void ApplyDomainToMe(object entity)
        {
            var entityModel = (WeatherDay) entity;
            this.Id = entityModel.Id;
            this.Date = entityModel.Date;

            // Stored temperatures are converted for display with the project's temperature unit
            // taken from CacheManager.
            this.HighTemperature = UnitConversionHelpers.ConvertToDisplay(entityModel.HighTemperature, CacheManager.ProjectSettings.TemperatureUnit);
            this.LowTemperature = UnitConversionHelpers.ConvertToDisplay(entityModel.LowTemperature, CacheManager.ProjectSettings.TemperatureUnit);

            // The day's split around the balance point uses the stored, unconverted temperatures.
            // With stored high 20 and low 10 the average is 15, and a balance point above 15 puts
            // the gap into HDD while CDD is 0. Only the unit's Multiplier is applied to these
            // differences.
            var ave = (entityModel.HighTemperature + entityModel.LowTemperature) / 2.0;
            var hddExact = Math.Max(TuningConstants.DefaultBalancePoint - ave, 0);
            var cddExact = Math.Max(ave - TuningConstants.DefaultBalancePoint, 0);

            this.HDD = UnitConversionHelpers.ConvertToDisplay(hddExact, CacheManager.ProjectSettings.TemperatureUnit.Multiplier);
            this.CDD = UnitConversionHelpers.ConvertToDisplay(cddExact, CacheManager.ProjectSettings.TemperatureUnit.Multiplier);
            this.Weather = entityModel.Weather;
        }

        public override object ProduceDomainFromMe()
        {
            var highTempStored = HighTemperature;
            var lowTempStored = LowTemperature;

            // Display values are converted back to database units before the entity is built.
            highTempStored = UnitConversionHelpers.ConvertToDatabase(highTempStored, CacheManager.ProjectSettings.TemperatureUnit);
            lowTempStored = UnitConversionHelpers.ConvertToDatabase(lowTempStored, CacheManager.ProjectSettings.TemperatureUnit);

            var weatherDay = new WeatherDay();
            weatherDay.Id = this.Id;
            weatherDay.Date = this.Date;
            weatherDay.HighTemperature = highTempStored;
            weatherDay.LowTemperature = lowTempStored;
            weatherDay.Weather = this.Weather;
            return weatherDay;
        }

        public override Type GetMappedType()
        {
            return typeof(WeatherDay);
        }

        public override string GetDefaultName()
        {
            return "New WeatherDay";
        }

        public override object GetNewDomainObject(Type parentEntityType, long parentEntityId, object parameter)
        {
            var weatherDay = new WeatherDay()
            {
                Weather = (Weather)Application.DataReader.FindById(typeof(Weather), this.ParentWeather.Id),
            };

            return weatherDay;
        }
        #endregion

        #region properties

        public WeatherRecord ParentWeather { get; set; }

        public DateTime Date
        {
            get { return this._dateTime; }
            set 
            { 
                this._dateTime = value;
                // A real date on a -1 row turns it into a pending insert with Id 0.
                if(this._dateTime > MinDate && this.Id<0)
                {
                    this.Id = 0L;
                }
            }
        }

        public double HighTemperature { get; set; }

        public double LowTemperature { get; set; }

        public double HDD { get; set; }

        public double CDD { get; set; }

        public Weather Weather { get; set; }

        #endregion
    }
}
