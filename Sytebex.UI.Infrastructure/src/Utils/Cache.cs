// Written from its callers (WeakDelegates): a thread-safe cache of values keyed by a pair of keys.
namespace Sytebex.UI.Infrastructure.Utils {
	using System;
	using System.Collections.Concurrent;
	public class Cache<TValue, TKey1, TKey2> {
		readonly ConcurrentDictionary<Tuple<TKey1, TKey2>, TValue> _values = new ConcurrentDictionary<Tuple<TKey1, TKey2>, TValue>();
		/// <summary>
		/// Returns the value stored for the pair, creating and storing it on the first call.
		/// </summary>
		public TValue GetOrAdd(TKey1 key1, TKey2 key2, Func<TValue> create) {
			return this._values.GetOrAdd(Tuple.Create(key1, key2), key => create());
		}
	}
}
