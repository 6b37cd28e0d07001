/*
 * Holds a country's name, code and states; the constructor starts States as an empty list, so a
 * new Country never begins with a null list.
 */
using System.Collections.Generic;

namespace Sytebex.Data.Model
{
    public class Country : EqualableRecord<Country>
    {
        public Country()
        {
            States = new List<State>();
        }

        public virtual string Name { get; set; }
        public virtual string Code { get; set; }

        public virtual IList<State> States { get; set; }
    }
}
