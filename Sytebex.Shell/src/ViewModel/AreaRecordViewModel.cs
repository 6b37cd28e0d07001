/*
 * Edits one area and keeps the country and state lookup lists that its form binds to.
 * ProjectChanged refills the country list from the cache, empties the state list and copies every
 * cached state into a private list that is later filtered by country. A change of Country
 * refilters the states and clears the chosen state, and a change of Name is sent to the project
 * tree. States are filtered by the incoming object's country before it is applied. After a load,
 * country and state are replaced by the cached objects with the same ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Utils;

namespace Sytebex.Shell.ViewModel
{
    public class AreaRecordViewModel : RecordViewModel
    {
        public AreaRecordViewModel(Model.Record.AreaRecord record) : base(record, true)
        {
            Name = "AreaEditor";

            AreaRecord = record;

            AllCountries = new BindingList<Country>();
            StatesByCountry = new BindingList<State>();
            AllStates = new List<State>();
        }

        public BindingList<Country> AllCountries { get; private set; }
        public BindingList<State> StatesByCountry { get; private set; }
        public DateTime? FirstDate
        {
            get
            {
                // The meters are read again on each access. The result is their earliest
                // FirstBillDate, for example 1 Feb from 3 Mar and 1 Feb.
                var firstBillDates = Application.DataReader.GetMetersByAreaId(AreaRecord.Id).Select(x => x.FirstBillDate);
                // With no meters the result is null instead of an exception from Min.
                return firstBillDates.Any() ? firstBillDates.Min() : (DateTime?) null;
            }
        }
        private IList<State> AllStates { get; set; }
        public Model.Record.AreaRecord AreaRecord { get; set; }

        protected override void ProjectChanged()
        {
            SmallUtils.ResetBinddingListWithOtherList(AllCountries, CacheManager.AllCountries);
            SmallUtils.ResetBinddingList(StatesByCountry);

            AllStates.Clear();
            CacheManager.AllStates.ForEach(x =>AllStates.Add(x));

            AreaRecord.OverrideDefaultIsDirty(false);
        }

        protected override void RecordViewModelPropertyChanged(object sender, string propertyName)
        {
            if (propertyName.Equals("Country"))
            {
                RefreshStatesByCurrentCountry();
                // The old state may belong to the previous country, so it is dropped after the
                // list is refiltered.
                AreaRecord.State = null;
            }
            else if (propertyName.Equals("Name"))
                Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeNameChangeMessage(AreaRecord.Id, AreaRecord.GetMappedType(), AreaRecord.Name, this));
        }

        protected override void BeforeDomainObjectApply(object domainObject)
        {
            var area = (Area) domainObject;
            if (area.Country != null)
                RefreshStatesByGivenCountryId(area.Country.Id);
            else 
                SmallUtils.ResetBinddingList(StatesByCountry);
        }

        protected override void AfterLoadRecord()
        {
            if (AreaRecord.Country != null)
                AreaRecord.Country = CacheManager.AllCountries.SingleOrDefault(x => x.Id == AreaRecord.Country.Id);

            if (AreaRecord.State != null)
                AreaRecord.State = CacheManager.AllStates.SingleOrDefault(x => x.Id == AreaRecord.State.Id);
        }

        private void RefreshStatesByCurrentCountry()
        {
            if (AreaRecord == null || AreaRecord.Country == null)
            {
                SmallUtils.ResetBinddingList(StatesByCountry);
            }
            else
            {
                var countryId = AreaRecord.Country.Id;
                RefreshStatesByGivenCountryId(countryId);
            }
        }

        private void RefreshStatesByGivenCountryId(long countryId)
        {
            StatesByCountry.Clear();
            // Only AllStates is filtered, so this list stays empty until ProjectChanged has filled
            // it. For example, countryId 3 keeps just the states whose Country.Id is 3.
            AllStates.Where(x => x.Country.Id == countryId).ToList().ForEach(x => StatesByCountry.Add(x));
            // One reset notifies bound controls after the list has been rebuilt item by item.
            StatesByCountry.ResetBindings();
        }
    }
}
