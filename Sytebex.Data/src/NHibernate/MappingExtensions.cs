/*
 * Lets a Fluent NHibernate id mapping use TransactionScopedTableHiLoGenerator. It passes table,
 * column, where and max_lo through as generator parameters and returns the parent mapping so calls
 * can chain.
 */
using FluentNHibernate;
using FluentNHibernate.Automapping;
using FluentNHibernate.Mapping;
using NHibernate;

namespace Sytebex.Data.NHibernate
{
    public static class MappingExtensions
    {
        public static TParent TsHiLo<TParent>(this IdentityGenerationStrategyBuilder<TParent> builder, string table, string column, string maxLo, string where)
        {
            return builder.Custom<TransactionScopedTableHiLoGenerator>(b => b
                .AddParam("table", table)
                .AddParam("column", column)
                .AddParam("where", where)
                .AddParam("max_lo", maxLo)
                );
        }
    }
}
