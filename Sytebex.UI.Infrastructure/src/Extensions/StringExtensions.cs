/*
 * Provides string helpers for bulk placeholder replacement and for splitting text into capitalised
 * words.
 */
namespace Sytebex.UI.Infrastructure.Extensions {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text.RegularExpressions;
	public static class StringExtensions {
		public static string Replace(this string template, IDictionary<string, string> values) {
			// Pairs apply in enumeration order to the running result, so an earlier replacement's
			// output can be replaced again by a later key.
			return values.Aggregate(template, (current, value) => current.Replace(value.Key, value.Value));
		}
		public static IEnumerable<string> SplitOnCapitals(this string text) {
			var pattern = new Regex(@"\p{Lu}\p{Ll}*");
			// Characters outside a capital-led run are dropped, e.g. "myHTTPValue" gives H, T, T,
			// P, Value.
			return pattern.Matches(text).Cast<Match>().Select(match => match.Value);
		}
	}
}
