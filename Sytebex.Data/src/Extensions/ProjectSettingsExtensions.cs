/*
 * Switches project settings between two unit systems and stores the report watermark as bytes.
 * UpdateUnitSystem points each unit field at a fixed Unit row by id, updates the settings, then
 * resets every utility TOU type's default unit to the one mapped for the chosen system and updates
 * each utility. The watermark pair round-trips a DevExpress Watermark through a MemoryStream into
 * ReportWatermarkStorage.
 */
using System.Linq;
using NHibernate;
using NHibernate.Linq;
using DevExpress.XtraPrinting.Drawing;
using Sytebex.Data.Model;
using System.IO;

namespace Sytebex.Data.Extensions
{
    public static class ProjectSettingsExtensions
    {
        public static void UpdateUnitSystem(this ProjectSettings projectSettings, UnitSystem unitSystem, ISession session)
        {
            switch (unitSystem)
            {
                case UnitSystem.Ip:
                    {
                        projectSettings.UnitSystem = UnitSystem.Ip;
                        // session.Load may return a proxy without querying, so an id with no Unit
                        // row fails only when that unit is first used.
                        projectSettings.AreaUnit = session.Load<Unit>(9L);
                        projectSettings.TemperatureUnit = session.Load<Unit>(11L);
                        projectSettings.EnergyDemandUnit = session.Load<Unit>(3L);
                        projectSettings.EnergyConsumptionUnit = session.Load<Unit>(1L);
                        projectSettings.WaterConsumptionUnit = session.Load<Unit>(5L);
                        projectSettings.WaterDemandUnit = session.Load<Unit>(7L);
                        projectSettings.WasteConsumptionUnit = session.Load<Unit>(13L);
                        projectSettings.WasteDemandUnit = session.Load<Unit>(15L);
                        break;
                    }
                case UnitSystem.Si:
                    {
                        projectSettings.UnitSystem = UnitSystem.Si;
                        projectSettings.AreaUnit = session.Load<Unit>(10L);
                        projectSettings.TemperatureUnit = session.Load<Unit>(12L);
                        projectSettings.EnergyDemandUnit = session.Load<Unit>(4L);
                        projectSettings.EnergyConsumptionUnit = session.Load<Unit>(2L);
                        projectSettings.WaterConsumptionUnit = session.Load<Unit>(6L);
                        projectSettings.WaterDemandUnit = session.Load<Unit>(8L);
                        projectSettings.WasteConsumptionUnit = session.Load<Unit>(14L);
                        projectSettings.WasteDemandUnit = session.Load<Unit>(16L);
                        break;
                    }
                default:
                    {
                        // Any other value throws before anything is changed or written.
                        throw (new System.ArgumentException("Unexpected UnitSystem"));
                    }
            }
            // Settings are updated before utilities are queried; all utilities are loaded and
            // changed before any of them is updated.
            session.Update(projectSettings);
            var utilities = session.Query<Utility>().ToList();
            foreach (var utility in utilities)
            {
                foreach (var utilityTouType in utility.UtilityTouTypes.Values)
                {
                    // TOU types with no per-system default units keep their current DefaultUnit.
                    if (utilityTouType.UtilityTouTypeDefaultUnits.Count > 0)
                    {
                        utilityTouType.DefaultUnit = utilityTouType.UtilityTouTypeDefaultUnits[unitSystem].DefaultUnit;
                    }
                }
            }
            foreach (var utility in utilities)
            {
                utility.Update(session);
            }
        }

        public static Watermark GetReportWatermark(this ProjectSettings projectSettings)
        {
            var reportWatermark = new Watermark();
            // A null storage yields a fresh default Watermark rather than null.
            if (projectSettings.ReportWatermarkStorage != null)
            {
                var memoryStream = new MemoryStream(projectSettings.ReportWatermarkStorage);
                reportWatermark.RestoreFromStream(memoryStream);
            }
            return (reportWatermark);
        }

        public static void SaveReportWatermark(this ProjectSettings projectSettings, Watermark watermark)
        {
            // A null watermark leaves the stored bytes unchanged, so it cannot clear them.
            if (watermark == null)
            {
                return;
            }
            var memoryStream = new MemoryStream();
            watermark.SaveToStream(memoryStream);
            // ToArray copies the whole stream regardless of its position, so no rewind is needed.
            projectSettings.ReportWatermarkStorage = memoryStream.ToArray();
        }
    }
}
