/*
 * Maps an Area domain object, with its site, type, location and child collections, to and from an
 * editable record, and builds new areas under a site. Collections are passed by reference in both
 * directions, so the record and any domain object it produces share the same Meters and
 * AreaHistoryItems lists.
 */
using System;
using System.Collections.Generic;

using Sytebex.Data.BO;
using Sytebex.Data.Model;
using Sytebex.Shell.Resources;

namespace Sytebex.Shell.Model.Record
{
    public class AreaRecord : AbstractRecord
    {        
        private Site _site;
        /// <summary>
        /// Assigning Site always marks the record dirty, even inside ApplyDomainToMe. The base
        /// LoadDomainObject clears IsDirty only after ApplyDomainToMe returns, so a freshly loaded
        /// record starts clean, while a later Site change flags it.
        /// </summary>
        public Site Site
        {
            get { return _site; }
            set
            {
                _site = value;
                IsDirty = true;
            }
        }
        
        public string Name { get; set; }
        public AreaType AreaType { get; set; }
        public IList<Meter> Meters { get; set; }
        public IList<AreaHistoryItem> AreaHistoryItems { get; set; }
        public Country Country { get; set; }
        public State State { get; set; }
        public string Description { get; set; }

        protected override void ApplyDomainToMe(object entity)
        {
            var area = (Area)entity;
            
            Id = area.Id;
            
            Site = area.Site;
            Name = area.Name;
            AreaType = area.AreaType;
            Meters = area.Meters;
            AreaHistoryItems = area.AreaHistoryItems;
            Country = area.Country;
            State = area.State;
            Description = area.Description;
        }
        public override object ProduceDomainFromMe()
        {
            var bo = new Area(); 

            bo.Id = Id;
            
            bo.Site = Site;
            bo.Name = Name;
            bo.AreaType = AreaType;
            bo.Meters = Meters;
            bo.AreaHistoryItems = AreaHistoryItems;
            bo.Country = Country;           
            bo.State = State;
            bo.Description = Description;

            return bo;
        }
        public override Type GetMappedType()
        {
            return typeof(Area);
        }

        public override string GetDefaultName()
        {
            return "New Area";
        }

        public override object GetNewDomainObject(Type parentEntityType, long parentEntityId, object parameter)
        {
            // The parent id is read as a site id. The new area takes its Country and State from
            // that site and gets the default name.
            var site = Application.DataReader.GetSiteById(parentEntityId);
            return new Area { 
                Name = GetDefaultName(), 
                Site = site,
                Country = site.Country,
                State = site.State
            };
        }
        
    }
}
