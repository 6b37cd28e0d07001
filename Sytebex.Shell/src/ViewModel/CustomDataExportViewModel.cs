/*
 * Collects the choices for a custom data export, saves and restores them as named settings, and
 * turns them into an Excel export request. The option lists (utilities, the site/area/meter tree,
 * physical units, cost options and variables) are filled from the cache and data services. The
 * view reports its checked boxes back as indices, which the Update...ByIndices methods map to
 * values, so each checked list must be filled in the same order as its list here. SaveSettings
 * writes the current state to JSON fields and ApplySavedSettings reads it back and asks the owning
 * view to refresh. ExportToExcel packs the state into a CustomDataReportRequest and records the
 * outcome on the step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using CyriRel.UI.ViewModel;
using Sytebex.Shell.Utils;
using Sytebex.Shell.Model;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.Data.Reporting;
using Sytebex.UI.Infrastructure;
using Sytebex.Data.Model;
using Sytebex.Data.Database;
using CyriRel.UI.Controls;
using Sytebex.Data.Reporting.Reports.CustomDataReport;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sytebex.Shell.View.ImportExport;
using System.Windows.Forms;
using Cursor = System.Windows.Forms.Cursor;
using Application = Sytebex.Shell.Application;
using System.Collections;
using Sytebex.Data.ImportExport;
using Sytebex.UI.Infrastructure.Utils;
using Sytebex.ImportExport;

namespace Sytebex.Shell.ViewModel
{
    public class CustomDataExportViewModel
    {
        /// <summary>
        /// Plain tree node for the project item selector. Value holds the item id as a boxed long,
        /// and the code that reads the selection unboxes it back to long.
        /// </summary>
        private class TreeListItem : ITreeListItem
        {
            public string Name { get; set; }

            public string Description { get; set; }

            public object Value { get; set; }

            public ITreeListItem Parent { get; set; }

            public IEnumerable<ITreeListItem> Children { get; set; }
        }

        /// <summary>
        /// Backing list for UtilityList. It is filled by RefreshUtilityList, and the getter fills
        /// it the first time it is read while empty.
        /// </summary>
        private BindingList<LookUpEntry<long>> utilityList = new BindingList<LookUpEntry<long>>();

        /// <summary>
        /// One value holds three kinds of choice: -1 means all utilities, a negative multiple of
        /// -1000 means every utility of one base type (base type 2 is stored as -2000), and a
        /// positive value is a single utility id.
        /// </summary>
        public long SelectedUtilityId { get; set; } = -1;

        public Level SelectedLevel { get; set; } = Level.Project;

        public bool SelectAllProjectItems { get; set; } = true;

        /// <summary>
        /// Ids of the chosen project items at SelectedLevel. They are rebuilt whenever
        /// SelectedProjectItems is set or settings are applied, and LoadProjectItems uses them to
        /// tick the same nodes again after it rebuilds the tree.
        /// </summary>
        public List<long> SelectedProjectItemIds { get; set; } = new List<long>();

        public ItemSelectorViewModel ProjectItemSelectorViewModel { get; protected set; }

        private IList<ITreeListItem> _selectedProjectItems = new List<ITreeListItem>();
        /// <summary>
        /// Setting this replaces the list and rebuilds SelectedProjectItemIds from each item's
        /// Value. A Value that is not a boxed long makes the unboxing cast throw.
        /// </summary>
        public IList<ITreeListItem> SelectedProjectItems
        {
            get
            {
                return _selectedProjectItems;
            }
            set
            {
                _selectedProjectItems = value;
                SelectedProjectItemIds.Clear();
                SelectedProjectItemIds.AddRange(from x in _selectedProjectItems select (long)x.Value);
            }
        }

        /// <summary>
        /// Joins the chosen item names with ", " and then drops the last two characters. For
        /// example, items A and B give "A, B, " and then "A, B". With nothing chosen the text is
        /// the localized "all" text, or an empty string when SelectAllProjectItems is false.
        /// </summary>
        public string SelectedProjectItemsText
        {
            get
            {
                string result = "";
                if (_selectedProjectItems.Count == 0)
                {
                    if (SelectAllProjectItems) result = Strings.ProjectItemParameterBlockViewModel_SelectedItemsText__All_;
                }
                else
                {
                    foreach (var o in _selectedProjectItems)
                    {
                        result += o.Name + ", ";
                    }
                    result = result.Remove(result.Length - 2);
                }
                return result;
            }
        }

        public ReportScenarioType SelectedScenarioType { get; set; } = ReportScenarioType.ActualSimActualBaselineTarget;

        public bool ShowScenarioDifference { get; set; }

        public bool ShowScenarioPercentDifference { get; set; }

        public IList<int> AvailableReportYears { get; set; }

        public List<int> SelectedReportYears { get; set; } = new List<int>();

        /// <summary>
        /// Each index is a position in AvailableReportYears, so that list must be set and in the
        /// same order as the checked list before this is called. An index out of range throws.
        /// </summary>
        public void UpdateSelectedYearsByIndices(ICollection CheckedListIndices)
        {
            SelectedReportYears.Clear();
            foreach (int i in CheckedListIndices)
            {
                SelectedReportYears.Add(AvailableReportYears[i]);
            }
        }

        /// <summary>
        /// Month before the project's starting month, wrapping at the start of the year. A start
        /// month of 7 gives 6, and a start month of 1 gives 12.
        /// </summary>
        public int ReportEndingMonth
        {
            get
            {
                if (CacheManager.ProjectSettings.StartingMonth != 1)
                    return CacheManager.ProjectSettings.StartingMonth - 1;
                else
                    return 12;
            }
        }

        /// <summary>
        /// Zero-based position in the month count choices. The count sent to the export and saved
        /// in settings is this value plus one, so the default of 11 means 12 months.
        /// </summary>
        public int MonthCountIndex { get; set; } = 11;

        public int SelectedNormalizationIndex { get; set; } = 0;
        /// <summary>
        /// Maps the normalization choice: 1 gives BillDate, 2 gives CutOff, and 0 or any other
        /// value gives Proration.
        /// </summary>
        public NormalizationMethod SelectedNormalizationMethod
        {
            get
            {
                switch (SelectedNormalizationIndex)
                {
                    case 1:
                        return NormalizationMethod.BillDate;
                    case 2:
                        return NormalizationMethod.CutOff;
                    default:
                        return NormalizationMethod.Proration;
                }
            }
        }

        public int SelectedDateOptionIndex { get; set; } = 0;

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        /// <summary>
        /// Unit choices keyed by their display name. Dictionary.Add throws on a key that is already
        /// there, so every name built in LoadUnitOptionList has to be unique.
        /// </summary>
        public Dictionary<string, UtilityUnitIds> PhysicalUnitOptions { get; set; } = new Dictionary<string, UtilityUnitIds>();

        public List<UtilityUnitIds> SelectedUnitOptions { get; set; } = new List<UtilityUnitIds>();
        /// <summary>
        /// Indices are positions in PhysicalUnitOptions.Values, so the checked list must be filled
        /// from that same enumeration. The values array is rebuilt for every index.
        /// </summary>
        public void UpdateSelectedUnitOptionsByIndices(ICollection CheckedListIndices)
        {
            SelectedUnitOptions.Clear();
            foreach (int i in CheckedListIndices)
            {
                SelectedUnitOptions.Add(PhysicalUnitOptions.Values.ToArray()[i]);
            }
        }

        /// <summary>
        /// Cost options keyed by the enum display text, filled by LoadCostOptionList.
        /// </summary>
        public Dictionary<string, ReportCostOption> CostOptions { get; set; } = new Dictionary<string, ReportCostOption>();

        public List<ReportCostOption> SelectedCostOptions { get; set; } = new List<ReportCostOption>();
        /// <summary>
        /// Indices are positions in CostOptions.Values, read in the same way as the unit options.
        /// </summary>
        public void UpdateSelectedCostOptionsByIndices(ICollection CheckedListIndices)
        {
            SelectedCostOptions.Clear();
            foreach (int i in CheckedListIndices)
            {
                SelectedCostOptions.Add(CostOptions.Values.ToArray()[i]);
            }
        }

        /// <summary>
        /// Built-in variable types come first, then user variables, in the order
        /// LoadVariableOptionList adds them. The checked list indices passed to
        /// UpdateSelectedVariableOptionsByIndices refer to this order.
        /// </summary>
        public List<VariableOption> VariableOptions { get; set; } = new List<VariableOption>();

        public List<VariableOption> SelectedVariableOptions { get; set; } = new List<VariableOption>();
        /// <summary>
        /// Each index reads VariableOptions directly, so the list must not be reloaded between
        /// filling the checked list and calling this.
        /// </summary>
        public void UpdateSelectedVariableOptionsByIndices(ICollection CheckedListIndices)
        {
            SelectedVariableOptions.Clear();
            foreach (int i in CheckedListIndices)
            {
                SelectedVariableOptions.Add(VariableOptions[i]);
            }
        }

        /// <summary>
        /// Defaults to 1. The value is cast to TOUDataOption when the request is built.
        /// </summary>
        private int _selectedExportDataOptionIndex = 1;
        /// <summary>
        /// The setter also pushes the value to the owning view. That happens as well when
        /// ApplySavedSettings assigns it.
        /// </summary>
        public int SelectedExportDataOptionIndex
        {
            get
            {
                return _selectedExportDataOptionIndex;
            }
            set
            {
                _selectedExportDataOptionIndex = value;
                if (parent != null) parent.UpdateExportDataOptionIndex(value);
            }
        }

        /// <summary>
        /// The view may be null; every use of parent checks for null first.
        /// </summary>
        public CustomDataExportViewModel(CustomDataExportView _parent)
        {
            parent = _parent;
        }


        private CustomDataExportView parent { get; set; }

        public int DataFormatId { get; set; }

        /// <summary>
        /// Must be loaded by LoadAllSavedSettings before SaveSettings is called, because
        /// SaveSettings searches this list without a null check.
        /// </summary>
        public IList<CustomDataExportSettings> AllSavedSettings { get; set; }
        public void LoadAllSavedSettings()
        {
            AllSavedSettings = Application.DataReader.GetAllCustomDataExportSettings();
        }

        #region Misc Report Parameters

        #region Utility and Level

        /// <summary>
        /// Calls RefreshUtilityList whenever the list is empty. When the cache has no utilities the
        /// list stays empty, so every later read tries again.
        /// </summary>
        public BindingList<LookUpEntry<long>> UtilityList
        {
            get
            {
                if (utilityList.Count == 0) RefreshUtilityList();
                return utilityList;
            }
        }

        /// <summary>
        /// Returns the selected utility id only for a single utility. Both "all" (-1) and base type
        /// choices (for example -2000) give 0.
        /// </summary>
        public long getSelectedUtilityId()
        {
            long utilityId = 0;
            if (SelectedUtilityId > 0)
            {
                utilityId = SelectedUtilityId;
            }
            return utilityId;
        }

        /// <summary>
        /// Returns the base type only for encoded values below -1. For -2000 the value is cast to
        /// int and divided by -1000, which gives 2. For -1 or a positive id the result is 0.
        /// </summary>
        public int getSelectedUtilityBaseType()
        {
            int utilityBaseType = 0;
            if (SelectedUtilityId < -1)
            {
                utilityBaseType = (int)SelectedUtilityId / -1000;
            }
            return utilityBaseType;
        }

        /// <summary>
        /// Rebuilds the list with "all utilities" (-1) first. Per base type entries (base type
        /// times -1000) are added only when the project has more than one base type, and each
        /// project utility follows with its own id. The selection is reset to -1, so any earlier
        /// choice is lost.
        /// </summary>
        public void RefreshUtilityList()
        {
            utilityList.Clear();
            List<Utility> utilityOptions = CacheManager.ProjectUtilities;

            if (utilityOptions == null) return;

            string allUtilityName = Strings.AllUtilities;
            utilityList.Add(new LookUpEntry<long>(-1, allUtilityName));

            List<UtilityBaseType> utilityBaseTypes =
                utilityOptions.Select(x => x.UtilityBaseType).Distinct().ToList();
            if (utilityBaseTypes.Count > 1)
            {
                foreach (UtilityBaseType ubt in utilityBaseTypes)
                {
                    // The label pattern is a fixed English string; only the base type name comes
                    // from the display attribute.
                    allUtilityName = String.Format("All {0} Utilities", ubt.GetDisplayAttribute());
                    utilityList.Add(new LookUpEntry<long>((long)ubt * -1000, allUtilityName));
                }
            }

            foreach (Utility item in utilityOptions)
            {
                utilityList.Add(new LookUpEntry<long>(item.Id, item.Name));
            }

            SelectedUtilityId = -1; //default all utility
        }
        #endregion

        #region Project Items

        /// <summary>
        /// Rebuilds the site/area/meter tree for the current utility filter. Nodes of other item
        /// types are skipped along with everything beneath them. The selected list is cleared, but
        /// SelectedProjectItemIds is kept, so nodes whose ids match at the current SelectedLevel
        /// are selected again. Ids chosen at another level select nothing.
        /// </summary>
        public void LoadProjectItems()
        {
            BindingList<ITreeListItem> treeItems = new BindingList<ITreeListItem>();
            _selectedProjectItems.Clear();

            // Passes a utility id of 0 and a base type of 0 when neither applies, so the service
            // filters by whichever value is set.
            var projectItems = Application.DataServices.GetProjectTreeItem(getSelectedUtilityId(),
                getSelectedUtilityBaseType());

            foreach (var item in projectItems)
            {
                foreach (var site in item.Children)
                {
                    if (site.ItemType == typeof(Site))
                    {
                        // Each Description builds on its parent's, for example "Site: S, Area: A,
                        // Meter: M", so a node's full path is shown without walking up the tree.
                        TreeListItem viewItem = new TreeListItem()
                        {
                            Name = site.ItemName,
                            Description = "Site: " + site.ItemName,
                            Value = site.ItemId
                        };
                        treeItems.Add(viewItem);
                        if (SelectedLevel == Level.Site && SelectedProjectItemIds != null
                            && SelectedProjectItemIds.Contains(site.ItemId))

                        {
                            _selectedProjectItems.Add(viewItem);
                        }

                        // site is parent node
                        List<TreeListItem> areaItems = new List<TreeListItem>();
                        viewItem.Children = areaItems;

                        foreach (var area in site.Children)
                        {
                            if (area.ItemType == typeof(Area))
                            {
                                TreeListItem areaItem = new TreeListItem()
                                {
                                    Name = area.ItemName,
                                    Description = $"{viewItem.Description}, Area: {area.ItemName}",
                                    Value = area.ItemId
                                };
                                if (SelectedLevel == Level.Area && SelectedProjectItemIds != null
                                    && SelectedProjectItemIds.Contains(area.ItemId))

                                {
                                    _selectedProjectItems.Add(areaItem);
                                }

                                areaItems.Add(areaItem);

                                List<TreeListItem> meterItems = new List<TreeListItem>();
                                areaItem.Children = meterItems;

                                foreach (var meter in area.Children)
                                {
                                    if (meter.ItemType == typeof(Meter))
                                    {
                                        TreeListItem meterItem = new TreeListItem()
                                        {
                                            Name = meter.ItemName,
                                            Description = $"{areaItem.Description}, Meter: {meter.ItemName}",
                                            Value = meter.ItemId
                                        };
                                        if (SelectedLevel == Level.Meter && SelectedProjectItemIds != null && SelectedProjectItemIds.Contains(meter.ItemId))
                                        {
                                            _selectedProjectItems.Add(meterItem);
                                        }

                                        meterItems.Add(meterItem);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // A new selector is created on every load, so a view that holds the previous instance
            // has to read this property again.
            ProjectItemSelectorViewModel = new ItemSelectorViewModel()
            {
                Captions = new string[]
                {
                    Strings.ResourceManager.GetString("Site"),
                    Strings.ResourceManager.GetString("Area"),
                    Strings.ResourceManager.GetString("Meter")
                },
                Items = treeItems,
                SelectedItemsLevel = 3,
                MaxCheckedItems = 0, //no limit for report
            };
        }
        #endregion
        #endregion

        #region Options
        /// <summary>
        /// Rebuilds the unit choices from scratch. Two fixed totals come first (UtilityId -1,
        /// UnitId -1 for consumption and -2 for demand). Then consumption and demand entries are
        /// added either for the single selected utility or for every utility of the base type, or
        /// all utilities. The TOU periods depend on SelectedLevel and SelectedProjectItemIds, so
        /// the project items should be chosen before this is called.
        /// </summary>
        public void LoadUnitOptionList()
        {
            PhysicalUnitOptions.Clear();

            PhysicalUnitOptions.Add(Strings.TotalEquivKBtu, new UtilityUnitIds()
            {
                UtilityId = -1,
                UnitId = -1,
                TouType = TouType.Consumption,
                Name = Strings.TotalEquivKBtu
            });

            PhysicalUnitOptions.Add(Strings.Demand_kBtuh, new UtilityUnitIds()
            {
                UtilityId = -1,
                UnitId = -2,
                TouType = TouType.Demand,
                Name = Strings.Demand_kBtuh
            });

            // Both branches below use this for the default unit lookups, and the second branch
            // also uses it for the utility list.
            var reportingServices = Application.DatabaseController.Database.ReportingServices;

            long utilityId = getSelectedUtilityId();
            if (utilityId > 0)
            {
                //add only 1 utility unit
                var item = UtilityList.Where(x => x.Value == utilityId).FirstOrDefault();
                // With no default unit the UnitId is 0 and the name shows the TOU type text
                // instead of a unit symbol. For example, a utility "Gas" with symbol "therm" gives
                // "Gas (therm)".
                var unitInfo = reportingServices.GetUtilityTouTypeDefaultUnit(item.Value, TouType.Consumption);
                string name = unitInfo == null ? string.Format("{0} ({1})", item.Name, TouType.Consumption.GetDisplayAttribute())
                    : string.Format("{0} ({1})", item.Name, unitInfo.Symbol);
                var utility2Unit = new UtilityUnitIds()
                {
                    UtilityId = item.Value,
                    UnitId = unitInfo == null ? 0 : unitInfo.Id,
                    TouType = TouType.Consumption,
                    Name = name
                };
                PhysicalUnitOptions.Add(name, utility2Unit);

                //add TOU utility units
                var periods = Application.DataReader.GetUsedTouPeriods(TouType.Consumption,
                            utilityId, null, SelectedLevel, SelectedProjectItemIds);
                // Per period entries are added only when more than one period is in use. With a
                // single period the plain entry above already covers it.
                if (periods.Count > 1)
                {
                    foreach (TouPeriod p in periods)
                    {
                        name = unitInfo == null ? string.Format("{0} ({1} {2})", item.Name, TouType.Consumption.GetDisplayAttribute(), p.GetDisplayAttribute())
                            : string.Format("{0} ({1} {2})", item.Name, p.GetDisplayAttribute(), unitInfo.Symbol);

                        utility2Unit = new UtilityUnitIds()
                        {
                            UtilityId = item.Value,
                            UnitId = unitInfo == null ? 0 : unitInfo.Id,
                            TouType = TouType.Consumption,
                            TouPeriod = p,
                            Name = name
                        };
                        PhysicalUnitOptions.Add(name, utility2Unit);
                    }
                }

                //add demand utility unit
                unitInfo = reportingServices.GetUtilityTouTypeDefaultUnit(item.Value, TouType.Demand);
                name = unitInfo == null ? string.Format("{0} ({1})", item.Name, TouType.Demand.GetDisplayAttribute())
                    : string.Format("{0} ({1})", item.Name, unitInfo.Symbol);
                utility2Unit = new UtilityUnitIds()
                {
                    UtilityId = item.Value,
                    UnitId = unitInfo == null ? 0 : unitInfo.Id,
                    TouType = TouType.Demand,
                    Name = name
                };
                PhysicalUnitOptions.Add(name, utility2Unit);

                periods = Application.DataReader.GetUsedTouPeriods(TouType.Demand,
                            utilityId, null, SelectedLevel, SelectedProjectItemIds);
                if (periods.Count > 1)
                {
                    foreach (TouPeriod p in periods)
                    {
                        name = unitInfo == null ? string.Format("{0} ({1} {2})", item.Name, TouType.Demand.GetDisplayAttribute(), p.GetDisplayAttribute())
                            : string.Format("{0} ({1} {2})", item.Name, p.GetDisplayAttribute(), unitInfo.Symbol);

                        utility2Unit = new UtilityUnitIds()
                        {
                            UtilityId = item.Value,
                            UnitId = unitInfo == null ? 0 : unitInfo.Id,
                            TouType = TouType.Demand,
                            TouPeriod = p,
                            Name = name
                        };
                        PhysicalUnitOptions.Add(name, utility2Unit);
                    }
                }
            }
            else
            {
                // Reached both for "all utilities" and for a base type choice.
                int utilityBaseType = getSelectedUtilityBaseType();
                // A base type of 0 means no base type filter, and it is passed to
                // GetProjectUtilities as -1.
                if (utilityBaseType == 0) utilityBaseType = -1; //all

                // Keys are utility names and values are their ids. The keys become the name
                // prefixes of the entries added below.
                IDictionary<string, long> utilities = reportingServices.GetProjectUtilities(utilityBaseType);

                foreach (KeyValuePair<string, long> kp in utilities)
                {
                    var unitInfo = reportingServices.GetUtilityTouTypeDefaultUnit(kp.Value, TouType.Consumption);
                    string name = unitInfo == null ? string.Format("{0} ({1})", kp.Key, TouType.Consumption.GetDisplayAttribute())
                        : string.Format("{0} ({1})", kp.Key, unitInfo.Symbol);
                    var utility2Unit = new UtilityUnitIds()
                    {
                        UtilityId = kp.Value,
                        UnitId = unitInfo == null ? 0 : unitInfo.Id,
                        TouType = TouType.Consumption,
                        Name = name
                    };
                    PhysicalUnitOptions.Add(name, utility2Unit);

                    //add TOU utility units
                    var periods = Application.DataReader.GetUsedTouPeriods(TouType.Consumption,
                                kp.Value, null, SelectedLevel, SelectedProjectItemIds);
                    if (periods.Count > 1)
                    {
                        foreach (TouPeriod p in periods)
                        {
                            name = unitInfo == null ? string.Format("{0} ({1} {2})", kp.Key, TouType.Consumption.GetDisplayAttribute(), p.GetDisplayAttribute())
                                : $"{kp.Key} ({p.GetDisplayAttribute()} {unitInfo.Symbol})";

                            utility2Unit = new UtilityUnitIds()
                            {
                                UtilityId = kp.Value,
                                UnitId = unitInfo == null ? 0 : unitInfo.Id,
                                TouType = TouType.Consumption,
                                TouPeriod = p,
                                Name = name
                            };
                            PhysicalUnitOptions.Add(name, utility2Unit);
                        }
                    }

                    //add demand unit
                    unitInfo = reportingServices.GetUtilityTouTypeDefaultUnit(kp.Value, TouType.Demand);
                    // In this branch a demand name with a unit also carries the demand type text
                    // before the symbol, for example "Gas <demand text> (therm)". That differs
                    // from the single utility branch, which shows only the symbol.
                    name = unitInfo == null ? string.Format("{0} ({1})", kp.Key, TouType.Demand.GetDisplayAttribute())
                        : $"{kp.Key} {TouType.Demand.GetDisplayAttribute()} ({unitInfo.Symbol})";
                    utility2Unit = new UtilityUnitIds()
                    {
                        UtilityId = kp.Value,
                        UnitId = unitInfo == null ? 0 : unitInfo.Id,
                        TouType = TouType.Demand,
                        Name = name
                    };
                    PhysicalUnitOptions.Add(name, utility2Unit);

                    periods = Application.DataReader.GetUsedTouPeriods(TouType.Demand,
                                kp.Value, null, SelectedLevel, SelectedProjectItemIds);
                    if (periods.Count > 1)
                    {
                        foreach (TouPeriod p in periods)
                        {
                            name = unitInfo == null ? string.Format("{0} ({1} {2})", kp.Key, TouType.Demand.GetDisplayAttribute(), p.GetDisplayAttribute())
                                : string.Format("{0} ({1} {2})", kp.Key, p.GetDisplayAttribute(), unitInfo.Symbol);

                            utility2Unit = new UtilityUnitIds()
                            {
                                UtilityId = kp.Value,
                                UnitId = unitInfo == null ? 0 : unitInfo.Id,
                                TouType = TouType.Demand,
                                TouPeriod = p,
                                Name = name
                            };
                            PhysicalUnitOptions.Add(name, utility2Unit);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one entry per ReportCostOption value, keyed by its display text. Two values with
        /// the same display text would make Add throw.
        /// </summary>
        public void LoadCostOptionList()
        {
            CostOptions.Clear();
            foreach (ReportCostOption option in Enum.GetValues(typeof(ReportCostOption)))
            {
                CostOptions.Add(option.GetDisplayAttribute(), option);
            }
        }

        /// <summary>
        /// Lists every DataVariableType except Variable, then one entry per user variable. Built-in
        /// entries have VariableId 0, and user entries carry their own id with type Variable.
        /// </summary>
        public void LoadVariableOptionList()
        {
            VariableOptions.Clear();
            foreach (DataVariableType dataType in Enum.GetValues(typeof(DataVariableType)))
            {
                // Area is named by the project's unit system, square feet for Ip and square meters
                // otherwise, and not by its display attribute.
                if (dataType == DataVariableType.Area)
                {
                    VariableOptions.Add(new VariableOption()
                    {
                        Name = CacheManager.ProjectSettings.UnitSystem == UnitSystem.Ip ? Strings.SquareFeets : Strings.SquareMeters,
                        VariableType = dataType,
                        VariableId = 0
                    });
                }
                else if (dataType != DataVariableType.Variable)
                {
                    VariableOptions.Add(new VariableOption()
                    {
                        Name = dataType.GetDisplayAttribute(),
                        VariableType = dataType,
                        VariableId = 0
                    });
                }
            }

            var userVariables = Application.DataReader.GetAllVariables();
            foreach (Variable item in userVariables)
            {
                VariableOptions.Add(new VariableOption()
                {
                    Name = item.Name,
                    VariableType = DataVariableType.Variable,
                    VariableId = item.Id
                });
            }
        }

        #endregion

        #region Settings

        /// <summary>
        /// Looks up a saved setting by name, ignoring case. A match is overwritten and renamed to
        /// the casing given here. With no match a new record with Id 0 is created. The project is
        /// then marked dirty.
        /// </summary>
        public void SaveSettings(string name)
        {
            CustomDataExportSettings item = AllSavedSettings
                .Where(x => x.Name.ToLower() == name.ToLower())
                .FirstOrDefault();
            if (item == null)
            {
                item = new CustomDataExportSettings()
                {
                    Id = 0
                };
            }

            item.Name = name;
            populateDataExportSettings(item);
            Application.DataEditor.SaveEntity(item);
            Application.Context.ProjectInfo.IsDirty = true;
        }


        /// <summary>
        /// Copies every selection onto the settings record, with lists written as JSON. Project
        /// items are written as whole tree items, not just ids, so their names and descriptions can
        /// be shown again without reloading the tree.
        /// </summary>
        private void populateDataExportSettings(CustomDataExportSettings settings)
        {
            settings.DataFormatId = DataFormatId;

            settings.UtilityOptionId = SelectedUtilityId;
            settings.Level = SelectedLevel;
            settings.SelectAllProjectItems = SelectAllProjectItems;
            settings.SelectedProjectItemIdsJson = JsonConvert.SerializeObject(SelectedProjectItems);

            settings.ScenarioType = SelectedScenarioType;
            settings.ShowScenarioDifference = ShowScenarioDifference;
            settings.ShowScenarioPercentDifference = ShowScenarioPercentDifference;
            settings.SelectedReportYearsJson = JsonConvert.SerializeObject(SelectedReportYears);

            settings.BillAssignment = SelectedNormalizationIndex;

            settings.DateOptionIndex = SelectedDateOptionIndex;
            settings.StartDate = StartDate;
            settings.EndDate = EndDate;
            // Stored as a month count, one more than the index. ApplySavedSettings subtracts one
            // again.
            settings.MonthCount = MonthCountIndex + 1;

            settings.SelectedPhysicalUnitsJson = JsonConvert.SerializeObject(SelectedUnitOptions);
            settings.SelectedCostOptionsJson = JsonConvert.SerializeObject(SelectedCostOptions);
            settings.SelectedVariablesJson = JsonConvert.SerializeObject(SelectedVariableOptions);

            settings.ExportDataOptionIndex = SelectedExportDataOptionIndex;
        }

        /// <summary>
        /// Restores a saved setting and then asks the view to redraw. An empty or null JSON field
        /// gives an empty list. The utility id is assigned directly, without RefreshUtilityList, so
        /// the utility list and the option lists are not reloaded here.
        /// </summary>
        public void ApplySavedSettings(CustomDataExportSettings settings)
        {
            DataFormatId = settings.DataFormatId;

            SelectedUtilityId = settings.UtilityOptionId;
            SelectedLevel = settings.Level;

            SelectAllProjectItems = settings.SelectAllProjectItems;
            // Only Name, Description and Value are read back for each project item. Children are
            // not restored, so these items stand alone rather than being nodes of the tree.
            var projectItemList = string.IsNullOrEmpty(settings.SelectedProjectItemIdsJson)
                ? new List<TreeListItem>()
                : JArray.Parse(settings.SelectedProjectItemIdsJson)
                    .Select(t => new TreeListItem()
                    {
                        Name = (string)t["Name"],
                        Description = (string)t["Description"],
                        Value = (long)t["Value"]
                    })
                    .ToList();

            // The existing list instance is refilled rather than replaced, so any holder of a
            // reference to it sees the restored items.
            _selectedProjectItems.Clear();
            foreach (var spi in projectItemList)
            {
                _selectedProjectItems.Add(spi);
            }

            SelectedProjectItemIds.Clear();
            // Values read back above are boxed longs, so the long cast unboxes them.
            SelectedProjectItemIds.AddRange(from x in _selectedProjectItems select (long)x.Value);

            SelectedScenarioType = settings.ScenarioType;
            ShowScenarioDifference = settings.ShowScenarioDifference;
            ShowScenarioPercentDifference = settings.ShowScenarioPercentDifference;
            SelectedReportYears = string.IsNullOrEmpty(settings.SelectedReportYearsJson)
                ? new List<int>()
                : JsonConvert.DeserializeObject<List<int>>(settings.SelectedReportYearsJson);

            SelectedNormalizationIndex = settings.BillAssignment;

            SelectedDateOptionIndex = settings.DateOptionIndex;
            StartDate = settings.StartDate;
            EndDate = settings.EndDate;
            // Reverses the plus one from saving. A stored count of 12 gives index 11.
            MonthCountIndex = settings.MonthCount - 1;

            // These lists are replaced with new instances, unlike the project item list, so
            // references taken before this call keep the old selections.
            SelectedUnitOptions = string.IsNullOrEmpty(settings.SelectedPhysicalUnitsJson)
                ? new List<UtilityUnitIds>()
                : JsonConvert.DeserializeObject<List<UtilityUnitIds>>(settings.SelectedPhysicalUnitsJson);
            SelectedCostOptions = (string.IsNullOrEmpty(settings.SelectedCostOptionsJson)
                ? new List<ReportCostOption>()
                : JsonConvert.DeserializeObject<List<ReportCostOption>>(settings.SelectedCostOptionsJson));
            SelectedVariableOptions = string.IsNullOrEmpty(settings.SelectedVariablesJson)
                ? new List<VariableOption>()
                : JsonConvert.DeserializeObject<List<VariableOption>>(settings.SelectedVariablesJson);

            // Assigned through the property, so the view is told about the new index before
            // UpdateUserControls runs.
            SelectedExportDataOptionIndex = settings.ExportDataOptionIndex;

            if (parent != null) parent.UpdateUserControls();
        }
        #endregion

        #region Export

        /// <summary>
        /// Shows a wait cursor, builds the request from the current state, and runs the export on
        /// the calling thread. A row count above zero records success with the count and file name;
        /// otherwise the step gets a warning. The cursor is reset only after the export call
        /// returns.
        /// </summary>
        public void ExportToExcel(string filename, ImportExportStep stepInfo)
        {
            Cursor.Current = Cursors.WaitCursor;
            System.Windows.Forms.Application.UseWaitCursor = true;
            // Lets the wait cursor appear before the blocking export starts.
            System.Windows.Forms.Application.DoEvents();

            // DataFormatId, SelectedDateOptionIndex and SelectedExportDataOptionIndex are cast
            // straight to their enums, so the indices must match those enum values.
            CustomDataReportRequest request = new CustomDataReportRequest
            {
                DataFormat = (CustomDataReportFormat)DataFormatId,

                UtilityId = getSelectedUtilityId(),
                UtilityBaseType = getSelectedUtilityBaseType(),
                Level = SelectedLevel,
                AllProjectItemsSelected = SelectAllProjectItems,
                SelectedProjectItemIds = SelectedProjectItemIds,

                ScenarioType = SelectedScenarioType,
                ShowScenarioDifference = ShowScenarioDifference,
                ShowScenarioPercentDifference = ShowScenarioPercentDifference,
                ReportYears = SelectedReportYears,
                NormalizationMethod = SelectedNormalizationMethod,

                DateOption = (DateRangeParameterOption)SelectedDateOptionIndex,
                StartDate = StartDate,
                EndDate = EndDate,
                MonthCount = MonthCountIndex + 1,

                SelectedPhysicalUnits = SelectedUnitOptions,
                SelectedCostOptions = SelectedCostOptions,
                SelectedVariables = SelectedVariableOptions,

                ExportDataOption = (TOUDataOption)SelectedExportDataOptionIndex,

                ExcelFileName = filename,
            };

            var response = Globals.CurrentDatabase.ReportingServices.ExportDataToExcel(request);
            // Zero rows is still treated as a completed export, but it is reported as a warning
            // rather than a success.
            if (response.RowCount > 0)
            {
                stepInfo.Info = String.Format(Strings.CustomDataExport_Success, response.RowCount, filename);
                stepInfo.Status = StepStatus.Success;
            }
            else
            {
                stepInfo.Info = Strings.CustomDataExport_Warning_NoRows;
                stepInfo.Status = StepStatus.Warning;
            }
            System.Windows.Forms.Application.UseWaitCursor = false;
            Cursor.Current = Cursors.Default;
        }
        #endregion
    }
}
