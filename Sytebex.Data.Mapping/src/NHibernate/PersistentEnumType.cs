/*
 * Lets a mapping choose NHibernate's enum type by generic argument, as EnumType does.
 */
namespace Sytebex.Data.NHibernate {
    using global::NHibernate.Type;
    using System;

    public class PersistentEnumType<T> : PersistentEnumType {
        public PersistentEnumType()
            : base(typeof(T)) { }
    }
}
