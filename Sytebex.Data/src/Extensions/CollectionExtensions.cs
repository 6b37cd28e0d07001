using System;
using System.Collections.Generic;
using System.Linq;

namespace Sytebex.Data.Extensions
{
    public static class CollectionExtensions
    {
        /// <summary> 
        /// Adds the specified item to the collection if it doesn't already exist (if the type supports
        /// equality)
        /// </summary>
        public static void AddIfNotExists<T>(this ICollection<T> collection, T item)
        {
            if (!collection.Contains(item))
                collection.Add(item);
        }
    }
}
