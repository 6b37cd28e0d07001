/*
 * Hands out identifiers in blocks: one value read through the base TableGenerator becomes a hi,
 * and up to max_lo consecutive ids are then issued from memory before the next read. Configure
 * must run before Generate. Each Generate first runs CheckTransaction, which drops the current
 * block when the static Reset has been called since this instance last checked. It also tracks the
 * ambient System.Transactions transaction so that an aborted one drops the block too. Block state
 * is guarded by _syncRoot, and the reset token shared by all instances is guarded by the static
 * SyncRoot.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Transactions;
using NHibernate;
using NHibernate.Engine;
using NHibernate.Id;
using NHibernate.Type;
using NHibernate.Util;

namespace Sytebex.Data.NHibernate
{
    public class TransactionScopedTableHiLoGenerator : TableGenerator
    {
        public const string MaxLo = "max_lo";
        private long _hi, _lo, _maxLo;
        private static readonly IInternalLogger Log = LoggerProvider.LoggerFor(typeof(TransactionScopedTableHiLoGenerator));
        private Type _returnClass;
        private Transaction _currentTransaction;
        private readonly object _syncRoot = new object();
        /// <summary>
        /// Holds the copy of ResetToken this instance saw on its last check. A mismatch means Reset
        /// ran in between.
        /// </summary>
        private object _resetToken;
        private static readonly object SyncRoot = new object();
        private static object ResetToken;



        public override void Configure(IType type, IDictionary<string, string> parms, global::NHibernate.Dialect.Dialect dialect)
        {
            base.Configure(type, parms, dialect);
            // When max_lo is missing it defaults to Int16.MaxValue, so each block holds 32767 ids.
            _maxLo = PropertiesHelper.GetInt64(MaxLo, parms, Int16.MaxValue);
            _lo = _maxLo + 1; // so we "maxlo" on first call
            _returnClass = type.ReturnedClass;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public override object Generate(ISessionImplementor session, object obj)
        {
            lock (_syncRoot)
            {
                CheckTransaction();
                // With max_lo below 1 no block is used, and each id is the table value itself,
                // converted to the mapped id type.
                if (_maxLo < 1)
                {

                    var val = Convert.ToInt64(base.Generate(session, obj));
                    if (val == 0) // must run getnextvalue again
                    {
                        val = Convert.ToInt64(base.Generate(session, obj));
                    }
                    return IdentifierGeneratorFactory.CreateNumber(val, _returnClass);
                }
                // Example with max_lo 100: a table value of 5 gives hi 500 and ids 501 to 600. The
                // next value, 6, gives 601 to 700, so blocks stay apart as long as each table
                // value is larger than the last.
                if (_lo > _maxLo)
                {
                    long hival = Convert.ToInt64(base.Generate(session, obj));
                    _lo = 1;
                    _hi = hival * (_maxLo);
                }
                return IdentifierGeneratorFactory.CreateNumber(_hi + _lo++, _returnClass);
            }
        }

        private void _currentTransaction_TransactionCompleted(object sender, TransactionEventArgs e)
        {
            // Locking the same _syncRoot as Generate keeps a completion notice from changing the
            // block state in the middle of a call.
            lock (_syncRoot)
            {
                // A transaction that is no longer the tracked one was already detached.
                if (e.Transaction != _currentTransaction)
                {
                    return;
                }
                // Only an aborted outcome drops the block. Committed and in-doubt transactions
                // keep using it.
                UnsubscribeTransaction(e.Transaction.TransactionInformation.Status != TransactionStatus.Aborted);
            }
        }

        private void UnsubscribeTransaction(bool success)
        {
            lock (_syncRoot)
            {
                _currentTransaction.TransactionCompleted -= _currentTransaction_TransactionCompleted;
                _currentTransaction = null;
                if (!success)
                {
                    ResetLo();
                }
            }
        }

        private void ResetLo()
        {
            Log.Info(string.Format("Reset lo from {0} to {1}", _lo, _maxLo + 1));
            _lo = _maxLo + 1; // so we "maxlo" on first call
        }

        private void CheckTransaction()
        {
            lock (_syncRoot)
            {
                object resetToken;
                lock (SyncRoot)
                {
                    resetToken = ResetToken;
                }

                // Both tokens start out null, so nothing is dropped here until Reset has been
                // called at least once.
                var shouldReset = _resetToken != resetToken;
                if (shouldReset)
                {
                    ResetLo();
                }
                _resetToken = resetToken;

                var tx = Transaction.Current;
                // A different ambient transaction while one is still tracked means the old one
                // never reported completion. It is unsubscribed with shouldReset passed as
                // success, so lo is reset only if it was not already reset above, and the block
                // ends up dropped either way.
                if (tx != _currentTransaction)
                {
                    if (_currentTransaction != null)
                    {
                        Log.Error(string.Format("Unexpected transaction {0}", _currentTransaction));
                        UnsubscribeTransaction(shouldReset);
                    }
                    if (tx != null)
                    {
                        _currentTransaction = tx;
                        _currentTransaction.TransactionCompleted += _currentTransaction_TransactionCompleted;
                        Log.Debug(string.Format("Subcribed to {0}", _currentTransaction));
                    }
                }
            }
        }

        /// <summary>
        /// Swapping in a new token object makes every instance drop its block on its next Generate.
        /// The reset happens then, not at the moment of this call.
        /// </summary>
        public static void Reset()
        {
            lock (SyncRoot)
            {
                ResetToken = new object();
            }
        }
    }
}
