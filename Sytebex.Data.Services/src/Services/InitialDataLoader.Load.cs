/*
 * Fills a new project database in one transaction. Load opens a connection, begins a transaction
 * on it and opens an NHibernate session over that same connection. It then calls the loaders in a
 * fixed order, saves the App row, flushes and commits, and only after that applies the security
 * envelope on the same connection. LoadUnits fills the _units cache that AddTouType and
 * LoadProject read, so it must run before LoadUtilities and LoadProject. Units, utilities, area
 * types, the project, report folders, reports, the App row and the placeholder provider get ids
 * chosen here, either through their Id property or through Save(entity, id).
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Reflection;
using Sytebex.BusinessLogic.Globals;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Resources;
using NHibernate;

namespace Sytebex.Data.Services
{
    /// <summary>
    /// Writes the rows a new project file needs before anyone edits it: the period months, the
    /// units keyed by CommonUnitId, the utilities with their TOU types and units, the area types,
    /// countries and states, the project with its settings, site and area, the report library and
    /// report groups, the App version row and the security settings.
    /// </summary>
    public partial class InitialDataLoader
    {
        // The report folders the program finds by id: the library root and the report groups
        // root. Library folders and reports keep ids below 1000, under the first hi/lo block.
        private const long ReportsLibraryFolderId = 1;
        private const long ReportGroupsFolderId = 100;
        /// <summary>
        /// Fixed id of the NewReportGroup folder, which LoadReports places under the groups root.
        /// </summary>
        private const long CreateNewReportGroupFolderId = 999999;

        /// <summary>
        /// Cache of units by id, filled by AddUnit and read by AddTouType and LoadProject, so each
        /// reference they make is the same Unit object saved in this session. Reading an id that
        /// was never passed to AddUnit throws KeyNotFoundException.
        /// </summary>
        private readonly IDictionary<long, Unit> _units = new Dictionary<long, Unit>();

        /// <summary>
        /// Opens its own connection and disposes it at the end. The database must already have its
        /// schema, since every loader writes into existing tables.
        /// </summary>
        public void Load(INHibernateDatabase database)
        {
            using (var connection = database.OpenConnection())
            {
                // The session runs on this same connection, so its statements belong to this
                // transaction. If any loader throws, the transaction is disposed without Commit
                // and no row is kept.
                using (var transaction = connection.BeginTransaction())
                using (var session = database.SessionFactory.WithOptions().Connection((DbConnection)connection).OpenSession())
                {
                    // The order matters: LoadUnits must come before LoadUtilities and LoadProject,
                    // which read _units, while period months, area types, countries and reports
                    // depend on no other loader.
                    LoadPeriodMonths(session);
                    LoadUnits(session);
                    LoadUtilities(session);
                    LoadAreaTypes(session);
                    LoadCountries(session);
                    LoadProject(session);
                    LoadReports(session);

                    // The version is the running program's, written as MetrixDataLoader writes it.
                    var assemblyVersion = Assembly.GetEntryAssembly().GetName().Version;
                    session.Save(new App
                    {
                        Id = 1,
                        Version = string.Format("{0}.{1}", assemblyVersion.Major, assemblyVersion.Build)
                    });

                    // The session only queues its saves, and committing a transaction begun on the
                    // connection does not flush a session opened on that connection. Without this
                    // Flush the queued rows would never reach the file.
                    session.Flush();
                    transaction.Commit();
                }

                // The security settings are bound to the fingerprint of the project settings.
                SecurityEnvelopeStartup.EnsureUpgradedEnvelopeToV1((SQLiteConnection)connection);
            }
        }

        /// <summary>
        /// Bills, registers and normalized rows refer to their month by id (yyyymm), so every
        /// month of the supported date range is stored.
        /// </summary>
        private static void LoadPeriodMonths(ISession session)
        {
            // Saves one PeriodMonth for each month of every year from the year of MinDateTime to
            // the year of MaxDateTime inclusive, always whole years even when a bound falls
            // mid-year. For example, a range of 2000 to 2002 gives 36 rows.
            for (var year = Constants.MinDateTime.Year; year <= Constants.MaxDateTime.Year; year++)
            {
                for (var month = 1; month <= 12; month++)
                {
                    session.Save(ModelHelpers.NewPeriodMonth(year, month));
                }
            }
        }

        #region Units

        /// <summary>
        /// Values are stored in the IP unit of each quantity (multiplier 1), temperatures in degrees
        /// Celsius, as the tuning and the Metrix import store them; every other unit converts to it by
        /// value * Multiplier + Offset. Ids 1 to 16 are the CommonUnitId units.
        /// Names are unique, since units are also looked up by name.
        /// </summary>
        private void LoadUnits(ISession session)
        {
            // Short names for the arguments below. all (UtilityType.Unspecified) is passed for
            // units not tied to one utility, while the fuel units further down name their
            // UtilityType.
            const UnitSystem ip = UnitSystem.Ip;
            const UnitSystem si = UnitSystem.Si;
            const UtilityType all = UtilityType.Unspecified;

            // Each IP base unit has multiplier 1 and each SI partner converts to it. For example,
            // 1000 kJ stores as 947.81712 Btu, and 10 m² stores as 107.63910417 ft².
            AddUnit(session, (long)CommonUnitId.Btu, "Btu", "Btu", "British thermal unit", UnitType.Energy, ip, all, 1);
            AddUnit(session, (long)CommonUnitId.KJ, "kJ", "kJ", "Kilojoule", UnitType.Energy, si, all, 0.947817120);
            AddUnit(session, (long)CommonUnitId.BtuPerHour, "Btu/h", "Btu/h", "Btu per hour", UnitType.Power, ip, all, 1);
            AddUnit(session, (long)CommonUnitId.W, "W", "W", "Watt", UnitType.Power, si, all, 3.412141633);
            AddUnit(session, (long)CommonUnitId.Gal, "gal", "gal", "US gallon", UnitType.WaterConsumption, ip, all, 1);
            AddUnit(session, (long)CommonUnitId.L, "L", "L", "Liter", UnitType.WaterConsumption, si, all, 0.264172052);
            AddUnit(session, (long)CommonUnitId.GalPerHour, "gal/h", "gal/h", "US gallons per hour", UnitType.WaterDemand, ip, all, 1);
            AddUnit(session, (long)CommonUnitId.LPerHour, "L/h", "L/h", "Liters per hour", UnitType.WaterDemand, si, all, 0.264172052);
            AddUnit(session, (long)CommonUnitId.Ft2, "ft²", "ft²", "Square foot", UnitType.Area, ip, all, 1);
            AddUnit(session, (long)CommonUnitId.M2, "m²", "m²", "Square meter", UnitType.Area, si, all, 10.763910417);
            // °F converts to °C, the stored temperature unit: 68 °F gives 68 × 5/9 − 160/9 = 340/9
            // − 160/9 = 20 °C. °F is the only unit here with a nonzero offset.
            AddUnit(session, (long)CommonUnitId.F, "°F", "°F", "Degree Fahrenheit", UnitType.Temperature, ip, all, 5.0 / 9.0, -160.0 / 9.0);
            AddUnit(session, (long)CommonUnitId.C, "°C", "°C", "Degree Celsius", UnitType.Temperature, si, all, 1);
            AddUnit(session, (long)CommonUnitId.Ft3, "ft³", "ft³", "Cubic foot", UnitType.WasteConsumption, ip, all, 1);
            AddUnit(session, (long)CommonUnitId.M3, "m³", "m³", "Cubic meter", UnitType.WasteConsumption, si, all, 35.314666721);
            AddUnit(session, (long)CommonUnitId.Ft3PerDay, "ft³/day", "ft³/day", "Cubic feet per day", UnitType.WasteDemand, ip, all, 1);
            AddUnit(session, (long)CommonUnitId.M3PerDay, "m³/day", "m³/day", "Cubic meters per day", UnitType.WasteDemand, si, all, 35.314666721);

            // Energy
            AddUnit(session, 17, "kBtu", "kBtu", "Thousand Btu", UnitType.Energy, ip, all, 1000);
            AddUnit(session, 18, "MMBtu", "MMBtu", "Million Btu", UnitType.Energy, ip, all, 1000000);
            AddUnit(session, 39, "therm", "therm", "Therm", UnitType.Energy, ip, all, 100000);
            // 2 kWh stores as 2 × 3412.141633 = 6824.283266 Btu.
            AddUnit(session, 20, "kWh", "kWh", "Kilowatt-hour", UnitType.Energy, si, all, 3412.141633);
            AddUnit(session, 21, "MWh", "MWh", "Megawatt-hour", UnitType.Energy, si, all, 3412141.633);
            AddUnit(session, 22, "MJ", "MJ", "Megajoule", UnitType.Energy, si, all, 947.817120);
            AddUnit(session, 23, "GJ", "GJ", "Gigajoule", UnitType.Energy, si, all, 947817.120);
            // Each fuel unit measures energy and is tied to one UtilityType; for example, 5 ccf of
            // natural gas stores as 510000 Btu. Their names differ by the fuel in brackets while
            // the symbols repeat, because lookups by name need unique names.
            AddUnit(session, 24, "ccf", "ccf", "Hundred cubic feet of natural gas", UnitType.Energy, ip, UtilityType.NaturalGas, 102000);
            AddUnit(session, 25, "Mcf", "Mcf", "Thousand cubic feet of natural gas", UnitType.Energy, ip, UtilityType.NaturalGas, 1020000);
            AddUnit(session, 26, "m³ (natural gas)", "m³", "Cubic meter of natural gas", UnitType.Energy, si, UtilityType.NaturalGas, 36020.95);
            AddUnit(session, 27, "gal (propane)", "gal", "US gallon of propane", UnitType.Energy, ip, UtilityType.Propane, 91452);
            AddUnit(session, 28, "L (propane)", "L", "Liter of propane", UnitType.Energy, si, UtilityType.Propane, 24159.4);
            AddUnit(session, 29, "gal (fuel oil)", "gal", "US gallon of fuel oil", UnitType.Energy, ip, UtilityType.FuelOil, 138500);
            AddUnit(session, 30, "L (fuel oil)", "L", "Liter of fuel oil", UnitType.Energy, si, UtilityType.FuelOil, 36587.8);
            AddUnit(session, 31, "gal (diesel)", "gal", "US gallon of diesel", UnitType.Energy, ip, UtilityType.Diesel, 137381);
            AddUnit(session, 32, "L (diesel)", "L", "Liter of diesel", UnitType.Energy, si, UtilityType.Diesel, 36291.9);
            AddUnit(session, 33, "gal (gasoline)", "gal", "US gallon of gasoline", UnitType.Energy, ip, UtilityType.Gasoline, 120286);
            AddUnit(session, 34, "L (gasoline)", "L", "Liter of gasoline", UnitType.Energy, si, UtilityType.Gasoline, 31776.0);
            AddUnit(session, 35, "Mlb", "Mlb", "Thousand pounds of steam", UnitType.Energy, ip, UtilityType.Steam, 1194000);
            AddUnit(session, 36, "ton-h", "ton-h", "Ton-hour of chilled water", UnitType.Energy, ip, UtilityType.ChilledWater, 12000);

            // Demand
            AddUnit(session, 37, "kW", "kW", "Kilowatt", UnitType.Power, si, all, 3412.141633);
            AddUnit(session, 38, "MW", "MW", "Megawatt", UnitType.Power, si, all, 3412141.633);
            AddUnit(session, 19, "kBtu/h", "kBtu/h", "Thousand Btu per hour", UnitType.Power, ip, all, 1000);
            AddUnit(session, 40, "MMBtu/h", "MMBtu/h", "Million Btu per hour", UnitType.Power, ip, all, 1000000);
            // ton is tied to chilled water, and LoadUtilities adds it only to chilled water's
            // demand list.
            AddUnit(session, 41, "ton", "ton", "Ton of refrigeration", UnitType.Power, ip, UtilityType.ChilledWater, 12000);

            // Water
            AddUnit(session, 42, "kgal", "kgal", "Thousand US gallons", UnitType.WaterConsumption, ip, all, 1000);
            AddUnit(session, 43, "ccf (water)", "ccf", "Hundred cubic feet", UnitType.WaterConsumption, ip, all, 748.051948);
            AddUnit(session, 44, "m³ (water)", "m³", "Cubic meter", UnitType.WaterConsumption, si, all, 264.172052);
            // Water demand converts to gal/h, so 1 gpm stores as 60 gal/h.
            AddUnit(session, 45, "gpm", "gpm", "US gallons per minute", UnitType.WaterDemand, ip, all, 60);
            AddUnit(session, 46, "m³/h", "m³/h", "Cubic meters per hour", UnitType.WaterDemand, si, all, 264.172052);

            // Waste
            AddUnit(session, 47, "yd³", "yd³", "Cubic yard", UnitType.WasteConsumption, ip, all, 27);
            AddUnit(session, 48, "yd³/day", "yd³/day", "Cubic yards per day", UnitType.WasteDemand, ip, all, 27);

            // Weather
            AddUnit(session, 49, "°F·day", "°F·day", "Degree-day Fahrenheit", UnitType.DegreeDays, ip, all, 1);
            AddUnit(session, 50, "°C·day", "°C·day", "Degree-day Celsius", UnitType.DegreeDays, si, all, 1.8);
        }

        /// <summary>
        /// Saves the unit under the given id and caches the same object in _units, where a repeated
        /// id would replace the earlier cache entry. offset defaults to 0, so only the °F call
        /// passes one, and IsCustomUnit is false for every unit made here.
        /// </summary>
        private void AddUnit(ISession session, long id, string name, string symbol, string description, UnitType unitType, UnitSystem unitSystem, UtilityType utilityType, double multiplier, double offset = 0)
        {
            var unit = new Unit
            {
                Id = id,
                Name = name,
                Symbol = symbol,
                Description = description,
                UnitType = unitType,
                UnitSystem = unitSystem,
                UtilityType = utilityType,
                Multiplier = multiplier,
                Offset = offset,
                DisplayFormat = DEFAULT_UNIT_DISPLAY_FORMAT,
                IsCustomUnit = false
            };
            session.Save(unit);
            _units[id] = unit;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// One utility for each UtilityType, with its UtilityType number as id. Each has a
        /// consumption and a demand TOU type with a default unit for each unit system and the
        /// units a meter may show; electricity also bills demand and power factor.
        /// </summary>
        private void LoadUtilities(ISession session)
        {
            // Energy: consumption units, demand units, then the IP and SI defaults of each.
            var energy = new long[] { (long)CommonUnitId.Btu, 17, 18, 39, 20, 21, (long)CommonUnitId.KJ, 22, 23 };
            var power = new long[] { (long)CommonUnitId.BtuPerHour, 19, 40, 37, 38, (long)CommonUnitId.W };
            var water = new long[] { (long)CommonUnitId.Gal, 42, 43, (long)CommonUnitId.L, 44 };
            var waterDemand = new long[] { (long)CommonUnitId.GalPerHour, 45, (long)CommonUnitId.LPerHour, 46 };
            var waste = new long[] { (long)CommonUnitId.Ft3, 47, (long)CommonUnitId.M3 };
            var wasteDemand = new long[] { (long)CommonUnitId.Ft3PerDay, 48, (long)CommonUnitId.M3PerDay };

            // Both electricity types share the same energy and power arrays, and AddElectricity
            // adds billed demand and power factor on top of them.
            AddElectricity(session, UtilityType.Electricity, "E", "Electricity", energy, power);
            AddElectricity(session, UtilityType.Electricity3Phase, "Z", "Electricity (3 phase)", energy, power);

            // The four ids after the two lists are the IP and SI consumption defaults, then the IP
            // and SI demand defaults. Natural gas gets therm (39) and GJ (23) for consumption, and
            // kBtu/h (19) and kW (37) for demand.
            AddUtility(session, UtilityType.NaturalGas, UtilityBaseType.Energy, "G", "Natural Gas", Add(energy, 24, 25, 26), power, 39, 23, 19, 37);
            // The volume variants default to ccf (24) or Mcf (25) for IP, and to m³ of natural gas
            // (26) for SI.
            AddUtility(session, UtilityType.NaturalGasVol, UtilityBaseType.Energy, "U", "Natural Gas (volume)", Add(energy, 24, 25, 26), power, 24, 26, 19, 37);
            AddUtility(session, UtilityType.NaturalGasLgVol, UtilityBaseType.Energy, "V", "Natural Gas (large volume)", Add(energy, 24, 25, 26), power, 25, 26, 19, 37);
            AddUtility(session, UtilityType.Propane, UtilityBaseType.Energy, "P", "Propane", Add(energy, 27, 28), power, 27, 28, 19, 37);
            AddUtility(session, UtilityType.FuelOil, UtilityBaseType.Energy, "O", "Fuel Oil", Add(energy, 29, 30), power, 29, 30, 19, 37);
            AddUtility(session, UtilityType.Diesel, UtilityBaseType.Energy, "D", "Diesel", Add(energy, 31, 32), power, 31, 32, 19, 37);
            AddUtility(session, UtilityType.Gasoline, UtilityBaseType.Energy, "L", "Gasoline", Add(energy, 33, 34), power, 33, 34, 19, 37);
            // Wood and solid fuel have no fuel units, so they take the plain energy list and
            // default to MMBtu (18) and GJ (23).
            AddUtility(session, UtilityType.Wood, UtilityBaseType.Energy, "X", "Wood", energy, power, 18, 23, 19, 37);
            AddUtility(session, UtilityType.SolidFuel, UtilityBaseType.Energy, "S", "Solid Fuel", energy, power, 18, 23, 19, 37);
            AddUtility(session, UtilityType.Steam, UtilityBaseType.Energy, "T", "Steam", Add(energy, 35), power, 35, 23, 19, 37);
            // Chilled water is the only utility given an extra demand unit, ton (41), which is
            // also its IP demand default. Its consumption defaults are ton-h (36) for IP and kWh
            // (20) for SI.
            AddUtility(session, UtilityType.ChilledWater, UtilityBaseType.Energy, "C", "Chilled Water", Add(energy, 36), Add(power, 41), 36, 20, 41, 37);

            // Water and sewer default to kgal (42) and m³ (44) for consumption, and to gpm (45)
            // and m³/h (46) for demand.
            AddUtility(session, UtilityType.Water, UtilityBaseType.Water, "W", "Water", water, waterDemand, 42, 44, 45, 46);
            AddUtility(session, UtilityType.Sewer, UtilityBaseType.Water, "R", "Sewer", water, waterDemand, 42, 44, 45, 46);

            // The waste utilities default to yd³ (47) and m³ for volume, and to yd³/day (48) and
            // m³/day for demand.
            AddUtility(session, UtilityType.Garbage, UtilityBaseType.Waste, "B", "Garbage", waste, wasteDemand, 47, (long)CommonUnitId.M3, 48, (long)CommonUnitId.M3PerDay);
            AddUtility(session, UtilityType.Biomass, UtilityBaseType.Waste, "Q", "Biomass", waste, wasteDemand, 47, (long)CommonUnitId.M3, 48, (long)CommonUnitId.M3PerDay);
            AddUtility(session, UtilityType.Compost, UtilityBaseType.Waste, "A", "Compost", waste, wasteDemand, 47, (long)CommonUnitId.M3, 48, (long)CommonUnitId.M3PerDay);
            AddUtility(session, UtilityType.Recycling, UtilityBaseType.Waste, "H", "Recycling", waste, wasteDemand, 47, (long)CommonUnitId.M3, 48, (long)CommonUnitId.M3PerDay);
            AddUtility(session, UtilityType.FoodWaste, UtilityBaseType.Waste, "F", "Food Waste", waste, wasteDemand, 47, (long)CommonUnitId.M3, 48, (long)CommonUnitId.M3PerDay);

            // Rate groups start with the placeholder provider, which has the fixed id -1.
            session.Save(new UtilityProvider { Name = "Not specified" }, -1L);
        }

        /// <summary>
        /// Copies unitIds into a new list before appending, so the shared array passed in stays
        /// unchanged for the next utility. For example, Add(energy, 35) returns the nine energy ids
        /// followed by 35.
        /// </summary>
        private static long[] Add(long[] unitIds, params long[] more)
        {
            var result = new List<long>(unitIds);
            result.AddRange(more);
            return result.ToArray();
        }

        private void AddElectricity(ISession session, UtilityType utilityType, string code, string name, long[] energy, long[] power)
        {
            // Uses kWh (20) as both consumption defaults and kW (37) as both demand defaults.
            var utility = AddUtility(session, utilityType, UtilityBaseType.Energy, code, name, energy, power, 20, 20, 37, 37);
            // These flags, and the IsBrokenByTou changes below, are set after AddUtility has saved
            // the objects. They still reach the file because the session tracks saved objects and
            // writes their changes at the Flush in Load.
            utility.AllowHoursUse = true;
            utility.AllowBilledDemand = true;
            utility.AllowRatchets = true;
            utility.AllowPowerFactor = true;

            // Consumption and demand are broken into TOU periods; billed demand shares the demand
            // units and power factor has none.
            utility.UtilityTouTypes[TouType.Consumption].IsBrokenByTou = true;
            utility.UtilityTouTypes[TouType.Demand].IsBrokenByTou = true;
            AddTouType(session, utility, TouType.BilledDemand, power, 37, 37);
            // Power factor gets an empty unit list and zero defaults, which AddTouType turns into
            // a null DefaultUnit with no per-system defaults.
            AddTouType(session, utility, TouType.PF, new long[0], 0, 0);
        }

        /// <summary>
        /// Id is the number of utilityType, and LoadUtilities passes each UtilityType once. Every
        /// utility made here gets the same five Allow flags plus a consumption and a demand TOU
        /// type. The utility is returned so that AddElectricity can extend it.
        /// </summary>
        private Utility AddUtility(ISession session, UtilityType utilityType, UtilityBaseType baseType, string code, string name,
            long[] consumptionUnits, long[] demandUnits, long consumptionIp, long consumptionSi, long demandIp, long demandSi)
        {
            var utility = new Utility
            {
                Id = (long)utilityType,
                UtilityType = utilityType,
                UtilityBaseType = baseType,
                Code = code,
                Name = name,
                AllowComplicated = true,
                AllowTiers = true,
                AllowThresholds = true,
                AllowDemand = true,
                AllowMaxMinMonthly = true
            };
            // The utility is saved before its TOU types, which refer to it.
            session.Save(utility);

            AddTouType(session, utility, TouType.Consumption, consumptionUnits, consumptionIp, consumptionSi);
            AddTouType(session, utility, TouType.Demand, demandUnits, demandIp, demandSi);
            return utility;
        }

        /// <summary>
        /// The TOU type offers each of its units in both unit systems and starts with the IP
        /// default as its default unit. A zero id means the TOU type has no unit.
        /// </summary>
        private void AddTouType(ISession session, Utility utility, TouType touType, long[] unitIds, long defaultIp, long defaultSi)
        {
            // DefaultUnit takes the IP default; a defaultIp of 0 leaves it null.
            var utilityTouType = new UtilityTouType
            {
                Utility = utility,
                TouType = touType,
                DefaultUnit = defaultIp == 0 ? null : _units[defaultIp]
            };

            // Each unit id gives two rows, one per unit system. Electricity's nine consumption ids
            // give 18 UtilityTouTypeUnits, and natural gas's twelve give 24.
            foreach (var unitId in unitIds)
            {
                foreach (var unitSystem in new[] { UnitSystem.Ip, UnitSystem.Si })
                {
                    utilityTouType.UnitList.Add(new UtilityTouTypeUnits { UtilityTouType = utilityTouType, UnitSystem = unitSystem, Unit = _units[unitId] });
                }
            }

            // defaultSi is read only here, so it is ignored when defaultIp is 0; otherwise both
            // ids must already be in _units.
            if (defaultIp != 0)
            {
                utilityTouType.UtilityTouTypeDefaultUnits[UnitSystem.Ip] = new UtilityTouTypeDefaultUnit { UtilityTouType = utilityTouType, UnitSystem = UnitSystem.Ip, DefaultUnit = _units[defaultIp] };
                utilityTouType.UtilityTouTypeDefaultUnits[UnitSystem.Si] = new UtilityTouTypeDefaultUnit { UtilityTouType = utilityTouType, UnitSystem = UnitSystem.Si, DefaultUnit = _units[defaultSi] };
            }

            // Stored under its TouType in the utility's map, which AddElectricity reads back for
            // Consumption and Demand. A second call with the same TouType replaces the map entry.
            utility.UtilityTouTypes[touType] = utilityTouType;
            session.Save(utilityTouType);
        }

        #endregion

        #region Area types, countries and states

        /// <summary>
        /// Ids run from 1 to 10 in array order, so inserting or reordering a name shifts the id of
        /// every later type.
        /// </summary>
        private static void LoadAreaTypes(ISession session)
        {
            var names = new[] { "Office", "Education", "Health Care", "Lodging", "Retail", "Warehouse", "Residential", "Industrial", "Public Assembly", "Other" };
            for (var i = 0; i < names.Length; i++)
            {
                session.Save(new AreaType { Id = i + 1, Name = names[i] });
            }
        }

        /// <summary>
        /// The countries the program lists first, United States and Canada, with their states,
        /// provinces and territories.
        /// </summary>
        private static void LoadCountries(ISession session)
        {
            // The United States list ends with DC and PR among its pairs, and the Canada list
            // covers both provinces and territories. Both go through AddCountry.
            AddCountry(session, "United States", "US",
                "AL", "Alabama", "AK", "Alaska", "AZ", "Arizona", "AR", "Arkansas", "CA", "California",
                "CO", "Colorado", "CT", "Connecticut", "DE", "Delaware", "DC", "District of Columbia",
                "FL", "Florida", "GA", "Georgia", "HI", "Hawaii", "ID", "Idaho", "IL", "Illinois",
                "IN", "Indiana", "IA", "Iowa", "KS", "Kansas", "KY", "Kentucky", "LA", "Louisiana",
                "ME", "Maine", "MD", "Maryland", "MA", "Massachusetts", "MI", "Michigan", "MN", "Minnesota",
                "MS", "Mississippi", "MO", "Missouri", "MT", "Montana", "NE", "Nebraska", "NV", "Nevada",
                "NH", "New Hampshire", "NJ", "New Jersey", "NM", "New Mexico", "NY", "New York",
                "NC", "North Carolina", "ND", "North Dakota", "OH", "Ohio", "OK", "Oklahoma", "OR", "Oregon",
                "PA", "Pennsylvania", "RI", "Rhode Island", "SC", "South Carolina", "SD", "South Dakota",
                "TN", "Tennessee", "TX", "Texas", "UT", "Utah", "VT", "Vermont", "VA", "Virginia",
                "WA", "Washington", "WV", "West Virginia", "WI", "Wisconsin", "WY", "Wyoming", "PR", "Puerto Rico");
            AddCountry(session, "Canada", "CA",
                "AB", "Alberta", "BC", "British Columbia", "MB", "Manitoba", "NB", "New Brunswick",
                "NL", "Newfoundland and Labrador", "NS", "Nova Scotia", "NT", "Northwest Territories",
                "NU", "Nunavut", "ON", "Ontario", "PE", "Prince Edward Island", "QC", "Quebec",
                "SK", "Saskatchewan", "YT", "Yukon");
        }

        /// <summary>
        /// states holds code-and-name pairs read two at a time: "AL", "Alabama" makes the state
        /// with code AL and name Alabama. An odd count throws IndexOutOfRangeException at the last
        /// code. Each state is linked both ways, through State.Country and country.States.
        /// </summary>
        private static void AddCountry(ISession session, string name, string code, params string[] states)
        {
            var country = new Country { Name = name, Code = code };
            session.Save(country);
            for (var i = 0; i < states.Length; i += 2)
            {
                var state = new State { Country = country, Code = states[i], Name = states[i + 1] };
                country.States.Add(state);
                session.Save(state);
            }
        }

        #endregion

        #region Project

        /// <summary>
        /// The unnamed project with its settings in IP units, and one site with one area, which an
        /// import may remove.
        /// </summary>
        private void LoadProject(ISession session)
        {
            var project = new Project
            {
                Name = "New Project",
                Description = "New project description"
            };
            // The project is the one fixed id 1, by which the reporting services and the shell
            // read it.
            session.Save(project, 1L);

            // These are the cached objects from LoadUnits, so LoadUnits must have run first. Each
            // of them is the CommonUnitId IP unit of its kind.
            var energyConsumption = _units[(long)CommonUnitId.Btu];
            var energyDemand = _units[(long)CommonUnitId.BtuPerHour];
            var waterConsumption = _units[(long)CommonUnitId.Gal];
            var waterDemand = _units[(long)CommonUnitId.GalPerHour];
            var wasteConsumption = _units[(long)CommonUnitId.Ft3];
            var wasteDemand = _units[(long)CommonUnitId.Ft3PerDay];
            var area = _units[(long)CommonUnitId.Ft2];
            var temperature = _units[(long)CommonUnitId.F];

            // EnergyConsumptionUnit and EnergyDemandUnit take kBtu (17) and kBtu/h (19), while
            // their Db counterparts take Btu and Btu/h. Every other kind uses the same unit for
            // both.
            var projectSettings = new ProjectSettings
            {
                Project = project,
                // The security settings written after the load are bound to this fingerprint.
                DbFingerprint = Guid.NewGuid().ToString("N"),
                DbUnitSystem = UnitSystem.Ip,
                DbEnergyConsumptionUnit = energyConsumption,
                DbEnergyDemandUnit = energyDemand,
                DbWaterConsumptionUnit = waterConsumption,
                DbWaterDemandUnit = waterDemand,
                DbWasteConsumptionUnit = wasteConsumption,
                DbWasteDemandUnit = wasteDemand,
                DbAreaUnit = area,
                DbTemperatureUnit = temperature,
                UnitSystem = UnitSystem.Ip,
                EnergyConsumptionUnit = _units[17],
                EnergyDemandUnit = _units[19],
                WaterConsumptionUnit = waterConsumption,
                WaterDemandUnit = waterDemand,
                WasteConsumptionUnit = wasteConsumption,
                WasteDemandUnit = wasteDemand,
                AreaUnit = area,
                TemperatureUnit = temperature,
                CurrencyCode = "USD",
                CurrencyName = "US Dollar",
                CurrencySymbol = "$",
                CurrencyDisplayFormat = "c2",
                PercentDisplayFormat = "p1",
                DefaultDisplayFormat = DEFAULT_UNIT_DISPLAY_FORMAT,
                DateDisplayFormat = "d",
                MonthDisplayFormat = "MMM yyyy",
                StartingMonth = 1,
                NormalizationMethod = NormalizationMethod.Proration,
                CalculationMode = CalculationMode.Automatic,
                BaselineMethod = BaselineMethod.PreRetrofit,
                TuningEquationMemberFormat = "2",
                TuningPrefR2 = 0.75f,
                TuningPrefR2Selected = true,
                TuningPrefCvrmse = 0.20f,
                TuningPrefCvrmseDemand = 0.30f,
                TuningPrefCvrmseSelected = true,
                TuningPrefMeanBias = 0.005f,
                TuningPrefMeanBiasSelected = true,
                TuningPrefBaseLoadDiff = 10,
                TuningPrefBaseLoadDiffSelected = false,
                TuningPrefMultA = 1,
                TuningPrefMultB = 1,
                TuningPrefMultC = 1,
                TuningPrefMultD = 1,
                TuningPrefMultE = 1,
                TuningViewDisplayGraphicMarks = true,
                TreeViewDisplayGraphicMarks = true,
                BillRegisterOpeningPosition = OpeningPosition.Bottom,
                WeatherRegisterOpeningPosition = OpeningPosition.Bottom,
                ModificationMeasuresSortType = SortType.Alphabetically,
                ReportPageHeaderLeftType = ReportPageHeaderFooterType.CustomText,
                ReportPageHeaderMiddleType = ReportPageHeaderFooterType.CustomText,
                ReportPageHeaderRightType = ReportPageHeaderFooterType.DateTime,
                ReportPageFooterLeftType = ReportPageHeaderFooterType.CustomText,
                ReportPageFooterMiddleType = ReportPageHeaderFooterType.PageNumber,
                ReportPageFooterRightType = ReportPageHeaderFooterType.CustomText,
                Target1Name = "Target",
                Target2Name = "Target 2",
                Target2DefaultMultiplier = 1
            };
            // Both sides of the project–settings link are set so the objects in this session
            // agree. The settings are saved after the project they point to.
            project.ProjectSettings = projectSettings;
            session.Save(projectSettings);

            // Site and area are each added to their parent's collection as well as given their
            // parent, which keeps both sides in step within the session.
            var site = new Site { Name = "New Site", Project = project };
            project.Sites.Add(site);
            session.Save(site);

            var newArea = new Area { Name = "New Area", Site = site };
            site.Areas.Add(newArea);
            session.Save(newArea);
        }

        #endregion

        #region Reports

        /// <summary>
        /// The report library (folder 1) with its folders and reports, and the report groups root
        /// (folder 100) with the node that creates a new group. The program opens each report by
        /// its name.
        /// </summary>
        private static void LoadReports(ISession session)
        {
            // The library root has no parent and gets fixed id 1; its five subfolders take ids 2
            // to 6.
            var library = AddReportFolder(session, ReportsLibraryFolderId, Strings.InitialDataLoader_ReportsTreeName, ReportFolderType.LibraryReportFolder, null);
            var utilityData = AddReportFolder(session, 2, Strings.InitialDataLoader_Utility_Data_Reports, ReportFolderType.LibraryReportFolder, library);
            var usageAndSavings = AddReportFolder(session, 3, Strings.InitialDataLoader_Usage_and_Savings_Reports, ReportFolderType.LibraryReportFolder, library);
            var baselineInformation = AddReportFolder(session, 4, Strings.InitialDataLoader_Baseline_Information_Reports, ReportFolderType.LibraryReportFolder, library);
            var diagnostic = AddReportFolder(session, 5, Strings.InitialDataLoader_Diagnostic_Reports, ReportFolderType.LibraryReportFolder, library);
            var custom = AddReportFolder(session, 6, Strings.InitialDataLoader_Custom_Reports, ReportFolderType.LibraryReportFolder, library);

            // The groups root (100) and its create-new-group node (999999) use ids apart from the
            // library's 1 to 6.
            var groups = AddReportFolder(session, ReportGroupsFolderId, Strings.InitialDataLoader_Report_Groups, ReportFolderType.ReportGroupRoot, null);
            AddReportFolder(session, CreateNewReportGroupFolderId, Strings.InitialDataLoader_Create_New_Report_Group, ReportFolderType.NewReportGroup, groups);

            // Report ids count from 1, separately from folder ids. The 22 reports take ids 1 to
            // 22: utility data 1 to 10, usage and savings 11 to 16, baseline information 17 to 20,
            // diagnostics 21 and custom 22. Inserting a call shifts the id and SequenceNumber of
            // every later report.
            var id = 0L;
            AddReport(session, ++id, Strings.InitialDataLoader_Bill_Register_Report, utilityData);
            AddReport(session, ++id, Strings.InitialDataLoader_Meter_Detail_Report, utilityData);
            AddReport(session, ++id, Strings.InitialDataLoader_Missing_Bills_Report, utilityData);
            AddReport(session, ++id, Strings.InitialDataLoader_Load_Factor_Report, utilityData);
            AddReport(session, ++id, Strings.InitialDataLoader_Pie_Chart_Report, utilityData);
            AddReport(session, ++id, Strings.InitialDataLoader_Benchmark_Report, utilityData);
            AddReport(session, ++id, Strings.InitialDataLoader_Building_Breakout_Report, utilityData);
            AddReport(session, ++id, Strings.InitialDataLoader_Time_Across_Years_Report, utilityData);
            AddReport(session, ++id, Strings.InitialDataLoader_Time_Across_Fuel_Types_Report, utilityData);
            AddReport(session, ++id, Strings.InitialDataLoader_Time_Across_Items_Report, utilityData);

            AddReport(session, ++id, Strings.InitialDataLoader_Simple_Savings_Report, usageAndSavings);
            AddReport(session, ++id, Strings.InitialDataLoader_NormalizedSavings_Report, usageAndSavings);
            AddReport(session, ++id, Strings.InitialDataLoader_Guaranteed_Savings_Report, usageAndSavings);
            AddReport(session, ++id, Strings.InitialDataLoader_VerificationSummary_Report, usageAndSavings);
            AddReport(session, ++id, Strings.InitialDataLoader_Time_Across_Scenarios_Report, usageAndSavings);
            AddReport(session, ++id, Strings.InitialDataLoader_Modifications_Report, usageAndSavings);

            AddReport(session, ++id, Strings.InitialDataLoader_Baseline_Breakout_Report, baselineInformation);
            AddReport(session, ++id, Strings.InitialDataLoader_TuningSummary_Report, baselineInformation);
            AddReport(session, ++id, Strings.InitialDataLoader_Tuning_Contract_Report, baselineInformation);
            AddReport(session, ++id, Strings.InitialDataLoader_NormalizedSavingsTuningDetails_Report, baselineInformation);

            AddReport(session, ++id, Strings.InitialDataLoader_Diagnostics_Report, diagnostic);

            // StateOfGarvivik is the only report placed in the custom folder.
            AddReport(session, ++id, Strings.InitialDataLoader_StateOfGarvivik_Report, custom);
        }

        /// <summary>
        /// Saved with the given id rather than one from the hi/lo generator.
        /// </summary>
        private static ReportFolder AddReportFolder(ISession session, long id, string name, ReportFolderType folderType, ReportFolder parent)
        {
            // A null parent makes a root folder; otherwise the folder is added to its parent's
            // ChildReportFolders as well as pointing to the parent. Every folder made here has
            // ViewInOC set.
            var folder = new ReportFolder
            {
                Name = name,
                ReportFolderType = folderType,
                ParentReportFolder = parent,
                ViewInOC = true
            };
            parent?.ChildReportFolders.Add(folder);
            session.Save(folder, id);
            return folder;
        }

        private static void AddReport(ISession session, long id, string name, ReportFolder folder)
        {
            // SequenceNumber equals the id, so the reports keep the order in which LoadReports
            // adds them across all folders. Every report made here is a LibraryReport with both
            // Show flags set.
            var report = new ReportDefinition
            {
                Name = name,
                ReportFolder = folder,
                ReportType = ReportType.LibraryReport,
                ShowForClassicBaselineMode = true,
                ShowForTMYWeatherMode = true,
                SequenceNumber = (int)id
            };
            // The report is added to its folder's ReportDefinitions as well as pointing to the
            // folder, keeping both sides in step within the session.
            folder.ReportDefinitions.Add(report);
            session.Save(report, id);
        }

        #endregion
    }
}
