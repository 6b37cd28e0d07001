/*
 * Pairs a list of options with the selected Value. FromEnum fills the list with every member of an
 * enum type, optionally preselecting one, and the implicit conversion lets the object stand in for
 * its Value.
 */
using System.Collections.Generic;
using System.Linq;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Infrastructure
{
    [System.Serializable]
    public class SingleChoice<T>
    {
        public SingleChoice()
        {
            List = new List<T>();
        }
        public IList<T> List { get; private set; }
        public T Value { get; set; }
        public static SingleChoice<T> FromEnum()
        {
            return new SingleChoice<T> { List = Utils.GetEnumValues<T>().ToList() };
        }
        public static SingleChoice<T> FromEnum(T defaultValue)
        {
            return new SingleChoice<T> { List = Utils.GetEnumValues<T>().ToList(), Value = defaultValue };
        }

        /// <summary>
        /// Converting a null instance throws.
        /// </summary>
        public static implicit operator T(SingleChoice<T> singleChoice)
        {
            return singleChoice.Value;
        }
    }
}
