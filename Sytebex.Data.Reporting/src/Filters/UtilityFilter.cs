/*
 * Builds a SQL condition keeping rows whose column, named by Alias, refers to a Utility that
 * matches an optional base type, an optional type and an optional id list. Any criteria that are
 * set are joined with AND inside one subquery on Utility. With none set, the result is an empty
 * string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Filters
{
	public class UtilityFilter : Filter 
	{
		public UtilityFilter()
		{
			Utilities = new List<Utility>();
		}

		public string Alias { get; set; }

		public IList<Utility> Utilities { get; protected set; }
		public UtilityBaseType? UtilityBaseType { get; set; }
		public UtilityType? UtilityType { get; set; }

		public override string ComposeWhereClause()
		{
			string where = string.Empty;

			if (UtilityBaseType.HasValue)
			{
				where = "UtilityBaseType = {UtilityBaseType}";
				where = where.Replace("{UtilityBaseType}", EnumHelpers.EnumToSql(UtilityBaseType.Value));
			}

			if (UtilityType.HasValue)
			{
				if (!string.IsNullOrEmpty(where))
				{
					where += " AND ";
				}

				where += "UtilityType = {UtilityType}";
				where = where.Replace("{UtilityType}", EnumHelpers.EnumToSql(UtilityType.Value));
			}

			// For example, with Alias "u.UtilityId", UtilityType set and ids 3 and 7, the result
			// is "u.UtilityId IN (SELECT Id from Utility WHERE UtilityType = ... AND Id IN
			// (3,7))".
			if (Utilities.Count > 0)
			{
				where = where + (where.Length == 0 ? "" : " AND ") + "Id IN ({utilities})";
				var utilities = string.Join(",", Utilities.Select(x => x.Id.ToString(CultureInfo.InvariantCulture)));
				where = where.Replace("{utilities}", utilities);
			}

			where = where.Length > 0 ? "{UtilityId} IN (SELECT Id from Utility WHERE {where})".Replace("{where}", where) : "";
			where = where.Replace("{UtilityId}", Alias);

			return where;
		}
	}
}
