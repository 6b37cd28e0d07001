/*
 * Describes a counted list of object ids for one entity type.
 */
using System;
using System.Collections.Generic;

namespace Sytebex.Data.BO {
	public interface IIdList	{
		int Count { get; set; }

		IList<object> Ids { get; set; }

		Type EntityType { get; }
	}
}
