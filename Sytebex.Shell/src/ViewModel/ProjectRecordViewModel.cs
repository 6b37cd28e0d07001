/*
 * Edits the project record and keeps a country list and a country-filtered state list for
 * dropdowns. A change of Country or State is cascaded to every stored site of the project and to
 * each site's areas, saving only the entities that differ. A Name change updates the project name
 * for new projects and notifies the project tree. Loaded Country and State values are replaced by
 * the cached instances with the same Id.
 */
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.Utils;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;

namespace Sytebex.Shell.ViewModel
{
    public class ProjectRecordViewModel : RecordViewModel
    {
        public BindingList<Country> AllCountries { get; private set; } //keeps all the countries ... for the country dropdown
        public BindingList<State> StatesByCountry { get; private set; }//keeps all the states of the selected country ... for the state dropdown
        public ProjectRecord ProjectRecord { get; set; }
        /// <summary>
        /// Copy of the cached states, filled in ProjectChanged; StatesByCountry is filtered from
        /// it.
        /// </summary>
        private IList<State> AllStates { get; set; }

        public ProjectRecordViewModel(ProjectRecord record) : base(record, true)
        {
            Name = "ProjectEditor";
            ProjectRecord = record;
            AllCountries = new BindingList<Country>();
            StatesByCountry = new BindingList<State>();
            AllStates = new List<State>();
        }

        /// <summary>
        /// Rebuilds both dropdown lists and clears the record's dirty flag. States are filled only
        /// when a country is set.
        /// </summary>
        protected override void ProjectChanged()
        {
            //make the country list for the dropdown
            SmallUtils.ResetBinddingListWithOtherList(AllCountries, CacheManager.AllCountries);

            SmallUtils.ResetBinddingList(StatesByCountry);

            AllStates.Clear();
            CacheManager.AllStates.ForEach(x => AllStates.Add(x));

            if (ProjectRecord != null && ProjectRecord.Country != null)
            {
                RefreshStatesByGivenCountryId(ProjectRecord.Country.Id);
            }

            ProjectRecord.OverrideDefaultIsDirty(false);
        }

        protected override void RecordViewModelPropertyChanged(object sender, string propertyName)
        {
            if (propertyName.Equals("Country"))
            {
                RefreshStatesByCurrentCountry();
                // State is cleared before the cascade, so sites whose country changes also receive
                // a null state.
                ProjectRecord.State = null;

                var sites = Application.DataReader.FindSitesByProjectId(ProjectRecord.Id);
                foreach (var site in sites)
                {
                    // Areas are checked for every site, whether or not the site itself changed; an
                    // area gets the new state only when its country differs.
                    if (site.Country != ProjectRecord.Country)
                    {
                        site.Country = ProjectRecord.Country;
                        site.State = ProjectRecord.State;
                        Application.DataEditor.SaveEntity(site);
                    }

                    var areas = Application.DataReader.FindAreasBySiteId(site.Id);
                    foreach (var area in areas)
                    {
                        if (area.Country != ProjectRecord.Country)
                        {
                            area.Country = ProjectRecord.Country;
                            area.State = ProjectRecord.State;
                            Application.DataEditor.SaveEntity(area);
                        }
                    }
                }
            }
            else if (propertyName.Equals("State"))
            {
                // Only State is cascaded here; the Country of sites and areas is left unchanged.
                var sites = Application.DataReader.FindSitesByProjectId(ProjectRecord.Id);
                foreach (var site in sites)
                {
                    if (site.State != ProjectRecord.State)
                    {
                        site.State = ProjectRecord.State;
                        Application.DataEditor.SaveEntity(site);
                    }

                    var areas = Application.DataReader.FindAreasBySiteId(site.Id);
                    foreach (var area in areas)
                    {
                        if (area.State != ProjectRecord.State)
                        {
                            area.State = ProjectRecord.State;
                            Application.DataEditor.SaveEntity(area);
                        }
                    }
                }
            }
            else if (propertyName.Equals("Name"))
            {
                // ProjectInfo follows the name only for a new project, but the tree message is
                // sent in every case.
                if (Application.Context.ProjectInfo.IsNewProject)
                {
                    Application.Context.ProjectInfo.ProjectName = ProjectRecord.Name;
                }

                Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeNameChangeMessage(ProjectRecord.Id, ProjectRecord.GetMappedType(), ProjectRecord.Name, this));
            }
        }

        /// <summary>
        /// Rebuilds StatesByCountry from the incoming project's country before it is applied, so
        /// the state dropdown already holds matching entries.
        /// </summary>
        protected override void BeforeDomainObjectApply(object domainObject)
        {
            Project project = domainObject as Project;
            if (project.Country != null)
            {             
                RefreshStatesByGivenCountryId(project.Country.Id);
            }
            else
            {
                SmallUtils.ResetBinddingList(StatesByCountry);
            }
        }

        /// <summary>
        /// Swaps the loaded Country and State for cached instances with the same Id.
        /// SingleOrDefault yields null when the cache has no such Id and throws when it has
        /// several.
        /// </summary>
        protected override void AfterLoadRecord()
        {
            if (ProjectRecord.Country != null)
            {
                ProjectRecord.Country = CacheManager.AllCountries.SingleOrDefault(x => x.Id == ProjectRecord.Country.Id);
            }

            if (ProjectRecord.State != null)
            {
                ProjectRecord.State = CacheManager.AllStates.SingleOrDefault(x => x.Id == ProjectRecord.State.Id);
            }
        }

        private void RefreshStatesByCurrentCountry()
        {
            if (ProjectRecord == null || ProjectRecord.Country == null)
            {
                SmallUtils.ResetBinddingList(StatesByCountry);
                return;
            }
            long newParentCountryId = ProjectRecord.Country.Id;
            RefreshStatesByGivenCountryId(newParentCountryId);
        }

        /// <summary>
        /// Clears and refills the list from AllStates, then calls ResetBindings once so bound
        /// controls refresh.
        /// </summary>
        private void RefreshStatesByGivenCountryId(long countryId)
        {
            StatesByCountry.Clear();
            AllStates.Where(x => x.Country.Id == countryId).ToList().ForEach(x => StatesByCountry.Add(x));
            StatesByCountry.ResetBindings();
        }
    }
}
