/*
 * Runs units of work inside a database transaction, on a connection that is opened lazily and
 * counted by scopes. NewConnectionScope reserves the connection and disposing the scope releases
 * it. The connection is opened on the first reservation and disposed when the count returns to
 * zero, so nested scopes, such as a batch scope around several DoWork calls, share one connection.
 * DoWork opens its own scope, begins a transaction, runs the delegate with an ExecutionContext and
 * commits. Any failure resets the HiLo generators and is rethrown wrapped.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using Sytebex.Data.Database;
using Sytebex.Data.Jobs;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Services
{
    public class DatabaseTransactionalWorker : IDisposable
    {
        private readonly INHibernateDatabase _database;
        /// <summary>
        /// Number of live scopes. Connection is non-null while this count is above zero.
        /// </summary>
        private int _scopeCount;

        public DatabaseTransactionalWorker(INHibernateDatabase database)
        {
            _database = database;
        }

        public IDbConnection Connection { get; private set; }
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (IsDisposed) return;

            ReleaseConnection(true);
            IsDisposed = true;
        }

        public void DoWork(DoWork work)
        {
            var stopwatch = Stopwatch.StartNew();
            try
            {
                CheckDisposed();

                try
                {
                    using (NewConnectionScope())
                    {
                        using (var transaction = Connection.BeginTransaction())
                        {
                            var executionContext = new ExecutionContext(Connection, _database);
                            // Commit is reached only if the work returns normally. An exception
                            // skips it and goes to the wrapping handler below.
                            work.Invoke(executionContext);
                            transaction.Commit();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // When the transaction fails, reset the HiLo generators
                    TransactionScopedTableHiLoGenerator.Reset();
                    throw new DatabaseTransactionalWorkerException("Work failed. " + ex.Message, ex);
                }
            }
            finally
            {
                stopwatch.Stop();
                // Logged in finally, so the timing is printed for both successful and failed
                // calls.
                Console.WriteLine("DatabaseTransactionalWorker.DoWork completed in " + stopwatch.Elapsed.TotalMilliseconds.ToString(CultureInfo.InvariantCulture) + "ms");
            }
        }

        public IDisposable NewConnectionScope()
        {
            return new ConnectionScope(this);
        }

        private void ReserveConnection()
        {
            // Opens only when no connection exists. For example, a batch scope opens it, and a
            // nested DoWork scope raises the count to 2 and reuses it.
            if (Connection == null) Connection = _database.OpenConnection();
            _scopeCount++;
        }

        private void ReleaseConnection(bool force)
        {
            // Dispose forces the count to zero, closing the connection even while scopes are still
            // outstanding.
            if (force)
                _scopeCount = 0;
            else
                _scopeCount--;

            if (_scopeCount == 0 && Connection != null)
            {
                Connection.Dispose();
                Connection = null;
            }
        }

        private void CheckDisposed()
        {
            if (IsDisposed)
                throw new ObjectDisposedException("");
        }

        private class ConnectionScope : IDisposable
        {
            public ConnectionScope(DatabaseTransactionalWorker worker)
            {
                DatabaseTransactionalWorker = worker;
                DatabaseTransactionalWorker.ReserveConnection();
            }

            private DatabaseTransactionalWorker DatabaseTransactionalWorker { get; }

            public void Dispose()
            {
                DatabaseTransactionalWorker.ReleaseConnection(false);
            }
        }
    }

    public class DatabaseTransactionalWorkerException : Exception
    {
        public DatabaseTransactionalWorkerException(string message, Exception innnerException) :
            base(message, innnerException)
        {
        }
    }
}
