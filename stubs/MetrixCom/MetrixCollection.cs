// Stand-in for the Metrix type library: what its collections have in common.
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MetrixCom
{
    /// <summary>
    /// A Metrix collection: Count, Item(index) and enumeration over its Items. Items count from 1,
    /// as COM collections do, unless the collection says otherwise; an index outside the
    /// collection gives null. In the JSON file a collection is an object whose Items hold its
    /// members, beside the collection's own values.
    /// </summary>
    [JsonObject]
    public abstract class MetrixCollection<T> : IEnumerable where T : class
    {
        private readonly int firstIndex;

        protected MetrixCollection(int firstIndex = 1)
        {
            this.firstIndex = firstIndex;
            Items = new List<T>();
        }

        public List<T> Items { get; set; }

        [JsonIgnore]
        public int Count => Items.Count;

        public T Item(int Index)
        {
            var position = Index - firstIndex;
            return position >= 0 && position < Items.Count ? Items[position] : null;
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }
}
