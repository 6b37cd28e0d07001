/*
 * Lazily yields every ordering of a sequence's items by recursion: each item in turn goes first,
 * followed by every ordering of the remaining items. For n items it yields n! sequences, so a, b,
 * c gives abc, acb, bac, bca, cab, cba.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sytebex.Data.Extensions
{
    public static class Permutations
    {
        public static IEnumerable<IEnumerable<T>> CalculatePermutations<T>(this IEnumerable<T> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            T[] list = source as T[] ?? source.ToArray();

            var count = list.Count();
            // A single item is the base case. An empty source yields nothing because the loop
            // never runs, and equal items count as separate positions, so a, a gives two identical
            // orderings.
            if (count == 1)
            {
                yield return list;
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    var elements = list.Take(i).Concat(list.Skip(i + 1));

                    foreach (var c in elements.CalculatePermutations())
                    {
                        yield return list.Skip(i).Take(1).Concat(c);
                    }
                }
            }
        }        
    }
}
