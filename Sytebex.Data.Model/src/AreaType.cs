/*
 * Names a kind of area; Name is its only own property.
 */
using System.ComponentModel.DataAnnotations;

namespace Sytebex.Data.Model
{
    public class AreaType : EqualableRecord<AreaType>
    {
        public virtual string Name { get; set; }
    }
}
