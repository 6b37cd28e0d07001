/*
 * Gives records identity equality by Id, with a matching hash code.
 */
using System;
using Sytebex.Data.Model;

namespace Sytebex.Data
{

    [Serializable]
    public class EqualableRecord<T> : Record where T : class, IRecord
    {

        /// <summary>
        /// Returns false for null or objects that are not T, since the Id is compared with null.
        /// Any two T instances with the same Id compare equal, e.g. two unsaved records that both
        /// have Id 0.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (Id == (obj as T)?.Id)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }

}
