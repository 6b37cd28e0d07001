/*
 * Static helpers used across the shell: path and file-name handling, a fixed table of which
 * data-model types may directly contain which, display text for enums, BindingList reloads,
 * nullable-to-number defaults, per-user and machine registry access, and a recursive switch that
 * makes WinForms controls read-only by reflection. The helpers keep no state between calls apart
 * from the fixed child tables consulted by IsGivenItemIsDirectParentTo.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Resources;
using Microsoft.Win32;
using System.IO;
using System.Collections.Generic;

namespace Sytebex.Shell.Utils
{

    public static class SmallUtils
    {
        /// <summary>
        /// Allowed direct children per parent type; Variable may sit under every parent in the
        /// table.
        /// </summary>
        private static readonly IList<Type> ProjectDirectChilds = new List<Type> { typeof(Site), typeof(Weather), typeof(Variable) };
        private static readonly IList<Type> SiteDirectChilds = new List<Type> { typeof(Area), typeof(Variable) };
        private static readonly IList<Type> AreaDirectChilds = new List<Type> { typeof(Meter), typeof(Variable) };
        private static readonly IList<Type> MeterDirectChilds = new List<Type> { typeof(Modification), typeof(Measure), typeof(Variable) };
    
        /// <summary>
        /// Returns the empty string when Path.GetFileName throws, e.g. on invalid path characters.
        /// </summary>
        public static string GetFileNameFromPath(string path)
        {
            string fileName = "";
            try
            {
                fileName = Path.GetFileName(path);
            }
            catch (Exception e)
            {
            }
            return fileName;
        }

        /// <summary>
        /// Cuts the file name off the executing assembly's location, so the result keeps the
        /// trailing directory separator; returns the empty string on failure.
        /// </summary>
        public static string GetApplicationPath()
        {
            string path = "";
            try
            {
                string assemblyPath = Assembly.GetExecutingAssembly().Location;
                String assemblyName = Path.GetFileName(assemblyPath);
                path = assemblyPath.Substring(0, assemblyPath.Length - assemblyName.Length);
            }
            catch (Exception e)
            {
            }
            return path;
        }

        /// <summary>
        /// Checks only one level: Project to Site gives true, but Project to Area gives false
        /// because Area is listed under Site.
        /// </summary>
        public static bool IsGivenItemIsDirectParentTo(Type parentCandidate, Type directChildCandidate)
        {
            if (parentCandidate == typeof(Project))
            {
                return ProjectDirectChilds.Contains(directChildCandidate);
            }
            if (parentCandidate == typeof(Site))
            {
                return SiteDirectChilds.Contains(directChildCandidate);
            }
            if (parentCandidate == typeof(Area))
            {
                return AreaDirectChilds.Contains(directChildCandidate);
            }
            if (parentCandidate == typeof(Meter))
            {
                return MeterDirectChilds.Contains(directChildCandidate);
            }
            return false;
        }

        /// <summary>
        /// value is unboxed as TouType and throws on an incompatible type; values without a case
        /// give the NA string.
        /// </summary>
        public static string FromTouTypeToString(object value)
        {
            switch ((TouType)value)
            {
                case TouType.Consumption:
                    return Strings.Consumption;
                case TouType.Demand:
                    return Strings.Demand;
                case TouType.Supply:
                    return Strings.Supply;
                case TouType.PF:
                    return Strings.PowerFactor;
                case TouType.BilledDemand:
                    return Strings.BilledDemand;
                default:
                    return Strings.NA;
            }
        }

        /// <summary>
        /// Events are suspended while clearing, so bound controls get one reset notification
        /// instead of one per removed item.
        /// </summary>
        public static void ResetBinddingList<T>(BindingList<T> list)
        {
            list.RaiseListChangedEvents = false;
            list.Clear();
            list.RaiseListChangedEvents = true;
            list.ResetBindings();
        }

        /// <summary>
        /// Same pattern as above: the list is cleared and refilled silently, then ResetBindings
        /// raises a single refresh.
        /// </summary>
        public static void ResetBinddingListWithOtherList<T>(BindingList<T> list, IEnumerable<T> newList)
        {
            list.RaiseListChangedEvents = false;
            list.Clear();

            foreach (T v in newList)
            {
                list.Add(v);
            }

            list.RaiseListChangedEvents = true;
            list.ResetBindings();
        }

        /// <summary>
        /// Two nulls count as equal, exactly one null as different; otherwise only the Id values
        /// are compared.
        /// </summary>
        public static bool AreUnitIdsSame(Unit unit1, Unit unit2)
        {
            if (unit1 == null && unit2 == null)
            {
                return true;
            }

            if (unit1 != null && unit2 == null)
            {
                return false;
            }

            if (unit1 == null)
            {
                return false;
            }

            return unit1.Id == unit2.Id;
        }

        public static DateTime GetYear1900()
        {
            // Zero ticks is 1 January 0001, so adding 1899 years gives midnight on 1 January 1900
            // with an unspecified kind; used as the empty-date fallback in conversions.
            DateTime defaultDateTime = new DateTime((long)0);
            return defaultDateTime.AddYears(1899);
        }

        /// <summary>
        /// Returns 0 for null, so a missing value and a real zero can't be told apart afterward.
        /// </summary>
        public static decimal FromNullableToDecimal(this decimal? nullable)
        {
            return (nullable == null)
                ? 0
                : (decimal)nullable;
        }

        public static double FromNullableToDouble(this double? nullable)
        {
            return (nullable == null)
                ? 0
                : (double)nullable;
        }

        /// <summary>
        /// For an enum member with a DisplayAttribute returns its name through GetName, otherwise
        /// ToString; combined flag values such as "A, B" match no member and keep the ToString
        /// text, and any exception, such as from a null argument, gives the empty string.
        /// </summary>
        public static string GetDisplayAttribute<T>(T arg)
        {
            try
            {
                String name = arg.ToString();
                Type type = arg.GetType();

                if (type.IsEnum)
                {
                    var member = type.GetMember(arg.ToString());

                    if (member.Length > 0)
                    {
                        var attributes = member[0].GetCustomAttributes(typeof(DisplayAttribute), false);

                        if (attributes.Length > 0)
                        {
                            name = ((DisplayAttribute)(attributes[0])).GetName();
                        }
                    }
                }

                return name;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Opens the fixed per-user key for writing, creating it when it is missing or opening
        /// throws, then writes the value and closes the key.
        /// </summary>
        public static void SaveToRegistry(String key, object value)
        {
            RegistryKey rootKey = null;

            try
            {
                rootKey = Registry.CurrentUser.OpenSubKey(@"Software\Fennevex Energy Consulting\CyriRel", true)
                    ?? Registry.CurrentUser.CreateSubKey(@"Software\Fennevex Energy Consulting\CyriRel");
            }
            catch
            {
                rootKey = Registry.CurrentUser.CreateSubKey(@"Software\Fennevex Energy Consulting\CyriRel");
            }

            if (rootKey != null)
            {
                rootKey.SetValue(key, value);
                rootKey.Close();
            }
        }

        public static Object GetRegistryValue(String key)
        {
            Object value = null;
            RegistryKey rootKey = null;

            try
            {
                // A missing key returns null from OpenSubKey, so the value stays null; the key is
                // created only when opening throws.
                rootKey = Registry.CurrentUser.OpenSubKey(@"Software\Fennevex Energy Consulting\CyriRel", true);
            }
            catch
            {
                rootKey = Registry.CurrentUser.CreateSubKey(@"Software\Fennevex Energy Consulting\CyriRel");
            }

            if (rootKey != null)
            {
                value = rootKey.GetValue(key);
                rootKey.Close();
            }

            return value;
        }

        /// <summary>
        /// Reads from HKEY_LOCAL_MACHINE without write access; a missing key or value, or any
        /// failure to open, gives null.
        /// </summary>
        public static Object GetHKLMRegistryValue(String key, String value)
        {
            Object returnValue = null;
            RegistryKey rootKey = null;

            try
            {
                rootKey = Registry.LocalMachine.OpenSubKey(key, false);
            }
            catch { }

            if (rootKey != null)
            {
                returnValue = rootKey.GetValue(value);
                rootKey.Close();
            }

            return returnValue;
        }

        /// <summary>
        /// Inserts the index between name and extension, e.g. "C:\data\report.csv" with 2 and
        /// "({0})" gives "C:\data\report(2).csv"; without a format the plain number is used, giving
        /// "report2.csv".
        /// </summary>
        public static string IndexedFileName(string filename, int index, string indexFormat = null)
        {
            string newName;
            newName = new Func<string>(() =>
            {
                var dirname = Path.GetDirectoryName(filename);
                var name = Path.GetFileNameWithoutExtension(filename);
                var ext = Path.GetExtension(filename);
                var idxStr = (String.IsNullOrEmpty(indexFormat))
                                ? index.ToString()
                                : String.Format(indexFormat, index);
                return Path.Combine(dirname, name + idxStr + ext);
            })();
            return newName;
        }

        /// <summary>
        /// Counts up from 1 until no file exists: if report.csv and report(1).csv exist,
        /// report(2).csv is returned; the path itself is returned when it is free.
        /// </summary>
        public static string GetValidFileName(string filename)
        {
            string fileName = filename;
            int mark = 1;
            while (File.Exists(fileName))
            {
                fileName = IndexedFileName(filename, mark, "({0})");
                ++mark;
            }
            return fileName;
        }

        // Recursively walks through the WinForms controls
        public static void ApplyReadOnlyRecursive(Control parent, bool readOnly)
        {
            // Depth-first: each control is set before its own children are visited, and the parent
            // passed in is not changed.
            foreach (Control c in parent.Controls)
            {
                TrySetReadOnly(c, readOnly);
                if (c.HasChildren)
                    ApplyReadOnlyRecursive(c, readOnly);
            }
        }

        // Tries to set ReadOnly across DevExpress controls (TextEdit, GridView, etc.)
        // Falls back to Properties.ReadOnly when main ReadOnly isn't present.
        private static void TrySetReadOnly(object obj, bool readOnly)
        {
            // Only a writable bool ReadOnly property counts; when the control has one, the
            // Properties fallback is not tried.
            if (obj == null) return;
            var t = obj.GetType();

            // Preferred: direct ReadOnly
            var roProp = t.GetProperty("ReadOnly", BindingFlags.Public | BindingFlags.Instance);
            if (roProp != null && roProp.CanWrite && roProp.PropertyType == typeof(bool))
            {
                SafeSet(roProp, obj, readOnly);
                return;
            }

            // Fallback: DevExpress often exposes RepositoryItem.* via Properties
            var propsProp = t.GetProperty("Properties", BindingFlags.Public | BindingFlags.Instance);
            if (propsProp != null)
            {
                // A Properties getter that throws is treated like a missing one.
                var properties = SafeGet(propsProp, obj);
                if (properties != null)
                {
                    var pt = properties.GetType();
                    var ropt = pt.GetProperty("ReadOnly", BindingFlags.Public | BindingFlags.Instance);
                    if (ropt != null && ropt.CanWrite && ropt.PropertyType == typeof(bool))
                    {
                        SafeSet(ropt, properties, readOnly);
                    }
                }
            }
        }

        /// <summary>
        /// Swallows any getter exception and returns null.
        /// </summary>
        private static object SafeGet(PropertyInfo pi, object target)
        {
            try { return pi.GetValue(target, null); } catch { return null; }
        }

        /// <summary>
        /// Failures are ignored so one control can't stop the recursive walk.
        /// </summary>
        private static void SafeSet(PropertyInfo pi, object target, bool value)
        {
            try { pi.SetValue(target, value, null); }
            catch { /* ignore unsupported controls */ }
        }
    }
}
