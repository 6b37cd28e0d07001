/*
 * Stores security settings as one opaque byte array, tagged with its object kind.
 */
namespace Sytebex.Data.Model
{
    public class SecuritySettings : EqualableRecord<SecuritySettings>, IDataObject
    {
        public virtual byte[] ObjectData { get; set; }

        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.SecuritySettings; }
        }
    }
}
