/*
 * Accumulates SQL text in one reusable StringBuilder through chainable calls. Add prefixes each
 * fragment with a space. AddLine puts the line break after plain text but before formatted text.
 * Reading Sql or ToString returns the whole text, and setting Sql replaces it.
 */
using System.Text;

namespace Sytebex.Data.Helpers
{
public class SqlBuilder
    {
        private readonly StringBuilder _stringBuilder = new StringBuilder(4096);

        public string Sql { get => _stringBuilder.ToString(); set { _stringBuilder.Clear(); _stringBuilder.Append(value); } }

        public SqlBuilder Clear()
        {
            _stringBuilder.Clear();
            return this;
        }

        public SqlBuilder Add(string sql)
        {
            // The leading space keeps fragments such as "SELECT *" and "FROM T" from joining as
            // "SELECT *FROM T".
            _stringBuilder.Append(" ");
            _stringBuilder.Append(sql);
            return this;
        }

        public SqlBuilder AddLine(string sql)
        {
            _stringBuilder.AppendLine(sql);
            return this;
        }
       
        public SqlBuilder Add(string sql, params object[] list)
        {
            _stringBuilder.Append(" ");
            _stringBuilder.AppendFormat(sql, list);
            return this;
        }

        public SqlBuilder AddLine(string sql, params object[] list)
        {
            _stringBuilder.AppendLine();
            _stringBuilder.AppendFormat(sql, list);
            return this;
        }

        public override string ToString()
        {
            return Sql;
        }

        public static explicit operator string(SqlBuilder input)
        {
            return input.Sql;
        }
    }
}
