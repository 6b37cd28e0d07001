/*
 * Moves one list item, e.g. [a,b,c,d] with Move(0,2) becomes [b,c,a,d].
 */
namespace Sytebex.UI.Infrastructure.Extensions {
	using System.Collections.Generic;
	public static class ListExtensions {
		public static void Move<T>(this IList<T> list, int oldIndex, int newIndex) {
			var item = list[oldIndex];
			list.RemoveAt(oldIndex);
			list.Insert(newIndex, item);
		}
	}
}
