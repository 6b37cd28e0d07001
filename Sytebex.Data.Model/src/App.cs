/*
 * Holds an identifier and a version string, with no validation of either.
 */
namespace Sytebex.Data.Model
{
    public class App
    {
        public virtual long Id { get; set; }
        public virtual string Version { get; set; }
    }
}
