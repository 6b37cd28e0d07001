/*
 * Runs an INSERT OR REPLACE for one entity type, so a row whose key already exists is overwritten
 * instead of rejected. Subclass constructors call Map in column order. Setting Connection composes
 * the statement and adds one named parameter per mapping. Each InsertOrUpdate fills those
 * parameters by name from the entity and returns the affected row count.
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
    public class Merger<T> : IMerger where T : class 
    {
        protected string Sql { get; set; }

        public int InsertOrUpdate(T entity)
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
            // The column name comes from MapUtils.Col and the DbType from DbTypeMap, both derived
            // from the selected property.
            Map(propertySelector, MapUtils.Col(propertySelector), DbTypeMap.GetDbType(GetType(propertySelector)));
        }

        static Type GetType(Expression<Func<T, object>> expression)
        {
            // Only value-type member selectors pass these casts; for any other selector, use an
            // overload that takes a DbType.
            return ((MemberExpression) ((UnaryExpression) expression.Body).Operand).Type ;
        }

        void BuildInsertCommand(IDbConnection connection)
        {
            // A preset Sql is kept as is, but its placeholders must match the order of the Map
            // calls.
            if (Sql == null || Sql == "")
                Sql = ComposeInsertSql();

            _command = connection.CreateCommand();
            _command.CommandText = Sql;

            foreach (var sqlParameter in _sqlParameters)
            {
                var parameter = _command.CreateParameter();
                parameter.DbType = sqlParameter.DbType;
                parameter.ParameterName = sqlParameter.Name;
                // Unlike Inserter, this command is not prepared and keeps no parameter references,
                // so each fill looks the parameters up by name.
                _command.Parameters.Add(parameter);
            }

        }

        string ComposeInsertSql()
        {
            var tableName = typeof (T).Name;
            var cols = string.Join(",", _sqlParameters.Select(x => string.Format("[{0}]", x.Name)));
            var values = string.Join(",", _sqlParameters.Select(x => "?"));
            // Mapping Id and SquareArea on NormalizedAreaHistoryItem yields INSERT OR REPLACE INTO
            // [NormalizedAreaHistoryItem]([Id],[SquareArea]) VALUES(?,?); the positional
            // placeholders follow Map order.
            string sql = string.Format("INSERT OR REPLACE INTO [{0}]({1}) VALUES({2});", tableName, cols, values);
            return sql;
        }

        public IDbConnection Connection
        {
            get { return _connection; }
            set
            {
                _connection = value;
                // The command is rebuilt on every assignment, and Map calls made afterwards are
                // left out of it.
                BuildInsertCommand(_connection);
            }
        }

        IDbCommand _command;
        IDbConnection _connection;
        private readonly IList<SQLParameter> _sqlParameters = new List<SQLParameter>();

        public int InsertOrUpdate(object entity)
        {
            // A null entity, or one of another type, fails the as-cast and raises
            // ArgumentException.
            var insertable = entity as T;
            if (insertable==null)
                throw new ArgumentException("Unexpected enitity type");
            return InsertOrUpdate(insertable);
        }

        public Merger()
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
