/*
 * Defines UtilityProvider, a named provider with an office address, a description, and a set of
 * UtilityProviderUtility links to its utilities.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Sytebex.Data.Model
{
    public class UtilityProvider : EqualableRecord<UtilityProvider>, IDataObject
    {
        public UtilityProvider()
        {
            Utilities = new HashSet<UtilityProviderUtility>();
        }

        /// <summary>
        /// This does not chain to the parameterless constructor, so it creates the Utilities set
        /// itself before filling it. Each link is copied and pointed at the new provider, while the
        /// Utility the link names stays shared.
        /// </summary>
        public UtilityProvider(UtilityProvider orig)
        {
            Name = orig.Name;
            OfficeAddress = orig.OfficeAddress;
            Description = orig.Description;
            Utilities = new HashSet<UtilityProviderUtility>();
            orig.Utilities.ForEachNullable(
                utility =>
                {
                    var util = new UtilityProviderUtility(utility);
                    util.UtilityProvider = this;
                    Utilities.Add(util);
                });
        }

        public virtual string Name { get; set; }
        public virtual string OfficeAddress { get; set; }
        public virtual string Description { get; set; }
        /// <summary>
        /// Protected setter: callers can edit the set's contents but cannot swap the set.
        /// </summary>
        public virtual ISet<UtilityProviderUtility> Utilities { get; protected set; }
        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.UtilityProvider; }
        }
    }
}
