/*
 * Compares data objects by their DataObjectType and Id only, ignoring every other member.
 */
using System.Collections.Generic;

namespace Sytebex.Data.Model
{
    public class DataObjectEqualityComparer : IEqualityComparer<IDataObject>
    {
        private static DataObjectEqualityComparer _instance;

        public static DataObjectEqualityComparer Default => _instance ?? (_instance = new DataObjectEqualityComparer());

        public bool Equals(IDataObject x, IDataObject y)
        {
            return x.DataObjectType == y.DataObjectType && x.Id == y.Id;
        }

        public int GetHashCode(IDataObject obj)
        {
            // Equal objects have equal types and ids, so they always produce the same sum.
            // Different objects can still collide, which only costs extra Equals calls.
            return obj.DataObjectType.GetHashCode() + obj.Id.GetHashCode();
        }
    }
}
