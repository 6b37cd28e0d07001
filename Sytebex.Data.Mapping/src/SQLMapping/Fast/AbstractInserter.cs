/*
 * Runs one prepared INSERT per entity over a connection. Setting Connection builds and prepares
 * the command through PrepareCommand. Each Insert then fills the parameters through MapCommand,
 * executes the command, and adds the affected rows to Count.
 */
using System.Data;

namespace Sytebex.Data.SQLMapping.Fast
{
    public abstract class AbstractInserter<T>: IInserter where T : class
{
    int IInserter.Insert(object entity)
    {
        return Insert((T) entity);
    }

    private IDbCommand _command;
    private IDbConnection _connection;
    private int _count;
    protected abstract void PrepareCommand(IDbCommand command);

    protected abstract void MapCommand(IDbCommand command, T enitity);

    public int Count
    {
        get { return _count; }
    }

    /// <summary>
    /// Connection must be set first, or _command is still null. Count restarts at zero whenever
    /// Connection is set.
    /// </summary>
    public int Insert(T entity)
    {
        MapCommand(_command, entity);
        var r = _command.ExecuteNonQuery();
        _count += r;
        return r;
    }

    public IDbConnection Connection
    {
        get { return _connection; }
        set
        {
            _connection = value;
            _command = _connection.CreateCommand();
            PrepareCommand(_command);
            _count = 0;
        }
    }

}
}
