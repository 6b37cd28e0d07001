// Written from its users (Area, Country, Project, Site) and StateMap: a state or province of a country.
namespace Sytebex.Data.Model
{
    public class State : EqualableRecord<State>
    {
        public virtual string Name { get; set; }
        public virtual string Code { get; set; }

        public virtual Country Country { get; set; }
    }
}
