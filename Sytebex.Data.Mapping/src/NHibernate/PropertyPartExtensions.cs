namespace Sytebex.Data.NHibernate {
    using FluentNHibernate.Mapping;
    using System;

    /// <summary>
    /// Some extentions on <see cref="PropertyPart"/>.
    /// </summary>
    public static class PropertyPartExtensions {
        /// <summary>
        /// Instructs mapping to use PersistantEnumType with the enum type specified.
        /// </summary>
        /// <typeparam name="TEnum">The enum type for which to map persistence.</typeparam>
        public static PropertyPart EnumType<TEnum>(this PropertyPart part) where TEnum : struct {
            // The struct constraint still allows non-enum value types, so this check catches them
            // when the mapping is built.
            if (!typeof(TEnum).IsEnum) {
                throw new ArgumentException("Generic argument TEnum must be an enum type.");
            }
            // This maps to the plain enum type, not the null-substituting
            // DefaultNullPersistentEnumType.
            return part.CustomType(typeof(PersistentEnumType<TEnum>));
        }
    }
}
