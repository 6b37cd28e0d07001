/*
 * Builds a navigation tree of ProjectTreeItem nodes from the project model. The project holds
 * unattached variables and sites; a site holds its weather, TMY weather, variables and areas; an
 * area holds variables and filtered meters; a meter holds variables, modifications and, in one
 * baseline mode, measures. Report folders form a separate recursive tree of folders, licensed and
 * mode-matching reports and their settings, with names translated through resources when an entry
 * exists. The project overload stores the project and utility filters in static fields that the
 * area, meter and report-folder overloads read, so it must run before them, and every caller
 * shares that stored state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.BO;
using Sytebex.Data.Model;
using Sytebex.UI.Infrastructure.Resources;
using System.Reflection;

namespace Sytebex.Data.Helpers
{
    public static class TreeItemHelpers
    {
        /// <summary>
        /// Utility filters stored by the project overload; zero turns a filter off. Only the area
        /// overload reads them, when choosing meters.
        /// </summary>
        private static long utilityId;
        private static long utilityBaseType;
        /// <summary>
        /// Project stored by the project overload. Meter and report building read its settings, so
        /// calling them before any project build throws NullReferenceException.
        /// </summary>
        private static Project project;

        /// <summary>
        /// Returns the project node with top-level variables first and then one node per site, both
        /// in collection order.
        /// </summary>
        public static ProjectTreeItem GetProjectTreeItem(Project _project, long _utilityId = 0, long _utilityBaseType = 0)
        {
            // Stored before any recursion because the area and meter overloads called below read
            // these fields.
            Helpers.TreeItemHelpers.project = _project;
            utilityId = _utilityId;
            utilityBaseType = _utilityBaseType;

            var item = new ProjectTreeItem()
            {
                ItemId = _project.Id,
                ItemName = _project.Name,
                ItemType = typeof(Project)
            };

            // step 1: var from project to trending Variable 
            foreach (var projectVariable in _project.Variables)
            {
                // Variables linked to a meter, site or area are left out here; only those with no
                // owner below the project are listed at project level.
                if (projectVariable.Meter == null && projectVariable.Site == null && projectVariable.Area == null)
                {
                    var variableTreeItem = GetProjectTreeItem(projectVariable);
                    item.Children.Add(variableTreeItem);
                }
            }

            // step 2: loop over all the sites.
            foreach (var site in _project.Sites)
            {
                var siteTreeItem = GetProjectTreeItem(site);
                item.Children.Add(siteTreeItem);
            }

            return item;
        }

        public static ProjectTreeItem GetProjectTreeItem(Site site)
        {
            var item = new ProjectTreeItem();
            item.ItemId = site.Id;
            item.ItemName = site.Name;
            item.ItemType = typeof(Site);

            // Weather and TMY weather nodes come first among a site's children, ahead of variables
            // and areas.
            if (site.Weather != null)// add Weather to site if available.
            {
                var weatherItem = GetProjectTreeItem(site.Weather);
                item.Children.Add(weatherItem);
            }
            if (site.WeatherTMY != null)//add TMY Weather
            {
                var weatherTmyItem = GetProjectTreeItem(site.WeatherTMY);
                item.Children.Add(weatherTmyItem);
            }

            if (site.Variables != null)
            {
                foreach (var variable in site.Variables)
                {
                    var variableTreeItem = GetProjectTreeItem(variable);
                    item.Children.Add(variableTreeItem);
                }
            }

            foreach (var area in site.Areas)
            {
                var areaTreeItem = GetProjectTreeItem(area);
                item.Children.Add(areaTreeItem);
            }

            return item;
        }

        public static ProjectTreeItem GetProjectTreeItem(Area area)
        {
            var item = new ProjectTreeItem();
            item.ItemId = area.Id;
            item.ItemName = area.Name;
            item.ItemType = typeof(Area);
            foreach (var variable in area.Variables)
            {
                var variableTreeItem = GetProjectTreeItem(variable);
                item.Children.Add(variableTreeItem);
            }
            foreach (var meter in area.Meters)
            {
                bool IsRequire = false;
                // If both filters are zero, every meter is kept. Otherwise a meter is kept when
                // its utility Id equals utilityId or its base type equals utilityBaseType, and
                // either match is enough. Example: utilityId 5 with utilityBaseType 0 keeps only
                // meters whose utility has Id 5.
                if (utilityId == 0 && utilityBaseType == 0)
                    IsRequire = true;
                else if (utilityId != 0 && meter.Utility.Id == utilityId)
                    IsRequire = true;
                else if (utilityBaseType != 0 && meter.Utility.UtilityBaseType == (UtilityBaseType)utilityBaseType)
                    IsRequire = true;

                if (IsRequire)
                {
                    var childTreeItem = GetProjectTreeItem(meter);
                    item.Children.Add(childTreeItem);
                }
            }
            return item;
        }

        public static ProjectTreeItem GetProjectTreeItem(Meter meter)
        {
            var item = new ProjectTreeItem();
            item.ItemId = meter.Id;
            item.ItemName = meter.Name;
            item.ItemType = typeof(Meter);
            // Tag holds the meter's IsReverse value.
            item.Tag = meter.IsReverse;
            foreach (var variable in meter.Variables)
            {
                var variableTreeItem = GetProjectTreeItem(variable);
                item.Children.Add(variableTreeItem);
            }

            List<Modification> modifications;
            // One sort setting governs both modifications and measures: Alphabetically orders by
            // Name, and any other value keeps collection order.
            if (project.ProjectSettings.ModificationMeasuresSortType == SortType.Alphabetically)
            {
                modifications = meter.Modifications.OrderBy(x => x.Name).ToList();
            }
            else
            {
                modifications = meter.Modifications.ToList();
            }
            // i counts the bill-matching modifications placed so far. Each one is inserted at
            // index i, ahead of the meter's variables. Example: variables V1, V2 and modifications
            // A, M, B, where only M's name contains the bill-matching text, give M, V1, V2, A, B.
            var i = 0;
            foreach (var modification in modifications)
            {
                var childTreeItem = new ProjectTreeItem()
                {
                    ItemId = modification.Id,
                    ItemName = modification.Name,
                    ItemType = typeof(Modification)
                };

                // Case-insensitive substring match against the BillMatching resource string, with
                // both sides lowercased in the current culture.
                if (modification.Name.ToLower().Contains(Strings.BillMatching.ToLower()))
                {
                    item.Children.Insert(i, childTreeItem);
                    ++i;
                }
                else
                {
                    item.Children.Add(childTreeItem);
                }
            }

            // Measures are listed only under the classic (PreRetrofit) baseline method.
            if (project.ProjectSettings.BaselineMethod == BaselineMethod.PreRetrofit)
            {
                List<Measure> measures;
                if (project.ProjectSettings.ModificationMeasuresSortType == SortType.Alphabetically)
                {
                    measures = meter.Measures.OrderBy(x => x.Name).ToList();
                }
                else
                {
                    measures = meter.Measures.ToList();
                }
                foreach (var measure in measures)
                {
                    var childTreeItem = new ProjectTreeItem()
                    {
                        ItemId = measure.Id,
                        ItemName = measure.Name,
                        ItemType = typeof(Measure)
                    };

                    item.Children.Add(childTreeItem);
                }
            }
            return item;
        }

        public static ProjectTreeItem GetProjectTreeItem(Weather weather)
        {
            var item = new ProjectTreeItem();
            item.ItemId = weather.Id;
            item.ItemName = weather.Name;
            item.ItemType = typeof(Weather);
            // A null IsTMY becomes false, so Tag is always a bool for weather nodes.
            item.Tag = weather.IsTMY ?? false;
            return item;
        }

        public static ProjectTreeItem GetProjectTreeItem(Variable variable)
        {
            var item = new ProjectTreeItem();
            item.ItemId = variable.Id;
            item.ItemName = variable.Name;
            item.ItemType = typeof(Variable);
            return item;
        }

        public static ProjectTreeItem GetProjectTreeItem(VariableDefinition variableDefinition)
        {
            var item = new ProjectTreeItem();
            item.ItemId = variableDefinition.Id;
            item.ItemName = variableDefinition.Name;
            item.ItemType = typeof(VariableDefinition);
            return item;
        }

        /// <summary>
        /// Returns null when this folder ends up with no kept subfolder and no shown report, unless
        /// it is one of the folders kept by Id. The recursion relies on that null to drop empty
        /// subfolders.
        /// </summary>
        public static ProjectTreeItem GetProjectTreeItem(ReportFolder reportFolder)
        {
            var item = new ProjectTreeItem();
            item.ItemId = reportFolder.Id;
            item.ItemName = reportFolder.Name;
            item.ItemType = typeof(ReportFolder);
            bool isFolderAdded = false;
            bool isReportAdded = false;
            string ItemNameStr = item.ItemName;
            try
            {
                // The resource key is the name with spaces replaced by underscores, so "Monthly
                // Summary" looks up "Monthly_Summary". A missing entry or a failed lookup leaves
                // the stored name in place.
                System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager("Sytebex.UI.Infrastructure.Resources.Strings", typeof(Strings).Assembly);
                string stringName = ItemNameStr.Replace(" ", "_");
                ItemNameStr = resourceManager.GetString(stringName);
                if (!string.IsNullOrEmpty(ItemNameStr))
                {
                    item.ItemName = ItemNameStr;
                }
            }
            catch { }

            // Subfolders are ordered by Id, not by name, and a null result means that subfolder
            // was empty and is skipped.
            foreach (var childreportFolder in reportFolder.ChildReportFolders.OrderBy(x => x.Id))
            {
                var childItem = GetProjectTreeItem(childreportFolder);
                if (childItem != null)
                {
                    item.Children.Add(childItem);
                    isFolderAdded = true;
                }
            }

            // Reports are appended after all subfolders, so subfolders always appear above
            // reports.
            isReportAdded = getChildReports(item, reportFolder);

            // Folders with Id 1 or 100, and any folder whose parent has Id 100, are kept even when
            // empty. A folder with no parent is treated like any other.
            if(reportFolder.Id != 1 && reportFolder.Id != 100)// empty folders are hidden unless they are top-level folders.
            {
                if (reportFolder.ParentReportFolder?.Id != 100)
                {
                    if (!isFolderAdded && !isReportAdded)
                    {
                        item = null;
                    }
                }
            }
           
            return item;
        }

        /// <summary>
        /// Appends the folder's shown reports ordered by SequenceNumber, then Name, and returns
        /// whether any was added so the caller can decide whether to drop an empty folder.
        /// </summary>
        private static bool getChildReports(ProjectTreeItem projectItem, ReportFolder reportFolder)
        {
            bool isChildadded = false;            
            // Reads the stored project, so a project tree must have been built first.
            bool isTmyMode = project.ProjectSettings.BaselineMethod == BaselineMethod.PreAndPostRetrofit;//check if baseline is TMY (PreAndPostRetrofit) mode;

            foreach (var reportDefinition in reportFolder.ReportDefinitions.OrderBy(x => x.SequenceNumber).ThenBy(x => x.Name))
            {
                // Licensing is checked first, then the baseline check. Example: a library report
                // with ShowForClassicBaselineMode true and ShowForTMYWeatherMode false shows under
                // every mode except PreAndPostRetrofit. A report of any other type skips both
                // flags.
                if(isReportLicensed(reportDefinition))
                {
                    // The baseline-mode checks apply only to library reports. In TMY mode
                    // such a report needs ShowForTMYWeatherMode, and otherwise it needs
                    // ShowForClassicBaselineMode.
                    if (reportDefinition.ReportType != ReportType.LibraryReport ||
                        ((isTmyMode || (reportDefinition.ShowForClassicBaselineMode)) &&// outside TMY mode the Show Report For Classic check is needed.
                        (!isTmyMode || (reportDefinition.ShowForTMYWeatherMode))))// in TMY mode the Show Report for TMY check is needed.
                    {
                        var childReportItem = GetProjectTreeItem(reportDefinition);
                        if (childReportItem != null)
                        {
                            projectItem.Children.Add(childReportItem);
                            isChildadded = true;
                        }
                    }
                }
            }
            return isChildadded;
        }

        public static void RefreshReportGroupChildren(ProjectTreeItem reportGroupTreeItem, ReportFolder reportGroup)
        {
        }

        /// <summary>
        /// Only the report whose name matches the case label exactly, case-sensitively, depends on
        /// a license flag; every other name counts as licensed.
        /// </summary>
        public static bool isReportLicensed(ReportDefinition reportDefinition)
        {
            bool isLicensed = true;
            switch (reportDefinition.Name)
            {
                case "State of Garvivik Report":
                    if (!BusinessLogic.Licensing.ApplicationLicense.LicenseData.CustomReportStateOfGarvivikVisible) isLicensed = false;
                    break;
                default:
                    break;
            }
            return isLicensed;
        }

        /// <summary>
        /// Always returns a node, unlike the folder overload; its name is translated the same way
        /// as a folder name.
        /// </summary>
        public static ProjectTreeItem GetProjectTreeItem(ReportDefinition reportDefinition)
        {
            var item = new ProjectTreeItem();
            item.ItemId = reportDefinition.Id;
            item.ItemName = reportDefinition.Name;
            item.ItemType = typeof(ReportDefinition);
            string ItemNameStr = item.ItemName;
            try
            {
                System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager("Sytebex.UI.Infrastructure.Resources.Strings", typeof(Strings).Assembly);
                string stringName = ItemNameStr.Replace(" ", "_");
                ItemNameStr = resourceManager.GetString(stringName);
                if (!string.IsNullOrEmpty(ItemNameStr))
                {
                    item.ItemName = ItemNameStr;
                }
            }
            catch { }
                        
            // Group reports get no settings children in this tree.
            if (reportDefinition.ReportType != ReportType.GroupReport)//exclude group reports, they would be managed internally.
            {
                // Each settings entry becomes a leaf child in collection order.
                foreach (var reportSettings in reportDefinition.ReportSettings)
                {
                    var canvasItem = GetProjectTreeItem(reportSettings);
                    item.Children.Add(canvasItem);
                }
            }
            return item;
        }

        public static ProjectTreeItem GetProjectTreeItem(ReportSettings reportSettings)
        {
            var item = new ProjectTreeItem();
            item.ItemId = reportSettings.Id;
            item.ItemName = reportSettings.Name;
            item.ItemType = typeof(ReportSettings);
            return item;
        }

        /// <summary>
        /// ItemType comes from GetType, so it is the runtime type of the instance rather than a
        /// fixed model type.
        /// </summary>
        public static ProjectTreeItem GetProjectTreeItem(ITreeItem item)
        {
            var child = new ProjectTreeItem();
            child.ItemId = item.Id;
            child.ItemName = item.Name;
            child.ItemType = item.GetType();
            return child;
        }
    }
}
