/*
 * Runs a parameterized UPDATE for one entity type. The first mapped column is the key in the WHERE
 * clause, and every later column goes in the SET list. Subclass constructors call Map with the key
 * first. Setting Connection composes the statement and adds the parameters in placeholder order.
 * Each Update fills them by name from the entity and returns the affected row count, which is zero
 * when no row has that key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using Sytebex.Data.Helpers;
using Sytebex.Data.Infrastructure;
using Sytebex.Data.Model;

namespace Sytebex.Data.SQLMapping
{
    public class Updater<T> : IUpdater where T : class 
    {
        protected string Sql { get; set; }

        public int Update(T entity)
        {
            FillParameters(entity);
            return _command.ExecuteNonQuery();
        }

        private void FillParameters(T enitity)
        {
            foreach (var sqlParameter in _sqlParameters)
            {
                (_command.Parameters[sqlParameter.Name] as IDbDataParameter).Value =
                    sqlParameter.ValueGetter(enitity);
            }
        }

        protected void Map(Expression<Func<T, object>> propertySelector, string name, DbType dbType)
        {
            var sqlParameter = new SQLParameter
                                   {
                                       DbType = dbType,
                                       Name = name,
                                       ValueGetter = propertySelector.Compile()
                                   };
                
            _sqlParameters.Add(sqlParameter);
        }

        protected void Map(Expression<Func<T, object>> propertySelector, string name)
        {
            Map(propertySelector, name, DbTypeMap.GetDbType(GetType(propertySelector)));
        }
        
        protected void Map(Expression<Func<T, object>> propertySelector, DbType dbType)
        {
            Map(propertySelector, MapUtils.Col(propertySelector), dbType);
        }

        protected void Map(Expression<Func<T, object>> propertySelector)
        {
            Map(propertySelector, MapUtils.Col(propertySelector), DbTypeMap.GetDbType(GetType(propertySelector)));
        }

        static Type GetType(Expression<Func<T, object>> expression)
        {
            // As in Inserter, only value-type member selectors can be read here; other selectors
            // need an explicit DbType.
            return ((MemberExpression) ((UnaryExpression) expression.Body).Operand).Type ;
        }

        void BuildInsertCommand(IDbConnection connection)
        {
            // A preset Sql replaces the composed one, and it must keep the key's placeholder last
            // to match the parameter order.
            if (Sql == null || Sql == "")
                Sql = ComposeUpdateSql();

            _command = connection.CreateCommand();
            _command.CommandText = Sql;

            // The non-key parameters are added first and the key last, because "?" placeholders
            // bind by position and the key's placeholder ends the statement.
            foreach (var sqlParameter in _sqlParameters.Skip(1))
            {
                var parameter = _command.CreateParameter();
                parameter.DbType = sqlParameter.DbType;
                parameter.ParameterName = sqlParameter.Name;
                _command.Parameters.Add(parameter);
            }

            var firstSqlParameter = _sqlParameters[0];
            var firstParameter = _command.CreateParameter();
            firstParameter.DbType = firstSqlParameter.DbType;
            firstParameter.ParameterName = firstSqlParameter.Name;
            _command.Parameters.Add(firstParameter);

        }

        string ComposeUpdateSql()
        {
            var tableName = typeof (T).Name;
            // With no mappings this index throws ArgumentOutOfRangeException, so at least the key
            // must be mapped.
            var pk = string.Format("[{0}]",_sqlParameters[0].Name);
            var cols = string.Join(",", _sqlParameters.Skip(1).Select(x => string.Format("[{0}]=?", x.Name)));
            // Mapping Id, SquareArea and NormalizationMethod on NormalizedAreaHistoryItem gives
            // UPDATE [NormalizedAreaHistoryItem] SET [SquareArea]=?,[NormalizationMethod]=? WHERE
            // [Id]=?;
            string sql = string.Format("UPDATE [{0}] SET {1} WHERE {2}=?;", tableName, cols, pk);
            return sql;
        }

        public IDbConnection Connection
        {
            get { return _connection; }
            set
            {
                _connection = value;
                // Every assignment rebuilds the command, so all Map calls must come before it.
                BuildInsertCommand(_connection);
            }
        }

        IDbCommand _command;
        IDbConnection _connection;
        private readonly IList<SQLParameter> _sqlParameters = new List<SQLParameter>();

        public int Update(object entity)
        {
            // A null entity, or one of another type, fails the as-cast and raises
            // ArgumentException.
            var insertable = entity as T;
            if (insertable==null)
                throw new ArgumentException("Unexpected enitity type");
            return Update(insertable);
        }

        public Updater()
        {
            
        }

        class SQLParameter
        {
            public string Name { get; set; }
            public DbType DbType { get; set; }
            public Func<T, object> ValueGetter { get; set; }
        }
    }
}
