/*
 * Records one security action with free-text details and a timestamp.
 */
using System;

namespace Sytebex.Data.Model
{
    public class SecurityAudit : EqualableRecord<SecurityAudit>, IDataObject
    {
        /// <summary>
        /// Nothing here checks that the value's Kind is UTC.
        /// </summary>
        public virtual DateTime AtUtc { get; set; }
        public virtual string Action { get; set; }
        public virtual string Details { get; set; }

        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.SecurityAudit; }
        }
    }
}
