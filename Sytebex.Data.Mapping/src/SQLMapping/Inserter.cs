/*
 * Builds and runs a prepared, parameterized INSERT for one entity type. Subclass constructors call
 * Map to list the columns in order. Setting Connection then composes the SQL, creates one command
 * parameter per mapping and prepares the command. Each Insert copies the entity's values into
 * those parameters, executes the command, and adds the affected rows to a counter that resets with
 * each new connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using Sytebex.Data.Helpers;
using Sytebex.Data.Infrastructure;

namespace Sytebex.Data.SQLMapping
{
    public class Inserter<T> : IInserter where T : class 
    {
        /// <summary>
        /// A subclass that presets this replaces the composed statement, but its placeholders must
        /// still follow Map order.
        /// </summary>
        protected string Sql { get; set; }

        public int Insert(T entity)
        {
            FillParameters(entity);
            var count= _command.ExecuteNonQuery();
            _count+=count;
            return count;
        }

        private void FillParameters(T enitity)
        {
            foreach (var sqlParameter in _sqlParameters)
            {
                // Values are written through the stored parameter reference, so no lookup by name
                // happens for each row.
                sqlParameter.DbDataParameter.Value = sqlParameter.ValueGetter(enitity);
            }
        }

        protected void Map(Expression<Func<T, object>> propertySelector, string name, DbType dbType)
        {
            var sqlParameter = new SqlParameter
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
        
        protected void Map(Expression<Func<T, object>> propertySelector, DbType type)
        {
            Map(propertySelector, MapUtils.Col(propertySelector), type);
        }

        protected void Map(Expression<Func<T, object>> propertySelector)
        {
            // Both the name and the DbType come from the selector: for x => x.TotalCost,
            // MapUtils.Col supplies the column name and DbTypeMap picks the DbType from the
            // property's CLR type.
            Map(propertySelector, MapUtils.Col(propertySelector), DbTypeMap.GetDbType(GetType(propertySelector)));
        }

        static Type GetType(Expression<Func<T, object>> expression)
        {
            // This expects the body to be a boxing conversion around a member access, which only
            // value-type members produce. A reference-type member or a method call has no such
            // wrapper, so the cast throws, and those selectors need an overload that takes a
            // DbType.
            return ((MemberExpression) ((UnaryExpression) expression.Body).Operand).Type ;
        }

        void BuildInsertCommand(IDbConnection connection)
        {
            if (string.IsNullOrEmpty(Sql))
                Sql = ComposeInsertSql();

            _command = connection.CreateCommand();
            _command.CommandText = Sql;

            foreach (var sqlParameter in _sqlParameters)
            {
                var parameter = _command.CreateParameter();
                parameter.DbType = sqlParameter.DbType;
                parameter.ParameterName = sqlParameter.Name;
                _command.Parameters.Add(parameter);
                sqlParameter.DbDataParameter = parameter;

            }

            _command.Prepare();
            
        }

        string ComposeInsertSql()
        {
            var tableName = typeof (T).Name;
            var cols = string.Join(",", _sqlParameters.Select(x => string.Format("[{0}]", x.Name)));
            var values = string.Join(",", _sqlParameters.Select(x=>"?"));
            // Mapping Id and TotalCost on CalculatedBill gives INSERT INTO
            // [CalculatedBill]([Id],[TotalCost]) VALUES(?,?); the placeholders bind by position,
            // so parameters are added in _sqlParameters order.
            string sql = string.Format("INSERT INTO [{0}]({1}) VALUES({2});", tableName, cols, values);
            return sql;
        }

        public IDbConnection Connection
        {
            get { return _connection; }
            set
            {
                _connection = value;
                // Map calls made after this point are not part of the command, so all mapping must
                // happen before Connection is set.
                BuildInsertCommand(_connection);
                _count = 0;
            }
        }

        IDbCommand _command;
        IDbConnection _connection;
        int _count;
        readonly IList<SqlParameter> _sqlParameters = new List<SqlParameter>();

        public int Insert(object entity)
        {
            // An object of another type makes this cast throw InvalidCastException.
            return Insert((T)entity);
        }

        public int Count
        {
            get { return _count; }
        }

        class SqlParameter
        {
            public string Name { get; set; }
            public DbType DbType { get; set; }
            public Func<T, object> ValueGetter { get; set; }
            public IDbDataParameter DbDataParameter { get; set; }
        }
    }
}
