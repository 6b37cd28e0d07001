/*
 * Edits one site record and supplies the lists its editor binds to: countries, the states of the
 * chosen country, and the normal and TMY weather locations. ProjectChanged refills these lists
 * from CacheManager and the data reader. AfterLoadRecord then swaps the record's references for
 * the matching list instances, so it depends on the lists being filled first; if a weather is not
 * found in them, it becomes null. RecordViewModelPropertyChanged copies country and state changes
 * to the site's areas, sends name and weather changes to the project tree and queues meter
 * recalculation. Weather tree-node messages patch or reload both weather lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Sytebex.Data.Helpers;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View.Tools;

namespace Sytebex.Shell.ViewModel
{
    public class SiteRecordViewModel : RecordViewModel
    {
        public SiteRecordViewModel(SiteRecord record)
            : base(record, true)
        {
            SiteRecord = record;
            // Placeholder value until AfterLoadRecord replaces it with the converted floor area.
            CurrentFloorArea = 35;

            AllCountries = new BindingList<Country>();
            StatesByCountry = new BindingList<State>();
            WeatherLocations = new BindingList<Weather>();
            WeatherLocationsTMY = new BindingList<Weather>();
            AllStates = new List<State>();

            // Lets both weather lists follow weather nodes that are added, deleted or renamed in
            // the project tree.
            Messages.Event.TreeNodeStateChange.Register(
                this,
                TreeNodeStateChangeHandler
                );
        }

        public BindingList<Country> AllCountries { get; private set; }

        /// <summary>
        /// Holds the states of the site's current country, filtered from AllStates; it is empty
        /// when no country is set.
        /// </summary>
        public BindingList<State> StatesByCountry { get; private set; }

        /// <summary>
        /// After a full reload, index 0 holds a placeholder with Id -1 and an empty name, followed
        /// by the normal weathers.
        /// </summary>
        public BindingList<Weather> WeatherLocations { get; private set; }

        public BindingList<Weather> WeatherLocationsTMY { get; private set; }

        public double CurrentFloorArea { get; private set; }

        /// <summary>
        /// A private copy of CacheManager.AllStates, refilled on each project change; it is the
        /// source for the per-country filter.
        /// </summary>
        private IList<State> AllStates { get; set; }

        public SiteRecord SiteRecord { get; set; }

        protected override void ProjectChanged()
        {
            SmallUtils.ResetBinddingListWithOtherList(AllCountries, CacheManager.AllCountries);
            SmallUtils.ResetBinddingList(StatesByCountry);
            SmallUtils.ResetBinddingList(WeatherLocations);
            SmallUtils.ResetBinddingList(WeatherLocationsTMY);

            AllStates.Clear();
            CacheManager.AllStates.ForEach(x => AllStates.Add(x));

            SiteRecord.OverrideDefaultIsDirty(false);

            // With updateOnly false, both calls skip the patch path and rebuild each list fully,
            // using the placeholder id -1.
            UpdateWeatherLocations(-1, "", false, false);
            UpdateWeatherLocationsTMY(-1, "", false, false);
        }

        /// <summary>
        /// With updateOnly and a positive id it patches one entry: remove when AddOrDelete is true
        /// and the id is present, add when it is true, absent and found in the list's data source, rename when it is false and
        /// present. Every other case, including a rename of an id not in the list, falls through to
        /// a full reload.
        /// </summary>
        private void UpdateWeatherLocations(long weatherId, string wName, bool updateOnly, bool AddOrDelete)
        {
            if (updateOnly && weatherId > 0)
            {
                var nodeWeather = WeatherLocations.FirstOrDefault(x => x.Id == weatherId);
                if (nodeWeather != null)
                {
                    if (AddOrDelete)
                    {
                        WeatherLocations.Remove(nodeWeather);
                    }
                    else
                    {
                        nodeWeather.Name = wName;
                    }
                    WeatherLocations.ResetBindings();
                    return;
                }

                if (AddOrDelete && Application.DataReader.GetAllNormalWeathers().Any(x => x.Id == weatherId))
                {
                    // The added entry carries only the id and the node's name; its other fields
                    // keep their defaults.
                    WeatherLocations.Add(new Weather { Id = weatherId, Name = wName });
                    WeatherLocations.ResetBindings();
                    return;
                }
            }

            // Full reload. The placeholder goes first so the editor can offer no weather. Each
            // weather whose id equals weatherId takes wName, which is how a rename of an id absent
            // from the list still shows. Example: renaming id 7 while it is not listed skips both
            // patches and reloads, and item 7 gets the new name.
            WeatherLocations.Clear();

            var noneWeather = new Weather { Id = -1, IsTMY = false, Name = "" };
            WeatherLocations.Add(noneWeather);

            foreach (var item in Application.DataReader.GetAllNormalWeathers())
            {
                if (item.Id == weatherId)
                {
                    item.Name = wName;
                }
                WeatherLocations.Add(item);
            }
        }

        /// <summary>
        /// Mirrors UpdateWeatherLocations for the TMY list: it reads GetAllTMYWeathers and its
        /// placeholder is flagged IsTMY.
        /// </summary>
        private void UpdateWeatherLocationsTMY(long weatherId, string wName, bool updateOnly, bool AddOrDelete)
        {
            if (updateOnly && weatherId > 0)
            {
                var nodeWeather = WeatherLocationsTMY.FirstOrDefault(x => x.Id == weatherId);
                if (nodeWeather != null)
                {
                    if (AddOrDelete)
                    {
                        WeatherLocationsTMY.Remove(nodeWeather);
                    }
                    else
                    {
                        nodeWeather.Name = wName;
                    }
                    WeatherLocationsTMY.ResetBindings();
                    return;
                }

                if (AddOrDelete && Application.DataReader.GetAllTMYWeathers().Any(x => x.Id == weatherId))
                {
                    WeatherLocationsTMY.Add(new Weather { Id = weatherId, Name = wName });
                    WeatherLocationsTMY.ResetBindings();
                    return;
                }
            }

            WeatherLocationsTMY.Clear();

            var noneWeather = new Weather { Id = -1, IsTMY = true, Name = "" };
            WeatherLocationsTMY.Add(noneWeather);

            foreach (var item in Application.DataReader.GetAllTMYWeathers())
            {
                if (item.Id == weatherId)
                {
                    item.Name = wName;
                }
                WeatherLocationsTMY.Add(item);
            }
        }

        private void SendRecalculateMeterJobs(long siteId)
        {
            var jobs = new List<IJob>();
            var site = new Site { Id = siteId };
            // Finds the site's tree node from a Site carrying only the id. Children that are not
            // Area nodes are skipped. Every child of an Area node gets a high-priority
            // recalculation job for its ItemId.
            var nodeSite = TreeItemHelpers.GetProjectTreeItem(site);
            foreach (var nodeArea in nodeSite.Children)
            {
                if (nodeArea.ItemType == typeof(Area))
                {
                    foreach (var nodeMeter in nodeArea.Children)
                    {
                        var job = new RecalculateMeterJob(nodeMeter.ItemId, PriorityType.High, false);
                        jobs.Add(job);
                    }
                }
            }

            // With no jobs, nothing is sent and no loading form is shown.
            if (jobs.Count > 0)
            {
                ViewUtils.DoInLoadingForm(() => Application.DataEditor.SendJobsToServer(jobs), "Applying changes...", true);
            }
        }

        protected override void RecordViewModelPropertyChanged(object sender, string propertyName)
        {
            if (propertyName.Equals("Country"))
            {
                // The state list is refilled for the new country before State is cleared, so the
                // editor offers only that country's states.
                RefreshStatesByCurrentCountry();
                SiteRecord.State = null;

                // need to update all areas with the same country, assuming they had the same country as the modified site
                var areas = Application.DataReader.FindAreasBySiteId(SiteRecord.Id);
                foreach (var area in areas)
                {
                    // Only areas whose country differs are updated, and each one is saved
                    // separately. State is already null here, so those areas lose their state as
                    // well.
                    if (area.Country != SiteRecord.Country)
                    {
                        area.Country = SiteRecord.Country;
                        area.State = SiteRecord.State;
                        Application.DataEditor.SaveEntity(area);
                    }
                }
            }
            else if (propertyName.Equals("State"))
            {
                // need to update all areas with the same state, assuming they had the same state as the modified site
                var areas = Application.DataReader.FindAreasBySiteId(SiteRecord.Id);
                foreach (var area in areas)
                {
                    // Only the state is copied, and only to areas whose state differs; an area's
                    // country is left untouched.
                    if (area.State != SiteRecord.State)
                    {
                        area.State = SiteRecord.State;
                        Application.DataEditor.SaveEntity(area);
                    }
                }
            }
            else if (propertyName.Equals("Name"))
            {
                // The new name is sent to the project tree, with this view model as the sender.
                var msg = ProjectTreeChangeMessage.MakeNameChangeMessage(SiteRecord.Id, SiteRecord.GetMappedType(), SiteRecord.Name, this);
                Messages.Event.ProjectTreeChange.Send(msg);
            }
            else if (propertyName.Equals("Weather"))
            {
                // An id of zero or below means the placeholder was chosen, so it becomes null. For
                // example, choosing Id -1 sends an empty name and id -1 to the tree, and a
                // WeatherUpdated message with a null WeatherId.
                if (SiteRecord.Weather != null && SiteRecord.Weather.Id <= 0)
                {
                    SiteRecord.Weather = null;
                }
                // Marks the record dirty whatever the default dirty logic decides.
                SiteRecord.OverrideDefaultIsDirty(true);

                var weather = SiteRecord.Weather;
                var wName = weather == null ? "" : weather.Name;
                var wId = weather == null ? -1 : weather.Id;
                var msg = ProjectTreeChangeMessage.MakeSiteWeatherNodeMessage(SiteRecord.Id, SiteRecord.GetMappedType(), wName, wId, this);
                Messages.Event.ProjectTreeChange.Send(msg);
                
                // Meters are queued for recalculation before listeners hear of the weather change.
                SendRecalculateMeterJobs(SiteRecord.Id);

                var message = new WeatherUpdatedMessage() { SiteId = SiteRecord.Id, WeatherId = weather?.Id };
                Messages.Event.WeatherUpdated.Send(message);
            }
            else if (propertyName.Equals("WeatherTMY"))
            {
                // Same flow as for Weather, but using the TMY tree message and the WeatherTMY
                // field.
                if (SiteRecord.WeatherTMY != null && SiteRecord.WeatherTMY.Id <= 0)
                {
                    SiteRecord.WeatherTMY = null;
                }
                SiteRecord.OverrideDefaultIsDirty(true);

                var weather = SiteRecord.WeatherTMY;
                var wName = weather == null ? "" : weather.Name;
                var wId = weather == null ? -1 : weather.Id;
                var msg = ProjectTreeChangeMessage.MakeSiteWeatherTMYNodeMessage(SiteRecord.Id, SiteRecord.GetMappedType(), wName, wId, this);
                Messages.Event.ProjectTreeChange.Send(msg);

                SendRecalculateMeterJobs(SiteRecord.Id);
                Messages.Event.WeatherUpdated.Send(new WeatherUpdatedMessage() { SiteId = SiteRecord.Id, WeatherId = weather?.Id });
            }
        }

        protected override void BeforeDomainObjectApply(object domainObject)
        {
            // The object must be a Site, otherwise the cast throws. The state list is filled for
            // its country, or emptied when it has none.
            var site = (Site)domainObject;
            if (site.Country != null)
            {
                RefreshStatesByGivenCountryId(site.Country.Id);
            }
            else
            {
                SmallUtils.ResetBinddingList(StatesByCountry);
            }
        }

        protected override void AfterLoadRecord()
        {
            // Each reference is replaced by the instance with the same id from the cache or the
            // bound list, so the editor's selection matches. If no match exists it becomes null,
            // and duplicate ids make SingleOrDefault throw.
            if (SiteRecord.Country != null)
            {
                SiteRecord.Country = CacheManager.AllCountries.SingleOrDefault(x => x.Id == SiteRecord.Country.Id);
            }
            if (SiteRecord.State != null)
            {
                SiteRecord.State = CacheManager.AllStates.SingleOrDefault(x => x.Id == SiteRecord.State.Id);
            }
            if (SiteRecord.Weather != null)
            {
                SiteRecord.Weather = WeatherLocations.SingleOrDefault(x => x.Id == SiteRecord.Weather.Id);
            }
            if (SiteRecord.WeatherTMY != null)
            {
                SiteRecord.WeatherTMY = WeatherLocationsTMY.SingleOrDefault(x => x.Id == SiteRecord.WeatherTMY.Id);
            }

            double curFlArea = 0;
            try
            {
                curFlArea = Application.DataReader.GetSiteCurrentFloorArea(new Site { Id = SiteRecord.Id });
            }
            catch (Exception) { }
            CurrentFloorArea = BusinessLogic.Helpers.UnitConversionHelpers.ConvertToDisplay(curFlArea, CacheManager.ProjectSettings.AreaUnit);
            // CurrentFloorArea is a plain auto-property, so the change notice is raised here by
            // hand.
            RaisePropertyChanged("CurrentFloorArea");
        }

        private void RefreshStatesByCurrentCountry()
        {
            // A missing record or country leaves the state list empty.
            if (SiteRecord == null || SiteRecord.Country == null)
            {
                SmallUtils.ResetBinddingList(StatesByCountry);
                return;
            }
            long curCountryId = SiteRecord.Country.Id;
            RefreshStatesByGivenCountryId(curCountryId);
        }

        private void RefreshStatesByGivenCountryId(long countryId)
        {
            StatesByCountry.Clear();
            // The list is cleared, refilled with the states whose country id matches, and then
            // ResetBindings refreshes the bound views once.
            AllStates.Where(x => x.Country.Id == countryId).ToList().ForEach(x => StatesByCountry.Add(x));
            StatesByCountry.ResetBindings();
        }

        public void TreeNodeStateChangeHandler(TreeNodeStateChangeMessage msg)
        {
            // Only weather nodes matter. NodeAddedDeleted maps to AddOrDelete true and NameChanged
            // maps to false. Both lists receive the change, so for a deletion from one list, the
            // other list, which neither holds the id nor finds it in its source, gets a full
            // reload.
            if (msg.Node != null && msg.Node.ItemType == typeof(Weather))
            {
                if (msg.Mode == ChangeMode.NodeAddedDeleted ||
                    msg.Mode == ChangeMode.NameChanged)
                {
                    UpdateWeatherLocations(
                        msg.Node.ItemId, 
                        msg.Node.Name, 
                        true, 
                        msg.Mode == ChangeMode.NodeAddedDeleted);
                    UpdateWeatherLocationsTMY(
                        msg.Node.ItemId,
                        msg.Node.Name,
                        true,
                        msg.Mode == ChangeMode.NodeAddedDeleted);
                }
            }
        }
    }
}
