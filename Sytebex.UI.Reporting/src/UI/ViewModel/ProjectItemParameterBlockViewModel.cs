/*
 * Presents a report's project-item parameter for editing in a form: a reporting level (Project,
 * Site, Area or Meter), a choice between all items and chosen items, and several display flags.
 * The constructor reads the saved ProjectItemParameter. LoadProjectItems then builds a Site → Area
 * → Meter tree from the database and marks the items whose ids were saved for the current level.
 * Most properties read and write straight through to that shared parameter object, so edits land
 * there at once. Changing ReportLevel resets the option to all items, empties the selection and
 * its saved ids, and raises SelectedLevelChangedEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.BO;
using Sytebex.Data.Model;
using Sytebex.Data.Services;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;
using CyriRel.UI.ViewModel;
using System.ComponentModel;
using CyriRel.UI.Controls;

namespace Sytebex.UI.Reporting.UI.ViewModel
{
    public class ProjectItemParameterBlockViewModel
    {
        private readonly IDatabaseServices _dbReadServices;
        /// <summary>
        /// Holds the edited settings; the pass-through properties below read and write it, so it is
        /// both the source of initial state and the place where results are stored.
        /// </summary>
        private readonly ProjectItemParameter _projectItemParam;
        /// <summary>
        /// Handlers receive the new level only after ReportLevel has already reset the option and
        /// the selection.
        /// </summary>
        public delegate void SelectedLevelChanged(Level selectedLevel);

        /// <summary>
        /// Read from the parameter on each use; it decides whether ReportLevel may change
        /// IsSeparatingControlVisible.
        /// </summary>
        private bool isSeparatingAllowed
        {
            get { return _projectItemParam.IsSeparatingAllowed; }
        }

        public event SelectedLevelChanged SelectedLevelChangedEvent;

        /// <summary>
        /// Minimal ITreeListItem node; Value carries the database item id, which the SelectedItems
        /// setter later writes back to the parameter as a long.
        /// </summary>
        class TreeListItem : ITreeListItem
        {
            public string Name { get; set; }
            public string Description { get; set; }
            public object Value { get; set; }
            public ITreeListItem Parent { get; set; }
            public IEnumerable<ITreeListItem> Children { get; set; }
        }

        /// <summary>
        /// Tree nodes currently chosen; LoadProjectItems refills it from saved ids, and the
        /// SelectedItems setter replaces it and syncs the parameter's id list.
        /// </summary>
        private IList<ITreeListItem> _selectedItems = new List<ITreeListItem>();

        public ProjectItemParameterBlockViewModel(IDatabaseServices newAppDatabaseServices, ProjectItemParameter projectItemParameter)
        {
            _dbReadServices = newAppDatabaseServices;
            _projectItemParam = projectItemParameter;

            AggregationLevelItems = SingleChoice<Level>.FromEnum();
            // The Select button is usable only when the saved option is not AllItems, the same
            // rule the ProjectItemParameterOption setter applies on later changes.
            IsButtonSelectEnabled = !(projectItemParameter.ProjectItemParameterOption.Value == ProjectItemParameterOptions.AllItems);
            // Project level always reports over everything, so the all-or-some choice is locked
            // there.
            IsRadioGroupEnabled = (projectItemParameter.ReportLevel != Level.Project);
            LevelSelectorEnabled = projectItemParameter.LevelSelectorEnabled;
            SourceList = AggregationLevelItems.List;

            LoadProjectItems();

            // Forces AllItems for Project even if the saved option said otherwise; this runs
            // after LoadProjectItems, so saved selections are still matched first.
            if (projectItemParameter.ReportLevel == Level.Project)
            {
                ProjectItemParameterIndex = 0;
            }
        }

        private SingleChoice<Level> AggregationLevelItems
        {
            get;
            set;
        }

        /// <summary>
        /// Rebuilds the whole item tree and the ItemSelectorViewModel from the database on each
        /// call. At each depth only children whose ItemType is Site, Area or Meter respectively are
        /// kept; any other node is skipped along with everything under it. A node is pre-selected
        /// only when its level equals ReportLevel and its id is in SelectedItemIds, so at Project
        /// level nothing is marked.
        /// </summary>
        public void LoadProjectItems()
        {
            BindingList<ITreeListItem> reportLevelSelections = new BindingList<ITreeListItem>();
            // Cleared in place first, so a repeat call does not add the same node twice.
            _selectedItems.Clear();
            // The roots returned here are not listed themselves; their children are the candidate
            // sites.
            IList<ProjectTreeItem> trees = _dbReadServices.GetProjectTreeItem(0, 0);
            foreach (ProjectTreeItem item in trees)
                foreach (ProjectTreeItem site in item.Children) //Sites
                {
                    if (site.ItemType == typeof(Site))
                    {
                        // Descriptions build up along the path: a meter M in area A of site S gets
                        // "Site: S, Area: A, Meter: M".
                        TreeListItem tlSite = new TreeListItem() { Name = site.ItemName, Description = "Site: " + site.ItemName, Value = site.ItemId };
                        reportLevelSelections.Add(tlSite);
                        // The null check lets a parameter without saved ids load with nothing
                        // selected.
                        if (_projectItemParam.ReportLevel == Level.Site && _projectItemParam.SelectedItemIds != null && _projectItemParam.SelectedItemIds.Contains(site.ItemId))
                            _selectedItems.Add(tlSite);
                        List<TreeListItem> areaGroup = new List<TreeListItem>();
                        // Children are attached before they are filled, so a site with no areas
                        // still gets an empty child list.
                        tlSite.Children = areaGroup;
                        foreach (ProjectTreeItem area in site.Children) //Areas
                        {
                            if (area.ItemType == typeof(Area))
                            {
                                var tlArea = new TreeListItem() { Name = area.ItemName, Description = string.Format("{0}, Area: {1}", tlSite.Description, area.ItemName), Value = area.ItemId };
                                if (_projectItemParam.ReportLevel == Level.Area && _projectItemParam.SelectedItemIds != null && _projectItemParam.SelectedItemIds.Contains(area.ItemId))
                                    _selectedItems.Add(tlArea);
                                areaGroup.Add(tlArea);
                                List<TreeListItem> meterGroup = new List<TreeListItem>();
                                tlArea.Children = meterGroup;
                                foreach (ProjectTreeItem meter in area.Children) //Meters
                                {
                                    if (meter.ItemType == typeof(Meter))
                                    {
                                        var tlMeter = new TreeListItem() { Name = meter.ItemName, Description = string.Format("{0}, Meter: {1}", tlArea.Description, meter.ItemName), Value = meter.ItemId };
                                        if (_projectItemParam.ReportLevel == Level.Meter && _projectItemParam.SelectedItemIds != null && _projectItemParam.SelectedItemIds.Contains(meter.ItemId))
                                            _selectedItems.Add(tlMeter);
                                        meterGroup.Add(tlMeter);
                                    }
                                }
                            }
                        }
                    }
                }
            // A new selector replaces the old one on each call. Captions name the three tree
            // depths in order (site, area, meter), and the parameter's MaxCheckedItems is passed
            // through.
            ItemSelectorViewModel = new ItemSelectorViewModel()
            {
                Captions = new string[]{ 
					Sytebex.UI.Infrastructure.Resources.Strings.ResourceManager.GetString("Site"), 
					Sytebex.UI.Infrastructure.Resources.Strings.ResourceManager.GetString("Area"), 
					Sytebex.UI.Infrastructure.Resources.Strings.ResourceManager.GetString("Meter")
				},
                Items = reportLevelSelections,
                SelectedItemsLevel = 3,
                MaxCheckedItems = _projectItemParam.MaxCheckedItems,
            };
        }

        public bool LevelSelectorEnabled { get; set; }

        /// <summary>
        /// These flag properties are plain pass-throughs to the parameter and raise no change
        /// notification.
        /// </summary>
        public bool IsShowSiteAreaNamesControlVisible
        {
            get { return _projectItemParam.IsShowSiteAreaNamesControlVisible; }
            set { _projectItemParam.IsShowSiteAreaNamesControlVisible = value; }
        }

        public bool ShowAreaName
        {
            get { return _projectItemParam.ShowAreaName; }
            set { _projectItemParam.ShowAreaName = value; }
        }

        public bool ShowSiteName
        {
            get { return _projectItemParam.ShowSiteName; }
            set { _projectItemParam.ShowSiteName = value; }
        }

        public bool IsShowEventsModsControlVisible
        {
            get { return _projectItemParam.IsShowEventsModsControlVisible; }
            set { _projectItemParam.IsShowEventsModsControlVisible = value; }
        }

        public bool ShowEvents
        {
            get { return _projectItemParam.ShowEvents; }
            set { _projectItemParam.ShowEvents = value; }
        }

        /// <summary>
        /// The setter ignores any value, so the caption always comes from resources.
        /// </summary>
        public string ShowEventsCaption
        {
            get { return Strings.ShowEventsCaption; }
            set { }
        }

        public bool ShowModifications
        {
            get { return _projectItemParam.ShowModifications; }
            set { _projectItemParam.ShowModifications = value; }
        }

        public string ShowModificationsCaption
        {
            get { return Strings.ShowModificationsCaption; }
            set { } 
        }

        public bool SeparateReportPerLevelEntity
        {
            get { return _projectItemParam.SeparateReportPerLevelEntity; }
            set { _projectItemParam.SeparateReportPerLevelEntity = value; }
        }

        public bool IsSeparatingEnabled
        {
            get { return _projectItemParam.IsSeparatingEnabled; }
            set { _projectItemParam.IsSeparatingEnabled = value; }
        }

        public bool IsSeparatingControlVisible
        {
            get { return _projectItemParam.IsSeparatingControlVisible; }
            set { _projectItemParam.IsSeparatingControlVisible = value; }
        }

        /// <summary>
        /// Falls back to the SeparateReportLabel resource when the parameter has no caption, then
        /// fills a {0} placeholder with the display name of ReportLevel. For example, "Separate per
        /// {0}" at Area level becomes "Separate per " followed by Area's display name. Captions
        /// without {0} are returned as they are.
        /// </summary>
        public string SeparatingControlCaption
        {
            get
            {
                string controlCaption = _projectItemParam.SeparatingControlCaption;
                if (String.IsNullOrEmpty(controlCaption))
                {
                    controlCaption = Strings.SeparateReportLabel;
                }

                if (controlCaption.Contains("{0}"))
                {
                    controlCaption = String.Format(controlCaption, Utils.GetDisplayAttribute(ReportLevel));
                }

                return controlCaption;
            }
            set { _projectItemParam.SeparatingControlCaption = value; }
        }

        /// <summary>
        /// Setting the same level does nothing. Otherwise the steps run in this order: store the
        /// level, update enablement and visibility, clear the per-entity flag at Project, reset to
        /// all items, and drop the selection. Only then is SelectedLevelChangedEvent raised, so
        /// handlers see the reset state.
        /// </summary>
        public Level ReportLevel
        {
            get { return _projectItemParam.ReportLevel; }
            set {
                if (_projectItemParam.ReportLevel != value)
                {
                    _projectItemParam.ReportLevel = value;
                    IsRadioGroupEnabled = (value != Level.Project);

                    // When separating is not allowed, the visibility flag is left as it was.
                    if (isSeparatingAllowed)
                    {
                        IsSeparatingControlVisible = (value != Level.Project);
                    }
                    // A per-entity report has no meaning at Project level, so the flag is
                    // cleared there.
                    if (value == Level.Project && IsSeparatingEnabled)
                    {
                        SeparateReportPerLevelEntity = false;
                    }
                    ProjectItemParameterIndex = 0;
                    // Assigning through the setter, rather than clearing _selectedItems, also
                    // empties the parameter's SelectedItemIds, so ids chosen at the old level are
                    // not kept.
                    SelectedItems = new List<ITreeListItem>();

                    if (SelectedLevelChangedEvent != null)
                    {
                        SelectedLevelChangedEvent(value);
                    }
                }
            }
        }

        /// <summary>
        /// Maps the all/some radio choice: 0 means AllItems and any other value means ManyItems, so
        /// setting 2 reads back as 1.
        /// </summary>
        public int ProjectItemParameterIndex
        {
            get { return (ProjectItemParameterOption == ProjectItemParameterOptions.AllItems) ? 0 : 1; }
            set
            {
                if (value == 0)
                {
                    ProjectItemParameterOption = ProjectItemParameterOptions.AllItems;
                }
                else
                {
                    ProjectItemParameterOption = ProjectItemParameterOptions.ManyItems;
                }
            }
        }

        /// <summary>
        /// The setter also recomputes IsButtonSelectEnabled, so the Select button follows every
        /// option change, including the resets done by ReportLevel and the constructor.
        /// </summary>
        private ProjectItemParameterOptions ProjectItemParameterOption
        {
            get { return _projectItemParam.ProjectItemParameterOption.Value; }
            set { 
                _projectItemParam.ProjectItemParameterOption.Value = value;
                IsButtonSelectEnabled = !(value == ProjectItemParameterOptions.AllItems);
            }
        }

        public bool IsButtonSelectEnabled
        {
            get;
            set;
        }

        public bool IsRadioGroupEnabled
        {
            get;
            set;
        }

        public string LabelItemText
        {
            get
            {
                return string.Format(Strings.Selected__s, Utils.GetDisplayAttribute(ReportLevel));
            }
        }

        public IList<Level> SourceList
        { get; set; }

        public ItemSelectorViewModel ItemSelectorViewModel
        {
            get;
            protected set;
        }

        /// <summary>
        /// The setter copies each node's Value into the parameter's SelectedItemIds as a long,
        /// replacing the earlier ids. LoadProjectItems, by contrast, fills _selectedItems directly
        /// and leaves the ids untouched.
        /// </summary>
        public IList<ITreeListItem> SelectedItems
        {
            get { return _selectedItems; }
            set { 
                _selectedItems = value;
                _projectItemParam.SelectedItemIds.Clear();
                _projectItemParam.SelectedItemIds.AddRange(_selectedItems.Select(x => (long)x.Value));
            }
        }

        /// <summary>
        /// With nothing selected, it shows the "all" text only when the option is AllItems and an
        /// empty string otherwise. With a selection it joins the names: nodes A and B give "A, B,
        /// ", and trimming the last two characters leaves "A, B".
        /// </summary>
        public string SelectedItemsText
        {
            get
            {
                string result = "";
                if (_selectedItems.Count == 0)
                {
                    if (ProjectItemParameterOption == ProjectItemParameterOptions.AllItems) 
                        result = Strings.ProjectItemParameterBlockViewModel_SelectedItemsText__All_;
                }
                else {
                    //summary item text
                    foreach (ITreeListItem item in _selectedItems)
                    {
                        result += item.Name + ", ";
                    }
                    result = result.Remove(result.Length-2);
                }

                return result ;
            }
        }

        /// <summary>
        /// Uses the re-select wording once anything is selected, and fills its placeholder with the
        /// display name of ReportLevel.
        /// </summary>
        public string SelectButtonText
        {
            get
            {
                var res = Strings.ProjectItemParameterBlockViewModel_Text_Select_;
                if (_selectedItems.Count > 0) res = Strings.ProjectItemParameterBlockViewModel_Text_ReSelect_;
                return string.Format(res, Utils.GetDisplayAttribute(ReportLevel));
            }
        }

    }
}
