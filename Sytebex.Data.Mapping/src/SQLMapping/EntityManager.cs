/*
 * Routes entities to per-type insert helpers that share one database connection, and totals the
 * rows they wrote. The constructor registers one inserter per entity type in a dictionary ordered
 * by TypeComparer. Insert<T> looks up the inserter for T and runs it, and GetInsertedCount sums
 * the inserters' counters.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Sytebex.Data.Model;
using Sytebex.Data.SQLMapping.Fast;

namespace Sytebex.Data.SQLMapping
{
    public class EntityManager
    {
        private readonly IDictionary<System.Type, IInserter> _map;

        public EntityManager(IDbConnection connection)
        {            
            // Connection is assigned in an object initializer, which runs after each inserter's
            // constructor has finished.
            _map = new SortedDictionary<System.Type, IInserter>(new TypeComparer())
            {
                {typeof(Scenario), new ScenarioInserter{Connection=connection}},
                {typeof(CalculatedBill), new CalculatedBillInserter{Connection=connection}},                
                {typeof(CalculatedBillItem), new CalculatedBillItemInserter{Connection=connection}},
                {typeof(NormalizedBill), new NormalizedBillInserter{Connection=connection}},
                {typeof(NormalizedBillItem), new NormalizedBillItemInserter{Connection=connection}},
                {typeof(TMYBill), new TMYBillInserter{Connection=connection}},
                {typeof(TMYBillItem), new TMYBillItemInserter{Connection=connection}},
                {typeof(NormalizedAreaHistoryItem), new NormalizedAreaHistoryItemInserter {Connection=connection}},
                {typeof(NormalizedVariableRegister), new NormalizedVariableRegisterInserter {Connection=connection}}
            };
        }

        public int Insert<T>(T entity)
        {
            // The lookup uses the compile-time T, not the entity's runtime type, so calling this
            // with a base type or object finds no entry.
            var inserter = GetInserter<T>();
            return inserter.Insert(entity);
        }

        public IInserter GetInserter<T>()
        {
            // A type with no registered inserter makes the dictionary indexer throw
            // KeyNotFoundException.
            return _map[typeof (T)];
        }

        public int GetInsertedCount()
        {
            return _map.Values.Sum(x => x.Count);
        }
    }

    public class TypeComparer : IComparer<System.Type>
    {
        /// <summary>
        /// Orders types by an ordinal comparison of FullName. A null type sorts before any non-null
        /// one, because string.Compare ranks null first, and two nulls compare equal.
        /// </summary>
        public int Compare(System.Type x, System.Type y)
        {
            if (x!=null && y!=null)
                return string.Compare(x.FullName, y.FullName, System.StringComparison.Ordinal);

            if (x != null)
                return string.Compare(x.FullName, null, System.StringComparison.Ordinal);

            if (y != null)
                return string.Compare(null, y.FullName, System.StringComparison.Ordinal);

            return 0;
        }
    }
}
