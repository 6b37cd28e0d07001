/*
 * Small extension helpers that wrap one value as a lazy single-item sequence or a new mutable
 * list, and read a dictionary entry with a fallback.
 */
namespace Sytebex.BusinessLogic.Helpers
{
    using System.Collections.Generic;

    public static class ObjectExtensions
    {
        public static IEnumerable<T> MakeEnumerable<T>(this T element)
        {
            yield return element;
        }

        public static IList<T> AsList<T>(this T element)
        {
            return new List<T> {element};
        }

        /// <summary>
        /// A missing key yields default(TValue), such as null for strings or 0 for int, so an
        /// absent key and a stored default look the same.
        /// </summary>
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            if (!dictionary.TryGetValue(key, out value))
            {
                return default(TValue);
            }

            return value;
        }
    }
}
