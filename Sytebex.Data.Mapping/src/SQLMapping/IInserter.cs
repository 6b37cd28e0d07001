/*
 * Contract for inserting entities one at a time and exposing a Count.
 */
using System;

namespace Sytebex.Data.SQLMapping
{
	public interface IInserter
	{
		int Insert(Object entity);
		int Count { get; }
	}
}
