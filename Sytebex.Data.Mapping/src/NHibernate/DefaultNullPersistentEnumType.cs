namespace Sytebex.Data.NHibernate {
    using System.Data;
    using NHibernate;
    using global::NHibernate.Engine;



    /// <summary>
    /// Replaces default null Enum values with (int) 0 on read and write
    /// </summary>
    /// <typeparam name="T">The type of enum being mapped</typeparam>
    /// <remarks>
    /// Based on http://nhforge.org/wikis/patterns/defaultnullpersistentenumtype.aspx
    /// </remarks>
    public class DefaultNullPersistentEnumType<T> : PersistentEnumType<T> {
        #region Methods

        /// <summary>
        /// Substitutes default enum value with NULL
        /// </summary>
        public override void NullSafeSet(System.Data.Common.DbCommand command, object value, int index, bool[] settable, ISessionImplementor session) {
            // A zero enum value is written as NULL, so the column never holds 0. The cast to int
            // throws for a null value and for an enum whose underlying type is not int.
            base.NullSafeSet(command, (int)value != 0 ? value : null, index, settable, session);
        }

        /// <summary>
        /// Replaces NULL with the default enum value
        /// </summary>
        public override object NullSafeGet(System.Data.Common.DbDataReader rs, string name, ISessionImplementor session) {
            var value = base.NullSafeGet(rs, name, session);

            // NULL columns come back as the zero member, so a value saved as 0 reads back as 0.
            if (value == null || value is System.DBNull) {
                value = 0; // substitute default value
            }
            // An unboxed int must be cast to the enum type before it is returned.
            return (T)value;
        }

        #endregion
    }



}
