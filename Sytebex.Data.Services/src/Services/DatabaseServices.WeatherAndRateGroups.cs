/*
 * Serves read-only NHibernate queries for weather records, their daily data, sites with weather,
 * and rate groups with their nested rate structures. Every method opens its own session in a using
 * block, runs one or more queries, and returns the results after the session has been disposed.
 * Because of that, associations the callers need are pulled in while the session is still open,
 * through eager fetches or joins. Those joins repeat root rows, so most queries collapse them with
 * DistinctRootEntity. GetRateGroupsByMeterId is the only method that calls another member, to
 * reload power factor items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using NHibernate.Criterion;
using NHibernate.Linq;
using NHibernate.Transform;

namespace Sytebex.Data.Services
{
    public partial class DatabaseServices : IDatabaseServices, IDisposable
    {
        // Get all normal weathers, with complete weatherDays collection

        public IList<Weather> GetAllNormalWeathers()
        {
            // A new session per call means no state is shared between calls, and entities returned
            // from different calls are separate instances.
            using (var session = _database.SessionFactory.OpenSession())
            {
                // A weather whose IsTMY is null or false counts as normal. The eager fetch of
                // WeatherDays joins one row per day, so two weathers with 365 days each give 730
                // rows. DistinctRootEntity reduces these to 2 Weather objects.
                return session.QueryOver<Weather>()
                    // Search all normal weathers (except TMYs)
                    .WhereNot(x => x.IsTMY != null && x.IsTMY.Value)
                    .Fetch(x => x.WeatherDays).Eager
                    .TransformUsing(Transformers.DistinctRootEntity)
                    .List();
            }
        }

        /// <summary>
        /// Returns the complement of GetAllNormalWeathers: only weathers whose IsTMY is set and
        /// true, with their days fetched the same way.
        /// </summary>
        public IList<Weather> GetAllTMYWeathers()
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<Weather>()
                    .Where(x => x.IsTMY != null && x.IsTMY.Value)
                    .Fetch(x => x.WeatherDays).Eager
                    .TransformUsing(Transformers.DistinctRootEntity)
                    .List();
            }
        }

        /// <summary>
        /// Checks if there is weather data added for indicated location ID.
        /// </summary>
        /// <param name="LocationID">The location identifier.</param>
        /// <returns>True if weather data is under that location ID</returns>
        public bool HasWeatherData(string LocationID = "")
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                // A null or empty LocationID checks whether any weather exists at all. Any other
                // value needs an exact LocationId match.
                return string.IsNullOrEmpty(LocationID) ? session.Query<Weather>().Count() > 0 : session.Query<Weather>().Where(x => x.LocationId == LocationID).Count() > 0;
            }
        }

        /// <summary>
        /// Loads Weather rows alone, without fetching WeatherDays, so each weather comes back as
        /// one row and no de-duplication is needed.
        /// </summary>
        public IList<Weather> GetAllWeathersOnly()
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<Weather>().List();
            }
        }

        public IList<WeatherDay> GetWeatherDays(long weatherId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                // Days come back sorted by Date, earliest first.
                return session.QueryOver<WeatherDay>()
                    .Where(x => x.Weather.Id == weatherId)
                    .OrderBy(x => x.Date).Asc
                    .List();
            }
        }

        public IList<WeatherDay> GetWeatherDaysByMeterId(long meterId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                // Load returns a proxy. The navigation to Area, Site and Weather below reads
                // through it while the session is open, and NHibernate throws if no meter has this
                // id.
                var meter = session.Load<Meter>(meterId);

                // A site without a weather gives an empty list rather than null. These days have
                // no OrderBy, so they arrive in database order.
                return meter.Area.Site.Weather != null
                    ? session.Query<WeatherDay>().Where(x => x.Weather.Id == meter.Area.Site.Weather.Id).ToList()
                    : new List<WeatherDay>();
            }
        }

        public IList<WeatherDay> GetTMYWeatherDaysByMeterId(long meterId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                var meter = session.Load<Meter>(meterId);

                // Same as GetWeatherDaysByMeterId, but follows the site's WeatherTMY link and
                // sorts the days by Date.
                return meter.Area.Site.WeatherTMY != null
                    ? session.Query<WeatherDay>().Where(x => x.Weather.Id == meter.Area.Site.WeatherTMY.Id).OrderBy(x => x.Date).ToList()
                    : new List<WeatherDay>();
            }
        }

        public IList<Site> GetAllSitesWithWeather()
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                // These null locals only name aliases inside the QueryOver expressions and are
                // never assigned.
                Site site = null;
                Weather weather = null;

                // JoinAlias makes an inner join by default, so only sites that have a Weather are
                // returned. The weather alias is not used in any filter.
                var query = session.QueryOver(() => site)
                  .JoinAlias(() => site.Weather, () => weather);

                return query.List();
            }
        }

        public MeterRateGroupItem GetMeterRateGroupItem(long meterId, long rateGroupId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                // Matches on both the meter and the rate group and eagerly fetches the group. The
                // result is null when no item links the pair.
                return session.QueryOver<MeterRateGroupItem>()
                    .Where(x => x.Meter.Id == meterId && x.RateGroup.Id == rateGroupId)
                    .Fetch(x => x.RateGroup).Eager
                    .TransformUsing(Transformers.DistinctRootEntity)
                    .SingleOrDefault();
            }
        }

        /// <summary>
        /// Gets the rate groups by meter identifier.
        /// </summary>
        /// <param name="meterId">The meter identifier.</param>
        /// <returns>System.Collections.Generic.IList&lt;Sytebex.Data.Model.RateGroup&gt;.</returns>
        public IList<RateGroup> GetRateGroupsByMeterId(long meterId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                // These null locals are alias handles for the join chain below. Each one names a
                // level of the rate group graph.
                RateGroup rateGroup = null;
                Rate rate = null;
                RateConsumptionItem consumptionItem = null;
                RateConsumptionTOUPeriod consumptionTOUperiod = null;
                RateConsumptionThreshold consumptionThresholds = null;
                RateConsumptionCharge consumptionCharges = null;
                RateDemandItem demandItem = null;
                RateDemandTOUPeriod demandTOUperiod = null;
                RateMaxMinMonthlyItem maxMinMonthlyItem = null;
                VariableCharge variableCharge = null;
                VariableChargeValue variableChargeValue = null;
                UtilityProvider utilityProvider = null;

                // Left joins keep rate groups that have no rates, periods or variable charges, and
                // load the whole graph in one query. The joined collections multiply rows: one
                // item whose group has 2 rates with 3 consumption items each gives at least 6
                // rows. DistinctRootEntity folds them back to 1 MeterRateGroupItem.
                var meterRateGroupItem = session.QueryOver<MeterRateGroupItem>()
                    .Where(x => x.Meter.Id == meterId)
                    .Left.JoinQueryOver(r => r.RateGroup, () => rateGroup)
                    .Left.JoinAlias(() => rateGroup.Rates, () => rate)
                    .Left.JoinAlias(() => rate.RateConsumptionItems, () => consumptionItem)
                    .Left.JoinAlias(() => consumptionItem.RateConsumptionTOUPeriods, () => consumptionTOUperiod)
                    .Left.JoinAlias(() => consumptionTOUperiod.RateConsumptionThresholds, () => consumptionThresholds)
                    .Left.JoinAlias(() => consumptionTOUperiod.RateConsumptionCharges, () => consumptionCharges)
                    .Left.JoinAlias(() => rate.RateDemandItems, () => demandItem)
                    .Left.JoinAlias(() => demandItem.RateDemandTOUPeriods, () => demandTOUperiod)
                    .Left.JoinAlias(() => rate.RateMaxMinMonthlyItems, () => maxMinMonthlyItem)
                    .Left.JoinAlias(() => rateGroup.UtilityProvider, () => utilityProvider)
                    .Left.JoinAlias(() => rateGroup.VariableCharges, () => variableCharge)
                    .Left.JoinAlias(() => variableCharge.VariableChargeValues, () => variableChargeValue)
                    .TransformUsing(Transformers.DistinctRootEntity)
                    .List();

                // Each item yields its RateGroup, so the list has one entry per matched item.
                var list = meterRateGroupItem.Select(x => x.RateGroup).ToList();

                foreach (var rg in list)
                {
                    foreach (var currentRate in rg.Rates)
                    {
                        // RatePowerFactorItem is not part of the join chain above. Any that is set
                        // is replaced with the object GetRatePowerFactorItemById returns for the
                        // same Id.
                        if (currentRate.RatePowerFactorItem != null)
                            currentRate.RatePowerFactorItem = GetRatePowerFactorItemById(currentRate.RatePowerFactorItem.Id);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Gets the rate demand items by meter identifier.
        /// </summary>
        /// <param name="meterId">The meter identifier.</param>
        /// <returns>System.Collections.Generic.IList&lt;RateDemandItem&gt;.</returns>
        public IList<RateDemandItem> GetRateDemandItemsByMeterId(long meterId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                // Detached subquery giving the distinct ids of the rate groups linked to the
                // meter. It runs inside the main query, not separately.
                var subQuery = QueryOver.Of<MeterRateGroupItem>()
                    .Where(x => x.Meter.Id == meterId)
                    .Select(Projections.Distinct(Projections.Property<MeterRateGroupItem>(x => x.RateGroup.Id)));

                // Keeps demand items with ContractUsed or HasCredit true whose Rate belongs to one
                // of the meter's rate groups. Future().ToList() runs the query here, while the
                // session is still open.
                return session.QueryOver<RateDemandItem>()
                    .Where(d => d.ContractUsed == true || d.HasCredit == true)
                    .Inner.JoinQueryOver<Rate>(d => d.Rate)
                    .WithSubquery.WhereProperty(r => r.RateGroup.Id).In(subQuery)
                    .TransformUsing(Transformers.DistinctRootEntity)
                    .Future().ToList();
            }
        }

        /// <summary>
        /// Gets the rate by identifier.
        /// </summary>
        /// <param name="rateId">The rate identifier.</param>
        /// <returns>Rate.</returns>
        public Rate GetRateById(long rateId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                // Eagerly fetches the group, its utility provider and several collections in one
                // query. The repeated rows are collapsed into one Rate, and the result is null if
                // no rate has this id.
                return session.QueryOver<Rate>()
                    .Where(x => x.Id == rateId)
                    .Fetch(x => x.RateGroup).Eager
                    .Fetch(x => x.RateGroup.UtilityProvider).Eager
                    .Fetch(x => x.RateConsumptionItems).Eager
                    .Fetch(x => x.RateDemandItems).Eager
                    .Fetch(x => x.RatePowerFactorItem).Eager
                    .Fetch(x => x.RateMaxMinMonthlyItems).Eager
                    .TransformUsing(Transformers.DistinctRootEntity).SingleOrDefault();
            }
        }

        /// <summary>
        /// Clones the rate by identifier.
        /// </summary>
        /// <param name="rateId">The rate identifier.</param>
        /// <returns>Rate.</returns>
        public Rate CloneRateById(long rateId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                // Uses the same fetch plan as GetRateById, so the Rate copy constructor gets the
                // collections already loaded.
                var rate = session.QueryOver<Rate>()
                    .Where(x => x.Id == rateId)
                      .Fetch(x => x.RateGroup).Eager
                      .Fetch(x => x.RateGroup.UtilityProvider).Eager
                      .Fetch(x => x.RateConsumptionItems).Eager
                      .Fetch(x => x.RateDemandItems).Eager
                      .Fetch(x => x.RatePowerFactorItem).Eager
                      .Fetch(x => x.RateMaxMinMonthlyItems).Eager
                      .TransformUsing(Transformers.DistinctRootEntity).SingleOrDefault();
                // The clone points at the same RateGroup instance as the loaded rate, so the group
                // itself is not duplicated.
                var clone = new Rate(rate) { RateGroup = rate.RateGroup };

                return clone;
            }
        }

        /// <summary>
        /// Gets the rate consumption item by identifier.
        /// </summary>
        /// <param name="rateItemId">The rate item identifier.</param>
        /// <returns>RateConsumptionItem.</returns>
        public RateConsumptionItem GetRateConsumptionItemById(long rateItemId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                // Eagerly loads the item's TOU periods and its parent Rate. The result is null
                // when no item has this id.
                return session.QueryOver<RateConsumptionItem>()
                    .Where(x => x.Id == rateItemId)
                    .Fetch(x => x.RateConsumptionTOUPeriods).Eager
                    .Fetch(x => x.Rate).Eager
                    .SingleOrDefault();
            }
        }

        /// <summary>
        /// Gets the rate consumption TOU periods by rate item identifier.
        /// </summary>
        /// <param name="rateItemId">The rate item identifier.</param>
        /// <returns>System.Collections.Generic.IList&lt;RateConsumptionTOUPeriod&gt;.</returns>
        public IList<RateConsumptionTOUPeriod> GetRateConsumptionTOUPeriodsByRateItemId(long rateItemId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                // Fetching both thresholds and charges joins two collections per period, so one
                // period with 2 thresholds and 3 charges gives 6 rows. DistinctRootEntity returns
                // it once.
                return
                    session.QueryOver<RateConsumptionTOUPeriod>()
                        .Where(x => x.RateConsumptionItem.Id == rateItemId)
                        .Fetch(x => x.RateConsumptionThresholds).Eager
                        .Fetch(x => x.RateConsumptionCharges).Eager
                        .TransformUsing(Transformers.DistinctRootEntity)
                        .List();
            }
        }
    }
}
