/*
 * Defines UtilityProviderUtility, a link record tying one UtilityProvider to one Utility. Its copy
 * constructor copies only the Utility reference and leaves UtilityProvider for the caller to set,
 * which UtilityProvider's copy constructor does.
 */
using System.ComponentModel.DataAnnotations;

namespace Sytebex.Data.Model
{
    public class UtilityProviderUtility : EqualableRecord<UtilityProviderUtility>, IDataObject
    {
        public UtilityProviderUtility()
        {
            
        }
        public UtilityProviderUtility(UtilityProviderUtility orig)
            : this()
        {
            Utility = orig.Utility;
        }
        
        public virtual UtilityProvider UtilityProvider { get; set; }

        public virtual Utility Utility { get; set; }

        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.UtilityProviderUtility; }
        }
    }
}
