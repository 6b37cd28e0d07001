/*
 * Switches a ProjectSettings object between the IP and SI unit systems by setting its UnitSystem
 * flag and assigning a fixed unit Id to each of eight quantities. Both branches write the same set
 * of fields, so after a successful call every unit field matches the chosen system. Any other
 * value throws before anything is assigned, which leaves the settings unchanged.
 */
using System;
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic.Extensions
{
    public static class ProjectSettingsExtensions
    {
        /// <summary>
        /// Switches the unit system and replaces every unit with a new Unit that carries only an
        /// Id. Each IP Id is paired with the SI Id one higher in the same category (CommonUnitId).
        /// </summary>
        public static void SetUnitSystem(this ProjectSettings projectSettings, UnitSystem unitSystem)
        {
            switch (unitSystem)
            {
                case UnitSystem.Ip:
                    {
                        projectSettings.UnitSystem = UnitSystem.Ip;
                        // Each call replaces the previous Unit objects with fresh ones, so any
                        // data the old Unit objects held besides the Id is lost from the settings.
                        projectSettings.AreaUnit = new Unit { Id = 9L };
                        projectSettings.TemperatureUnit = new Unit { Id = 11L };
                        projectSettings.EnergyDemandUnit = new Unit { Id = 3L };
                        projectSettings.EnergyConsumptionUnit = new Unit { Id = 1L };
                        projectSettings.WaterConsumptionUnit = new Unit { Id = 5L };
                        projectSettings.WaterDemandUnit = new Unit { Id = 7L };
                        projectSettings.WasteConsumptionUnit = new Unit { Id = 13L };
                        projectSettings.WasteDemandUnit = new Unit { Id = 15L };
                        break;
                    }
                case UnitSystem.Si:
                    {
                        projectSettings.UnitSystem = UnitSystem.Si;
                        projectSettings.AreaUnit = new Unit { Id = 10L };
                        projectSettings.TemperatureUnit = new Unit { Id = 12L };
                        projectSettings.EnergyDemandUnit = new Unit { Id = 4L };
                        projectSettings.EnergyConsumptionUnit = new Unit { Id = 2L };
                        projectSettings.WaterConsumptionUnit = new Unit { Id = 6L };
                        projectSettings.WaterDemandUnit = new Unit { Id = 8L };
                        projectSettings.WasteConsumptionUnit = new Unit { Id = 14L };
                        projectSettings.WasteDemandUnit = new Unit { Id = 16L };
                        break;
                    }
                // Values other than Ip and Si end up here, for example an integer cast to
                // UnitSystem that is not a defined member. The exception carries no parameter
                // name.
                default:
                    {
                        throw new ArgumentException("Unexpected UnitSystem");
                    }
            }
        }
    }
}
