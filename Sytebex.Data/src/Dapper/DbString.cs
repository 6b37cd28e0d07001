/*
 * Describes a string parameter and adds it to an ADO.NET command, choosing ANSI or Unicode and
 * fixed or variable length from its flags.
 */
using System;
using System.Data;

namespace Sytebex.Data.Dapper
{
    public sealed class DbString
    {
        public DbString()
        {
            // -1 means no length was given; AddParameter treats it as unset.
            Length = -1;
        }

        public bool IsAnsi { get; set; }

        public bool IsFixedLength { get; set; }

        public int Length { get; set; }

        public string Value { get; set; }

        public void AddParameter(IDbCommand command, string name)
        {
            // A fixed-length type needs a real size, so this combination is rejected before any
            // parameter is created.
            if (IsFixedLength && Length == -1)
                throw new InvalidOperationException("If specifying IsFixedLength,  a Length must also be specified");
            var param = command.CreateParameter();
            param.ParameterName = name;
            param.Value = (object)Value ?? DBNull.Value;
            // When no length is set and the value has at most 4000 characters, Size becomes 4000;
            // a 10-character value also gets 4000. Otherwise Length is used as it stands, so a
            // null or longer value with no length gets -1.
            if (Length == -1 && Value != null && Value.Length <= 4000)
                param.Size = 4000;
            else
                param.Size = Length;
            param.DbType = IsAnsi ?
                (IsFixedLength ? DbType.AnsiStringFixedLength : DbType.AnsiString)
                : (IsFixedLength ? DbType.StringFixedLength : DbType.String);
            command.Parameters.Add(param);
        }
    }
}
