/*
 * Holds static, process-wide lookup lists and project data read through Application.DataReader,
 * plus a per-type cache of public instance properties for records. RefreshProjectSettingsCache
 * reloads everything, including the utilities through RefreshUtilitiesCache, while
 * RefreshSecurityCache and RefreshUtilitiesCache reload only their own part. The property cache is
 * filled by CacheRecordPropertyInfos and must hold a record's type before GetCachedPropertyInfos
 * is called for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Sytebex.Shell.Model.Record;
using Sytebex.BusinessLogic.Security;
using Sytebex.Data.Model;

namespace Sytebex.Shell.Utils
{
    public class CacheManager
    {
        /// <summary>
        /// Keyed by the record type's full name; entries are added once and never replaced.
        /// </summary>
        private static readonly Dictionary<string, PropertyInfo[]> TYPE_PROP_DICTIONARY = new Dictionary<string, PropertyInfo[]>();

        public static List<Country> AllCountries { get; private set; }

        public static List<State> AllStates { get; private set; }

        public static List<AreaType> AllAreaTypes { get; private set; }

        public static List<Utility> AllUtilities { get; private set; }

        public static List<Utility> ProjectUtilities { get; private set; }


        public static ProjectSettings ProjectSettings { get; private set; }

        public static SecurityDto SecurityDto { get; private set; }

        public static void PrepareProjectSpecificCache()
        {
            RefreshProjectSettingsCache();
        }

        public static void RefreshProjectSettingsCache()
        {
            AllCountries = Application.DataReader.GetAllCountries() ?? new List<Country>();
            // Remove United States and Canada from country list, since we want to manually place them at the top
            AllCountries = AllCountries.OrderBy(c => c.Name).ToList();

            // Codes are trimmed before comparing; SingleOrDefault gives null when a code is absent
            // and throws when two countries share it.
            Country unitedStates = AllCountries.Where(c => c.Code.Trim() == "US").SingleOrDefault();
            Country canada = AllCountries.Where(c => c.Code.Trim() == "CA").SingleOrDefault();

            int indexUs = AllCountries.IndexOf(unitedStates);
            int indexCann = AllCountries.IndexOf(canada);

            // The US entry is removed first, so indexCann stays valid only while Canada sorts
            // before the United States in the name order; the two are then put back as the first
            // and second entries.
            AllCountries.RemoveAt(indexUs);
            AllCountries.RemoveAt(indexCann);

            AllCountries.Insert(0, unitedStates);
            AllCountries.Insert(1, canada);

            AllStates = Application.DataReader.GetAllStates() ?? new List<State>();
            AllAreaTypes = Application.DataReader.GetAllAreaTypes() ?? new List<AreaType>();

            RefreshUtilitiesCache();

            ProjectSettings = Application.DataReader.GetCurrentProjectSettings();
            SecurityDto = Application.DataReader.GetSecurityDto();
        }

        public static void RefreshSecurityCache()
        {
            SecurityDto = Application.DataReader.GetSecurityDto();
        }

        public static void RefreshUtilitiesCache()
        {
            AllUtilities = Application.DataReader.GetAllUtilities() ?? new List<Utility>();

            // Each utility's Name is overwritten with the Display name of its UtilityType, so
            // names coming from the data reader are not kept.
            foreach (var utility in AllUtilities)
            {
                utility.Name = SmallUtils.GetDisplayAttribute(utility.UtilityType);
            }

            ProjectUtilities = Application.DataReader.GetProjectUtilities();

            foreach (var utility in ProjectUtilities)
            {
                utility.Name = SmallUtils.GetDisplayAttribute(utility.UtilityType);
            }
        }

        public static void CacheRecordPropertyInfos(AbstractRecord record)
        {
            // A type already present is skipped, so calling this for every record costs one
            // dictionary lookup after the first.
            if (!TYPE_PROP_DICTIONARY.ContainsKey(record.GetType().FullName))
            {
                var properties = record.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
                TYPE_PROP_DICTIONARY.Add(record.GetType().FullName, properties);
            }
        }

        public static PropertyInfo[] GetCachedPropertyInfos(AbstractRecord Record)
        {
            // Throws KeyNotFoundException when CacheRecordPropertyInfos was not called for this
            // record's type.
            return TYPE_PROP_DICTIONARY[Record.GetType().FullName];
        }
    }
}
