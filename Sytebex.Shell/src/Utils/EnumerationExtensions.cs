/*
 * Extension methods that treat an enum value and a second value as int bit masks to test, compare,
 * set or clear flags. Each method unboxes both operands to int.
 */
using System;

namespace Sytebex.Shell.Utils {
    public static class EnumerationExtensions {

        /// <summary>
        /// True when every bit of value is also set in type. For example, 6 with 2 gives 6 &amp; 2
        /// = 2, so it is true. A value of 0 always passes. If either operand cannot be unboxed to
        /// int, the catch returns false.
        /// </summary>
        public static bool Has<T>(this Enum type, T value) {
            try {
                return (((int)(object)type & (int)(object)value) == (int)(object)value);
            }
            catch {
                return false;
            }
        }


        /// <summary>
        /// Compares the int values, so two different enum types with equal numbers compare equal.
        /// Any cast failure returns false.
        /// </summary>
        public static bool Is<T>(this Enum type, T value) {
            try {
                return (int)(object)type == (int)(object)value;
            }
            catch {
                return false;
            }

        }


        /// <summary>
        /// ORs the bits and unboxes the int back to T. For example, 6 with 1 gives 7. A cast
        /// failure is rethrown as an ArgumentException that names T.
        /// </summary>
        public static T Add<T>(this Enum type, T value) {
            try {
                return (T)(object)((int)(object)type | (int)(object)value);
            }
            catch (Exception ex) {
                throw new ArgumentException(string.Format("Could not append value from enumerated type '{0}'.",typeof(T).Name), ex);
            }
        }


        /// <summary>
        /// Clears the bits of value from type: 7 &amp; ~2 = 5. Like Add, a cast failure becomes an
        /// ArgumentException.
        /// </summary>
        public static T Remove<T>(this Enum type, T value) {
            try {
                return (T)(object)((int)(object)type & ~(int)(object)value);
            }
            catch (Exception ex) {
                throw new ArgumentException(string.Format("Could not remove value from enumerated type '{0}'.", typeof(T).Name), ex);
            }
        }
    }
}
