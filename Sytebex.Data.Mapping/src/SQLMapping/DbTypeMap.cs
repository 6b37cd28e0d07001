using System;
using System.Collections.Generic;
using System.Data;

namespace Sytebex.Data.SQLMapping
{
    /// <summary>
    /// The parameter type that the inserters, mergers and updaters give a mapped property when
    /// the map names none.
    /// </summary>
    public static class DbTypeMap
    {
        private static readonly IDictionary<Type, DbType> DbTypes = new Dictionary<Type, DbType>
        {
            { typeof(bool), DbType.Boolean },
            { typeof(byte), DbType.Byte },
            { typeof(short), DbType.Int16 },
            { typeof(int), DbType.Int32 },
            { typeof(long), DbType.Int64 },
            { typeof(float), DbType.Single },
            { typeof(double), DbType.Double },
            { typeof(decimal), DbType.Decimal },
            { typeof(string), DbType.String },
            { typeof(DateTime), DbType.DateTime },
            { typeof(Guid), DbType.Guid },
            { typeof(byte[]), DbType.Binary }
        };

        /// <summary>
        /// A nullable property takes the type of its value; an enum is stored as its number.
        /// </summary>
        public static DbType GetDbType(Type type)
        {
            var valueType = Nullable.GetUnderlyingType(type) ?? type;
            if (valueType.IsEnum)
                return DbType.Int32;

            return DbTypes[valueType];
        }
    }
}
